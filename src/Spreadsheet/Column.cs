using System;
using System.Collections.Generic;

namespace DiversityWorkbench.Spreadsheet
{
    /// <summary>
    /// A column of a table shown in the spreadsheet, with its filter and width.
    /// A link column names the terminology services its values may be looked up in.
    /// </summary>
    public class Column
    {
        #region Parameter

        public string Name;
        public string DisplayText;
        public string Description;
        public string Filter = "";
        public int Width = 100;
        public bool ReadOnly;

        /// <summary>
        /// The table the column belongs to, set by Table.AddColumn.
        /// </summary>
        public Table Table;

        /// <summary>
        /// For a link column: the services a value may be looked up in.
        /// </summary>
        public List<Webservice> Webservices = new List<Webservice>();

        /// <summary>
        /// For a link column: the service fixed as its source, null if every service is asked.
        /// </summary>
        public Webservice FixedSource;

        /// <summary>
        /// For a link column: the name of the column of the same table that takes the URI of the chosen record.
        /// </summary>
        public string UriColumn;

        #endregion

        #region Construction

        public Column(string Name, string DisplayText, string Description)
        {
            this.Name = Name;
            this.DisplayText = DisplayText;
            this.Description = Description;
        }

        #endregion

        #region Properties

        public bool IsLinkColumn
        {
            get { return this.Webservices.Count > 0; }
        }

        /// <summary>
        /// The name of the column in the query's result (and the grids): table alias and column name.
        /// </summary>
        public string Alias
        {
            get { return this.Table.Alias + "_" + this.Name; }
        }

        #endregion
    }
}
