/*
 * Exercises the factory that wraps a reference row in a generated facade object. The facade's
 * properties, found through TypeDescriptor, read and write the row's cells column by column.
 * Helpers build a book from the selection column set, fill rows through the first column and fetch
 * a facade property by column name. The tests cover property metadata and converters, when facade
 * types are shared or rebuilt, argument checks, and the cache of rows from the books that
 * reference columns point to. All tests use one static factory instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains.Proxies;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class RowFacadeTests
    {
        private static readonly RowEntityFacadeFactory factory = new RowEntityFacadeFactory();

        /// <summary>
        /// Picks the one column of type T that ColumnEntityFactory offers for a selection book;
        /// Single throws if that set holds none or several of T. The title, number and book
        /// membership are set here.
        /// </summary>
        private static T Column<T>(ReferenceEntity book, string title, int number) where T : ColumnEntity
        {
            var column = ColumnEntityFactory.GetColumns(ReferenceTypes.Selection).OfType<T>().Single();
            column.ColumnTitle = title;
            column.ColumnNumber = number;
            book.AddColumn(column);
            return column;
        }

        /// <summary>
        /// Each value is written into the same first-column cell, so with several values each
        /// overwrites the last, and with none the cell is never set. The empty target row below
        /// relies on that. UpdateStrCache follows the writes.
        /// </summary>
        private static RowEntity Row(ReferenceEntity book, params string[] firstColumnValues)
        {
            var row = new RowEntity { OwnReference = book };
            foreach (var value in firstColumnValues)
                row.SetCellValueByColumn(book.Columns.First(), value);
            row.UpdateStrCache();
            return row;
        }

        /// <summary>
        /// Properties are keyed by ColumnName, not by the title, which shows up as DisplayName
        /// instead.
        /// </summary>
        private static PropertyDescriptor Property(RowEntityFacade facade, ColumnEntity column)
        {
            return TypeDescriptor.GetProperties(facade)[column.ColumnName];
        }

        /// <summary>
        /// One column of each kind: string, int, date, reference, and an int column named Sex that
        /// the facade gives a sex converter.
        /// </summary>
        [Fact]
        public void FacadePropertiesReadAndWriteTheRowsCells()
        {
            var target = new ReferenceEntity { ReferenceName = "Target" };
            var book = new ReferenceEntity { ReferenceName = "Book" };
            // Quotes, a backslash and a newline in the title and description must come through to
            // DisplayName and Description unchanged.
            var name = Column<StringColumnEntity>(book, "Name \"quoted\" \\ slash", 1);
            name.Description = "First line\nsecond line";
            var count = Column<IntColumnEntity>(book, "Count", 2);
            var date = Column<DateTimeColumnEntity>(book, "Date", 3);
            var link = Column<ReferenceColumnEntity>(book, "Link", 4);
            link.ReferencedReferenceEntity = target;
            var sex = Column<IntColumnEntity>(book, "Sex", 5);
            LoadedByDataLayer.Named(sex, "Sex");
            var row = new RowEntity { OwnReference = book };
            row.SetCellValueByColumn(name, "old");

            var facade = factory.CreateRowEntityFacade(row, new RowEntityFacadeFactory.CreateRowEntityFacadeParams(false));

            Assert.Same(row, facade.GetInternalRow());
            Assert.Equal("old", Property(facade, name).GetValue(facade));
            Assert.Equal("Name \"quoted\" \\ slash", Property(facade, name).DisplayName);
            Assert.Equal("First line\nsecond line", Property(facade, name).Description);
            Assert.False(Property(facade, name).IsReadOnly);
            Property(facade, name).SetValue(facade, "new");
            Property(facade, count).SetValue(facade, 42);
            Property(facade, date).SetValue(facade, new DateTime(2021, 3, 5));
            Property(facade, link).SetValue(facade, new ReferenceValue(7, "Seven"));
            var sexProperty = Property(facade, sex);
            // The converter turns Муж. into the stored value 1 and back, as the last asserts show.
            sexProperty.SetValue(facade, sexProperty.Converter.ConvertFrom("Муж."));

            Assert.Equal("new", row.GetCellValueByColumn<string>(name.ColumnName));
            Assert.Equal(42, row.GetCellValueByColumn<int?>(count.ColumnName));
            Assert.Equal(42, Property(facade, count).GetValue(facade));
            Assert.Equal(new DateTime(2021, 3, 5), Property(facade, date).GetValue(facade));
            Assert.Equal("Seven", Property(facade, link).GetValue(facade).ToString());
            Assert.IsType<ReferenceValueConverter>(Property(facade, link).Converter);
            Assert.IsType<SexTypeConverter>(sexProperty.Converter);
            Assert.Equal(1, row.GetCellValueByColumn<int?>("Sex"));
            Assert.Equal("Муж.", sexProperty.Converter.ConvertTo(sexProperty.GetValue(facade), typeof(string)));
        }

        /// <summary>
        /// Two rows of one book share a facade type, and read-only mode gets its own type, reused
        /// for the next read-only facade. Renaming a column's title afterwards yields a new type
        /// carrying the new DisplayName.
        /// </summary>
        [Fact]
        public void FacadeTypeIsCompiledOncePerColumnLayoutAndMode()
        {
            var book = new ReferenceEntity { ReferenceName = "Book" };
            var name = Column<StringColumnEntity>(book, "Name", 1);
            var rows = new[] { Row(book, "a"), Row(book, "b") };

            var writable = factory.WrapToFacade(rows, new RowEntityFacadeFactory.CreateRowEntityFacadeParams(false)).ToArray();
            var readOnly = factory.CreateRowEntityFacade(rows[0], new RowEntityFacadeFactory.CreateRowEntityFacadeParams(true));
            var again = factory.CreateRowEntityFacade(rows[1], new RowEntityFacadeFactory.CreateRowEntityFacadeParams(true));
            name.ColumnTitle = "Renamed";
            var renamed = factory.CreateRowEntityFacade(rows[0], new RowEntityFacadeFactory.CreateRowEntityFacadeParams(true));

            Assert.Equal(new[] { rows[0], rows[1] }, writable.Select(facade => facade.GetInternalRow()));
            Assert.Same(writable[0].GetType(), writable[1].GetType());
            Assert.NotSame(writable[0].GetType(), readOnly.GetType());
            Assert.Same(readOnly.GetType(), again.GetType());
            Assert.True(Property(readOnly, name).IsReadOnly);
            // A facade of a reused type still reads its own row: b, not a.
            Assert.Equal("b", Property(again, name).GetValue(again));
            Assert.NotSame(readOnly.GetType(), renamed.GetType());
            Assert.Equal("Renamed", Property(renamed, name).DisplayName);
        }

        /// <summary>
        /// A null row or null params throw ArgumentNullException, for single and list wrapping
        /// alike.
        /// </summary>
        [Fact]
        public void FacadeCreationRejectsMissingArguments()
        {
            var parameters = new RowEntityFacadeFactory.CreateRowEntityFacadeParams(false);
            Assert.Throws<ArgumentNullException>(() => factory.CreateRowEntityFacade(null, parameters));
            Assert.Throws<ArgumentNullException>(() => factory.CreateRowEntityFacade(new RowEntity(), null));
            Assert.Throws<ArgumentNullException>(() => factory.WrapToFacade(null, parameters));
            Assert.Throws<ArgumentNullException>(() => factory.WrapToFacade(new RowEntity[0], null));
        }

        /// <summary>
        /// RefReferences lists the target book once although two columns point at it, and the
        /// column with no referenced book adds nothing.
        /// </summary>
        [Fact]
        public void CacheKeepsTheReferencedBooksRowsOrderedWithAnEmptyChoice()
        {
            var target = new ReferenceEntity { ReferenceName = "Target" };
            Column<StringColumnEntity>(target, "Value", 1);
            var other = new ReferenceEntity { ReferenceName = "Other" };
            var book = new ReferenceEntity { ReferenceName = "Book" };
            Column<StringColumnEntity>(book, "Name", 1);
            Column<ReferenceColumnEntity>(book, "First", 2).ReferencedReferenceEntity = target;
            Column<ReferenceColumnEntity>(book, "Second", 3).ReferencedReferenceEntity = target;
            Column<ReferenceColumnEntity>(book, "Unbound", 4);
            var facade = factory.CreateRowEntityFacade(Row(book, "x"), new RowEntityFacadeFactory.CreateRowEntityFacadeParams(false));
            RowEntity ten = Row(target, "10"), two = Row(target, "2"), empty = Row(target);

            Assert.Equal(new[] { target }, facade.RefReferences());

            // The cache is keyed by book ID, and the entry for ID+1 belongs to no referenced book.
            facade.BuildCache(new Dictionary<long, IEnumerable<RowEntity>>
            {
                { target.ID, new[] { ten, two, empty, two } },
                { target.ID + 1, new[] { Row(other) } }
            });

            // From ten, two, empty, two the cache keeps a leading null choice, then one two, then
            // ten. The duplicate goes and the row with no value is not listed. 2 precedes 10,
            // which ordinal string order would reverse.
            Assert.Equal(new[] { null, two, ten }, facade.GetReferencesRows(target.ID));
            Assert.Empty(facade.GetReferencesRows(target.ID + 1));

            // A null map empties the cache.
            facade.BuildCache(null);

            Assert.Empty(facade.GetReferencesRows(target.ID));
        }
    }
}
