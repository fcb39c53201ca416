/*
 * Checks reference books and the parts that make them up. A book holds columns that are kept in
 * column-number order. A row of the book holds cells, one per column it has a value for. Each
 * column type packs, reads, defaults and compares its own kind of value. A row's display string
 * and its cached copy come from the book's format or from its values joined with spaces. Further
 * tests cover the DTOs that copy books, columns and rows, and the ReferenceValue type with its
 * converter.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class ReferenceBookTests
    {
        /// <summary>
        /// A book as the data layer edits it: RemoveColumn is open to its subclasses only.
        /// </summary>
        private class EditedBook : ReferenceEntity
        {
            /// <summary>
            /// Exposes the protected RemoveColumn so the test can edit a book the way a subclass in
            /// the data layer would.
            /// </summary>
            public void Remove(ColumnEntity column)
            {
                RemoveColumn(column);
            }
        }

        /// <summary>
        /// Registration and Selection books offer seven column classes, including a reference
        /// column; a value book offers six with none; an unknown type offers none and gets the
        /// "undefined" name.
        /// </summary>
        [Theory]
        [InlineData(ReferenceTypes.Registration, 7, true, "Учетный")]
        [InlineData(ReferenceTypes.Selection, 7, true, "Выборный")]
        [InlineData(ReferenceTypes.RefOfValues, 6, false, "Справочник значений")]
        [InlineData((ReferenceTypes)99, 0, false, "не определен")]
        public void EachBookTypeOffersItsColumnsAndName(ReferenceTypes type, int count, bool reference, string name)
        {
            var columns = ColumnEntityFactory.GetColumns(type).ToArray();

            // Counts distinct column classes, not columns, so the check does not depend on how
            // many columns of one class the factory returns.
            Assert.Equal(count, columns.Select(c => c.GetType()).Distinct().Count());
            Assert.Equal(reference, columns.OfType<ReferenceColumnEntity>().Any());
            Assert.Equal(name, new ReferenceEntity { ReferenceType = type }.ReferenceTypeName());
        }

        [Fact]
        public void BookHoldsColumnsAndRowsFillTheirCells()
        {
            var book = new EditedBook { ReferenceName = "Staff" };
            var name = LoadedByDataLayer.WithId(new StringColumnEntity { ColumnNumber = 1, ColumnTitle = "Name" }, 11);
            var age = LoadedByDataLayer.WithId(new IntColumnEntity { ColumnNumber = 2, ColumnTitle = "Age" }, 12);
            var hired = LoadedByDataLayer.WithId(new DateTimeColumnEntity { ColumnNumber = 3, ColumnTitle = "Hired" }, 13);
            // AddColumn returns the book, so calls chain; the columns go in out of number order on
            // purpose.
            book.AddColumn(hired).AddColumn(name).AddColumn(age);

            // Columns come back sorted by ColumnNumber: 1, 2, 3, not in the order they were added.
            Assert.Equal(new ColumnEntity[] { name, age, hired }, book.Columns.ToArray());
            Assert.Same(age, book.GetColumn(age.ColumnName));
            // ContainColumn accepts either a column ID (12 is age's ID) or the column itself.
            Assert.True(book.ContainColumn(12) && book.ContainColumn(hired));
            // Name matching ignores case, so the upper-cased name still matches.
            Assert.True(age.HaveName(age.ColumnName.ToUpperInvariant()) && age.HaveNumber(2));
            // An empty name is rejected with ArgumentOutOfRangeException rather than answered with
            // false.
            Assert.Throws<ArgumentOutOfRangeException>(() => age.HaveName(""));

            var row = new RowEntity { OwnReference = book };
            // Values set by column name are trimmed, so " Ivanov " is stored as "Ivanov".
            row.SetCellValueByColumn(name.ColumnName, " Ivanov ");
            row.SetCellValueByColumn(age, 42);

            Assert.Equal("Ivanov", row.GetCellValueByColumn<string>(name.ColumnName));
            // Cell lookup by name ignores case as well.
            Assert.Equal(42, row.GetCellValueByColumn<int?>(age.ColumnName.ToLowerInvariant()));
            Assert.Same(age, row.GetCellByColumn(age.ColumnName).OwnColumn);
            // No value was set for the date column, so the row holds no cell for it.
            Assert.Null(row.GetCellByColumn(hired.ColumnName));
            // The cells were created by setting values and have no IDs yet, so they count as
            // transient.
            Assert.True(row.HaveTransientCells());
            Assert.False(row.HasNoData());
            // Without a format, the display string joins the non-empty values in column order with
            // single spaces, and the missing date cell is skipped.
            Assert.Equal("Ivanov 42", row.ToString());
            // Setting a value for a column the book does not have throws NotSupportedException
            // instead of adding a cell.
            Assert.Throws<NotSupportedException>(() => row.SetCellValueByColumn("NoSuchColumn", "x"));
            // Asking a null book for its type name gives an empty string.
            Assert.Equal(string.Empty, ((ReferenceEntity)null).ReferenceTypeName());

            // A format on the book takes every column, a missing cell as empty.
            book.FormatString = "{2}: {1}[ ({3})]";
            // Placeholders refer to column numbers: {2} is age and {1} is name; the bracketed part
            // is left out while {3}, the date, is empty.
            Assert.Equal("42: Ivanov", row.ToString());
            row.SetCellValueByColumn(hired.ColumnName, new DateTime(2020, 5, 1));
            // Once the date cell holds a value, the bracketed part appears with the date in it.
            Assert.Equal("42: Ivanov (01.05.2020)", row.ToString());

            // UpdateStrCache returns true when it changes the stored string and false when the
            // string is already current.
            Assert.True(row.UpdateStrCache());
            Assert.False(row.UpdateStrCache());
            Assert.Equal("42: Ivanov (01.05.2020)", row.StrSubmissionCache);

            book.Remove(age);
            Assert.False(book.ContainColumn(12));
            Assert.Null(book.GetColumn(age.ColumnName));
        }

        [Fact]
        public void EmptyRowHasNoDataAndUpdatesItsCacheOnce()
        {
            // A book with no type or format; the row's display string comes from the lone string
            // column.
            var book = new ReferenceEntity();
            var column = new StringColumnEntity { ColumnNumber = 1 };
            var row = new RowEntity { OwnReference = book.AddColumn(column) };
            row.SetCellValueByColumn(column, "Ivanov");
            row.UpdateStrCache();
            // A value of only spaces trims to nothing, so the row is left with no data.
            row.SetCellValueByColumn(column, "   ");

            Assert.True(row.HasNoData());
            // The cache still holds "Ivanov" from before, so the first update changes it to empty
            // and returns true; the second finds nothing to change.
            Assert.True(row.UpdateStrCache());
            Assert.False(row.UpdateStrCache());
            // After the update the stored cache matches the freshly built string.
            Assert.True(row.CompareStrCache());
            Assert.Equal(string.Empty, row.StrSubmissionCache);
        }

        /// <summary>
        /// Each row gives two values and the expected sign of comparing the first with the second.
        /// "Item2" sorting before "Item10" shows that string cells do not compare plain character
        /// by character. The reference row shows that references compare by text ("Bob" after
        /// "Alice"), not by ID (7 before 8).
        /// </summary>
        [Theory]
        [InlineData("String", "Item2", "Item10", -1, ColumnType.String, "", "")]
        [InlineData("Int", "5", "12", -1, ColumnType.Integer, "0", "")]
        [InlineData("Double", "10.5", "2.25", 1, ColumnType.Double, "0", "")]
        [InlineData("DateTime", "2021-03-05", "2020-12-31", 1, ColumnType.DateTime, "01/01/0001 00:00:00", "01/01/0001 00:00:00")]
        [InlineData("Color", "-65536", "-16776961", 1, ColumnType.Color, "0", "")]
        [InlineData("ByteArray", "41004200", "42004100", 0, ColumnType.ByteArray, "", "")]
        [InlineData("Reference", "7:Bob", "8:Alice", 1, ColumnType.Reference, "", "<не задано>")]
        public void ColumnTypesPackExtractAndCompareTheirValues(string kind, string a, string b, int order,
                                                                 ColumnType dtoType, string defaultText, string emptyText)
        {
            var column = MakeColumn(kind);
            // Both cells come from the same column, so the comparison uses that column's rules.
            CellEntity cellA = column.CreateCell(), cellB = column.CreateCell();
            object valueA = Value(kind, a), valueB = Value(kind, b);

            Assert.Same(column, cellA.OwnColumn);
            // A new cell starts out empty; its value prints as emptyText, which for a reference
            // cell is the unset marker, not an empty string.
            Assert.True(cellA.CheckForEmpty());
            Assert.Equal(emptyText, Text(cellA.CellValue));
            // The default value is separate from an empty cell's value: for an int column the
            // default prints as "0" while an empty cell prints as "".
            Assert.Equal(defaultText, Text(column.GetDefailtValue()));

            cellA.CellValue = valueA;
            cellB.CellValue = valueB;
            // A cell of another column of the same kind that holds valueB.
            var stranger = MakeColumn(kind).CreateCell();
            stranger.CellValue = valueB;

            Assert.False(cellA.CheckForEmpty());
            // Reading the value back gives the value that was set, so each kind packs and unpacks
            // without loss.
            Assert.Equal(valueA, cellA.CellValue);
            Assert.Equal(order, Math.Sign(column.CompareCells(cellA, cellB)));
            Assert.Equal(-order, Math.Sign(column.CompareCells(cellB, cellA)));
            // A cell of a different column that holds an equal value compares as 0, so comparison
            // depends only on the values, not on which column owns the cell.
            Assert.Equal(0, column.CompareCells(cellA, stranger));
            // The DTO reports the column's kind as a ColumnType.
            Assert.Equal(dtoType, new ColumnEntityDto(column).Type);
        }

        [Fact]
        public void DoubleCellReadsTheSameNumberInAnotherCulture()
        {
            var cell = MakeColumn("Double").CreateCell();
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // The value is written while the thread culture uses a comma decimal separator and
                // read back while it uses a point, and it must come back as the same 1.5.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                cell.CellValue = 1.5;
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal(1.5, cell.CellValue);
            }
            finally
            {
                // The thread culture is restored even if the assertion fails, so later tests on
                // this thread keep the culture they expect.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Picks from the Registration set the one column whose class name is kind +
        /// "ColumnEntity"; Single fails the test if there is not exactly one.
        /// </summary>
        private static ColumnEntity MakeColumn(string kind)
        {
            var column = ColumnEntityFactory.GetColumns(ReferenceTypes.Registration)
                .Single(c => c.GetType().Name == kind + "ColumnEntity");
            // Every column made here gets an empty book as its referenced book, whatever its kind.
            column.ReferencedReferenceEntity = new ReferenceEntity();
            return column;
        }

        /// <summary>
        /// Turns the test text into the value type of that kind. Numbers and dates are parsed with
        /// the invariant culture, colors from their ARGB int, byte arrays from pairs of hex digits,
        /// and references from "id:text"; any other kind stays a string.
        /// </summary>
        private static object Value(string kind, string text)
        {
            switch (kind)
            {
                case "Int": return int.Parse(text);
                case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
                case "DateTime": return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                case "Color": return Color.FromArgb(int.Parse(text));
                case "ByteArray":
                    return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
                case "Reference":
                    var parts = text.Split(':');
                    return new ReferenceValue(long.Parse(parts[0]), parts[1]);
                default: return text;
            }
        }

        /// <summary>
        /// Formats with the invariant culture so the expected texts, such as the DateTime default,
        /// hold under any machine culture; null prints as "".
        /// </summary>
        private static string Text(object value)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}", value);
        }

        /// <summary>
        /// Each row gives a format, cell values joined by '|', the expected text, whether the row
        /// counts as having no data, and whether a format error is expected. "{1" is malformed, and
        /// {3} and {5} point past the two cells given; each of these gives the FormatError text
        /// together with a non-empty error message.
        /// </summary>
        [Theory]
        [InlineData(null, "Ivanov||42", "Ivanov 42", false, false)]
        [InlineData("{3}: {1}[ ({2})]", "Ivanov||42", "42: Ivanov", false, false)]
        [InlineData("{1}[ ({2})]", "Ivanov|Petrovich", "Ivanov (Petrovich)", false, false)]
        [InlineData(null, "||", "", true, false)]
        [InlineData(null, null, null, true, false)]
        [InlineData("{1", "a|b", "FormatError", true, true)]
        [InlineData("{3}", "a|b", "FormatError", true, true)]
        [InlineData("[{1}][ {5}]", "x|y", "FormatError", true, true)]
        public void CacheStringFollowsTheFormat(string format, string values, string expected, bool noData, bool error)
        {
            // The cells come in reverse; their Order (the column number) decides.
            var cells = (values == null ? new string[0] : values.Split('|'))
                .Select((v, i) => new CellEntityDto { Order = i + 1, Value = v }).Reverse().ToArray();
            bool hasNoData;
            string formatException;

            // A static helper that works on cell DTOs, not on a row, and reports through out
            // parameters whether there was no data and what went wrong with the format.
            var text = RowEntity.GenerateCacheString(format, cells, out hasNoData, out formatException);

            Assert.Equal(expected == "FormatError" ? StringResource.FormatError : expected, text);
            // All-empty values, no values at all and every format error count as no data.
            Assert.Equal(noData, hasNoData);
            Assert.Equal(error, formatException.Length > 0);
        }

        [Fact]
        public void DtosCopyBooksColumnsAndRows()
        {
            // The book that the reference column below points to, with ID 5.
            var target = LoadedByDataLayer.WithId(new ReferenceEntity { ReferenceName = "Cities" }, 5);
            var dto = new ReferenceEntityDto(ReferenceTypes.RefOfValues) { Name = "Staff", FormatString = "{1}" };
            var book = LoadedByDataLayer.WithId(new ReferenceEntity(), 3);
            // Copies the DTO's name, type and format onto a book that already has ID 3.
            dto.FillReferenceProperties(book);
            var copy = new ReferenceEntityDto(book);

            // The copy is not transient because the book has a non-zero ID.
            Assert.Equal(new object[] { 3L, false, "Staff", ReferenceTypes.RefOfValues, "{1}" },
                         new object[] { copy.Id, copy.IsTransient, copy.Name, copy.Type, copy.FormatString });

            var column = new ReferenceColumnEntity { ReferencedReferenceEntity = target, ColumnNumber = 4, IsService = true };
            var columnDto = new ColumnEntityDto(column) { Name = "City" };
            // A reference column reports the Reference type and the ID (5) of the book it points
            // to. IsService shows up as IsDefault, and the column counts as transient because it
            // has no ID.
            Assert.Equal(new object[] { ColumnType.Reference, 5L, 4, true, true },
                         new object[] { columnDto.Type, columnDto.ReferencedReferenceId, columnDto.Number, columnDto.IsDefault, columnDto.IsTransient });
            var filled = new ReferenceColumnEntity();
            // Filling resolves the referenced book by its ID (5) from the books passed in, so
            // target is the one found.
            columnDto.FillColumnProperties(filled, new[] { book, target });
            Assert.Same(target, filled.ReferencedReferenceEntity);
            Assert.Equal("City", filled.ColumnTitle);
            var plain = new StringColumnEntity { ReferencedReferenceEntity = target };
            new ColumnEntityDto().FillColumnProperties(plain, new ReferenceEntity[0]);
            // A DTO with no name gives the default title "Новое поле", and a column that does not
            // reference a book loses the book it held.
            Assert.Equal(new object[] { "Новое поле", null }, new object[] { plain.ColumnTitle, plain.ReferencedReferenceEntity });

            var row = LoadedByDataLayer.WithId(new RowEntity { OwnReference = book, StrSubmissionCache = "Ivanov" }, 9);
            var rowDto = new RowEntityDto(row);
            // The row DTO carries the owning book's ID, type, GUID and name together with the
            // row's own ID and cached string.
            Assert.Equal(new object[] { 3L, 9L, ReferenceTypes.RefOfValues, book.GUID, "Staff", "Ivanov" },
                         new object[] { rowDto.RefId, rowDto.RowId, rowDto.RefType, rowDto.RefGuid, rowDto.RefName, rowDto.RowStr });
        }

        [Fact]
        public void ReferenceValueShowsItsRowTextAndConvertsToStringAndId()
        {
            var converter = new ReferenceValueConverter();
            var linked = new ReferenceValue(7, "Bob");
            var unlinked = new ReferenceValue(null, "Bob");

            Assert.Equal("Bob", linked.ToString());
            // A value with no row ID prints as the default marker, not as its text.
            Assert.Equal(ReferenceValue.DefaultValue, unlinked.ToString());
            Assert.True(converter.CanConvertTo(typeof(long)) && converter.CanConvertFrom(typeof(string)));
            Assert.False(converter.CanConvertTo(typeof(int)));
            Assert.Equal("Bob", converter.ConvertTo(linked, typeof(string)));
            // Converting to long gives the row ID, and an unlinked value gives 0.
            Assert.Equal(7L, converter.ConvertTo(null, CultureInfo.InvariantCulture, linked, typeof(long)));
            Assert.Equal(0L, converter.ConvertTo(null, CultureInfo.InvariantCulture, unlinked, typeof(long)));
        }

        [Fact]
        public void OnlyEmptyCellsOfNonNullableColumnsGetTheDefault()
        {
            // A cell created with no column.
            var loose = new CellEntity(null);
            loose.CellValue = "x";
            var count = new IntColumnEntity().CreateCell();
            var date = new DateTimeColumnEntity().CreateCell();
            var filledDate = new DateTimeColumnEntity().CreateCell();
            filledDate.CellValue = new DateTime(2020, 5, 1);

            foreach (var cell in new[] { loose, count, date, filledDate })
            {
                // Each cell is checked for a null value.
                cell.CheckValueForNull();
            }

            // The cell without a column ends up empty even though it held "x".
            Assert.True(loose.CheckForEmpty() && loose.CellValue == null);
            // An empty int cell stays null.
            Assert.True(count.CheckForEmpty() && count.CellValue == null);
            // An empty date cell gets DateTime's default value, because a DateTime cannot hold
            // null.
            Assert.Equal(default(DateTime), date.CellValue);
            // A date cell that already had a value keeps it.
            Assert.Equal(new DateTime(2020, 5, 1), filledDate.CellValue);
        }
    }
}
