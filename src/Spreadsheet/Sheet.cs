using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Npgsql;

namespace DiversityWorkbench.Spreadsheet
{
    /// <summary>
    /// The caller's description of a spreadsheet: a PostgreSQL database, its tables (the first
    /// is the main table) and their columns. Builds the query of the page shown, reads it into
    /// Data and writes the changes made in Data back.
    /// </summary>
    public class Sheet
    {
        #region Parameter

        public string Name;
        public ServerConnection ServerConnection;
        public List<Table> Tables = new List<Table>();
        public int MaxResults = 50;
        public int Offset;

        /// <summary>
        /// The timeout of a query in seconds.
        /// </summary>
        public int Timeout = 30;
        public bool ReadOnly;

        /// <summary>
        /// The project restriction (optional): the project table with its key and name,
        /// and the main table's column holding the project.
        /// </summary>
        public string ProjectTable;
        public string ProjectKeyColumn = "id";
        public string ProjectNameColumn = "name";
        public string ProjectColumn;
        public bool RestrictToProject;
        public object ProjectID;

        /// <summary>
        /// The map columns (optional): longitude and latitude in WGS84, TK25 sheet and quadrant.
        /// </summary>
        public Column LongitudeColumn;
        public Column LatitudeColumn;
        public Column TK25Column;
        public Column QuadrantColumn;

        /// <summary>
        /// The column with the path or URL of a picture (optional).
        /// </summary>
        public Column ImageColumn;

        /// <summary>
        /// The caller's callback showing a dataset in its main form (optional); it gets the main table's key.
        /// </summary>
        public Action<object> ShowInMainForm;

        public NpgsqlConnection Connection;

        /// <summary>
        /// The rows of the page shown: every shown column under its Alias, every shown table's key under its KeyAlias.
        /// </summary>
        public DataTable Data;

        /// <summary>
        /// The number of all rows matching the query.
        /// </summary>
        public long ResultCount;

        #endregion

        #region Construction

        public Sheet(string Name, ServerConnection ServerConnection)
        {
            this.Name = Name;
            this.ServerConnection = ServerConnection;
        }

        public Table AddTable(Table Table)
        {
            Table.Alias = "T" + this.Tables.Count.ToString();
            this.Tables.Add(Table);
            return Table;
        }

        #endregion

        #region Tables and columns

        public Table MainTable
        {
            get { return this.Tables[0]; }
        }

        /// <summary>
        /// The shown tables, parents before their children.
        /// </summary>
        public List<Table> ShownTables()
        {
            return this.Tables.FindAll(T => T.IsShown);
        }

        public List<Column> ShownColumns()
        {
            List<Column> Columns = new List<Column>();
            foreach (Table T in this.ShownTables())
            {
                Columns.AddRange(T.Columns);
            }
            return Columns;
        }

        #endregion

        #region Connection

        /// <summary>
        /// Opens the connection; throws when the database cannot be reached.
        /// </summary>
        public void Connect()
        {
            if (this.Connection != null)
            {
                this.Connection.Dispose();
            }
            this.Connection = null;
            NpgsqlConnection C = new NpgsqlConnection(this.ServerConnection.ConnectionString);
            C.Open();
            this.Connection = C;
        }

