/*
 * Drives FormSpreadsheet over the Observations sheet and its child table of identifiers, using the
 * database fixture of the "Spreadsheet" collection. Grid edits are checked against the stored rows
 * with SQL. Controls and handlers are reached by name through SpreadsheetWindow's Get, Click and
 * Raise. Three tests call EditValue, PasteCells or Sheet directly, without a window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiversityWorkbench.Spreadsheet;
using Xunit;
using static DiversityWorkbench.Tests.SpreadsheetWindow;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Editing in the spreadsheet window; every test puts back the rows it changes.
    /// </summary>
    [Collection("Spreadsheet")]
    public class SpreadsheetEditingTests
    {
        /// <summary>
        /// The xUnit collection fixture: one instance is shared by all tests of the "Spreadsheet"
        /// collection, so rows changed here are seen by the other tests.
        /// </summary>
        private SpreadsheetDatabase _Database;

        public SpreadsheetEditingTests(SpreadsheetDatabase Database)
        {
            this._Database = Database;
        }

        /// <summary>
        /// The tests read the grid columns of the main table as T0_ plus the name, and those of the
        /// identifier table as T1_.
        /// </summary>
        private Sheet BuildSheet()
        {
            Sheet Sheet = this._Database.BuildSheet("Observations", "identified_by", "By");
            foreach (string Name in new string[] { "taxon", "individuals", "locality", "tk25", "quadrant" })
            {
                Sheet.MainTable.AddColumn(Name, Name, null);
            }
            return Sheet;
        }

        /// <summary>
        /// The window over the rows whose taxon matches the filter.
        /// </summary>
        private FormSpreadsheet Open(string Filter)
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.MainTable.GetColumn("taxon").Filter = Filter;
            return SpreadsheetWindow.Open(Sheet, "buttonStart");
        }

        /// <summary>
        /// Each cell is given as "row column", for example "1 T0_locality". The first character is
        /// the row digit, so only rows 0 to 9 can be named; the text after the space is the column
        /// name.
        /// </summary>
        private static void Select(DataGridView Grid, params string[] Cells)
        {
            Grid.ClearSelection();
            foreach (string Cell in Cells)
            {
                Grid.Rows[Cell[0] - '0'].Cells[Cell.Substring(2)].Selected = true;
            }
        }

        [Fact]
        public void EditModesAppendAndReplaceInTheSelectedCells()
        {
            FormSpreadsheet Form = this.Open("O*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            ComboBox With = Get<ComboBox>(Form, "comboBoxReplaceWith");
            Select(Grid, "0 T0_locality", "1 T0_locality");
            // One press of the mode button gives Append, so " X" is added to both selected
            // localities.
            Click(Form, "buttonEditMode");
            Assert.Equal("Append:", Get<Label>(Form, "labelReplaceWith").Text);
            With.Text = " X";
            Click(Form, "buttonEdit");
            // Three more presses reach the mode that shows comboBoxReplace. There " X" is replaced
            // by " Y" when Enter is pressed.
            for (int i = 0; i < 3; i++)
            {
                Click(Form, "buttonEditMode");
            }
            Assert.True(Get<ComboBox>(Form, "comboBoxReplace").Visible);
            Get<ComboBox>(Form, "comboBoxReplace").Text = " X";
            With.Text = " Y";
            Raise(Form, "comboBoxReplaceWith_KeyUp", new KeyEventArgs(Keys.Enter));
            Click(Form, "buttonSaveData");
            Assert.Equal(2L, this._Database.Execute("SELECT count(*) FROM observation WHERE locality IN ('Frankfurt am Main, Römer Y', 'Bonn, Rheinaue Y')"));
            Grid.CurrentCell = Grid.Rows[0].Cells["T0_locality"];
            // Opening the drop-down lists the values of the current column, which now include the
            // saved edit.
            Raise(Form, "comboBoxReplaceWith_DropDown", EventArgs.Empty);
            Assert.Contains("Bonn, Rheinaue Y", With.Items.Cast<string>());
            this._Database.Execute("UPDATE observation SET locality = replace(locality, ' Y', '')");
            Form.Close();
        }

        [Fact]
        public void MarkingSelectsTheWholeColumnOrTheCellsBetweenTwo()
        {
            FormSpreadsheet Form = this.Open("*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            int Column = Grid.Columns["T0_tk25"].Index;
            Grid.CurrentCell = Grid.Rows[2].Cells[Column];
            Click(Form, "buttonMarkWholeColumn");
            Assert.Equal(Grid.Rows.Count, Grid.SelectedCells.Cast<DataGridViewCell>().Count(C => C.ColumnIndex == Column));
            // Presses at row Down and releases at row Up in the tk25 column. The returned string
            // lists the selected rows of that column in order, and cells of other columns as -1.
            Func<int, int, string> Mark = (Down, Up) =>
            {
                Raise(Form, "dataGridView_CellMouseDown", new DataGridViewCellMouseEventArgs(Column, Down, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Raise(Form, "dataGridView_CellMouseUp", new DataGridViewCellMouseEventArgs(Column, Up, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                return string.Join(",", Grid.SelectedCells.Cast<DataGridViewCell>().Select(C => C.ColumnIndex == Column ? C.RowIndex : -1).OrderBy(R => R));
            };
            Get<CheckBox>(Form, "checkBoxMarkColumnRange").Checked = true;
            // With the range box checked, the cells between the two rows are marked, whichever way
            // the mouse moved.
            Assert.Equal("3,4,5,6", Mark(6, 3));
            Mark(5, 5);
            // A single click at row 1 after the earlier click at row 5 marks every row between the
            // two clicks.
            Assert.Equal("1,2,3,4,5", Mark(1, 1));
            Form.Close();
        }

        [Fact]
        public void AddingRowInsertsADatasetWithTheTemplate()
        {
            FormSpreadsheet Form = this.Open("Carabus*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            DataGridView Adding = Get<DataGridView>(Form, "dataGridViewAdding");
            Grid.CurrentCell = Grid.Rows[0].Cells[0];
            // The template is taken from the row of the current cell and includes the identifier
            // from the child table.
            Raise(Form, "useThisRowAsTemplateForNewRowsToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Equal("C. Fischer", Adding.Rows[0].Cells["T1_identified_by"].Value);
            ContextMenuStrip Menu = Get<ContextMenuStrip>(Form, "contextMenuStripAdding");
            Point Cell = Adding.GetCellDisplayRectangle(1, 0, false).Location + new Size(5, 5);
            // OnMouseDown is protected, so it is called by reflection to right-click the cell in
            // column 1. The context menu then removes that cell's value from the template.
            typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Adding, new object[] { new MouseEventArgs(MouseButtons.Right, 1, Cell.X, Cell.Y, 0) });
            Menu.Show(Adding, Cell - new Size(0, Menu.Height));
            Get<ToolStripMenuItem>(Form, "removeToolStripMenuItem1").PerformClick();
            Menu.Close();
            Assert.Null(Adding.Rows[0].Cells["T0_individuals"].Value);

            // Entering a taxon in the adding row inserts a dataset. The adding row goes back to
            // the template value, and the new dataset appears as grid row 1.
            Adding.Rows[0].Cells["T0_taxon"].Value = "Carabus nemoralis";
            Assert.Equal("Carabus auratus", Adding.Rows[0].Cells["T0_taxon"].Value);
            Assert.Equal("Carabus nemoralis", Grid.Rows[1].Cells["T0_taxon"].Value);
            Assert.Equal("1 - 2 of 2", Get<Label>(Form, "labelResultRange").Text + " " + Get<Label>(Form, "labelResultMax").Text);
            // The stored dataset has the template's locality, tk25 and identifier, and no
            // individuals, since that value was removed from the template.
            Assert.Equal("Dresden, Frauenkirche|4948||C. Fischer", this._Database.Execute("SELECT o.locality || '|' || o.tk25 || '|' || coalesce(o.individuals::text, '') || '|' || i.identified_by"
                + " FROM observation o JOIN identification i ON i.observation_id = o.id WHERE o.taxon = 'Carabus nemoralis'"));
            Grid.CurrentCell = Grid.Rows[1].Cells["T0_taxon"];
            Point Header = Grid.GetCellDisplayRectangle(-1, 0, false).Location + new Size(5, 5);
            // Right-clicking the header of row 0 makes that row the template, even though the
            // current cell is in row 1.
            typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, Header.X, Header.Y, 0) });
            Raise(Form, "useThisRowAsTemplateForNewRowsToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Equal("Carabus auratus", Adding.Rows[0].Cells["T0_taxon"].Value);
            Click(Form, "buttonAddingClear");
            Assert.Null(Adding.Rows[0].Cells["T0_taxon"].Value);
            this._Database.Execute("DELETE FROM observation WHERE taxon = 'Carabus nemoralis'");
            Form.Close();
        }

        [Fact]
        public void RemoveDeletesTheSelectedDatasetsAfterAsking()
        {
            this._Database.Execute("WITH O AS (INSERT INTO observation (taxon) VALUES ('Remove me') RETURNING id) INSERT INTO identification (observation_id) SELECT id FROM O");
            FormSpreadsheet Form = this.Open("Remove me");
            // The removal runs only after the question handled by Answer. The dataset is then gone
            // from both the table and the grid.
            Assert.NotEmpty(Answer("", () => Get<ToolStripMenuItem>(Form, "toolStripMenuItemRemove").PerformClick()));
            Assert.Equal(0L, this._Database.Execute("SELECT count(*) FROM observation WHERE taxon = 'Remove me'"));
            Assert.Equal(0, Get<DataGridView>(Form, "dataGridView").Rows.Count);
            Form.Close();
        }

        [Fact]
        public void ClipboardCopiesMovesAndInsertsTabSeparatedValues()
        {
            FormSpreadsheet Form = this.Open("O*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            Select(Grid, "0 T0_tk25", "0 T0_quadrant", "1 T0_tk25", "1 T0_quadrant");
            Raise(Form, "dataGridView_KeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            // Copy joins the cells of a row with tabs and the rows with CRLF.
            Assert.Equal("5818\t3\r\n5208\t4", Clipboard.GetText());
            Grid.CurrentCell = Grid.Rows[1].Cells["T0_individuals"];
            // Pasting at row 1's individuals cell puts 5818 and 3 into its individuals and
            // locality. The second line is dropped because there is no row 2.
            Raise(Form, "dataGridView_KeyDown", new KeyEventArgs(Keys.Control | Keys.V));
            Select(Grid, "0 T0_tk25");
            // Transfer moves the value: it copies 5818 and empties the cell, as the blank tk25
            // saved below shows.
            Raise(Form, "transferValuesToClipboardToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Equal("5818", Clipboard.GetText());
            Click(Form, "buttonSaveData");
            Assert.Equal("|14|Frankfurt am Main, Römer;5208|5818|3", this._Database.Execute("SELECT string_agg(coalesce(tk25, '') || '|' || individuals || '|' || locality, ';' ORDER BY id) FROM observation WHERE taxon LIKE 'O%'"));
            this._Database.Execute("UPDATE observation SET tk25 = '5818' WHERE taxon = 'Orchis militaris'; UPDATE observation SET individuals = 4, locality = 'Bonn, Rheinaue' WHERE taxon = 'Ophrys apifera'");
            Form.Close();
        }

        [Fact]
        public void EditModeGivesTheNewValue()
        {
            // The arguments after the mode are the old value, the text to replace and the new
            // text.
            Func<FormSpreadsheet.EditMode, object, object> Edit = (Mode, Value) => FormSpreadsheet.EditValue(Mode, Value, "x", "b");
            // Overwrite ignores the old value even when it is not text, and Delete gives DBNull.
            // Append to DBNull gives the new text alone. A replacement that leaves an empty string
            // gives DBNull.
            Assert.Equal(new object[] { "ab", "ba", "aba", "b", DBNull.Value, "b", DBNull.Value }, new object[] { Edit(FormSpreadsheet.EditMode.Append, "a"),
                Edit(FormSpreadsheet.EditMode.Insert, "a"), Edit(FormSpreadsheet.EditMode.Replace, "axa"), Edit(FormSpreadsheet.EditMode.Overwrite, 12),
                Edit(FormSpreadsheet.EditMode.Delete, "a"), Edit(FormSpreadsheet.EditMode.Append, DBNull.Value), FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Replace, "x", "x", "") });
        }

        [Fact]
        public void NewRowTakesTemplateValuesAndInsertsOnlyChildTablesWithAValue()
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.Connect();
            Sheet.MainTable.GetColumn("taxon").Filter = "Lucanus*";
            Sheet.Query();
            // T5_hidden names no column of the sheet and is ignored without an error.
            Dictionary<string, object> Template = new Dictionary<string, object> { { "T0_taxon", "Lucanus new" }, { "T0_individuals", "3" }, { "T5_hidden", "x" } };
            DataRow Row = Sheet.AddRow(Template);
            Template["T1_identified_by"] = "D. Template";
            DataRow Child = Sheet.AddRow(Template);
            // Three inserts: two observations and one identification. The first template has no
            // identifier, so it gets no child row.
            Assert.Equal(3, Sheet.SaveChanges());
            Assert.Equal(DBNull.Value, Row["T1__key"]);
            // The child row stores the key of its new observation as observation_id.
            Assert.Equal(Child["T0__key"], this._Database.Execute("SELECT observation_id FROM identification WHERE identified_by = 'D. Template'"));
            Template["T0_individuals"] = "three";
            // A value that does not fit the column type throws, and the table stays at three rows.
            Assert.ThrowsAny<ArgumentException>(() => Sheet.AddRow(Template));
            Assert.Equal(3, Sheet.Data.Rows.Count);
            this._Database.Execute("DELETE FROM observation WHERE taxon = 'Lucanus new'");
        }

        [Fact]
        public void PastedLinesFillFromTheCellAndStopAtTheLastRowAndColumn()
        {
            // Pasting starts at column 1, row 3, and columns from 3 and rows from 5 are cut off.
            // So "c" and the line "e" are dropped, and "d\t" gives an empty cell at column 2.
            Dictionary<Point, string> Cells = FormSpreadsheet.PasteCells("a\tb\tc\r\nd\t\r\ne\r\n", 1, 3, 3, 5);
            Assert.Equal("{X=1,Y=3}a {X=2,Y=3}b {X=1,Y=4}d {X=2,Y=4}", string.Join(" ", Cells.Select(C => C.Key.ToString() + C.Value)));
            // A bare \n also ends a line, and the empty middle line still gives a cell.
            Assert.Equal(new Point[] { new Point(0, 0), new Point(0, 1), new Point(0, 2) }, FormSpreadsheet.PasteCells("x\n\ny", 0, 0, 1, 9).Keys);
        }
    }
}
