/*
 * Checks the save and delete hooks of books and rows against a mocked NHibernate session. A book
 * hands its columns to the session, and a row saves its cells and refreshes its cached string
 * before it is saved. A row of a value book also runs SQL on the session: after an update it
 * copies its cached string into the cells that link to it, and before it is deleted it clears
 * those links and deletes its own cells. The expected SQL is compared as exact text.
 */
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Event;
using Garnebex.Courier.Common.DomainsLayer.ReferencesDomains;
using Moq;
using NHibernate;
using Xunit;

namespace Garnebex.Courier.Common.DomainsLayer.Tests
{
    public class ReferenceHookTests
    {
        /// <summary>
        /// Must match the SQL the row sends character for character, including the trailing space,
        /// or CreateSQLQuery(CacheSql) is never matched.
        /// </summary>
        private const string CacheSql = "UPDATE REFERENCE_CELLS SET CELL_VALUE_BLOB = :cache WHERE REF_ROW_ID = :rowId ";
        private const string UnlinkSql = "UPDATE REFERENCE_CELLS SET CELL_VALUE_BLOB = NULL, REF_ROW_ID = NULL WHERE REF_ROW_ID = :rowId";

        /// <summary>
        /// xUnit creates the class again for each test, so these mocks start fresh every time.
        /// </summary>
        private readonly Mock<ISession> session = new Mock<ISession>();
        private readonly Mock<ISQLQuery> query = new Mock<ISQLQuery>();

        public ReferenceHookTests()
        {
            // Any call on the query that returns IQuery gets the same mock back, so the code's
            // chained SetString and SetParameter calls all reach this mock.
            query.SetReturnsDefault<IQuery>(query.Object);
            session.Setup(s => s.CreateSQLQuery(It.IsAny<string>())).Returns(query.Object);
        }

        /// <summary>
        /// A saved row (ID 7) of a book of the given type, with two filled string columns.
        /// </summary>
        private static RowEntity Row(ReferenceTypes type)
        {
            // Only the book's type changes from test to test; the SQL hooks depend on it.
            var book = new ReferenceEntity { ReferenceType = type };
            var row = LoadedByDataLayer.WithId(new RowEntity { OwnReference = book }, 7);
            foreach (var number in new[] { 1, 2 })
            {
                var column = new StringColumnEntity { ColumnNumber = number };
                book.AddColumn(column);
                // Gives the row the values "v1" and "v2", so its default cached string is "v1 v2".
                row.SetCellValueByColumn(column, "v" + number);
            }
            return row;
        }

        [Fact]
        public void BookSavesAndDeletesItsColumnsFirst()
        {
            var book = new ReferenceEntity().AddColumn(new IntColumnEntity()).AddColumn(new StringColumnEntity());

            // The book's hooks are expected to pass each column to the session but never the book
            // itself, which NHibernate saves or deletes on its own.
            book.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Update);
            book.OnPreDeleteDependences(session.Object);

            foreach (var column in book.Columns)
            {
                session.Verify(s => s.SaveOrUpdate(column), Times.Once());
                session.Verify(s => s.Delete(column), Times.Once());
            }
            session.Verify(s => s.SaveOrUpdate(book), Times.Never());
            session.Verify(s => s.Delete(book), Times.Never());
        }

        [Fact]
        public void RowSavesItsCellsAndRefreshesItsCacheBeforeSave()
        {
            var row = Row(ReferenceTypes.Selection);

            // The insert hook saves each cell and builds the cached string from the cells.
            row.OnPreSaveOrUpdateDependences(session.Object, CustomSaveOrAndUpdateEventListenerType.Insert);

            foreach (var cell in row.Cells)
            {
                session.Verify(s => s.SaveOrUpdate(cell), Times.Once());
            }
            Assert.Equal("v1 v2", row.StrSubmissionCache);
        }

        /// <summary>
        /// Only a value book's row pushes its cache, and only on Update or SaveOrUpdate; an Insert,
        /// or a row of any other book type, runs no SQL.
        /// </summary>
        [Theory]
        [InlineData(ReferenceTypes.RefOfValues, CustomSaveOrAndUpdateEventListenerType.Update, true)]
        [InlineData(ReferenceTypes.RefOfValues, CustomSaveOrAndUpdateEventListenerType.SaveOrUpdate, true)]
        [InlineData(ReferenceTypes.RefOfValues, CustomSaveOrAndUpdateEventListenerType.Insert, false)]
        [InlineData(ReferenceTypes.Selection, CustomSaveOrAndUpdateEventListenerType.Update, false)]
        public void SavedValueRowPushesItsCacheIntoLinkedCells(ReferenceTypes type,
                                                              CustomSaveOrAndUpdateEventListenerType listener, bool runs)
        {
            var row = Row(type);
            // The cache is built before the hook so that "v1 v2" is the value expected in the SQL
            // parameter.
            row.UpdateStrCache();

            row.OnPostSaveOrUpdateDependences(session.Object, listener);

            var times = runs ? Times.Once() : Times.Never();
            // With no filter on the text, this makes sure the push is the only SQL query created.
            session.Verify(s => s.CreateSQLQuery(It.IsAny<string>()), times);
            session.Verify(s => s.CreateSQLQuery(CacheSql), times);
            query.Verify(q => q.SetString("cache", "v1 v2"), times);
            query.Verify(q => q.SetParameter("rowId", 7L), times);
            query.Verify(q => q.ExecuteUpdate(), times);
        }

        /// <summary>
        /// A Registration row runs no unlink SQL and deletes none of its cells.
        /// </summary>
        [Theory]
        [InlineData(ReferenceTypes.RefOfValues, true)]
        [InlineData(ReferenceTypes.Registration, false)]
        public void DeletedValueRowUnlinksCellsAndDeletesItsOwn(ReferenceTypes type, bool runs)
        {
            var row = Row(type);

            row.OnPreDeleteDependences(session.Object);

            var times = runs ? Times.Once() : Times.Never();
            session.Verify(s => s.CreateSQLQuery(UnlinkSql), times);
            query.Verify(q => q.SetParameter("rowId", 7L), times);
            query.Verify(q => q.ExecuteUpdate(), times);
            // Deleting through the session does not remove the cells from the row's collection.
            Assert.Equal(2, row.Cells.Count());
            foreach (var cell in row.Cells)
            {
                session.Verify(s => s.Delete(cell), times);
            }
        }
    }
}
