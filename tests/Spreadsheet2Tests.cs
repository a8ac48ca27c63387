using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DiversityWorkbench.Spreadsheet;
using Xunit;

namespace DiversityWorkbench.Tests
{
    /// <summary>
    /// Editing in the spreadsheet window: edit modes, marking, the adding row, removing and the clipboard.
    /// Every test puts back the rows it changes.
    /// </summary>
    [Collection("Spreadsheet")]
    public class Spreadsheet2Tests
    {
        private SpreadsheetDatabase _Database;
        private List<string> _Answered = new List<string>();

        public Spreadsheet2Tests(SpreadsheetDatabase Database)
        {
            this._Database = Database;
        }

        private Sheet BuildSheet()
        {
            Sheet Sheet = new Sheet("Observations", this._Database.Connection);
            Table Observation = Sheet.AddTable(new Table("observation", "Observation", Color.LightYellow, "id"));
            foreach (string Name in new string[] { "taxon", "individuals", "locality", "tk25", "quadrant" })
            {
                Observation.AddColumn(Name, Name, null);
            }
            Sheet.AddTable(new Table("identification", "Identification", Color.LightGreen, "id", Observation, "observation_id")).AddColumn("identified_by", "By", null);
            return Sheet;
        }

        /// <summary>
        /// The window over the rows whose taxon matches the filter, at the top left of the screen.
        /// </summary>
        private FormSpreadsheet Open(string Filter)
        {
            Sheet Sheet = this.BuildSheet();
            FormSpreadsheet Form = new FormSpreadsheet(Sheet);
            Form.StartPosition = FormStartPosition.Manual;
            Form.Bounds = new Rectangle(0, 0, 620, 440);
            Form.Show();
            Application.DoEvents();
            Sheet.MainTable.GetColumn("taxon").Filter = Filter;
            Click(Form, "buttonStart");
            return Form;
        }

        private static T Get<T>(Form Form, string Name)
        {
            return (T)typeof(FormSpreadsheet).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        private static void Raise(Form Form, string Handler, EventArgs e)
        {
            typeof(FormSpreadsheet).GetMethod(Handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form, e });
        }

        private static void Click(Form Form, string Button)
        {
            Get<Button>(Form, Button).PerformClick();
            Application.DoEvents();
        }

        private static void Select(DataGridView Grid, params string[] Cells)
        {
            Grid.ClearSelection();
            foreach (string Cell in Cells)
            {
                Grid.Rows[Cell[0] - '0'].Cells[Cell.Substring(2)].Selected = true;
            }
        }

        /// <summary>
        /// Answers each message box with the button, keeping its caption in _Answered.
        /// </summary>
        private Timer Answer(string Button)
        {
            Timer Timer = new Timer();
            Timer.Interval = 200;
            Timer.Tick += (s, e) =>
            {
                foreach (Form Box in Application.OpenForms)
                {
                    foreach (Control C in Box.Controls)
                    {
                        if (!(Box is FormSpreadsheet) && C is Button && C.Text.Replace("&", "") == Button)
                        {
                            this._Answered.Add(Box.Text);
                            ((Button)C).PerformClick();
                            return;
                        }
                    }
                }
            };
            Timer.Start();
            return Timer;
        }

