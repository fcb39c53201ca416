/*
 * Describes an allowed link between two domain object types: the owner type, the child type, an
 * optional restriction and a text description. The setters are protected internal, so code outside
 * this assembly and its subclasses can only read them.
 */
using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.RelationsDomain
{
    /// <summary>
    /// Описание связи между типами объектов.
    /// </summary>
    [Serializable]
    [ShouldNotBeProxied("")]
    public class RelationDescription : CourierDomainObject
    {
        /// <summary>
        /// Хеш-код для класса.
        /// </summary>
        public override int GetHashCode()
        {
            // A null member counts as 0. Because << binds tighter than ^, the four hashes are
            // shifted by 0, 4, 8 and 16 bits before they are XORed. For example, owner hash 1 and
            // child hash 1 give 1 ^ 16 = 17. The two type hashes come from CourierDomainTypeDesc's
            // code-based override.
            return (OwnerEntityType != null ? OwnerEntityType.GetHashCode() : 0)
                ^ (ChildEntityType != null ? ChildEntityType.GetHashCode() : 0) << 4
                ^ (Restriction != null ? Restriction.GetHashCode() : 0) << 8
                ^ (Description != null ? Description.GetHashCode() : 0) << 16;
        }

        /// <summary>
        /// Тип объекта-владельца связи.
        /// </summary>
        [NHibernateMappedMember]
        public virtual CourierDomainTypeDesc OwnerEntityType { get; protected internal set; }

        /// <summary>
        /// Тип дочернего объекта связи.
        /// </summary>
        [NHibernateMappedMember]
        public virtual CourierDomainTypeDesc ChildEntityType { get; protected internal set; }

        /// <summary>
        /// Ограничение для связи.
        /// </summary>
        [NHibernateMappedMember]
        public virtual Restriction Restriction { get; protected internal set; }

        /// <summary>
        /// Описание связи.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Description { get; protected internal set; }

        /// <summary>
        /// Throws on a null visitor, then calls Visit(RelationDescription).
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
