using System;
using System.Collections.Generic;
using System.Drawing;

namespace DiversityWorkbench.Spreadsheet
{
    /// <summary>
    /// A table of a sheet. The tables form a tree under the main table: each other table
    /// holds its parent's key in ParentKeyColumn and is joined to it with a LEFT JOIN.
    /// </summary>
    public class Table
    {
        #region Parameter

        public string Name;
        public string DisplayText;
        public Color Color;
        public string KeyColumn;
        public Table ParentTable;
        public string ParentKeyColumn;
        public bool Shown = true;
        public List<Column> Columns = new List<Column>();

        /// <summary>
        /// The alias of the table in the query ("T" and its place in the sheet), set by Sheet.AddTable.
        /// </summary>
        public string Alias;

        #endregion

        #region Construction

        public Table(string Name, string DisplayText, Color Color, string KeyColumn)
        {
            this.Name = Name;
            this.DisplayText = DisplayText;
            this.Color = Color;
            this.KeyColumn = KeyColumn;
        }

        public Table(string Name, string DisplayText, Color Color, string KeyColumn, Table ParentTable, string ParentKeyColumn)
            : this(Name, DisplayText, Color, KeyColumn)
        {
            this.ParentTable = ParentTable;
            this.ParentKeyColumn = ParentKeyColumn;
        }

        #endregion

        #region Columns

        public Column AddColumn(string Name, string DisplayText, string Description)
        {
            Column C = new Column(Name, DisplayText, Description);
            C.Table = this;
            this.Columns.Add(C);
            return C;
        }

        public Column GetColumn(string Name)
        {
            return this.Columns.Find(C => C.Name == Name);
        }

        /// <summary>
        /// The name of the table's key in the query's result, a hidden column of the grid.
        /// </summary>
        public string KeyAlias
        {
            get { return this.Alias + "__key"; }
        }

        /// <summary>
        /// Whether the table and all tables above it are shown.
        /// </summary>
        public bool IsShown
        {
            get { return this.Shown && (this.ParentTable == null || this.ParentTable.IsShown); }
        }

        #endregion
    }
}