        [Fact]
        public void EditModesAppendAndReplaceInTheSelectedCells()
        {
            FormSpreadsheet Form = this.Open("O*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            ComboBox Replace = Get<ComboBox>(Form, "comboBoxReplace");
            ComboBox With = Get<ComboBox>(Form, "comboBoxReplaceWith");
            Select(Grid, "0 T0_locality", "1 T0_locality");
            Click(Form, "buttonEditMode");
            Assert.Equal("Append:", Get<Label>(Form, "labelReplaceWith").Text);
            With.Text = " X";
            Click(Form, "buttonEdit");
            for (int i = 0; i < 3; i++)
            {
                Click(Form, "buttonEditMode");
            }
            Assert.True(Replace.Visible);
            With.Text = " Y";
            Replace.Text = " X";
            Raise(Form, "comboBoxReplaceWith_KeyUp", new KeyEventArgs(Keys.Enter));
            Click(Form, "buttonSaveData");
            Assert.Equal(2L, this._Database.Execute("SELECT count(*) FROM observation WHERE locality IN ('Frankfurt am Main, Römer Y', 'Bonn, Rheinaue Y')"));
            Grid.CurrentCell = Grid.Rows[0].Cells["T0_locality"];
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
            Assert.Equal(Grid.Rows.Count, Grid.SelectedCells.Count);
            Assert.All(Grid.SelectedCells.Cast<DataGridViewCell>(), C => Assert.Equal(Column, C.ColumnIndex));
            Func<int, int, string> Mark = (Down, Up) =>
            {
                Raise(Form, "dataGridView_CellMouseDown", new DataGridViewCellMouseEventArgs(Column, Down, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Raise(Form, "dataGridView_CellMouseUp", new DataGridViewCellMouseEventArgs(Column, Up, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                List<int> Rows = Grid.SelectedCells.Cast<DataGridViewCell>().Where(C => C.ColumnIndex == Column).Select(C => C.RowIndex).ToList();
                Rows.Sort();
                return string.Join(",", Rows) + "/" + Grid.SelectedCells.Count.ToString();
            };
            Get<CheckBox>(Form, "checkBoxMarkColumnRange").Checked = true;
            Assert.Equal("3,4,5,6/4", Mark(6, 3));
            Grid.ClearSelection();
            Mark(5, 5);
            Assert.Equal("1,2,3,4,5/5", Mark(1, 1));
            Form.Close();
        }

        [Fact]
        public void AddingRowInsertsADatasetWithTheTemplate()
        {
            FormSpreadsheet Form = this.Open("Carabus*");
            DataGridView Grid = Get<DataGridView>(Form, "dataGridView");
            DataGridView Adding = Get<DataGridView>(Form, "dataGridViewAdding");
            Grid.CurrentCell = Grid.Rows[0].Cells[0];
            Raise(Form, "useThisRowAsTemplateForNewRowsToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Equal("C. Fischer", Adding.Rows[0].Cells["T1_identified_by"].Value);
            ContextMenuStrip Menu = Get<ContextMenuStrip>(Form, "contextMenuStripAdding");
            Menu.Show(Adding, Adding.GetCellDisplayRectangle(Adding.Columns["T0_individuals"].Index, 0, false).Location + new Size(5, 5));
            Get<ToolStripMenuItem>(Form, "removeToolStripMenuItem1").PerformClick();
            Menu.Close();
            Assert.Null(Adding.Rows[0].Cells["T0_individuals"].Value);

            Adding.Rows[0].Cells["T0_taxon"].Value = "Carabus nemoralis";
            Assert.Equal("Carabus auratus", Adding.Rows[0].Cells["T0_taxon"].Value);
            Assert.Equal("Carabus nemoralis", Grid.Rows[1].Cells["T0_taxon"].Value);
            Assert.Equal("Dresden, Frauenkirche|4948||C. Fischer", this._Database.Execute("SELECT o.locality || '|' || o.tk25 || '|' || coalesce(o.individuals::text, '') || '|' || i.identified_by"
                + " FROM observation o JOIN identification i ON i.observation_id = o.id WHERE o.taxon = 'Carabus nemoralis'"));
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
            using (this.Answer("Yes"))
            {
                Get<ToolStripMenuItem>(Form, "toolStripMenuItemRemove").PerformClick();
            }
            Assert.Equal(new string[] { "Observations" }, this._Answered.ToArray());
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
            Assert.Equal("5818\t3\r\n5208\t4", Clipboard.GetText());
            Grid.CurrentCell = Grid.Rows[1].Cells["T0_individuals"];
            Raise(Form, "dataGridView_KeyDown", new KeyEventArgs(Keys.Control | Keys.V));
            Select(Grid, "0 T0_tk25");
            Raise(Form, "transferValuesToClipboardToolStripMenuItem_Click", EventArgs.Empty);
            Assert.Equal("5818", Clipboard.GetText());
            Click(Form, "buttonSaveData");
            Assert.Equal("|14|Frankfurt am Main, Römer;5208|5818|3", this._Database.Execute("SELECT string_agg(coalesce(tk25, '') || '|' || individuals || '|' || locality, ';' ORDER BY id) FROM observation WHERE taxon LIKE 'O%'"));
            this._Database.Execute("UPDATE observation SET tk25 = '5818', individuals = 14, locality = 'Frankfurt am Main, Römer' WHERE taxon = 'Orchis militaris';"
                + " UPDATE observation SET individuals = 4, locality = 'Bonn, Rheinaue' WHERE taxon = 'Ophrys apifera'");
            Form.Close();
        }

        [Fact]
        public void EditModeGivesTheNewValue()
        {
            Assert.Equal("ab", FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Append, "a", null, "b"));
            Assert.Equal("ba", FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Insert, "a", null, "b"));
            Assert.Equal("xbx", FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Replace, "xax", "a", "b"));
            Assert.Equal("b", FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Overwrite, 12, null, "b"));
            Assert.Equal(DBNull.Value, FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Delete, "a", null, "b"));
            Assert.Equal("b", FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Append, DBNull.Value, null, "b"));
            Assert.Equal(DBNull.Value, FormSpreadsheet.EditValue(FormSpreadsheet.EditMode.Replace, "a", "a", ""));
        }

