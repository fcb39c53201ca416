/*
 * Extends IDao<ColumnEntity> with lookup by title and service flag, listing by reference, and
 * column removal.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernateSessionMgmt;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
	public interface IColumnEntityDao : IDao<ColumnEntity>
	{
		ColumnEntity GetColumnByTitle(string title, bool isService);
		IEnumerable<ColumnEntity> GetColumnsByReference(ReferenceEntity referenceEntity);
		/// <summary>
		/// Besides the bool, reports recounted column ids and a map of depended row ids through out
		/// parameters, so callers must declare both.
		/// </summary>
		bool RemoveColumn(ReferenceEntity reference, ColumnEntity column, out IEnumerable<long> recountedColumns, out IDictionary<long, List<long>> dependedRowIds, NHibernateSessionFactoryConfig sessionFactoryConfig);
	}
}
