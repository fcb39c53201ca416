/*
 * Extends IDao<Entity> with lookups keyed either by long id or by Guid, largely mirrored between
 * the two keys. It also resolves CLR types and type names, loads raw DTOs and converts Guids to
 * ids.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Query;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IEntityDao : IDao<Entity>
    {
        List<RawEntityDto> GetRawEntityDtos(IEnumerable<long> ids, IEnumerable<DevicesTypes> deviceTypes);
        Type GetEntityDomainType(long entityId);
        /// <summary>
        /// The out overload also returns the discriminator string with the Type; the Guid forms
        /// below offer the same pair.
        /// </summary>
        Type GetEntityDomainType(long entityId, out string discriminator);
        IEnumerable<Entity> GetByIds(IEnumerable<long> ids);
        /// <summary>
        /// Generic forms are constrained to Entity, while GetDomainTypeName&lt;T&gt; accepts any
        /// DomainObject.
        /// </summary>
        IEnumerable<T> GetByIds<T>(IEnumerable<long> ids) where T : Entity;
        Entity GetById(long id);
        IEnumerable<long> FilterByIds(IEnumerable<long> ids, bool archiveEntityFlag);
        IEnumerable<AbstractDeviceDescription> GetAdDescriptionByEntityId(long entityId);
        Type GetEntityDomainType(Guid guid);
        Type GetEntityDomainType(Guid guid, out string discriminator);
        IEnumerable<Entity> GetByGuids(IEnumerable<Guid> guids);
        IEnumerable<T> GetByGuids<T>(IEnumerable<Guid> guids) where T : Entity;
        Entity GetByGuid(Guid guid);
        T GetByGuid<T>(Guid guid) where T : Entity;
        /// <summary>
        /// exceptEntityId names one entity the uniqueness check leaves out.
        /// </summary>
        bool IsGuidUnique(Guid guid, long exceptEntityId);
        /// <summary>
        /// Returns nothing, so its work can only land on the DTOs passed in. Pass a materialized
        /// collection such as the List from GetRawEntityDtos, because a deferred query that builds
        /// new objects on each enumeration would lose the changes.
        /// </summary>
        void FillAdvancedPropertiesForHumans(IEnumerable<RawEntityDto> dtos);
        IEnumerable<long> GetEntitiesIdsByGuids(IEnumerable<Guid> guids);
        long GetEntitiesIdsByGuid(Guid guid);

        string GetDomainTypeName(Type domainType);
        string GetDomainTypeName<T>() where T : DomainObject;

        Dictionary<long, Entity> GetEntities(Dictionary<long, string> typeByIds);
    }
}
