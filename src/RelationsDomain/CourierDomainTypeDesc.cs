/*
 * Stores a numeric code that names a kind of domain object in a private enum field mapped by
 * NHibernate. CourierDomainType exposes the code as an int and casts it back on set. GetHashCode
 * returns the same number, so descriptions with equal codes hash alike.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using NHibernate.Validator.Constraints;

namespace Garnebex.Courier.Common.DomainsLayer.RelationsDomain
{
    /// <summary>
    /// Класс Описание типов доменных объектов Курьера: устройства,охранные объекты, лица и т.д. 
    /// </summary>
    [Serializable]
    public class CourierDomainTypeDesc : CourierDomainObject
    {
        #region Private Enums
        /// <summary>
        /// Codes run from 2000 upward with gaps: 2004 and 2024 are not listed. None is 0 and
        /// Unknown is 65535.
        /// </summary>
        private enum CourierDomainTypes
        {
            None = 0,
            Device = 2000,
            GuardObject = 2001,
            FireDepartment = 2002,
            Tsus = 2003,
            Human = 2005,
            GuardContract = 2006,
            DocumentsFolder = 2007,
            Document = 2008,
            ReferenceColumn = 2009,
            RowEntity = 2010,
            RefrenceCell = 2011,
            GuardZone = 2012,
            ReferenceEntity = 2013,
            RefScheme = 2014,
            AppRegistration = 2015,
            CourierAppPermissionsPerHosts = 2016,
            AppFunctional = 2017,
            AppAccessMode = 2018,
            Role = 2019,
            ApplicationFunctionAccessRight = 2020,
            Token = 2021,
            Rights = 2022,
            CourierApplicationTypeDesctiption = 2023,
            UserPreferences = 2025,
            SoftPacket = 2026,
            Host = 2027,
            GuardProject = 2028,
            ReponsibilityZone = 2029,
            [System.Obsolete]
            GuardZoneUnit = 2030,
            EventDescription = 2031,
            EventsClassifier = 2032,
            GateToServerRelation = 2033,
            GrScheme = 2034,
            Relation = 2035,
            GrSchemePoint = 2036,
            Unknown = 65535
        }
        #endregion

        /// <summary>
        /// The private field, not the property, carries the mapping attribute, so the enum value is
        /// what gets persisted.
        /// </summary>
        [NHibernateMappedMember]
        private CourierDomainTypes domainType;

        public override int GetHashCode()
        {
            return (int)domainType;
        }

        /// <summary>
        /// Идентификатор для типа доменного объекта Courier.
        /// </summary>
        public virtual int CourierDomainType
        {
            get { return (int)domainType; }
            // There is no range check: a C# enum holds any int, so setting 2004 stores 2004 and
            // reads back as 2004.
            set { domainType = (CourierDomainTypes)value; }
        }

        /// <summary>
        /// Throws on a null visitor, then calls the Visit(CourierDomainTypeDesc) overload through
        /// the argument's static type.
        /// </summary>
        public override void AcceptVisitor(IVisitor visitor)
        {
            if (visitor == null) throw new ArgumentNullException("visitor");
            visitor.Visit(this);
        }
    }
}
