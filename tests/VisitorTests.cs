/*
 * Verifies double dispatch for every concrete CourierDomainObject in the domain assembly. Each
 * type is created through its parameterless constructor, public or not, and asked to accept a
 * RecordingVisitor. It must call exactly the Visit overload for its own type, exactly once. The
 * recorder captures the declared parameter type of whichever overload ran, so a class that
 * dispatches to another overload, or to none, is reported by name. The test also fixes the number
 * of concrete domain classes at 39, so adding or removing one means revisiting both this visitor
 * and that count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class VisitorTests
    {
        /// <summary>
        /// Records the parameter type of every overload it is called through.
        /// </summary>
        private class RecordingVisitor : Visitor
        {
            /// <summary>
            /// Entries are added in call order. A correct AcceptVisitor leaves exactly one entry
            /// here: the visited type.
            /// </summary>
            public readonly List<Type> Seen = new List<Type>();

            /// <summary>
            /// T is inferred at compile time from the parameter of the calling overload, so
            /// typeof(T) records that overload's declared type, not the runtime type. For example,
            /// Visit(ColumnEntity) records ColumnEntity even when given a subclass.
            /// </summary>
            private void Hit<T>(T visited)
            {
                Seen.Add(typeof(T));
            }

            /// <summary>
            /// If an override is missing from this list, the base Visitor overload runs instead,
            /// nothing is added to Seen, and the type shows up in the failure list.
            /// </summary>
            public override void Visit(ApplicationFunction visited) { Hit(visited); }
            public override void Visit(ApplicationFunctionAccessRight visited) { Hit(visited); }
            public override void Visit(AppRegistration visited) { Hit(visited); }
            public override void Visit(Rights visited) { Hit(visited); }
            public override void Visit(Role visited) { Hit(visited); }
            public override void Visit(StoredToken visited) { Hit(visited); }
            public override void Visit(CourierAppPermissionsPerHosts visited) { Hit(visited); }
            public override void Visit(CourierApplicationTypeDesctiption visited) { Hit(visited); }
            public override void Visit(UserPreferences visited) { Hit(visited); }
            public override void Visit(Human visited) { Hit(visited); }
            public override void Visit(HumanDescription visited) { Hit(visited); }
            public override void Visit(ByteArrayColumnEntity visited) { Hit(visited); }
            public override void Visit(CellEntity visited) { Hit(visited); }
            public override void Visit(ColorColumnEntity visited) { Hit(visited); }
            public override void Visit(ColumnEntity visited) { Hit(visited); }
            public override void Visit(DateTimeColumnEntity visited) { Hit(visited); }
            public override void Visit(DoubleColumnEntity visited) { Hit(visited); }
            public override void Visit(IntColumnEntity visited) { Hit(visited); }
            public override void Visit(ReferenceColumnEntity visited) { Hit(visited); }
            public override void Visit(ReferenceEntity visited) { Hit(visited); }
            public override void Visit(RowEntity visited) { Hit(visited); }
            public override void Visit(StringColumnEntity visited) { Hit(visited); }
            public override void Visit(DefaultRowsToEntity visited) { Hit(visited); }
            public override void Visit(AbstractDevice visited) { Hit(visited); }
            public override void Visit(DevicesOperating visited) { Hit(visited); }
            public override void Visit(DevicesTypes visited) { Hit(visited); }
            public override void Visit(DevicesTypesDependences visited) { Hit(visited); }
            public override void Visit(CourierDomainTypeDesc visited) { Hit(visited); }
            public override void Visit(Relation visited) { Hit(visited); }
            public override void Visit(RelationDescription visited) { Hit(visited); }
            public override void Visit(Restriction visited) { Hit(visited); }
            public override void Visit(EventReactionAction visited) { Hit(visited); }
            public override void Visit(EventReaction visited) { Hit(visited); }
            public override void Visit(EventDescription visited) { Hit(visited); }
            public override void Visit(EventsClassifier visited) { Hit(visited); }
            public override void Visit(EventStageChange visited) { Hit(visited); }
            public override void Visit(RawEvent visited) { Hit(visited); }
            public override void Visit(RawEventIdentity visited) { Hit(visited); }
            public override void Visit(RawEventIdentityGuid visited) { Hit(visited); }
            public override void Visit(RawEventCard visited) { Hit(visited); }
        }

        [Fact]
        public void EveryDomainClassReachesItsOwnOverload()
        {
            // Only concrete types are kept, since Activator cannot create abstract ones.
            var types = typeof(CourierDomainObject).Assembly.GetTypes()
                .Where(t => typeof(CourierDomainObject).IsAssignableFrom(t) && !t.IsAbstract)
                .ToArray();
            var wrong = new List<string>();

            foreach (var type in types)
            {
                // Passing true lets Activator use a non-public parameterless constructor. A type
                // with no parameterless constructor makes this call throw, which fails the test.
                var visitable = (CourierDomainObject)Activator.CreateInstance(type, true);
                var visitor = new RecordingVisitor();
                visitable.AcceptVisitor(visitor);
                // Comparing against a one-element array demands exactly one call to the matching
                // overload. Zero calls, a second call, or a call to another overload all fail. For
                // example, IntColumnEntity dispatching to Visit(ColumnEntity) records
                // [ColumnEntity], not [IntColumnEntity].
                if (!visitor.Seen.SequenceEqual(new[] { type }))
                {
                    // Mismatches are collected rather than asserted at once, so a single run lists
                    // every faulty type, such as "IntColumnEntity -> ColumnEntity", or a name
                    // followed by nothing when no overload was reached.
                    wrong.Add(type.Name + " -> " + string.Join(", ", visitor.Seen.Select(t => t.Name)));
                }

                // Every domain type must also reject a null visitor with ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => visitable.AcceptVisitor(null));
            }

            // Fixing the count means that adding or removing a concrete domain class fails here
            // until the number and the visitor's overloads are revisited.
            Assert.Equal(39, types.Length);
            Assert.Empty(wrong);
        }
    }
}
