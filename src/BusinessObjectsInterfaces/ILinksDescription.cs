/*
 * Describes an Entity's dependents: GetDependentEntities takes a RowEntity and returns further
 * ILinksDescription objects, so results can be walked level by level into a tree.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.BusinessObjectsInterfaces
{
    public interface ILinksDescription
    {
        Entity OwnerEntity { get; }
        IEnumerable<ILinksDescription> GetDependentEntities(RowEntity referenceRow);
        IEnumerable<RowEntity> GetDependentReferenceRows();
        IEnumerable<Relation> GetDependentRelations();
    }
}
