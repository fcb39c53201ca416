/*
 * Runs the domain layer end to end without a database and prints each result: a reference book
 * with typed columns and two rows, a facade over one row whose property writes back into the row's
 * cell, a person described by a row of a second book, and two XML round trips, one for
 * session-token parameters and one for an event card. Each part builds its own objects; only the
 * facade part reuses the row and column made before it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Garnebex.Courier.Common.DomainsLayer.CourierConfigurationDomains.SessionTokens;
using Garnebex.Courier.Common.DomainsLayer.EventsDomain.EventCards;
using Garnebex.Courier.Common.DomainsLayer.HumanDomain;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;

namespace Garnebex.Courier.Common.DomainsLayer.Example
{
    /// <summary>
    /// Uses the domain layer as its caller does, without a database, and prints what comes back.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // A reference book with three columns and two rows, the second with an empty cell.
            var book = new ReferenceEntity { ReferenceName = "Зоны", ReferenceType = ReferenceTypes.Selection };
            // Single throws unless the columns for a Selection book hold exactly one column of
            // each of the three kinds.
            var columns = ColumnEntityFactory.GetColumns(book.ReferenceType).ToArray();
            var name = AddColumn(book, columns.OfType<StringColumnEntity>().Single(), "Название", 1);
            var number = AddColumn(book, columns.OfType<IntColumnEntity>().Single(), "Номер", 2);
            var opened = AddColumn(book, columns.OfType<DateTimeColumnEntity>().Single(), "Открыта", 3);
            var first = new RowEntity { OwnReference = book };
            first.SetCellValueByColumn(name, "Zone");
            first.SetCellValueByColumn(number, 10);
            first.SetCellValueByColumn(opened, new DateTime(2024, 3, 1));
            var second = new RowEntity { OwnReference = book };
            second.SetCellValueByColumn(name, "Zone");
            second.SetCellValueByColumn(number, 2);
            // The second row leaves its date cell null, so its cache and HasNoData show how an
            // empty cell is handled.
            second.SetCellValueByColumn(opened, null);
            foreach (var row in new[] { first, second })
            {
                // The string cache is refreshed before it is read; it is refreshed again after the
                // facade changes a cell.
                row.UpdateStrCache();
                Console.WriteLine("Row cache: \"{0}\", no data: {1}", row.StrSubmissionCache, row.HasNoData());
            }

            // A facade compiled at run time for the book; its properties are the row's cells.
            var facade = new RowEntityFacadeFactory().CreateRowEntityFacade(
                second, new RowEntityFacadeFactory.CreateRowEntityFacadeParams(false));
            // The facade's property is looked up by the column's stored name, the same key
            // GetCellValueByColumn reads below, so a value set on the facade shows up in the row.
            var numberProperty = TypeDescriptor.GetProperties(facade)[number.ColumnName];
            Console.WriteLine("Facade: {0} = {1}", numberProperty.DisplayName, numberProperty.GetValue(facade));
            numberProperty.SetValue(facade, 3);
            second.UpdateStrCache();
            Console.WriteLine("After set: {0} = {1}, row cache \"{2}\"", numberProperty.DisplayName,
                second.GetCellValueByColumn<int?>(number.ColumnName), second.StrSubmissionCache);

            // A person, described by a row of the people book.
            var people = new ReferenceEntity { ReferenceName = "Сотрудники" };
            // Each column's number counts on from the columns already in the book, 1 to 3, and its
            // stored name equals its title.
            foreach (var column in new[] { "LastName", "FirstName", "MiddleName" })
                AddColumn(people, new StringColumnEntity(), column, people.Columns.Count() + 1, column);
            var human = new Human { Description = new HumanDescription { OwnReference = people } };
            human.Description.LastName = "Иванов";
            human.Description.FirstName = "Иван";
            human.Description.MiddleName = "Иванович";
            Console.WriteLine("Person: {0} ({1})", human, new CourierDomainTypeInfo(typeof(Human)).GetDomainTypeName());

            // Session-token parameters written and read back.
            var parameters = new SessionTokenParametersDto(SessionTokenParametersDto.SessionType.WebUserSession);
            parameters.WebUserSession.EventsSubscribtion = true;
            var parametersXml = SessionTokenParametersConverter.Convert(parameters);
            var readParameters = SessionTokenParametersConverter.Convert(parametersXml);
            Console.WriteLine(parametersXml);
            Console.WriteLine("Read back: events {0}, states {1}",
                readParameters.WebUserSession.EventsSubscribtion, readParameters.WebUserSession.StatesSubscribtion);

            // An event card written and read back.
            var card = new EventCardDto { SourceName = "Зона 2", SourceNumber = "2", SourceConfigurationStatus = "test", Comment = "Проверка" };
            var cardXml = card.GetXml();
            // Called on a typed null, Load can only run as an extension method; the card it
            // returns is built from the XML.
            var readCard = ((EventCardDto)null).Load(cardXml);
            Console.WriteLine(cardXml);
            Console.WriteLine("Read back: {0} №{1}, {2}, status {3}",
                readCard.SourceName, readCard.SourceNumber, readCard.Comment, readCard.GetSourceConfigurationStatus());
        }

        /// <summary>
        /// Sets title and number and, when asked, writes the private columnName field by reflection
        /// before the column joins the book; if the field is absent GetField returns null and
        /// SetValue throws. The column comes back as its own type, so callers keep
        /// StringColumnEntity and the like.
        /// </summary>
        private static T AddColumn<T>(ReferenceEntity book, T column, string title, int number, string storedName = null)
            where T : ColumnEntity
        {
            column.ColumnTitle = title;
            column.ColumnNumber = number;
            // The data layer fills a column's stored name when it loads the column.
            if (storedName != null)
                typeof(ColumnEntity).GetField("columnName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(column, storedName);
            book.AddColumn(column);
            return column;
        }
    }
}
