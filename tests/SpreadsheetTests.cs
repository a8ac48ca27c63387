/*
 * Sets up the shared test database and tests the window and its sheet against it: querying and
 * paging, the project restriction, filters, saving grid edits, read-only mode, closing with
 * unsaved changes, the SQL built for a query, filter matching and inserting a missing child row.
 * xUnit builds SpreadsheetDatabase once for the "Spreadsheet" collection and hands that instance
 * to each of its test classes, so every test sees the rows schema.sql creates and any changes
 * earlier tests left.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DiversityWorkbench.Spreadsheet;
using Npgsql;
using Xunit;
using static DiversityWorkbench.Tests.SpreadsheetWindow;

// The windows of the tests share one X display and Mono's single message loop: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// A fresh database spreadsheet_test (or $SPREADSHEET_TEST_DB) from example/schema.sql, on the
    /// server example/App.config names, shared by the test classes of the "Spreadsheet" collection.
    /// </summary>
    public class SpreadsheetDatabase
    {
        /// <summary>
        /// Points first at the server's postgres database, then at the test database once it
        /// exists.
        /// </summary>
        public ServerConnection Connection;

        /// <summary>
        /// The folder of the checkout, the one that holds example/.
        /// </summary>
        public string Root = AppDomain.CurrentDomain.BaseDirectory;

        public SpreadsheetDatabase()
        {
            // Walks up from the build output folder one directory at a time until a folder holding
            // example/schema.sql is found.
            while (!File.Exists(Path.Combine(this.Root, "example", "schema.sql")))
            {
                this.Root = Path.GetDirectoryName(this.Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            XmlDocument Config = new XmlDocument();
            Config.Load(Path.Combine(this.Root, "example", "App.config"));
            // The value of the appSettings entry with the given key in App.config.
            Func<string, string> Setting = Key => Config.SelectSingleNode("//appSettings/add[@key='" + Key + "']/@value").Value;
            this.Connection = new ServerConnection(Setting("SpreadsheetHost"), int.Parse(Setting("SpreadsheetPort")), "postgres",
                Setting("SpreadsheetLogin"), Setting("SpreadsheetPassword"));
            string Database = Environment.GetEnvironmentVariable("SPREADSHEET_TEST_DB") ?? "spreadsheet_test";
            // Dropped and created while connected to postgres, as PostgreSQL cannot drop the
            // database a session is connected to; FORCE ends sessions still open on it.
            this.Execute("DROP DATABASE IF EXISTS " + Database + " WITH (FORCE)");
            this.Execute("CREATE DATABASE " + Database);
            // Later commands, the schema script first, run in the new database.
            this.Connection.DatabaseName = Database;
            this.Execute(File.ReadAllText(Path.Combine(this.Root, "example", "schema.sql")));
            // The windows keep no settings between tests: the application data folder would lie under a file.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(this.Root, "example", "schema.sql", "config"));
        }

        /// <summary>
        /// The sheet Name over the table observation, with the table identification below it where Identification names a column of it.
        /// </summary>
        public Sheet BuildSheet(string Name, string Identification, string DisplayText)
        {
            // Observation is keyed by id; identification, when asked for, links to it through
            // observation_id with the one named column, becoming Tables[1] with alias T1.
            Sheet Sheet = new Sheet(Name, this.Connection);
            Table Observation = Sheet.AddTable(new Table("observation", "Observation", Color.LightYellow, "id"));
            if (Identification != null)
            {
                Sheet.AddTable(new Table("identification", "Identification", Color.LightGreen, "id", Observation, "observation_id")).AddColumn(Identification, DisplayText, null);
            }
            return Sheet;
        }

        /// <summary>
        /// Opens a new connection for each statement and returns the first column of the first row,
        /// or null when the statement yields no rows, as for INSERT and DELETE.
        /// </summary>
        public object Execute(string SQL)
        {
            using (NpgsqlConnection C = new NpgsqlConnection(this.Connection.ConnectionString))
            {
                C.Open();
                return new NpgsqlCommand(SQL, C).ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// Ties the collection name to the fixture, so every class marked with this collection shares
    /// one SpreadsheetDatabase.
    /// </summary>
    [CollectionDefinition("Spreadsheet")]
    public class SpreadsheetCollection : ICollectionFixture<SpreadsheetDatabase>
    {
    }

    [Collection("Spreadsheet")]
    public class SpreadsheetTests
    {
        private SpreadsheetDatabase _Database;

        public SpreadsheetTests(SpreadsheetDatabase Database)
        {
            this._Database = Database;
        }

        /// <summary>
        /// Taxon, individuals and project_id on observation, remark on identification, and the
        /// project table and column the restriction filters on.
        /// </summary>
        private Sheet BuildSheet()
        {
            Sheet Sheet = this._Database.BuildSheet("Observations", "remark", "Remark");
            Sheet.MainTable.AddColumn("taxon", "Taxon", null);
            Sheet.MainTable.AddColumn("individuals", "Individuals", null);
            Sheet.MainTable.AddColumn("project_id", "Project", null);
            Sheet.ProjectTable = "project";
            Sheet.ProjectColumn = "project_id";
            return Sheet;
        }

        /// <summary>
        /// Clicks the button and gives the result range shown then.
        /// </summary>
        private static string Page(Form Form, string Button)
        {
            Click(Form, Button);
            // Joins the range and total labels, as in "1 - 5 of 13".
            return Get<Label>(Form, "labelResultRange").Text + " " + Get<Label>(Form, "labelResultMax").Text;
        }

        [Fact]
        public void WindowQueriesPagesFiltersSavesAndAsksOnClosing()
        {
            Sheet Sheet = this.BuildSheet();
            // Five rows a page over 13 rows gives the pages 1 - 5, 6 - 10 and 11 - 13.
            Sheet.MaxResults = 5;
            FormSpreadsheet Form = Open(Sheet, "buttonConnect");
            Assert.Equal("1 - 5 of 13", Page(Form, "buttonStart"));
            Assert.Equal("6 - 10 of 13", Page(Form, "buttonNext"));
            Assert.Equal("1 - 5 of 13", Page(Form, "buttonPrevious"));

            // Choosing the second project restricts the count to its 5 rows; unchecking the box
            // drops the restriction, back to 13.
            Get<ComboBox>(Form, "comboBoxProject").SelectedIndex = 1;
            Raise(Form, "comboBoxProject_SelectionChangeCommitted", EventArgs.Empty);
            Assert.Equal("1 - 5 of 5", Page(Form, "buttonStart"));
            Get<CheckBox>(Form, "checkBoxProject").Checked = false;
            Raise(Form, "checkBoxProject_Click", EventArgs.Empty);
            Assert.Equal("1 - 5 of 13", Page(Form, "buttonStart"));

            DataGridView Filter = Get<DataGridView>(Form, "dataGridViewFilter");
            // Double-clicking the first filter cell opens its editor; ending the edit stores
            // quercus*, which matches the 2 Quercus rows.
            Raise(Form, "dataGridViewFilter_CellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Filter.EditingControl.Text = "quercus*";
            Filter.EndEdit();
            Assert.Equal("1 - 2 of 2", Page(Form, "buttonFilter"));

            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            // Row 0 is Quercus robur and row 1 Quercus petraea; one save writes a main-table value
            // and a child-table value.
            Grid.Rows[0].Cells["T0_individuals"].Value = 99;
            Grid.Rows[1].Cells["T1_remark"].Value = "acorns";
            Click(Form, "buttonSaveData");
            Assert.Equal(99, this._Database.Execute("SELECT individuals FROM observation WHERE taxon = 'Quercus robur'"));
            Assert.Equal("acorns", this._Database.Execute("SELECT i.remark FROM identification i JOIN observation o ON o.id = i.observation_id WHERE o.taxon = 'Quercus petraea'"));

            // Read-only locks the grid and disables saving; the second click ends it.
            Click(Form, "buttonReadOnly");
            Assert.True(Grid.ReadOnly);
            Assert.False(Get<Button>(Form, "buttonSaveData").Enabled);
            Click(Form, "buttonReadOnly");

            // Closing with an unsaved edit asks a question; answered with empty text, the window
            // saves and is disposed, so 77 reaches the database.
            Grid.Rows[1].Cells["T0_individuals"].Value = 77;
            Answer("", () => Form.Close());
            Assert.True(Form.IsDisposed);
            Assert.Equal(77, this._Database.Execute("SELECT individuals FROM observation WHERE taxon = 'Quercus petraea'"));
        }

        [Fact]
        public void QueryJoinsTablesQuotesNamesAndTakesEveryValueAsParameter()
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.MainTable.GetColumn("taxon").Filter = "Quer*";
            Sheet.Tables[1].GetColumn("remark").Filter = "x'; DROP TABLE project; --";
            Sheet.RestrictToProject = true;
            Sheet.ProjectID = 2;
            Sheet.Offset = 10;
            NpgsqlCommand Select = Sheet.SelectCommand();
            // Tables get aliases T0, T1 in order and quoted names; each filter compares the column
            // cast to text with ILIKE against a numbered parameter, and result columns are named
            // alias, underscore, column, keys as _key.
            const string From = " FROM \"observation\" T0 LEFT JOIN \"identification\" T1 ON T1.\"observation_id\" = T0.\"id\""
                + " WHERE CAST(T0.\"taxon\" AS text) ILIKE @Filter0 AND CAST(T1.\"remark\" AS text) ILIKE @Filter1 AND T0.\"project_id\" = @Project";
            Assert.Equal("SELECT T0.\"id\" AS \"T0__key\", T0.\"taxon\" AS \"T0_taxon\", T0.\"individuals\" AS \"T0_individuals\", T0.\"project_id\" AS \"T0_project_id\", "
                + "T1.\"id\" AS \"T1__key\", T1.\"remark\" AS \"T1_remark\"" + From + " ORDER BY T0.\"id\", T1.\"id\" LIMIT @Limit OFFSET @Offset", Select.CommandText);
            // Every value, the filter with a quote and semicolon too, is a parameter value and
            // never part of the command text; Quer* becomes Quer% and the limit is the default 50.
            Assert.Equal(new object[] { "Quer%", "x'; DROP TABLE project; --", 2, 50, 10 }, new object[] { Select.Parameters[0].Value, Select.Parameters[1].Value,
                Select.Parameters["@Project"].Value, Select.Parameters["@Limit"].Value, Select.Parameters["@Offset"].Value });
            // The count shares FROM and WHERE but has no ordering or paging.
            Assert.Equal("SELECT COUNT(*)" + From, Sheet.CountCommand().CommandText);

            // A hidden child table leaves the join out.
            Sheet.Tables[1].Shown = false;
            Assert.DoesNotContain("identification", Sheet.SelectCommand().CommandText);
        }

        [Fact]
        public void FilterMatchesCaseInsensitivelyWithStarForAnyText()
        {
            // Percent, underscore and backslash are escaped with a backslash so they match only
            // themselves, and the star becomes %: 50%_a\b* gives 50\%\_a\\b%.
            Assert.Equal("50\\%\\_a\\\\b%", DiversityWorkbench.Spreadsheet.Sheet.FilterPattern("50%_a\\b*"));
            Sheet Sheet = this.BuildSheet();
            Sheet.Connect();
            Column Taxon = Sheet.MainTable.GetColumn("taxon");
            // Sets the taxon filter, queries, checks the count equals the rows loaded and returns
            // it.
            Func<string, long> Count = Filter =>
            {
                Taxon.Filter = Filter;
                Sheet.Query();
                Assert.Equal(Sheet.ResultCount, Sheet.Data.Rows.Count);
                return Sheet.ResultCount;
            };
            // The pattern must match the whole value, case ignored: quercus* finds 2, QUERCUS
            // ROBUR 1, quercus without a star none, and Quercus_robur none, as its underscore
            // matches only itself.
            Assert.Equal(2, Count("quercus*"));
            Assert.Equal(1, Count("QUERCUS ROBUR"));
            Assert.Equal(0, Count("quercus"));
            Assert.Equal(0, Count("Quercus_robur"));
            Assert.Equal(7, Count("*a*i*"));
            Taxon.Filter = "";
            // A filter on the child table alone restricts the rows through the join.
            Sheet.Tables[1].GetColumn("remark").Filter = "*photo";
            Sheet.Query();
            Assert.Equal("Ophrys apifera", Sheet.Data.Rows[0]["T0_taxon"]);
        }

        [Fact]
        public void PagingStopsAtTheFirstAndTheLastPage()
        {
            Sheet Sheet = this.BuildSheet();
            // From offset 0 NextPage moves to 5, then 10, then stops as 10 + 5 passes the 13 rows;
            // the last page holds 3 rows and PreviousPage returns to 5, while at 0 it is false.
            Sheet.MaxResults = 5;
            Sheet.Connect();
            Sheet.Query();
            Assert.False(Sheet.PreviousPage());
            Assert.True(Sheet.NextPage());
            Assert.True(Sheet.NextPage());
            Assert.False(Sheet.NextPage());
            Assert.Equal(10, Sheet.Offset);
            Sheet.Query();
            Assert.Equal(3, Sheet.Data.Rows.Count);
            Assert.True(Sheet.PreviousPage());
            Assert.Equal(5, Sheet.Offset);
        }

        [Fact]
        public void ValueOfAMissingChildRowInsertsItWithTheParentsKey()
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.Connect();
            Sheet.MainTable.GetColumn("taxon").Filter = "Acer*";
            Sheet.Query();
            DataRow Row = Sheet.Data.Rows[0];
            // The Acer row has no identification, so its child key is null.
            Assert.Equal(DBNull.Value, Row["T1__key"]);
            // An empty value in a missing child row counts as no change.
            Row["T1_remark"] = "";
            Assert.False(Sheet.HasChanges);

            Row["T1_remark"] = "bark sample";
            Row["T0_project_id"] = 99;
            // Project 99 makes the save fail in the database, and the child key stays null
            // afterwards.
            Assert.ThrowsAny<PostgresException>(() => Sheet.SaveChanges());
            Assert.Equal(DBNull.Value, Row["T1__key"]);

            Row["T0_project_id"] = 1;
            Row["T0_individuals"] = 8;
            // With a valid project the save writes two rows, the changed observation and the new
            // identification holding the observation's key, and the failed attempt left no bark
            // sample row.
            Assert.Equal(2, Sheet.SaveChanges());
            Assert.False(Sheet.HasChanges);
            Assert.Equal(Row["T0__key"], this._Database.Execute("SELECT observation_id FROM identification WHERE id = " + Row["T1__key"] + " AND remark = 'bark sample'"));
            Assert.Equal(1L, this._Database.Execute("SELECT count(*) FROM identification WHERE remark = 'bark sample'"));
        }
    }
}
