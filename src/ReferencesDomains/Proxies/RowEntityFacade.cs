using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.GarnebexApi;
using Garnebex.Courier.Common.GarnebexApi.Collections;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies
{
  /// <summary>
  /// Base for facade classes generated at runtime per reference table. Each instance wraps one row
  /// and caches the rows of the tables its reference columns point to.
  /// </summary>
  public abstract class RowEntityFacade
  {
    private readonly IEnumerable<ReferenceEntity> refReferences;
    private readonly IDictionary<long, IEnumerable<RowEntity>> rowsCache = new Dictionary<long, IEnumerable<RowEntity>>();
    protected readonly bool readOnly;
    protected readonly RowEntity Row;

    protected RowEntityFacade(RowEntity row, bool readOnly)
    {
      if (row == null)
        throw new ArgumentNullException("row");

      this.readOnly = readOnly;
      Row = row;
      refReferences = GetRefReferences();
    }

    /// <summary>
    /// Returns an empty array when BuildCache was never called for this refId. Rows whose data is
    /// empty are filtered out, but a null entry stays because Return yields false for it.
    /// </summary>
    public IEnumerable<RowEntity> GetReferencesRows(long refId)
    {
      IEnumerable<RowEntity> rowsCacheEntry;
      if (!rowsCache.TryGetValue(refId, out rowsCacheEntry))
        rowsCacheEntry = new RowEntity[0];

      return rowsCacheEntry.Where(row => !row.Return(rrow => rrow.HasNoData(), false)).ToArray();
    }

    /// <summary>
    /// Collects the distinct tables referenced by this row's reference-type columns; plain columns
    /// and columns with no target table are skipped.
    /// </summary>
    private IEnumerable<ReferenceEntity> GetRefReferences()
    {
      try
      {
        return Row.OwnReference.Columns
          .Select(col => col.ExtractProxyExplicit())
          .Where(col => typeof (ReferenceColumnEntity).IsAssignableFrom(col.GetType()) && col.ReferencedReferenceEntity != null)
          .Select(col => col.ReferencedReferenceEntity)
          .Distinct()
          .ToArray();
      }
      catch (NHibernate.ObjectNotFoundException)
      {
        // ReferenceEntity проксируется и при первом обращении должен быть проинициализирован. При отсутствии
        // в БД ReferenceEntity возбуждается исключение ObjectNotFoundException. В данном случае заполняем refReferences
        // пустой коллекцией и идем дальше.
        return Enumerable.Empty<ReferenceEntity>();
      }
    }

    public RowEntity GetInternalRow()
    {
      return Row;
    }

    public IEnumerable<ReferenceEntity> RefReferences()
    {
      return refReferences;
    }

    /// <summary>
    /// Построить кэш.
    /// </summary>
    /// <remarks>
    /// Кэш отделяет фасадные объекты от механизма работы с ленивыми загрузками.
    /// </remarks>
    /// <param name="refRows"> Коллекция датасетов ссылающихся справочников. </param>
    public void BuildCache(IEnumerable<KeyValuePair<long, IEnumerable<RowEntity>>> refRows)
    {
      // The cache is cleared first, so a null or empty argument leaves the facade with no cached
      // rows rather than stale ones.
      rowsCache.Clear();

      if (refRows == null || !refRows.Any())
        return;

      // Only tables referenced by this row's columns are kept. ToArray runs the filter before Add,
      // and a duplicate key in refRows makes Add throw.
      refRows
        .Where(rp => RefReferences().Select(rr => rr.ID).Contains(rp.Key)).ToArray()
        .ForEach(rowsCache.Add);

      // A null row is added to every list, ordered under the empty string, so a selector can offer
      // "no value". Union also drops duplicate rows. The keys are copied first, since the loop
      // writes the dictionary.
      rowsCache.Keys.ToArray().ForEach(k =>
        rowsCache[k] = rowsCache[k]
          .Union(new[] { (RowEntity)null })
          .OrderBy(row => row.Return(r => r.StrSubmissionCache, string.Empty), new StringsComparer())
          .ToArray());
    }

    /// <summary>
    /// Orders by display text with numeric-aware comparison in the current UI culture, so "2" sorts
    /// before "10".
    /// </summary>
    private class StringsComparer : IComparer<string>
    {
      public int Compare(string s1, string s2)
      {
        return GarnebexApi.Strings.NumericStringsComparer
          .Comare(s1, s2, true, System.Globalization.CultureInfo.CurrentUICulture);
      }
    }
  }
}
