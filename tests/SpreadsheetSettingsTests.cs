/*
 * Tests the spreadsheet window's settings against the shared database: saving, loading, resetting
 * and keeping them between windows, hiding and restoring tables, fitting column widths, export to
 * a text file, showing the SQL and the query timeout. Each test gets its own folder under the
 * temporary path and points XDG_CONFIG_HOME at it, so settings kept by one window reach later
 * windows of the same test but no other test; Dispose restores the variable and deletes the
 * folder. The window's dialogs are answered through Answer with a file name or typed text, and
 * what it returns is compared with the expected dialog titles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DiversityWorkbench.Spreadsheet;
using Npgsql;
using Xunit;
using static DiversityWorkbench.Tests.SpreadsheetWindow;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Settings, tables shown, column widths, export, SQL and timeout of the spreadsheet window.
    /// </summary>
    [Collection("Spreadsheet")]
    public class SpreadsheetSettingsTests : IDisposable
    {
        private SpreadsheetDatabase _Database;
        /// <summary>
        /// A fresh folder per test instance, as xUnit builds one instance for each test.
        /// </summary>
        private string _Folder = Path.Combine(Path.GetTempPath(), "spreadsheet_settings_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is built, so Dispose puts back the value set before, the one the
        /// database fixture sets.
        /// </summary>
        private string _ApplicationData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SpreadsheetSettingsTests(SpreadsheetDatabase Database)
        {
            this._Database = Database;
            Directory.CreateDirectory(this._Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this._Folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this._ApplicationData);
            Directory.Delete(this._Folder, true);
        }

        /// <summary>
        /// Taxon, date and a locality column with one web service on observation, identification
        /// with remark below it, and the project table and column the project restriction uses.
        /// </summary>
        private Sheet BuildSheet()
        {
            Sheet Sheet = this._Database.BuildSheet("SettingsSheet", "remark", "Remark");
            Sheet.MainTable.AddColumn("taxon", "Taxon", null);
            Sheet.MainTable.AddColumn("observed_on", "Date", null);
            Sheet.MainTable.AddColumn("locality", "Locality", null).Webservices.Add(new WebserviceGfbioIsoCountries());
            Sheet.ProjectTable = "project";
            Sheet.ProjectColumn = "project_id";
            return Sheet;
        }

        [Fact]
        public void SettingsAreSavedLoadedKeptAndReset()
        {
            Sheet Sheet = this.BuildSheet();
            FormSpreadsheet Form = Open(Sheet);
            string File = Path.Combine(this._Folder, "a.xml");
            Get<SaveFileDialog>(Form, "saveFileDialog").InitialDirectory = this._Folder;
            Sheet.MainTable.GetColumn("taxon").Filter = "Quercus*";
            // Filter and maximum are changed before saving so reset and load can be told apart:
            // reset gives back 50 and an empty filter, load brings back Quercus* and 7.
            Get<NumericUpDown>(Form, "numericUpDownMaxResults").Value = 7;
            Answer(File, () => Click(Form, "buttonSettingsSave"));
            Assert.Equal(File, Get<Label>(Form, "labelSetting").Text);
            Click(Form, "buttonSettingsReset");
            Assert.Equal(50, Sheet.MaxResults);
            Assert.Equal("", Get<DataGridView>(Form, "dataGridViewFilter").Rows[0].Cells[0].Value);
            Answer(File, () => Click(Form, "buttonSettingsLoad"));
            Assert.Equal("Quercus*", Get<DataGridView>(Form, "dataGridViewFilter").Rows[0].Cells[0].Value);
            Assert.Equal(7, Get<NumericUpDown>(Form, "numericUpDownMaxResults").Value);
            // Closing keeps the settings for the sheet's name, so a new window over a new sheet of
            // that name opens with 7 and no reset-to-factory button.
            Form.Close();

            Form = Open(this.BuildSheet());
            Assert.Equal(7, Get<NumericUpDown>(Form, "numericUpDownMaxResults").Value);
            Assert.False(Get<Button>(Form, "buttonResetToFactorySettings").Visible);
            Form.Close();
            // A sheet with the same name and no connection gives the kept-settings path; a
            // truncated document there is not read, so the window falls back to 50 and offers the
            // reset button, which deletes the file and hides itself.
            System.IO.File.WriteAllText(new Sheet("SettingsSheet", null).KeptSettingsFile, "<Settings MaxResults=\"7\"");
            Form = Open(this.BuildSheet());
            Assert.Equal(50, Get<NumericUpDown>(Form, "numericUpDownMaxResults").Value);
            Assert.True(Get<Button>(Form, "buttonResetToFactorySettings").Visible);
            Click(Form, "buttonResetToFactorySettings");
            Assert.False(Get<Button>(Form, "buttonResetToFactorySettings").Visible);
            Assert.False(System.IO.File.Exists(new Sheet("SettingsSheet", null).KeptSettingsFile));
            Form.Close();
        }

        /// <summary>
        /// Chooses the marker menu's item over the marker of the table.
        /// </summary>
        private static void HideTable(Form Form, string Table)
        {
            // Each marker carries its table in Tag; only the marker whose table has the given name
            // gets the menu.
            foreach (Control Marker in Get<Panel>(Form, "panelTableMarker").Controls)
            {
                if (((Table)Marker.Tag).Name == Table)
                {
                    ContextMenuStrip Menu = Get<ContextMenuStrip>(Form, "contextMenuStripTableMarker");
                    Menu.Show(Marker, new Point(1, 1));
                    // Mono sets the menu's SourceControl only when the user opens it.
                    typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Menu, new object[] { Marker });
                    Get<ToolStripMenuItem>(Form, "removeTableToolStripMenuItem").PerformClick();
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Header texts of the data grid in column order, joined by commas.
        /// </summary>
        private static string Columns(Form Form)
        {
            List<string> Names = new List<string>();
            foreach (DataGridViewColumn C in Get<DataGridView>(Form, "dataGridView").Columns)
            {
                Names.Add(C.HeaderText);
            }
            return string.Join(",", Names);
        }

        [Fact]
        public void TablesAreHiddenAndShownAgainAndWidthsFitTheContent()
        {
            Sheet Sheet = this.BuildSheet();
            FormSpreadsheet Form = Open(Sheet, "buttonConnect", "buttonStart");
            // Hiding observation leaves its columns, as the main table stays shown, while hiding
            // identification removes Remark; the add-table menu then offers just identification,
            // and choosing it brings its column back in the grid and the data.
            HideTable(Form, "observation");
            HideTable(Form, "identification");
            Assert.Equal("Taxon,Date,Locality", Columns(Form));
            Click(Form, "buttonSettingsAddTable");
            ContextMenuStrip Menu = Get<ContextMenuStrip>(Form, "_AddTableMenu");
            Assert.Single(Menu.Items);
            Menu.Items[0].PerformClick();
            Application.DoEvents();
            Assert.Equal("Taxon,Date,Locality,Remark", Columns(Form));
            Assert.True(Sheet.Data.Columns.Contains("T1_remark"));

            // Fitting sizes locality at least as wide as "Freiburg im Breisgau, Münster" in the
            // window's font and at most 400, and gives the filter, data and adding grids the same
            // width.
            Click(Form, "buttonAdaptColumnWidth");
            int Width = Sheet.MainTable.GetColumn("locality").Width;
            Assert.InRange(Width, TextRenderer.MeasureText("Freiburg im Breisgau, Münster", Form.Font).Width, 400);
            foreach (string Grid in new string[] { "dataGridViewFilter", "dataGridView", "dataGridViewAdding" })
            {
                Assert.Equal(Width, Get<DataGridView>(Form, Grid).Columns["T0_locality"].Width);
            }
            Form.Close();
        }

        [Fact]
        public void ExportWritesAHeaderAndTheRowsShown()
        {
            // Two rows marked by taxon Exported, one with a tab inside its locality and one
            // without a date; the filter limits the export to them.
            this._Database.Execute("INSERT INTO observation (taxon, observed_on, locality) VALUES ('Exported', '2024-01-02', E'a\\tb'), ('Exported', NULL, 'c')");
            Sheet Sheet = this.BuildSheet();
            Sheet.MainTable.GetColumn("taxon").Filter = "Exported";
            FormSpreadsheet Form = Open(Sheet, "buttonConnect", "buttonStart");
            string File = Path.Combine(this._Folder, "export.txt");
            Get<SaveFileDialog>(Form, "saveFileDialog").InitialDirectory = this._Folder;
            Answer(File, () => Click(Form, "buttonExport"));
            // Deleted before the comparison, so a failing assert does not leave the rows for other
            // tests.
            this._Database.Execute("DELETE FROM observation WHERE taxon = 'Exported'");
            // One line per row, fields split by tabs in display order with Remark last: the tab
            // inside a value becomes a space and a null field stays empty.
            Assert.Equal(new string[] { "Taxon\tDate\tLocality\tRemark", "Exported\t2024-01-02\ta b\t", "Exported\t\tc\t" }, System.IO.File.ReadAllLines(File));
            Form.Close();
        }

        [Fact]
        public void SqlIsShownWithItsParameterValuesAndCopied()
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.MainTable.GetColumn("taxon").Filter = "Quercus*";
            FormSpreadsheet Form = Open(Sheet);
            // One dialog appears; the clipboard gets the select command, a blank line and one
            // "name = value" line per parameter, joined by CRLF, with the filter's star turned
            // into %.
            Assert.Equal(new List<string> { "SQL (copied to the clipboard)" }, Answer("", () => Click(Form, "buttonGetSQL")));
            Assert.Equal(Sheet.SelectCommand().CommandText + "\r\n\r\n@Filter0 = Quercus%\r\n@Limit = 50\r\n@Offset = 0", Clipboard.GetText());
            Form.Close();
        }

        [Fact]
        public void TimeoutIsAskedAndEveryQueryUsesIt()
        {
            Sheet Sheet = this.BuildSheet();
            // Five rows a page, so the page after the first is 6 - 10.
            Sheet.MaxResults = 5;
            FormSpreadsheet Form = Open(Sheet, "buttonStart");
            // With ten as answer two Timeout dialogs appear and the timeout stays at 30.
            Assert.Equal(new List<string> { "Timeout", "Timeout" }, Answer("ten", () => Click(Form, "buttonTimeout")));
            Assert.Equal(30, Sheet.Timeout);
            Answer("1", () => Click(Form, "buttonTimeout"));
            Assert.Equal(1, Sheet.Timeout);
            // A second connection holds an exclusive lock on observation in an open transaction,
            // so the next page's query waits and fails after the one-second timeout, within 1 to
            // 2.9 seconds, leaving the offset at 0. Disposing the connection rolls the transaction
            // back and frees the table, so the next click reaches 6 - 10.
            using (NpgsqlConnection Lock = new NpgsqlConnection(this._Database.Connection.ConnectionString))
            {
                Lock.Open();
                new NpgsqlCommand("LOCK TABLE observation IN ACCESS EXCLUSIVE MODE", Lock, Lock.BeginTransaction()).ExecuteNonQuery();
                DateTime Start = DateTime.Now;
                Assert.Equal(new List<string> { "Query failed" }, Answer("", () => Click(Form, "buttonNext")));
                Assert.InRange((DateTime.Now - Start).TotalSeconds, 1, 2.9);
            }
            Assert.Equal(0, Sheet.Offset);
            Click(Form, "buttonNext");
            Assert.Equal("6 - 10", Get<Label>(Form, "labelResultRange").Text);
            Form.Close();
        }

        [Fact]
        public void SettingsSurviveAWriteAndARead()
        {
            // Each kept setting gets a non-default value, the filter with XML special characters;
            // written and read into a fresh sheet, equal XML shows nothing was lost or changed.
            Sheet Sheet = this.BuildSheet();
            Column Locality = Sheet.MainTable.GetColumn("locality");
            Locality.Width = 123;
            Locality.Filter = "<a & \"b\">";
            Locality.FixedSource = Locality.Webservices[0];
            Sheet.Tables[1].Shown = false;
            Sheet.MaxResults = 7;
            Sheet.Timeout = 9;
            Sheet.ReadOnly = true;
            Sheet.MapMode = MapMode.TK25;
            Sheet.MapSymbolColumn = Locality;
            Sheet.RestrictToProject = true;
            Sheet.ProjectID = 2;
            string File = Path.Combine(this._Folder, "settings.xml");
            Sheet.SaveSettings(File);
            Sheet Read = this.BuildSheet();
            Read.LoadSettings(File);
            Assert.Equal(Sheet.Settings().OuterXml, Read.Settings().OuterXml);
            Column ReadLocality = Read.MainTable.GetColumn("locality");
            // The fixed source and map symbol column come back as the read sheet's own web service
            // and column.
            Assert.Same(ReadLocality.Webservices[0], ReadLocality.FixedSource);
            Assert.Same(ReadLocality, Read.MapSymbolColumn);
            Assert.Equal(2, Read.ProjectID);
        }

        [Fact]
        public void DamagedSettingsAreNotRead()
        {
            Sheet Sheet = this.BuildSheet();
            XmlDocument Settings = Sheet.Settings();
            // A maximum of 0 gives a FormatException; a file cut after 100 characters and a
            // well-formed document with the root Columns both give an XmlException.
            Settings.DocumentElement.SetAttribute("MaxResults", "0");
            Assert.Throws<FormatException>(() => Sheet.ApplySettings(Settings));
            string File = Path.Combine(this._Folder, "damaged.xml");
            System.IO.File.WriteAllText(File, Sheet.Settings().OuterXml.Substring(0, 100));
            Assert.Throws<XmlException>(() => Sheet.LoadSettings(File));
            System.IO.File.WriteAllText(File, "<Columns/>");
            Assert.Throws<XmlException>(() => Sheet.LoadSettings(File));
        }

        [Fact]
        public void TheMainTableCannotBeHidden()
        {
            Sheet Sheet = this.BuildSheet();
            XmlDocument Settings = Sheet.Settings();
            ((XmlElement)Settings.SelectSingleNode("//Table[@Name='observation']")).SetAttribute("Shown", "False");
            Sheet.ApplySettings(Settings);
            Assert.True(Sheet.MainTable.Shown);
        }
    }
}
