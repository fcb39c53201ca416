/*
 * Declares row data access for RowEntity on top of the generic IDao. It creates transient rows for
 * a reference and loads rows per reference, singly or in batches. It loads rows and DTOs linked to
 * entities and runs batch checks over row-id lists. It also rebuilds string caches, recalculates
 * dependent cells and deletes rows.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{/// <summary>
    /// Контрактор доемна Row. Используется в случаях необходимости внесения специальных изменений 
    /// в процессы Find, Get и т.п.
    /// </summary>
    public interface IRowEntityDao : IDao<RowEntity>
    {
        /// <summary>
        /// The three overloads identify the reference as an object, by its long id or by a Guid.
        /// </summary>
        RowEntity CreateTransientRow(ReferenceEntity reference);
        RowEntity CreateTransientRow(long referenceId);
        RowEntity CreateTransientRow(Guid guid);
        IEnumerable<RowEntity> GetAllRowsByReference(ReferenceEntity referenceEntity);
        IEnumerable<RowEntity> GetAllRowsByReference(long referenceEntityId);
        IEnumerable<long> GetAllRowIdsByReference(long referenceEntityId);
        IEnumerable<long> RebuildRowsStrCaheForReference(long referenceEntityId);
        IEnumerable<RowEntity> GetAllRowsByReference(Guid guid);
        IEnumerable<RowEntityDto> GetAllRowsDtos(IEnumerable<long> referenceEntityIds);
        /// <summary>
        /// Batch results pair a reference id with its rows as key-value pairs rather than as a
        /// dictionary.
        /// </summary>
        IEnumerable<KeyValuePair<long, IEnumerable<RowEntity>>> GetAllRowsByReferences(IEnumerable<long> referenceEntityIds);
        IEnumerable<KeyValuePair<long, IEnumerable<RowEntity>>> GetAllRowsByReferences(IEnumerable<ReferenceEntity> referenceEntities);
        void DeleteAllRowsByReference(ReferenceEntity referenceEntity);
        IEnumerable<RowEntity> GetDefaultRows(ReferenceEntity referenceEntity,int recCount);
        /// <summary>
        /// The GetLinkedRowsMethod argument picks the check strategy; CheckRowsForEmpty and
        /// GetLinkedShownRowsPerEntity take the same enum.
        /// </summary>
        IEnumerable<RowEntity> GetLinkedRowsPerEntity(long entityId, GetLinkedRowsMethod chreckMethod);
        IEnumerable<RowEntity> GetLinkedShownRowsPerEntity(long entityId, GetLinkedRowsMethod chreckMethod);
        /// <summary>
        /// Unlike the single-entity variants, this takes a list of entity ids plus a Guid list and
        /// returns RowEntityDto values, not entities.
        /// </summary>
        IEnumerable<RowEntityDto> GetLinkedShownRowsDtoPerEntities(IEnumerable<long> entityIds, IEnumerable<Guid> ownRefs);
        IEnumerable<RowEntity> GetFullFetchedRows(IEnumerable<long> rowIds);
        IList<long> CheckRowsForEmpty(IList<long> rowsForCheck, GetLinkedRowsMethod chreckMethod);
        IEnumerable<long> CheckEnabledReference(IEnumerable<long> refRowIds);
        IEnumerable<long> GetCellsReferencesEnabled(IEnumerable<long> refRowIds);
        IEnumerable<long> GetRowReferencesEnabled(IEnumerable<long> refRowIds);
        IEnumerable<long> GetRowReferencesEnabledCascade(IEnumerable<long> refRowIds);
        void DenudeFromRows(IEnumerable<long> entityIds);
        IEnumerable<long> RebuildRowsStrCahe(IEnumerable<long> rowIds);
        /// <summary>
        /// Same input as RebuildRowsStrCahe, but returns a dictionary from long ids to id lists
        /// instead of a flat id sequence.
        /// </summary>
        Dictionary<long, List<long>> RebuildRowsStrCaheD(IEnumerable<long> rowIds);
        Dictionary<long, List<long>> RecalculateDependedCellAndCaches(IEnumerable<long> rowIds);
        IEnumerable<string> RecalculateDependedCells(IEnumerable<long> rowIds);
        /// <summary>
        /// Takes its whole input as one string, sqlbBlock, and returns nothing.
        /// </summary>
        void UpdateDependencesCellsByBlock(string sqlbBlock);
        /// <summary>
        /// Returns an array of comment strings. The out parameter reports a default action, and any
        /// implementation must assign it before returning.
        /// </summary>
        string[] GetPopularUserFireComments(out string defaultAction);
    }
}
