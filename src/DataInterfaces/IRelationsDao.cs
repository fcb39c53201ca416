/*
 * Extends the generic IDao for Relation with reads and deletions keyed by owner id, by child id or
 * by an owner-child pair, plus a factory for new relations.
 */
using System.Collections.Generic;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;

namespace Garnebex.Courier.Common.DomainsLayer.DataInterfaces
{
    public interface IRelationsDao : IDao<Relation>
    {   
        void RemoveByChild(long childId);
        void RemoveByOwner(long ownerId);
        void Remove(long ownerId, long childId);
        IEnumerable<Relation> GetByChild(long childId);
        IEnumerable<Relation> GetByOwner(long ownerId);
        IEnumerable<Relation> GetByChilds(IEnumerable<long> childIds);
        /// <summary>
        /// Returns a sequence rather than one Relation, so more than one relation for the same
        /// owner-child pair can come back.
        /// </summary>
        IEnumerable<Relation> GetRelation(long ownerId, long childId);
        IEnumerable<Relation> GetRelations(long ownerId, ICollection<long> childIds);

        /// <summary>
        /// The doSave flag is passed with the ids, so one call both builds the Relation and decides
        /// whether to persist it.
        /// </summary>
        Relation CreateRelation(long ownerId, long childId, bool doSave);
    }
}
