/*
 * Extends the generic IDao for ReferenceEntity with lookups by string key, by id list and by
 * ReferenceTypes, and with queries for linked rows and columns. Both removal methods, and the
 * dependent-row query, return a dictionary from a long id to a list of long ids rather than
 * nothing.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IReferenceBooksDao:IDao<ReferenceEntity>
    {
        ReferenceEntity GetReference(string refKey);
        IEnumerable<ReferenceEntity> GetJoinedReference(IEnumerable<long> refIds);
        IEnumerable<ReferenceEntity> GetReferencesPerType(IEnumerable<ReferenceTypes> refTypes);
        /// <summary>
        /// Takes both a type filter and a key list; the excludeKeys flag switches how the key list
        /// is applied.
        /// </summary>
        IEnumerable<ReferenceEntity> GetFilteredReferences(IEnumerable<ReferenceTypes> refTypes, IEnumerable<string> keys, bool excludeKeys);
        IDictionary<long, List<long>> RemoveReference(ReferenceEntity reference);
        IEnumerable<ReferenceEntity> GetLinkedRowsPerEntity(long entityId);
        /// <summary>
        /// Takes RowEntity objects, whereas GetLinkedRowsPerEntity takes a single entity id.
        /// </summary>
        IEnumerable<ReferenceEntity> GetLinkedRowsPerRows(IEnumerable<RowEntity> rows);
        IEnumerable<long> GetColumnsReferencedTo(IEnumerable<long> refIds);
        IDictionary<long, List<long>> RemoveDependedColumns(IEnumerable<long> refIds);
        IDictionary<long, List<long>> GetDependenceRowIds(IEnumerable<long> refIds);
        IEnumerable<long> CheckActualReferencesOnValueReference(IEnumerable<long> refIds);
    }
}
