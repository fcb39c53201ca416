/*
 * Pins down how the naming comparer orders domain entities: natural number order, the fields each
 * mode compares, the Id fallback, sort direction, null placement and grouping by type. It also
 * covers a wrapper that sorts items by the entity they hold. Every device gets an Id through the
 * data-layer helper, since equal text falls back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.DomainsLayer.DevicesDomains;
using Garnebex.Courier.Common.DomainsLayer.Domains;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class SortingTests
    {
        private static AbstractDevice Device(long id, string name, string strIdent = null, string typeName = null)
        {
            var device = new AbstractDevice { Name = name, StrIdent = strIdent };
            if (typeName != null)
            {
                device.DevType = new DevicesTypes { Name = typeName };
            }

            return LoadedByDataLayer.WithId(device, id);
        }

        [Fact]
        public void NamesWithNumbersSortInNaturalOrder()
        {
            var devices = new List<AbstractDevice> { Device(1, "Zone 10"), Device(2, "Zone 2"), Device(3, "Zone 1") };

            devices.Sort(new EntityByNamingComparer<AbstractDevice>(EntityCompareMode.Name));

            Assert.Equal(new[] { "Zone 1", "Zone 2", "Zone 10" }, devices.Select(d => d.Name));
        }

        /// <summary>
        /// In Both mode StrIdent is compared first, so B/2 sorts before A/10. With equal idents the
        /// name decides, so B/7 follows A/7, and with both equal Id 1 sorts before Id 2. Names
        /// differing only in case, or idents x and X, expect -1, the sign the Id fallback gives.
        /// </summary>
        [Theory]
        [InlineData(EntityCompareMode.Name, "B", "1", "A", "1", 1)]
        [InlineData(EntityCompareMode.Name, "zone 2", "", "Zone 10", "", -1)]
        [InlineData(EntityCompareMode.Name, "b", "", "B", "", -1)]
        [InlineData(EntityCompareMode.StrIdent, "B", "2", "A", "10", -1)]
        [InlineData(EntityCompareMode.StrIdent, "A", "x", "A", "X", -1)]
        [InlineData(EntityCompareMode.Both, "B", "2", "A", "10", -1)]
        [InlineData(EntityCompareMode.Both, "B", "7", "A", "7", 1)]
        [InlineData(EntityCompareMode.Both, "A", "7", "A", "7", -1)]
        public void ModeChoosesTheFieldsAndEqualTextFallsToId(
            EntityCompareMode mode, string nameX, string identX, string nameY, string identY, int expected)
        {
            var comparer = new EntityByNamingComparer<AbstractDevice>(mode);
            var x = Device(1, nameX, identX);
            var y = Device(2, nameY, identY);

            Assert.Equal(expected, Math.Sign(comparer.Compare(x, y)));
            // Swapping the arguments must flip the sign.
            Assert.Equal(-expected, Math.Sign(comparer.Compare(y, x)));
        }

        /// <summary>
        /// Descending flips both the pair's order and the null placement; None returns 0 even when
        /// one side is null.
        /// </summary>
        [Theory]
        [InlineData(EntitySortOrder.Ascending, -1, -1)]
        [InlineData(EntitySortOrder.Descending, 1, 1)]
        [InlineData(EntitySortOrder.None, 0, 0)]
        public void OrderTurnsTheResultAndPlacesNull(EntitySortOrder order, int firstBeforeSecond, int nullBeforeAny)
        {
            var comparer = new EntityByNamingComparer<AbstractDevice>(EntityCompareMode.Name, order);
            var first = Device(1, "A");

            Assert.Equal(firstBeforeSecond, Math.Sign(comparer.Compare(first, Device(2, "B"))));
            Assert.Equal(nullBeforeAny, Math.Sign(comparer.Compare(null, first)));
            // An entity compared with itself gives 0 in each of the three orders.
            Assert.Equal(0, comparer.Compare(first, first));
        }

        /// <summary>
        /// With GroupByType set, the type name is compared before the name. The detector's type
        /// sorts first although its name B follows A, and within one type the name decides.
        /// </summary>
        [Fact]
        public void GroupingByTypeOrdersByTypeNameFirst()
        {
            var comparer = new EntityByNamingComparer<AbstractDevice>(EntityCompareMode.Name, EntitySortOrder.Ascending);
            var reader = Device(1, "A", typeName: "Считыватель");
            var detector = Device(2, "B", typeName: "Извещатель");

            Assert.True(comparer.Compare(reader, detector) < 0);
            comparer.GroupByType = true;
            Assert.True(comparer.Compare(reader, detector) > 0);
            Assert.True(comparer.Compare(Device(3, "A", typeName: "Извещатель"), detector) < 0);
        }

        /// <summary>
        /// Each exception comes from a lambda that both builds the comparer and calls Compare, so
        /// either step may be the one that throws.
        /// </summary>
        [Fact]
        public void UnknownModeOrOrderIsRefused()
        {
            var x = Device(1, "A");
            var y = Device(2, "B");

            Assert.Throws<NotSupportedException>(
                () => new EntityByNamingComparer<AbstractDevice>((EntityCompareMode)9).Compare(x, y));
            Assert.Throws<NotImplementedException>(
                () => new EntityByNamingComparer<AbstractDevice>(EntityCompareMode.Name, (EntitySortOrder)9).Compare(x, y));
        }

        [Fact]
        public void ItemsSortByTheEntityTheyHold()
        {
            // The null entity sorts first in ascending order and last in descending, and the order
            // can be changed on an existing comparer.
            var items = new List<Tuple<string, AbstractDevice>>
            {
                Tuple.Create("ten", Device(1, "Zone 10")),
                Tuple.Create("none", (AbstractDevice)null),
                Tuple.Create("two", Device(2, "Zone 2"))
            };
            var comparer = new ByEntityByNamingComparer<Tuple<string, AbstractDevice>, AbstractDevice>(
                item => item.Item2, EntityCompareMode.Name);

            items.Sort(comparer);
            Assert.Equal(new[] { "none", "two", "ten" }, items.Select(i => i.Item1));

            comparer.Order = EntitySortOrder.Descending;
            items.Sort(comparer);
            Assert.Equal(new[] { "ten", "two", "none" }, items.Select(i => i.Item1));
            // A null selector is refused at construction.
            Assert.Throws<ArgumentNullException>(
                () => new ByEntityByNamingComparer<Tuple<string, AbstractDevice>, AbstractDevice>(null));
        }
    }
}
