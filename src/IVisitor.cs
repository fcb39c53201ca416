/*
 * One Visit overload exists for each of 40 domain types, arranged in six blank-line-separated
 * blocks, so every implementation must supply all 40 methods. Adding a domain type here forces
 * each implementer to add a method before it compiles.
 */
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;

namespace Garnebex.Courier.Common.DomainsLayer
{
    public interface IVisitor
    {
        /// <summary>
        /// C# picks the overload from the argument's compile-time type. An object held in a
        /// variable of a more general type therefore reaches that type's overload and not the
        /// overload for its runtime class, and an argument matching no overload fails to compile.
        /// </summary>
        void Visit(ApplicationFunction applicationFunction);
        void Visit(ApplicationFunctionAccessRight applicationFunctionAccessRight);
        void Visit(AppRegistration appRegistration);
        void Visit(Rights rights);
        void Visit(Role role);
        void Visit(StoredToken storedToken);
        void Visit(CourierAppPermissionsPerHosts courierAppPermissionsPerHosts);
        void Visit(CourierApplicationTypeDesctiption courierApplicationTypeDesctiption);
        void Visit(UserPreferences userPreferences);

        void Visit(Human human);
        void Visit(HumanDescription humanDescription);

        /// <summary>
        /// Seven typed column entities have their own overloads next to ColumnEntity, so a visitor
        /// that treats all columns alike has to route each of them.
        /// </summary>
        void Visit(ByteArrayColumnEntity byteArrayColumnEntity);
        void Visit(CellEntity cellEntity);
        void Visit(ColorColumnEntity colorColumnEntity);
        void Visit(ColumnEntity columnEntity);
        void Visit(DateTimeColumnEntity dateTimeColumnEntity);
        void Visit(DoubleColumnEntity doubleColumnEntity);
        void Visit(IntColumnEntity intColumnEntity);
        void Visit(ReferenceColumnEntity referenceColumnEntity);
        void Visit(ReferenceEntity referenceEntity);
        void Visit(RowEntity rowEntity);
        void Visit(StringColumnEntity stringColumnEntity);
        void Visit(DefaultRowsToEntity defaultRowsToEntity);

        void Visit(AbstractDevice abstractDevice);
        void Visit(DevicesOperating devicesOperating);
        void Visit(DevicesTypes devicesTypes);
        void Visit(DevicesTypesDependences devicesTypesDependences);

        void Visit(CourierDomainTypeDesc courierDomainTypeDesc);
        void Visit(Relation relation);
        void Visit(RelationDescription relationDescription);
        void Visit(Restriction restriction);

        void Visit(EventReactionAction eventReactionAction);
        void Visit(EventReaction eventReaction);
        void Visit(EventDescription eventDescription);
        void Visit(EventsClassifier eventsClassifier);
        void Visit(EventStageChange eventStageChange);
        void Visit(RawEvent rawEvent);
        void Visit(RawEventIdentity rawEventIdentity);
        void Visit(RawEventIdentityGuid rawEventIdentityGuid);
        void Visit(RawEventCard rawEventCard);
    }
}