        public bool IsConnected
        {
            get { return this.Connection != null && this.Connection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// A command on the connection (in the transaction, if one is given) with the sheet's timeout.
        /// </summary>
        private NpgsqlCommand NewCommand(string SQL, NpgsqlTransaction Transaction)
        {
            NpgsqlCommand Command = new NpgsqlCommand(SQL, this.Connection, Transaction);
            Command.CommandTimeout = this.Timeout;
            return Command;
        }

        /// <summary>
        /// The projects of the project table: columns ID and Name.
        /// </summary>
        public DataTable Projects()
        {
            NpgsqlCommand Command = this.NewCommand("SELECT " + Quote(this.ProjectKeyColumn) + " AS \"ID\", " + Quote(this.ProjectNameColumn)
                + " AS \"Name\" FROM " + Quote(this.ProjectTable) + " ORDER BY 2", null);
            DataTable Projects = new DataTable();
            new NpgsqlDataAdapter(Command).Fill(Projects);
            return Projects;
        }

        #endregion

        #region SQL

        public static string Quote(string Identifier)
        {
            return "\"" + Identifier.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The LIKE pattern of a filter: '*' stands for any text, '%', '_' and '\' are taken literally.
        /// </summary>
        public static string FilterPattern(string Filter)
        {
            return Filter.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("*", "%");
        }

        /// <summary>
        /// FROM, joins and WHERE of the query; the values of the conditions go into the command's parameters.
        /// </summary>
        private string FromAndWhere(NpgsqlCommand Command)
        {
            string SQL = " FROM " + Quote(this.MainTable.Name) + " " + this.MainTable.Alias;
            foreach (Table T in this.ShownTables())
            {
                if (T.ParentTable != null)
                {
                    SQL += " LEFT JOIN " + Quote(T.Name) + " " + T.Alias + " ON " + T.Alias + "." + Quote(T.ParentKeyColumn)
                        + " = " + T.ParentTable.Alias + "." + Quote(T.ParentTable.KeyColumn);
                }
            }
            List<string> Conditions = new List<string>();
            foreach (Column C in this.ShownColumns())
            {
                if (!string.IsNullOrEmpty(C.Filter))
                {
                    string Parameter = "@Filter" + Command.Parameters.Count.ToString();
                    Conditions.Add("CAST(" + C.Table.Alias + "." + Quote(C.Name) + " AS text) ILIKE " + Parameter);
                    Command.Parameters.AddWithValue(Parameter, FilterPattern(C.Filter));
                }
            }
            if (this.RestrictToProject && this.ProjectID != null)
            {
                Conditions.Add(this.MainTable.Alias + "." + Quote(this.ProjectColumn) + " = @Project");
                Command.Parameters.AddWithValue("@Project", this.ProjectID);
            }
            if (Conditions.Count > 0)
            {
                SQL += " WHERE " + string.Join(" AND ", Conditions);
            }
            return SQL;
        }

        /// <summary>
        /// The query of the page: the shown columns and the keys of the shown tables.
        /// </summary>
        public NpgsqlCommand SelectCommand()
        {
            NpgsqlCommand Command = this.NewCommand("", null);
            List<string> Select = new List<string>();
            List<string> Keys = new List<string>();
            foreach (Table T in this.ShownTables())
            {
                string Key = T.Alias + "." + Quote(T.KeyColumn);
                Select.Add(Key + " AS " + Quote(T.KeyAlias));
                Keys.Add(Key);
                foreach (Column C in T.Columns)
                {
                    Select.Add(T.Alias + "." + Quote(C.Name) + " AS " + Quote(C.Alias));
                }
            }
            Command.CommandText = "SELECT " + string.Join(", ", Select) + this.FromAndWhere(Command)
                + " ORDER BY " + string.Join(", ", Keys) + " LIMIT @Limit OFFSET @Offset";
            Command.Parameters.AddWithValue("@Limit", this.MaxResults);
            Command.Parameters.AddWithValue("@Offset", this.Offset);
            return Command;
        }

        /// <summary>
        /// The number of all rows matching the query.
        /// </summary>
        public NpgsqlCommand CountCommand()
        {
            NpgsqlCommand Command = this.NewCommand("", null);
            Command.CommandText = "SELECT COUNT(*)" + this.FromAndWhere(Command);
            return Command;
        }

        #endregion

        #region Links and map

        /// <summary>
        /// What the map places each row by, and the column whose values choose the colours of the symbols (optional).
        /// </summary>
        public MapMode MapMode = MapMode.Map;
        public Column MapSymbolColumn;

        /// <summary>
        /// The records that the link column's fixed source finds for the text, or while no source is
        /// fixed, the records that each of its services finds: columns _URI, _DisplayText and _Service.
        /// </summary>
        public DataTable LookUp(Column Column, string Text)
        {
            DataTable Records = new DataTable();
            Records.Columns.Add("_URI", typeof(string));
            Records.Columns.Add("_DisplayText", typeof(string));
            Records.Columns.Add("_Service", typeof(string));
            List<Webservice> Services = Column.FixedSource != null ? new List<Webservice> { Column.FixedSource } : Column.Webservices;
            foreach (Webservice Service in Services)
            {
                List<QueryCondition> Conditions = Service.QueryConditions();
                Conditions[0].Value = Text;
                DataTable Found = new DataTable();
                Service.getQueryResults(Service.Restriction(Conditions), this.MaxResults, ref Found);
                foreach (DataRow R in Found.Rows)
                {
                    Records.Rows.Add(R["_URI"], R["_DisplayText"], Service.ServiceName());
                }
            }
            return Records;
        }

        #endregion

        #region Query and paging

        /// <summary>
        /// Reads the page from Offset on into Data and the number of all matching rows into ResultCount.
        /// </summary>
        public void Query()
        {
            this.ResultCount = (long)this.CountCommand().ExecuteScalar();
            DataTable Data = new DataTable();
            new NpgsqlDataAdapter(this.SelectCommand()).Fill(Data);
            this.Data = Data;
        }

        /// <summary>
        /// Moves Offset to the next page; false on the last page.
        /// </summary>
        public bool NextPage()
        {
            if (this.Offset + this.MaxResults >= this.ResultCount)
            {
                return false;
            }
            this.Offset += this.MaxResults;
            return true;
        }

        /// <summary>
        /// Moves Offset to the page before; false on the first page.
        /// </summary>
        public bool PreviousPage()
        {
            if (this.Offset == 0)
            {
                return false;
            }
            this.Offset = Math.Max(0, this.Offset - this.MaxResults);
            return true;
        }

        #endregion

        #region Adding and removing

        /// <summary>
        /// Adds a new row with the values (by column alias) to Data; SaveChanges inserts it as a new dataset.
        /// Values of columns not in Data are left out; a value the column does not take throws.
        /// </summary>
        public DataRow AddRow(Dictionary<string, object> Values)
        {
            DataRow Row = this.Data.NewRow();
            foreach (KeyValuePair<string, object> V in Values)
            {
                if (this.Data.Columns.Contains(V.Key))
                {
                    Row[V.Key] = V.Value ?? DBNull.Value;
                }
            }
            this.Data.Rows.Add(Row);
            return Row;
        }

        /// <summary>
        /// Deletes the datasets with the main table's keys in one transaction, the rows of child tables first.
        /// </summary>
        public void DeleteDatasets(List<object> Keys)
        {
            NpgsqlTransaction Transaction = this.Connection.BeginTransaction();
            try
            {
                foreach (object Key in Keys)
                {
                    this.Delete(this.MainTable, Quote(this.MainTable.KeyColumn) + " = @Key", Key, Transaction);
                }
                Transaction.Commit();
            }
            catch (Exception)
            {
                Transaction.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Deletes the rows of the table matching the condition (on @Key), after the rows of its child tables that refer to them.
        /// </summary>
        private void Delete(Table Table, string Where, object Key, NpgsqlTransaction Transaction)
        {
            foreach (Table Child in this.Tables.FindAll(T => T.ParentTable == Table))
            {
                this.Delete(Child, Quote(Child.ParentKeyColumn) + " IN (SELECT " + Quote(Table.KeyColumn) + " FROM " + Quote(Table.Name) + " WHERE " + Where + ")", Key, Transaction);
            }
            NpgsqlCommand Command = this.NewCommand("DELETE FROM " + Quote(Table.Name) + " WHERE " + Where, Transaction);
            Command.Parameters.AddWithValue("@Key", Key);
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// The distinct values of the column in the database, as text.
        /// </summary>
        public List<string> ColumnValues(Column Column)
        {
            string Name = Quote(Column.Name);
            NpgsqlCommand Command = this.NewCommand("SELECT CAST(" + Name + " AS text) FROM " + Quote(Column.Table.Name) + " WHERE " + Name
                + " IS NOT NULL GROUP BY " + Name + " ORDER BY " + Name, null);
            List<string> Values = new List<string>();
            using (NpgsqlDataReader Reader = Command.ExecuteReader())
            {
                while (Reader.Read())
                {
                    Values.Add(Reader.GetString(0));
                }
            }
            return Values;
        }

        #endregion

        #region Saving

        /// <summary>
        /// Whether a value of Data differs from the database.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (this.Data == null)
                {
                    return false;
                }
                List<Column> Columns = this.ShownColumns();
                foreach (DataRow R in this.Data.Rows)
                {
                    if (Columns.Exists(C => IsChanged(R, C)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Whether a row's value of the column is to be written: changed, or given in a new row.
        /// </summary>
        public static bool IsChanged(DataRow Row, Column Column)
        {
            if (Row.RowState == DataRowState.Added)
            {
                return !(Value(Row, Column, DataRowVersion.Current) is DBNull);
            }
            return Row.RowState == DataRowState.Modified
                && !object.Equals(Value(Row, Column, DataRowVersion.Original), Value(Row, Column, DataRowVersion.Current));
        }

        /// <summary>
        /// The row's value of the column, an empty text taken as no value.
        /// </summary>
        public static object Value(DataRow Row, Column Column, DataRowVersion Version)
        {
            object Value = Row[Column.Alias, Version];
            if (Value is string && ((string)Value).Length == 0)
            {
                return DBNull.Value;
            }
            return Value;
        }

        /// <summary>
        /// Writes the changes of Data in one transaction: a changed value updates its table's row by key;
        /// a value of a table whose row is missing (and a new row's main table) inserts that row with
        /// the parent's key. Returns the number of rows written.
        /// </summary>
        public int SaveChanges()
        {
            int Written = 0;
            List<KeyValuePair<DataRow, string>> NewKeys = new List<KeyValuePair<DataRow, string>>();
            NpgsqlTransaction Transaction = this.Connection.BeginTransaction();
            try
            {
                foreach (DataRow R in this.Data.Rows)
                {
                    if (R.RowState != DataRowState.Modified && R.RowState != DataRowState.Added)
                    {
                        continue;
                    }
                    foreach (Table T in this.ShownTables())
                    {
                        List<Column> Changed = T.Columns.FindAll(C => IsChanged(R, C));
                        if (!(R[T.KeyAlias] is DBNull))
                        {
                            if (Changed.Count > 0)
                            {
                                this.Update(T, R, Changed, Transaction);
                                Written++;
                            }
                        }
                        else if (Changed.Count > 0 || T.ParentTable == null)
                        {
                            Written += this.Insert(T, R, Changed, Transaction, NewKeys);
                        }
                    }
                }
                Transaction.Commit();
            }
            catch (Exception)
            {
                Transaction.Rollback();
                foreach (KeyValuePair<DataRow, string> K in NewKeys)
                {
                    K.Key[K.Value] = DBNull.Value;
                }
                throw;
            }
            this.Data.AcceptChanges();
            return Written;
        }

        private void Update(Table Table, DataRow Row, List<Column> Columns, NpgsqlTransaction Transaction)
        {
            NpgsqlCommand Command = this.NewCommand("", Transaction);
            List<string> Set = new List<string>();
            foreach (Column C in Columns)
            {
                string Parameter = "@Value" + Set.Count.ToString();
                Set.Add(Quote(C.Name) + " = " + Parameter);
                Command.Parameters.AddWithValue(Parameter, Value(Row, C, DataRowVersion.Current));
            }
            Command.CommandText = "UPDATE " + Quote(Table.Name) + " SET " + string.Join(", ", Set) + " WHERE " + Quote(Table.KeyColumn) + " = @Key";
            Command.Parameters.AddWithValue("@Key", Row[Table.KeyAlias]);
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts the table's row with the values of the columns and the parent's key (inserting
        /// a missing parent row first) and keeps the new key in the row. Returns the number of rows inserted.
        /// </summary>
        private int Insert(Table Table, DataRow Row, List<Column> Columns, NpgsqlTransaction Transaction, List<KeyValuePair<DataRow, string>> NewKeys)
        {
            int Inserted = 1;
            NpgsqlCommand Command = this.NewCommand("", Transaction);
            List<string> Names = new List<string>();
            List<object> Values = new List<object>();
            if (Table.ParentTable != null)
            {
                if (Row[Table.ParentTable.KeyAlias] is DBNull)
                {
                    Inserted += this.Insert(Table.ParentTable, Row, new List<Column>(), Transaction, NewKeys);
                }
                Names.Add(Quote(Table.ParentKeyColumn));
                Values.Add(Row[Table.ParentTable.KeyAlias]);
            }
            foreach (Column C in Columns)
            {
                Names.Add(Quote(C.Name));
                Values.Add(Value(Row, C, DataRowVersion.Current));
            }
            List<string> Parameters = new List<string>();
            foreach (object V in Values)
            {
                Parameters.Add("@Value" + Parameters.Count.ToString());
                Command.Parameters.AddWithValue(Parameters[Parameters.Count - 1], V);
            }
            Command.CommandText = "INSERT INTO " + Quote(Table.Name)
                + (Names.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", Names) + ") VALUES (" + string.Join(", ", Parameters) + ")")
                + " RETURNING " + Quote(Table.KeyColumn);
            Row[Table.KeyAlias] = Command.ExecuteScalar();
            NewKeys.Add(new KeyValuePair<DataRow, string>(Row, Table.KeyAlias));
            return Inserted;
        }

        #endregion

        #region Settings

        /// <summary>
        /// The file in the user's application data that keeps the settings of the sheet.
        /// </summary>
        public string KeptSettingsFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DiversityWorkbench", "Spreadsheet", this.Name + ".xml"); }
        }

        /// <summary>
        /// The settings as XML: rows per page, timeout, read-only, map choices and project; for each table whether
        /// it is shown, for each column its width, filter and fixed source.
        /// </summary>
        public XmlDocument Settings()
        {
            XmlDocument Settings = new XmlDocument();
            XmlElement Root = Settings.CreateElement("Settings");
            Settings.AppendChild(Root);
            Root.SetAttribute("MaxResults", this.MaxResults.ToString());
            Root.SetAttribute("Timeout", this.Timeout.ToString());
            Root.SetAttribute("ReadOnly", this.ReadOnly.ToString());
            Root.SetAttribute("MapMode", this.MapMode.ToString());
            Root.SetAttribute("MapSymbolColumn", this.MapSymbolColumn == null ? "" : this.MapSymbolColumn.Alias);
            Root.SetAttribute("RestrictToProject", this.RestrictToProject.ToString());
            Root.SetAttribute("ProjectID", this.ProjectID == null ? "" : this.ProjectID.ToString());
            foreach (Table T in this.Tables)
            {
                XmlElement TableNode = Settings.CreateElement("Table");
                TableNode.SetAttribute("Name", T.Name);
                TableNode.SetAttribute("Shown", T.Shown.ToString());
                Root.AppendChild(TableNode);
                foreach (Column C in T.Columns)
                {
                    XmlElement ColumnNode = Settings.CreateElement("Column");
                    ColumnNode.SetAttribute("Name", C.Name);
                    ColumnNode.SetAttribute("Width", C.Width.ToString());
                    ColumnNode.SetAttribute("Filter", C.Filter);
                    ColumnNode.SetAttribute("FixedSource", C.FixedSource == null ? "" : C.FixedSource.ServiceName());
                    TableNode.AppendChild(ColumnNode);
                }
            }
            return Settings;
        }

        /// <summary>
        /// Takes the settings from XML written by Settings(); tables and columns the sheet does not have are
        /// passed over. Throws when a value cannot be read.
        /// </summary>
        public void ApplySettings(XmlDocument Settings)
        {
            XmlElement Root = Settings.DocumentElement;
            if (Root == null || Root.Name != "Settings")
            {
                throw new XmlException("No spreadsheet settings");
            }
            this.MaxResults = Positive(Root.GetAttribute("MaxResults"));
            this.Timeout = Positive(Root.GetAttribute("Timeout"));
            this.ReadOnly = bool.Parse(Root.GetAttribute("ReadOnly"));
            this.MapMode = (MapMode)Enum.Parse(typeof(MapMode), Root.GetAttribute("MapMode"));
            this.MapSymbolColumn = null;
            this.RestrictToProject = bool.Parse(Root.GetAttribute("RestrictToProject"));
            string Project = Root.GetAttribute("ProjectID");
            int ID;
            this.ProjectID = Project.Length == 0 ? null : int.TryParse(Project, out ID) ? (object)ID : Project;
            foreach (XmlElement TableNode in Root.SelectNodes("Table"))
            {
                Table T = this.Tables.Find(X => X.Name == TableNode.GetAttribute("Name"));
                if (T == null)
                {
                    continue;
                }
                T.Shown = T.ParentTable == null || bool.Parse(TableNode.GetAttribute("Shown"));
                foreach (XmlElement ColumnNode in TableNode.SelectNodes("Column"))
                {
                    Column C = T.GetColumn(ColumnNode.GetAttribute("Name"));
                    if (C == null)
                    {
                        continue;
                    }
                    C.Width = int.Parse(ColumnNode.GetAttribute("Width"));
                    C.Filter = ColumnNode.GetAttribute("Filter");
                    C.FixedSource = C.Webservices.Find(W => W.ServiceName() == ColumnNode.GetAttribute("FixedSource"));
                    if (C.Alias == Root.GetAttribute("MapSymbolColumn"))
                    {
                        this.MapSymbolColumn = C;
                    }
                }
            }
        }

        private static int Positive(string Value)
        {
            int Number = int.Parse(Value);
            if (Number < 1)
            {
                throw new FormatException("Not a positive number: " + Value);
            }
            return Number;
        }

        public void SaveSettings(string File)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            this.Settings().Save(File);
        }

        public void LoadSettings(string File)
        {
            XmlDocument Settings = new XmlDocument();
            Settings.Load(File);
            this.ApplySettings(Settings);
        }

        /// <summary>
        /// Writes the rows of the page, tab-separated, with a header line of the columns' display texts.
        /// </summary>
        public void Export(string File)
        {
            List<Column> Columns = this.ShownColumns();
            using (StreamWriter Writer = new StreamWriter(File, false, new UTF8Encoding(false)))
            {
                Writer.WriteLine(string.Join("\t", Columns.ConvertAll(C => C.DisplayText)));
                foreach (DataRow R in this.Data.Rows)
                {
                    if (R.RowState != DataRowState.Deleted)
                    {
                        Writer.WriteLine(string.Join("\t", Columns.ConvertAll(C => ExportValue(R[C.Alias]))));
                    }
                }
            }
        }

        private static string ExportValue(object Value)
        {
            if (Value is DateTime)
            {
                DateTime D = (DateTime)Value;
                return D.ToString(D.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
            }
            return Convert.ToString(Value, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// The query of the page with the values of its parameters.
        /// </summary>
        public string SqlText()
        {
            NpgsqlCommand Command = this.SelectCommand();
            string SQL = Command.CommandText + "\r\n";
            foreach (NpgsqlParameter P in Command.Parameters)
            {
                SQL += "\r\n" + P.ParameterName + " = " + Convert.ToString(P.Value, CultureInfo.InvariantCulture);
            }
            return SQL;
        }

        #endregion
    }
}
