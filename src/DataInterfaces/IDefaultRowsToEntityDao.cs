/*
 * Extends IDao<DefaultRowsToEntity>: rows come from an entity id, a discriminator or link records.
 * The IList from GetDefaultsByDiscriminator fits the third GetDefaultRows overload.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IDefaultRowsToEntityDao : IDao<DefaultRowsToEntity>
    {
        List<RowEntity> GetDefaultRows(long entityId);
        List<RowEntity> GetDefaultRows(string discriminator);
        List<RowEntity> GetDefaultRows(IEnumerable<DefaultRowsToEntity> defaults);
        IList<DefaultRowsToEntity> GetDefaultsByDiscriminator(string discriminator);
    }
}
