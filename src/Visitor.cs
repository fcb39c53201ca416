/*
 * Implements IVisitor with one virtual, empty Visit overload per domain class. Each domain
 * object's AcceptVisitor calls visitor.Visit(this), and the compiler picks the overload matching
 * the static type of this. A subclass overrides only the overloads it needs; every other visit
 * does nothing.
 */
#pragma warning disable 1591
namespace Garnebex.Courier.Common.DomainsLayer
{
    using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;
    using Garnebex.Courier.Common.DomainsLayer.Domains;
    using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
    using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
    using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
    using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
    using Garnebex.Courier.Common.DomainsLayer.HumanDomain;


    /// <summary>
    /// Базовый посетитель доменных объектов.
    /// </summary>
    public class Visitor : IVisitor
    {
        public virtual void Visit(ApplicationFunction applicationFunction) { }
        public virtual void Visit(ApplicationFunctionAccessRight applicationFunctionAccessRight) { }
        public virtual void Visit(AppRegistration appRegistration) { }
        public virtual void Visit(Rights rights) { }
        public virtual void Visit(Role role) { }
        public virtual void Visit(StoredToken storedToken) { }
        public virtual void Visit(CourierAppPermissionsPerHosts courierAppPermissionsPerHosts) { }
        public virtual void Visit(CourierApplicationTypeDesctiption courierApplicationTypeDesctiption) { }
        public virtual void Visit(UserPreferences userPreferences) { }
        public virtual void Visit(Garnebex.Courier.Common.DomainsLayer.HumanDomain.Human human) { }
        public virtual void Visit(HumanDescription humanDescription) { }
        /// <summary>
        /// ByteArrayColumnEntity.AcceptVisitor passes this typed as ByteArrayColumnEntity, so it
        /// lands here and not in Visit(ColumnEntity). The same holds for the colour column.
        /// </summary>
        public virtual void Visit(ByteArrayColumnEntity byteArrayColumnEntity) { }
        public virtual void Visit(CellEntity cellEntity) { }
        public virtual void Visit(ColorColumnEntity colorColumnEntity) { }
        /// <summary>
        /// Reached only when the argument's static type is ColumnEntity, so overriding it alone
        /// does not catch byte-array or colour columns.
        /// </summary>
        public virtual void Visit(ColumnEntity columnEntity) { }
        public virtual void Visit(DateTimeColumnEntity dateTimeColumnEntity) { }
        public virtual void Visit(DoubleColumnEntity doubleColumnEntity) { }
        public virtual void Visit(IntColumnEntity intColumnEntity) { }
        public virtual void Visit(ReferenceColumnEntity referenceColumnEntity) { }
        public virtual void Visit(ReferenceEntity referenceEntity) { }
        public virtual void Visit(RowEntity rowEntity) { }
        public virtual void Visit(StringColumnEntity stringColumnEntity) { }
        public virtual void Visit(DefaultRowsToEntity defaultRowsToEntity) { }
        public virtual void Visit(AbstractDevice abstractDevice) { }
        public virtual void Visit(DevicesOperating devicesOperating) { }
        public virtual void Visit(DevicesTypes devicesTypes) { }
        public virtual void Visit(DevicesTypesDependences devicesTypesDependences) { }
        /// <summary>
        /// CourierDomainTypeDesc, Relation, RelationDescription and Restriction each reach their
        /// own overload here through AcceptVisitor.
        /// </summary>
        public virtual void Visit(CourierDomainTypeDesc courierDomainTypeDesc) { }
        public virtual void Visit(Relation relation) { }
        public virtual void Visit(RelationDescription relationDescription) { }
        public virtual void Visit(Restriction restriction) { }
        public virtual void Visit(EventReactionAction eventReactionAction) { }
        public virtual void Visit(EventReaction eventReaction) { }
        public virtual void Visit(EventDescription eventDescription) { }
        public virtual void Visit(EventsClassifier eventsClassifier) { }
        public virtual void Visit(EventStageChange eventStageChange) { }
        public virtual void Visit(RawEvent rawEvent) { }
        public virtual void Visit(RawEventIdentity rawEventIdentity) { }
        public virtual void Visit(RawEventIdentityGuid rawEventIdentityGuid) { }
        /// <summary>
        /// A Visit method added to IVisitor needs a body in this class, or the class no longer
        /// compiles.
        /// </summary>
        public virtual void Visit(RawEventCard rawEventCard) { }
    }
}
#pragma warning restore 1591
