/*
 * Declares data access for links descriptions: load one by Entity or by entity id, or load a batch
 * from either kind of list. It also exposes the NHibernate session that implementations work
 * through.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.BusinessObjectsInterfaces;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface ILinksDescriptionDao
    {
        ILinksDescription GetLinksDescription(Entity entity);
        ILinksDescription GetLinksDescription(long entityId);
        IEnumerable<ILinksDescription> GetLinksDescriptions(IEnumerable<long> entityIds);
        IEnumerable<ILinksDescription> GetLinksDescriptions(IEnumerable<Entity> entities);
        /// <summary>
        /// This is the only member that returns something other than ILinksDescription values.
        /// </summary>
        NHibernate.ISession Session { get; }
    }
}
