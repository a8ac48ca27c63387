/*
 * Tests the spreadsheet window's look-up of values from web services, its map, and its picture,
 * feedback and main-form buttons against the shared test database. Each test builds a fresh sheet
 * over observation, with a country column tied to two web services and columns given to the sheet
 * for coordinates, TK25, quadrant and image. It then opens the window with the current cell at a
 * chosen row and column, and drives it through its private controls and handlers.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiversityWorkbench.Spreadsheet;
using Xunit;
using static DiversityWorkbench.Tests.SpreadsheetWindow;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Links, map, picture, feedback and main form of the spreadsheet window.
    /// </summary>
    [Collection("Spreadsheet")]
    public class SpreadsheetLinksTests
    {
        private SpreadsheetDatabase _Database;

        public SpreadsheetLinksTests(SpreadsheetDatabase Database)
        {
            this._Database = Database;
            TerminologyStandIn.Register();
        }

        /// <summary>
        /// The order of the two services matters: look-ups list the first service's hits before the
        /// second's, and each choice is written into country_uri.
        /// </summary>
        private Sheet BuildSheet()
        {
            Sheet Sheet = this._Database.BuildSheet("Observations", null, null);
            Table Observation = Sheet.MainTable;
            Column Country = Observation.AddColumn("country", "Country", null);
            Country.Webservices.Add(new WebserviceGfbioIsoCountries());
            Country.Webservices.Add(new WebserviceGfbioGeonames());
            Country.UriColumn = "country_uri";
            Observation.AddColumn("country_uri", "Country URI", null);
            Sheet.LongitudeColumn = Observation.AddColumn("longitude", "Longitude", null);
            Sheet.LatitudeColumn = Observation.AddColumn("latitude", "Latitude", null);
            Sheet.TK25Column = Observation.AddColumn("tk25", "TK25", null);
            Sheet.QuadrantColumn = Observation.AddColumn("quadrant", "Quadrant", null);
            Sheet.ImageColumn = Observation.AddColumn("image", "Image", null);
            return Sheet;
        }

        /// <summary>
        /// The window over the sheet's first page, its current cell in the row and column given.
        /// </summary>
        private FormSpreadsheet Open(Sheet Sheet, int Row, string Column)
        {
            FormSpreadsheet Form = SpreadsheetWindow.Open(Sheet, "buttonStart");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            // Grid columns are named by table alias and column, so T0_country is the main table's
            // country; DoEvents lets the window handle the cell change before the caller asserts.
            Grid.CurrentCell = Grid.Rows[Row].Cells["T0_" + Column];
            Application.DoEvents();
            return Form;
        }

        private static int Count(Form Map, string Field)
        {
            // Reads a private collection field of the map window by reflection and gives its
            // element count.
            return ((ICollection)Map.GetType().GetField(Field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Map)).Count;
        }

        [Fact]
        public void LookUpWritesTheChosenRecordAndItsUriAndTheSourceIsReleased()
        {
            Sheet Sheet = this.BuildSheet();
            FormSpreadsheet Form = this.Open(Sheet, 2, "country");
            ComboBox ReplaceWith = Get<ComboBox>(Form, "comboBoxReplaceWith");
            // Each hit contains the typed text regardless of case, so Japan matches "Pa" through
            // its "pa"; countries come before places.
            ReplaceWith.Text = "Pa";
            Raise(Form, "comboBoxReplaceWith_DropDown");
            Assert.Equal(new[] { "Japan", "Paris", "Passau" }, ReplaceWith.Items.Cast<object>().Select(I => I.ToString()));
            ReplaceWith.Text = "an";
            Raise(Form, "comboBoxReplaceWith_DropDown");
            Assert.Equal(new[] { "Germany", "France", "Japan", "Rio de Janeiro", "Lake Constance", "Lake Tanganyika" }, ReplaceWith.Items.Cast<object>().Select(I => I.ToString()));
            // Index 1 of the second list is France; committing it and clicking edit writes France
            // into row 2 and, into the URI column, the first service's record prefix followed by
            // the term's URI.
            ReplaceWith.SelectedIndex = 1;
            Raise(Form, "comboBoxReplaceWith_SelectionChangeCommitted");
            Get<Button>(Form, "buttonEdit").PerformClick();
            DataRow Row = Sheet.Data.Rows[2];
            Assert.Equal("France", Row["T0_country"]);
            Assert.Equal(new WebserviceGfbioIsoCountries().UriXmlRecord() + "http://terminologies.gfbio.org/terms/ISOCOUNTRIES/250", Row["T0_country_uri"]);

            Column Country = Sheet.MainTable.GetColumn("country");
            // With a fixed source set, the fix-source button clears it.
            Country.FixedSource = Country.Webservices[0];
            Get<Button>(Form, "buttonFixSource").PerformClick();
            Assert.Null(Country.FixedSource);
            // Reverts the in-memory edits before the window goes.
            Sheet.Data.RejectChanges();
            Form.Dispose();
        }

        [Fact]
        public void LookUpAsksTheFixedSourceOnlyElseEveryService()
        {
            Sheet Sheet = this.BuildSheet();
            Column Country = Sheet.MainTable.GetColumn("country");
            // Unfixed, the look-up for "r" asks both services; fixed to the second, only its five
            // places return and every row names that service in _Service.
            DataTable Unfixed = Sheet.LookUp(Country, "r");
            Assert.Equal(new[] { "Germany", "France", "Brazil", "Berlin", "Paris", "Rio de Janeiro", "Nairobi", "Lake Constance" }, Unfixed.Rows.Cast<DataRow>().Select(R => R["_DisplayText"]));
            Country.FixedSource = Country.Webservices[1];
            DataTable Fixed = Sheet.LookUp(Country, "r");
            Assert.Equal(new[] { "Berlin", "Paris", "Rio de Janeiro", "Nairobi", "Lake Constance" }, Fixed.Rows.Cast<DataRow>().Select(R => R["_DisplayText"]));
            Assert.All(Fixed.Rows.Cast<DataRow>(), R => Assert.Equal("Gfbio_Geonames", R["_Service"]));
        }

        [Fact]
        public void MapShowsThePlacedRowsInTheColoursOfTheSymbolColumn()
        {
            Sheet Sheet = this.BuildSheet();
            FormSpreadsheet Form = this.Open(Sheet, 0, "tk25");
            Raise(Form, "wGS84ToolStripMenuItem_Click");
            Form Map = Application.OpenForms.Cast<Form>().Last();
            // Rows lacking either coordinate are left off the map, so the point count equals the
            // rows with both, which the next assert shows are fewer than all rows.
            int Placed = Sheet.Data.Select("T0_longitude IS NOT NULL AND T0_latitude IS NOT NULL").Length;
            Assert.Equal(MapMode.WGS84, Sheet.MapMode);
            Assert.True(Placed < Sheet.Data.Rows.Count);
            Assert.Equal(Placed, Count(Map, "_Points"));

            // The current cell is in tk25, so the symbol button takes that column: the legend
            // holds one entry per distinct tk25 text, an empty value counting as one, and the
            // points stay the same.
            Raise(Form, "toolStripButtonMapSymbols_Click");
            Map = Application.OpenForms.Cast<Form>().Last();
            Assert.Same(Sheet.TK25Column, Sheet.MapSymbolColumn);
            Assert.Equal(Sheet.Data.Rows.Cast<DataRow>().Select(R => R["T0_tk25"].ToString()).Distinct().Count(), Count(Map, "_Legend"));
            Assert.True((bool)Map.GetType().GetProperty("ShowLegend").GetValue(Map));
            Assert.Equal(Placed, Count(Map, "_Points"));
            Form.Dispose();
        }

        [Fact]
        public void PictureFeedbackAndMainFormTakeTheCurrentRow()
        {
            Sheet Sheet = this.BuildSheet();
            object Shown = null;
            Sheet.ShowInMainForm = Key => Shown = Key;
            // The file name is taken and the file deleted, so the file appearing marks that the
            // feedback button wrote its link to the file MAILTO_FILE names.
            string Mail = Path.GetTempFileName();
            File.Delete(Mail);
            Environment.SetEnvironmentVariable("MAILTO_FILE", Mail);
            FormSpreadsheet Form = this.Open(Sheet, 0, "country");
            Sheet.Data.Rows[1]["T0_image"] = Path.Combine(this._Database.Root, "example", "images", "orchid.png");
            // Moving to row 1 after giving it an image path shows the image at 48 by 48; clicking
            // it opens a window titled with the file.
            Get<DataGridView>(Form, "dataGridView").CurrentCell = Get<DataGridView>(Form, "dataGridView").Rows[1].Cells[0];
            Application.DoEvents();
            Assert.Equal(new Size(48, 48), Get<PictureBox>(Form, "pictureBoxImage").Image.Size);
            Raise(Form, "pictureBoxImage_Click");
            Assert.EndsWith("orchid.png", Application.OpenForms.Cast<Form>().Last().Text);

            Get<Button>(Form, "buttonMainForm").PerformClick();
            Assert.Equal(Sheet.Data.Rows[1]["T0__key"], Shown);

            Get<Button>(Form, "buttonFeedback").PerformClick();
            // Waits at most 50 times 100 ms, five seconds, for the file.
            for (int i = 0; i < 50 && !File.Exists(Mail); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            // Decoded, the link's subject names the sheet and its body starts with the select
            // command and lists the parameters, here the limit of 50.
            string Url = Uri.UnescapeDataString(File.ReadAllText(Mail));
            Assert.StartsWith("mailto:?subject=Feedback on the spreadsheet Observations&body=SELECT T0.\"id\" AS \"T0__key\"", Url);
            Assert.Contains("@Limit = 50", Url);
            Sheet.Data.RejectChanges();

            // A filter that matches no row leaves no current row, so the picture is cleared and
            // the fix-source button disabled.
            Sheet.MainTable.GetColumn("country").Filter = "Nowhere";
            Get<Button>(Form, "buttonFilter").PerformClick();
            Assert.Null(Get<PictureBox>(Form, "pictureBoxImage").Image);
            Assert.False(Get<Button>(Form, "buttonFixSource").Enabled);
            Form.Dispose();
        }
    }
}
