/*
 * Extends IDao<CellEntity> with one void bulk call taking a ColumnEntity.
 */
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface ICellEntityDao : IDao<CellEntity>
    {
        void DeleteAllCellbyColumn(ColumnEntity column);
    }
}
