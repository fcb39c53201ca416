/*
 * Converts between a ColumnEntity and a plain, editable description of a table column. The column
 * constructor copies the column's identity, title, category, description, number and not-empty
 * flag, and picks a ColumnType by testing the column's runtime class. FillColumnProperties writes
 * the editable values back onto a column and resolves the referenced table for reference columns.
 * Id, IsTransient and IsDefault have private setters, so only a constructor sets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnebex.Courier.Common.CourierCommonData;
using Garnebex.Courier.Common.CourierCommonData.NHibernate.Intercepter;

namespace Garnebex.Courier.Common.DomainsLayer.ReferencesDomains
{
    /// <summary>
    /// Объект описывающий столбец (колонка) таблицы.
    /// </summary>
    public class ColumnEntityDto
    {
        /// <summary>
        /// Создать Объект-столбец.
        /// </summary>
        public ColumnEntityDto()
        {
            // Describes a new, unsaved column: Id 0, transient, not a service column, string type,
            // and -1 as the referenced reference ID.
            this.Id = 0L;
            this.IsTransient = true;
            this.IsDefault = false;
            this.Name = "Новое поле";
            this.Category = String.Empty;
            this.Description = String.Empty;
            this.Number = 0;
            this.IsNotEmpty = false;
            this.Type = ColumnType.String;
            this.ReferencedReferenceId = -1L;
        }

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="column">Столбец.</param>
        public ColumnEntityDto(ColumnEntity column)
        {
            if (column == null) throw new ArgumentNullException("column");

            this.Id = column.ID;
            this.IsTransient = column.IsTransient();
            this.IsDefault = column.IsService;
            this.Name = column.ColumnTitle;
            this.Category = column.Category;
            this.Description = column.Description;
            this.Number = column.ColumnNumber;
            this.IsNotEmpty = column.IsNotEmpty;
            // -1 stands for no referenced table; only the reference branch below replaces it.
            this.ReferencedReferenceId = -1L;

            // The tests run in order and the first match wins. A column whose class matches none
            // of them leaves Type at the enum's default value.
            if (column is StringColumnEntity)
            {
                this.Type = ColumnType.String;
            }
            else if (column is IntColumnEntity)
            {
                this.Type = ColumnType.Integer;
            }
            else if (column is ColorColumnEntity)
            {
                this.Type = ColumnType.Color;
            }
            else if (column is DoubleColumnEntity)
            {
                this.Type = ColumnType.Double;
            }
            else if (column is DateTimeColumnEntity)
            {
                this.Type = ColumnType.DateTime;
            }
            else if (column is ByteArrayColumnEntity)
            {
                this.Type = ColumnType.ByteArray;
            }
            else if (column is ReferenceColumnEntity)
            {
                this.Type = ColumnType.Reference;
                // Keeps the referenced table's ID so that FillColumnProperties can find the same
                // table again in its list.
                this.ReferencedReferenceId = column.ReferencedReferenceEntity.ID;
            }
        }

        public long Id { get; private set; }
        public bool IsTransient { get; private set; }
        public bool IsDefault { get; private set; }

        public string Name { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public int Number { get; set; }
        public bool IsNotEmpty { get; set; }
        public ColumnType Type { get; set; }
        public long ReferencedReferenceId { get; set; }          

        /// <summary>
        /// Only the editable fields are written back; Id, IsDefault and Type are not, so the
        /// column's class is not changed here.
        /// </summary>
        public void FillColumnProperties(ColumnEntity column, IEnumerable<ReferenceEntity> valuesReferences)
        {
            if (column == null) throw new ArgumentNullException("column");
            if (valuesReferences == null) throw new ArgumentNullException("valuesReferences");

            column.ColumnTitle = this.Name;
            column.Category = this.Category;
            column.Description = this.Description;
            column.ColumnNumber = this.Number;
            column.IsNotEmpty = this.IsNotEmpty;

            // For a reference column, First throws InvalidOperationException when no entry has a
            // matching ID. For example, with ReferencedReferenceId 5 and tables with IDs 3 and 5,
            // the table with ID 5 is assigned. Any other type clears the reference to null.
            column.ReferencedReferenceEntity = (Type == ColumnType.Reference)
               ? valuesReferences.First(reference => reference.ID == this.ReferencedReferenceId)
               : null;
        }
    }
}
