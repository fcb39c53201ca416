/*
 * Extends IDao<AbstractDevice> with queries over a device hierarchy: branch loads from a root id
 * shaped by BrunchLoadParam, child, zone and category lookups, and two overload families,
 * GetUpwardDevicesFrom and GetUpwardPathsForDevices. Both families accept either a sequence of
 * device ids or a Func<string[]> of SQL subqueries. Both can take a HashSet of DevicesCategory,
 * and they report extra results through out parameters.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IAbstractDeviceDao : IDao<AbstractDevice>
    {
        /// <summary>
        /// The ExcludeRoot and IncludeRoot pair takes identical arguments, so the choice of root
        /// handling lies in the method called, not in a flag.
        /// </summary>
        IEnumerable<AbstractDevice> GetAbstractDeviceBranchExcludeRoot(long rootId, BrunchLoadParam brunchLoadParam);
        IEnumerable<AbstractDevice> GetAbstractDeviceBranchIncludeRoot(long rootId, BrunchLoadParam brunchLoadParam);
        /// <summary>
        /// Takes excludeRoot, whereas GetAbstractDeviceIdsBranchByCategories takes includeRoot, so
        /// passing true to both asks for opposite root handling.
        /// </summary>
        IEnumerable<long> GetAbstractDeviceIdsBranch(long rootId, bool excludeRoot, BrunchLoadParam brunchLoadParam);
        IEnumerable<AbstractDevice> LoadFilteredChild(long ownerId, DevicesCategory filter);
        IEnumerable<AbstractDevice> GetAllGosses();
        IEnumerable<AbstractDevice> GetDevicesByZones(IEnumerable<long> zones);
        IEnumerable<long> GetDevicesIdsByZones(IEnumerable<long> zoneIds);
        Dictionary<long, List<long>> GetDevicesIdsDictByZones(IEnumerable<long> zoneIds);
        /// <summary>
        /// All nine upward overloads end with loadOwnerChildAndDevTypes defaulting to false. C#
        /// takes a default from the call site's static type, so calls through this interface get
        /// false whatever an implementation declares. The long? values may be null, and key lookups
        /// depend on how AbstractDevice defines equality.
        /// </summary>
        Dictionary<AbstractDevice, long?> GetUpwardDevicesFrom(IEnumerable<long> abstractDevicesIds, bool loadOwnerChildAndDevTypes = false);

        /// <summary>
        /// The subqueries arrive as a delegate, so the string array exists only once the
        /// implementation invokes it. Every delegate-based overload also returns leafDevicesIds
        /// through an out parameter, which the implementation must assign before returning.
        /// </summary>
        Dictionary<AbstractDevice, long?> GetUpwardDevicesFrom(Func<string[]> sqlSubQueries, out long[] leafDevicesIds,
            bool loadOwnerChildAndDevTypes = false);

        Dictionary<AbstractDevice, long?> GetUpwardDevicesFrom(IEnumerable<long> abstractDevicesIds,
            HashSet<DevicesCategory> breakingDevicesCategories,
            bool loadOwnerChildAndDevTypes = false);

        /// <summary>
        /// Yields two dictionaries of the same shape, the result and baseLoadedDevices, so callers
        /// declare a Dictionary&lt;AbstractDevice, long?&gt; variable for the out argument.
        /// </summary>
        Dictionary<AbstractDevice, long?> GetUpwardDevicesFrom(IEnumerable<long> abstractDevicesIds,
            HashSet<DevicesCategory> breakingDevicesCategories, out Dictionary<AbstractDevice, long?> baseLoadedDevices,
            bool loadOwnerChildAndDevTypes = false);

        Dictionary<AbstractDevice, long?> GetUpwardDevicesFrom(Func<string[]> sqlSubQueries,
            HashSet<DevicesCategory> breakingDevicesCategories,
            out Dictionary<AbstractDevice, long?> baseLoadedDevices, out long[] leafDevicesIds,
            bool loadOwnerChildAndDevTypes = false);

        /// <summary>
        /// Maps each key device to a List&lt;AbstractDevice&gt;; includeRoot and
        /// breakingDevicesCategories appear in separate overloads, and none of the four takes both.
        /// </summary>
        Dictionary<AbstractDevice, List<AbstractDevice>> GetUpwardPathsForDevices(
            IEnumerable<long> abstractDevicesIds, bool includeRoot,
            bool loadOwnerChildAndDevTypes = false);

        Dictionary<AbstractDevice, List<AbstractDevice>> GetUpwardPathsForDevices(
            Func<string[]> sqlSubQueries, bool includeRoot, out long[] leafDevicesIds,
            bool loadOwnerChildAndDevTypes = false);

        Dictionary<AbstractDevice, List<AbstractDevice>> GetUpwardPathsForDevices(IEnumerable<long> abstractDevicesIds,
            HashSet<DevicesCategory> breakingDevicesCategories,
            bool loadOwnerChildAndDevTypes = false);

        Dictionary<AbstractDevice, List<AbstractDevice>> GetUpwardPathsForDevices(
            Func<string[]> sqlSubQueries, HashSet<DevicesCategory> breakingDevicesCategories,
            out long[] leafDevicesIds, bool loadOwnerChildAndDevTypes = false);

        IEnumerable<AbstractDevice> LoadChild(long ownerId);

        IEnumerable<long> GetAbstractDeviceIdsBranchByCategories(long rootId, bool includeRoot,
            BrunchLoadParam brunchLoadParam,
            IEnumerable<DevicesCategory> categories);

        /// <summary>
        /// Here excludeRoot comes before brunchLoadParam, while GetAbstractDeviceWithOwnerBranch
        /// puts it last; the bool and enum types differ, so a swapped call does not compile.
        /// </summary>
        IEnumerable<AbstractDeviceHierarchyDto> GetAbstractDeviceIdsWithOwnersBranch(long rootId, bool excludeRoot,
            BrunchLoadParam brunchLoadParam);

        IEnumerable<AbstractDeviceHierarchyDto2> GetAbstractDeviceWithOwnerBranch(long rootId, BrunchLoadParam brunchLoadParam, bool excludeRoot);
        IEnumerable<AbstractDeviceHierarchyDto2> GetAbstractDeviceWithOwnerBranchIncludeRoot(long rootId, BrunchLoadParam brunchLoadParam);
        IEnumerable<AbstractDeviceHierarchyDto2> GetAbstractDeviceWithOwnerBranchExcludeRoot(long rootId, BrunchLoadParam brunchLoadParam);

        /// <summary>
        /// Returns a concrete List, unlike most results above, so callers can index and count it
        /// directly.
        /// </summary>
        List<AbstractDevice> GetFetchedByIds(IEnumerable<long> abstractDevicesIds);

        IList<AbstractDevice> GetAbstractDevicesNotReferencedByGuardZonesFilteredBySoftPacketType();
    }
}
