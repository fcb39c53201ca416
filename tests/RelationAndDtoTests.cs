/*
 * Checks equality and hashing of relation entities and of several DTOs, plus how two DTOs copy IDs
 * and print. Members that only loading sets are filled through LoadedByDataLayer. Entities are
 * equal by a non-zero ID of the same type. Descriptive types hash from their parts, and DTOs are
 * equal by ID or by the ID of the server they wrap.
 */
using System;
using System.Collections.Generic;
using Garnebex.Courier.Common.DomainsLayer.DataInterfaces;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain;
using Garnebex.Courier.Common.DomainsLayer.RelationsDomain;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class RelationAndDtoTests
    {
        private static CourierDomainTypeDesc Kind(int kind)
        {
            return new CourierDomainTypeDesc { CourierDomainType = kind };
        }

        /// <summary>
        /// RestrictionAction, Description and TypeDescription have no public setters, so they are
        /// set through reflection as loading would set them.
        /// </summary>
        private static Restriction Rule(string action, string description, string types)
        {
            var restriction = new Restriction();
            LoadedByDataLayer.With(restriction, "RestrictionAction", action);
            LoadedByDataLayer.With(restriction, "Description", description);
            return LoadedByDataLayer.With(restriction, "TypeDescription", types);
        }

        /// <summary>
        /// Every link gets the same restriction and text, so only the owner and child kinds differ
        /// between links.
        /// </summary>
        private static RelationDescription Link(CourierDomainTypeDesc owner, CourierDomainTypeDesc child)
        {
            var link = new RelationDescription();
            LoadedByDataLayer.With(link, "OwnerEntityType", owner);
            LoadedByDataLayer.With(link, "ChildEntityType", child);
            LoadedByDataLayer.With(link, "Restriction", Rule("deny", null, null));
            return LoadedByDataLayer.With(link, "Description", "охраняет");
        }

        [Fact]
        public void RelationsLoadedFromOneRowAreEqual()
        {
            var relation = LoadedByDataLayer.WithId(new Relation { OwnerEntityId = 1, ChildEntityId = 2 }, 5);
            var again = LoadedByDataLayer.WithId(new Relation(), 5);

            // Two relations with the same ID are equal and hash alike, even though only one of
            // them has owner and child IDs.
            Assert.Equal(relation, again);
            Assert.Equal(relation.GetHashCode(), again.GetHashCode());
            Assert.NotEqual(relation, LoadedByDataLayer.WithId(new Relation(), 6));
            // A restriction with the same ID 5 is not equal to a relation, so the type takes part
            // in equality.
            Assert.NotEqual<object>(relation, LoadedByDataLayer.WithId(new Restriction(), 5));
            // Unsaved relations have ID 0 and are not equal to each other.
            Assert.NotEqual(new Relation(), new Relation());
        }

        [Fact]
        public void DomainTypeDescriptionHashesByItsKind()
        {
            // The hash is the kind number itself: kind 2000 hashes to 2000.
            Assert.Equal(2000, Kind(2000).GetHashCode());
        }

        [Fact]
        public void RestrictionHashFollowsItsTexts()
        {
            Assert.Equal(Rule("deny", "d", "t").GetHashCode(), Rule("deny", "d", "t").GetHashCode());
            Assert.NotEqual(Rule("deny", "d", "t").GetHashCode(), Rule("allow", "d", "t").GetHashCode());
            // A restriction with no texts hashes like an empty string.
            Assert.Equal(string.Empty.GetHashCode(), new Restriction().GetHashCode());
        }

        [Fact]
        public void RelationDescriptionHashFollowsItsPartsAndDirection()
        {
            Assert.Equal(Link(Kind(2000), Kind(2001)).GetHashCode(), Link(Kind(2000), Kind(2001)).GetHashCode());
            // Swapping owner and child changes the hash, so the direction of a link counts.
            Assert.NotEqual(Link(Kind(2000), Kind(2001)).GetHashCode(), Link(Kind(2001), Kind(2000)).GetHashCode());
            // An empty description hashes to 0.
            Assert.Equal(0, new RelationDescription().GetHashCode());
        }

        [Fact]
        public void IdentedDtosAreEqualBySavedId()
        {
            var saved = new IdentedEntityDto(3, "Зона 1", "z1");
            var unsaved = new IdentedEntityDto(0, "Зона 1", "z1");

            // With a non-zero ID, only the ID decides equality; a different name and StrIdent
            // still count as equal.
            Assert.Equal(saved, new IdentedEntityDto(3, "Зона 2", "z2"));
            Assert.Equal(saved.GetHashCode(), new IdentedEntityDto(3, null, null).GetHashCode());
            Assert.NotEqual(saved, new IdentedEntityDto(4, "Зона 1", "z1"));
            // With ID 0, equal field values are not enough: an unsaved DTO is equal only to
            // itself.
            Assert.NotEqual(unsaved, new IdentedEntityDto(0, "Зона 1", "z1"));
            Assert.True(unsaved.Equals(unsaved));
            Assert.False(saved.Equals(null));
        }

        [Fact]
        public void ServerDtosAreEqualByServer()
        {
            var dto = new ServerDto { Server = LoadedByDataLayer.WithId(new AbstractDevice(), 8), HostName = "a" };
            var again = new ServerDto { Server = LoadedByDataLayer.WithId(new AbstractDevice(), 8), HostName = "b" };

            // Server DTOs are equal by the ID of their server device (8 here), and HostName is
            // ignored.
            Assert.Equal(dto, again);
            Assert.Equal(dto.GetHashCode(), again.GetHashCode());
            Assert.NotEqual(dto, new ServerDto { Server = LoadedByDataLayer.WithId(new AbstractDevice(), 9) });
            // Two DTOs with no server are equal to each other.
            Assert.Equal(new ServerDto(), new ServerDto());
            Assert.False(dto.Equals(null));
        }

        [Fact]
        public void GuardZoneDeviceIdsAreCopiedWithoutRepeats()
        {
            var source = new List<long> { 4, 5, 4 };
            var zone = new GuardZoneDto();

            // Copies the IDs keeping the first occurrence of each: 4, 5, 4 becomes 4, 5.
            zone.FillGuardZoneAbstractDevicesIds(source);
            // Adding to the source afterwards does not change the zone, so the zone keeps its own
            // copy of the list.
            source.Add(6);

            Assert.Equal(new long[] { 4, 5 }, zone.GuardZoneAbstractDevicesIds);
            Assert.Throws<ArgumentNullException>(() => zone.FillGuardZoneAbstractDevicesIds(null));
        }

        [Fact]
        public void RawEntityDtoIsEqualByIdAndShownByStrIdent()
        {
            var dto = new RawEntityDto { Id = 4, SelfToString = "Зона 1" };

            // A RawHumanDto with the same Id is equal, so a DTO of the other type still compares
            // by Id alone.
            Assert.True(dto.Equals(new RawHumanDto { Id = 4, StrIdent = "z" }));
            Assert.False(dto.Equals(new RawEntityDto { Id = 5 }));
            Assert.False(dto.Equals(null));
            // While StrIdent is unset, ToString shows "ID = 4" and ignores SelfToString.
            Assert.Equal("ID = 4", dto.ToString());
            dto.StrIdent = "z1";
            // Once StrIdent is set, ToString returns SelfToString.
            Assert.Equal("Зона 1", dto.ToString());
        }
    }
}
