/*
 * Tests the identity rules of domain objects: equality by ID once saved, by reference before, and
 * a hash that stays put across the save.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class DomainObjectTests
    {
        /// <summary>
        /// An ID of 0 marks an unsaved object: two such objects differ, as does a saved one from an
        /// unsaved, yet an object equals itself.
        /// </summary>
        [Theory]
        [InlineData(0, 0, false)]
        [InlineData(7, 7, true)]
        [InlineData(7, 8, false)]
        [InlineData(7, 0, false)]
        public void EventsAreEqualByIdOnlyOnceSaved(long firstId, long secondId, bool equal)
        {
            var first = new RawEvent { Ident = firstId };

            Assert.Equal(equal, first.Equals(new RawEvent { Ident = secondId }));
            Assert.True(first.Equals(first));
        }

        [Fact]
        public void SavedObjectsOfAnotherClassAreNotEqual()
        {
            // Equal IDs are not enough when the classes differ.
            Assert.False(new RawEvent { Ident = 7 }.Equals(new RawEventIdentity { Ident = 7 }));
        }

        [Fact]
        public void HashFollowsTheIdOnceSavedAndTheReferenceBefore()
        {
            var loaded = LoadedByDataLayer.WithId(new RowEntity(), 7);
            var loadedAgain = LoadedByDataLayer.WithId(new RowEntity(), 7);
            var created = new RowEntity();
            var createdHash = created.GetHashCode();

            // Two loaded rows with ID 7 collapse into one set entry.
            Assert.Single(new HashSet<RowEntity> { loaded, loadedAgain });
            Assert.NotEqual(loaded.GetHashCode(), LoadedByDataLayer.WithId(new RowEntity(), 8).GetHashCode());
            Assert.Equal(RuntimeHelpers.GetHashCode(created), createdHash);
            // Once saved, the object keeps the hash it had, so a set holding it still finds it.
            Assert.Equal(createdHash, LoadedByDataLayer.WithId(created, 7).GetHashCode());
            // Having been given ID 7, the created row now equals the loaded one while its hash is
            // still the reference hash.
            Assert.True(created.Equals(loaded));
        }
    }
}
