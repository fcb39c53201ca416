/*
 * Persisted settings, tied to one reference, for adding default rows. They hold a discriminator, a
 * display order, a default flag and how many rows to add.
 */
using System;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    [Serializable]
    [ShouldNotBeProxied("")]
    public class DefaultRowsToEntity : CourierDomainObject
    {
        private int defaultNumbersToAdd;

        public DefaultRowsToEntity()
        {
            // A new instance adds one row unless the count is changed.
            defaultNumbersToAdd = 1;
        }

        /// <summary>
        /// The setter is protected internal, so only this assembly or a subclass can mark a record
        /// as the default.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsDefault { get; protected internal set; }

        [NHibernateMappedMember]
        public virtual string Discriminator { get; set; }

        [NHibernateMappedMember]
        public virtual int DefaultNumbersToAdd
        {
            get { return defaultNumbersToAdd; }
            set { defaultNumbersToAdd = value; }
        }

        [NHibernateMappedMember]
        public virtual int ShowOrder { get; set; }

        [NHibernateMappedMember]
        public virtual ReferenceEntity Reference { get; set; }

        /// <summary>
        /// Передача сущности визитору
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException("visitor");
            }
            visitor.Visit(this);
        }
    }
}
