using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.RelationsDomain
{
    /// <summary>
    /// Class for keeping relation toughteer.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("Base class CourierDomainObject is already proxied for some reason. Remove from base class(es) if specific case")]
    public class Relation : CourierDomainObject
    {
        /// <summary>
        /// ID объекта владельца отношения
        /// </summary>
        [NHibernateMappedMember]
        public virtual long OwnerEntityId { get; set; }

        /// <summary>
        /// ID дочернего объекта отношения 
        /// </summary>
        [NHibernateMappedMember]
        public virtual long ChildEntityId { get; set; }

        /// <summary>
        /// Тип объекта-владельца отношений
        /// </summary>
        [NHibernateMappedMember]
        public virtual string OwnerEntityDiscriminator { get; protected set; }

        /// <summary>
        /// Тип дочернего объекта отношения 
        /// </summary>
        [NHibernateMappedMember]
        public virtual string ChildEntityDiscriminator { get; protected set; }

        /// <summary>
        /// A null visitor is rejected before dispatch, so callers get ArgumentNullException instead
        /// of a NullReferenceException.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
