/*
 * Holds an action name, a description and a type-description string that restrict a relation. Its
 * hash code is taken from the three strings joined together.
 */
using System;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using System.Text;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.RelationsDomain
{
    /// <summary>
    /// Ограничения для связи.
    /// </summary>
    [Serializable]
    public class Restriction : CourierDomainObject
    {
        /// <summary>
        /// Хеш-код для класса.        
        /// </summary>
        public override int GetHashCode()
        {
            // A StringBuilder built from null starts empty, and appending null adds nothing, so
            // null fields act as empty strings. With no separator, "ab"+"c" and "a"+"bc" produce
            // the same hash.
            var sb = new StringBuilder(RestrictionAction);
            sb.Append(Description);
            sb.Append(TypeDescription);
            return sb.ToString().GetHashCode();
        }

        /// <summary>
        /// Наименование действия для ограничения.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string RestrictionAction { get; protected internal set; }
        /// <summary>
        /// Описание ограничения.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string Description { get; protected internal set; }

        /// <summary>
        /// Описание типов объектов для использования в ограничениях.
        /// </summary>
        [NHibernateMappedMember]
        public virtual string TypeDescription { get; protected internal set; }

        /// <summary>
        /// Throws on a null visitor, then calls Visit(Restriction).
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
