/*
 * Checks the person entity, whose personal data lives in a description row of a reference book.
 * Description builds that book the way the data layer would. It gives each text property, the sex
 * and the two dates a named column, and the typed properties read and write those columns' cells.
 * Other tests cover how a person prints, what empty cells read as, the save hook that stores the
 * description row, and the converter between the Sex enum and its display text.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Moq;
using NHibernate;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class PeopleTests
    {
        /// <summary>
        /// These names double as HumanDescription property names; the second test finds each
        /// property by this name and expects it to write the cell of the same-named column.
        /// </summary>
        private static readonly string[] textColumns =
        {
            "LastName", "FirstName", "MiddleName", "PassportSer", "PassportNum", "PassportDistrib",
            "PassportAddress", "Address", "Phone", "Comment"
        };

        /// <summary>
        /// The column name is set through reflection on its non-public field, because cell lookups
        /// by name go through that name and nothing public can set it.
        /// </summary>
        private static void AddColumn(ReferenceEntity book, ColumnEntity column, string name)
        {
            LoadedByDataLayer.Named(column, name);
            column.ColumnTitle = name;
            book.AddColumn(column);
        }

        /// <summary>
        /// Builds a book of ten string columns plus an int Sex column and two date columns; the
        /// person is given a description row that belongs to this book.
        /// </summary>
        private static HumanDescription Description()
        {
            var book = new ReferenceEntity { ReferenceName = "People" };
            foreach (var name in textColumns)
                AddColumn(book, new StringColumnEntity(), name);
            AddColumn(book, new IntColumnEntity(), "Sex");
            AddColumn(book, new DateTimeColumnEntity(), "PassportDate");
            AddColumn(book, new DateTimeColumnEntity(), "BirthDate");
            return new HumanDescription { OwnReference = book };
        }

        [Fact]
        public void PersonIsShownByItsDescriptionsNames()
        {
            var human = new Human { Description = Description() };
            // The spaces around the last name are there to show that the printed name below comes
            // out trimmed: "Иванов Иван".
            human.Description.LastName = " Иванов ";
            human.Description.FirstName = "Иван";

            Assert.Equal("Иванов Иван", human.ToString());
            // A person with no description prints as an empty string instead of failing.
            Assert.Equal(string.Empty, new Human().ToString());
        }

        [Fact]
        public void DescriptionPropertiesUseTheirNamedColumns()
        {
            var description = Description();
            var properties = typeof(HumanDescription).GetProperties();
            foreach (var name in textColumns)
                properties.Single(p => p.Name == name).SetValue(description, name + " value");
            description.Sex = Sex.Girl;
            description.PassportDate = new DateTime(2001, 2, 3);
            description.BirthDate = new DateTime(1980, 4, 5);

            foreach (var name in textColumns)
            {
                Assert.Equal(name + " value", description.GetCellValueByColumn<string>(name));
                Assert.Equal(name + " value", properties.Single(p => p.Name == name).GetValue(description));
            }
            // Sex is stored in its int column as a number, and Girl is stored as 0 here; the Sex
            // property turns that number back into the enum.
            Assert.Equal(0, description.GetCellValueByColumn<int?>("Sex"));
            Assert.Equal(Sex.Girl, description.Sex);
            Assert.Equal(new DateTime(2001, 2, 3), description.GetCellValueByColumn<DateTime>("PassportDate"));
            Assert.Equal(new DateTime(2001, 2, 3), description.PassportDate);
            Assert.Equal(new DateTime(1980, 4, 5), description.GetCellValueByColumn<DateTime>("BirthDate"));
            Assert.Equal(new DateTime(1980, 4, 5), description.BirthDate);
        }

        /// <summary>
        /// Both cases read the same defaults: a description with no cells at all, and one whose
        /// three cells exist but hold null.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EmptySexAndDatesReadAsTheDeclaredDefaults(bool withEmptyCells)
        {
            var description = Description();
            if (withEmptyCells)
            {
                description.SetCellValueByColumn("Sex", null);
                description.SetCellValueByColumn("PassportDate", null);
                description.SetCellValueByColumn("BirthDate", null);
                // Setting null still creates a cell for each of the three columns, so the
                // null-valued branch really tests empty cells, not missing ones.
                Assert.Equal(3, description.Cells.Count());
            }

            // The expected values are the defaults the description declares for an empty sex cell
            // and empty date cells.
            Assert.Equal(Sex.Man, description.Sex);
            Assert.Equal(new DateTime(1945, 5, 9), description.PassportDate);
            Assert.Equal(new DateTime(1917, 11, 7), description.BirthDate);
        }

        [Fact]
        public void PersonSavesItsDescriptionRowBeforeItself()
        {
            var session = new Mock<ISession>();
            var human = new Human { Description = Description() };

            // The insert hook of a person with a description is expected to save that description
            // row through the session.
            human.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Insert);
            // A person without a description calls nothing; the check below allows exactly one
            // SaveOrUpdate in total across both hooks.
            new Human().OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Update);

            session.Verify(s => s.SaveOrUpdate(human.Description), Times.Once());
            session.Verify(s => s.SaveOrUpdate(It.IsAny<object>()), Times.Once());
        }

        [Theory]
        [InlineData(Sex.Man, "Муж.")]
        [InlineData(Sex.Girl, "Жен.")]
        public void SexConverterShowsAndReadsTheDescription(Sex sex, string text)
        {
            var converter = new SexTypeConverter();

            Assert.True(converter.CanConvertTo(typeof(string)));
            Assert.True(converter.CanConvertFrom(typeof(string)));
            // The converter accepts either the enum or its int value when producing the display
            // text.
            Assert.Equal(text, converter.ConvertTo(sex, typeof(string)));
            Assert.Equal(text, converter.ConvertTo((int)sex, typeof(string)));
            Assert.Equal((int)sex, converter.ConvertFrom(text));
            // Reading also accepts the enum's member name besides the display text, and both give
            // the int value, not the enum.
            Assert.Equal((int)sex, converter.ConvertFrom(sex.ToString()));
        }

        [Fact]
        public void SexConverterOffersOnlyManAndGirlAndRejectsOtherText()
        {
            var converter = new SexTypeConverter();

            Assert.True(converter.GetStandardValuesSupported());
            Assert.True(converter.GetStandardValuesExclusive());
            // The standard values are exactly Man then Girl, in that order, and are exclusive, so
            // a property grid offers only these two.
            Assert.Equal(new object[] { Sex.Man, Sex.Girl }, converter.GetStandardValues().Cast<object>());
            // Text that is neither a display text nor a member name throws an ArgumentException.
            Assert.Throws<ArgumentException>(() => converter.ConvertFrom("Unknown"));
        }
    }
}