        [Fact]
        public void NewRowTakesTemplateValuesAndInsertsOnlyChildTablesWithAValue()
        {
            Sheet Sheet = this.BuildSheet();
            Sheet.Connect();
            Sheet.MainTable.GetColumn("taxon").Filter = "Lucanus*";
            Sheet.Query();
            Dictionary<string, object> Template = new Dictionary<string, object> { { "T0_locality", "Template place" }, { "T0_individuals", "3" }, { "T5_hidden", "x" } };
            Template["T0_taxon"] = "Lucanus new";
            DataRow Row = Sheet.AddRow(Template);
            Template["T1_identified_by"] = "D. Template";
            DataRow Child = Sheet.AddRow(Template);
            Assert.Equal(3, Sheet.SaveChanges());
            Assert.Equal(DBNull.Value, Row["T1__key"]);
            Assert.Equal(Child["T0__key"], this._Database.Execute("SELECT observation_id FROM identification WHERE identified_by = 'D. Template'"));
            Assert.Equal(2L, this._Database.Execute("SELECT count(*) FROM observation WHERE taxon = 'Lucanus new' AND individuals = 3 AND locality = 'Template place'"));
            Template["T0_individuals"] = "three";
            Assert.ThrowsAny<ArgumentException>(() => Sheet.AddRow(Template));
            Assert.Equal(3, Sheet.Data.Rows.Count);
            this._Database.Execute("DELETE FROM observation WHERE taxon = 'Lucanus new'");
        }

        [Fact]
        public void PastedLinesFillFromTheCellAndStopAtTheLastRowAndColumn()
        {
            Dictionary<Point, string> Cells = FormSpreadsheet.PasteCells("a\tb\tc\r\nd\t\r\ne\r\n", 1, 3, 3, 5);
            Assert.Equal("{X=1,Y=3}a {X=2,Y=3}b {X=1,Y=4}d {X=2,Y=4}", string.Join(" ", Cells.Select(C => C.Key.ToString() + C.Value)));
            Assert.Equal(new Point[] { new Point(0, 0), new Point(0, 1), new Point(0, 2) }, FormSpreadsheet.PasteCells("x\n\ny", 0, 0, 1, 9).Keys);
        }
    }
}
