using System;
using Garnebex.Courier.Common.CourierCommon.Addresses;
using Garnebex.Courier.Common.DomainsLayer.Domains;

namespace Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains
{
    /// <summary>
    ///     Описание типа приложения
    /// </summary>
    [Serializable]
    public class CourierApplicationTypeDesctiption : Entity
    {
        /// <summary>
        ///     Описание типа приложения еобходимо для упрощения работы с аттрибутами 
        ///     <see cref="AppType"/> и <see cref="Caption"/>, оно отображает общую 
        ///     меру значений, позволяет оперировать референсами в базе данных
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is the numeric AppType, so all descriptions of one application type collide
            // and are told apart by the base equality.
            return (int) AppType;
        }

        public override string ToString()
        {
            // May return null when Caption is unset.
            return Caption;
        }

        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null) { throw new ArgumentNullException("visitor"); }
            visitor.Visit(this);
        }

        [NHibernateMappedMember]
        public virtual CourierApplicationTypes AppType
        {
            get;
            set;
        }

        [NHibernateMappedMember]
        public virtual string Caption
        {
            get;
            set;
        }

        [NHibernateMappedMember]
        public virtual string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Rights uses this flag to split permissions into ARM (false) and service (true) lists.
        /// </summary>
        [NHibernateMappedMember]
        public virtual bool IsService
        {
            get;
            set; 
        }
    }
}
