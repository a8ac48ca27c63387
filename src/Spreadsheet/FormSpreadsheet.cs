using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DiversityWorkbench.Spreadsheet
{
    public partial class FormSpreadsheet : Form
    {
        #region Parameter

        private Sheet _Sheet;
        private Font _FontChanged;

        #endregion

        #region Construction

        public FormSpreadsheet(Sheet Sheet)
        {
            InitializeComponent();
            this._Sheet = Sheet;
            this._FontChanged = new Font(this.dataGridView.DefaultCellStyle.Font, FontStyle.Bold);
            this.Text = Sheet.Name;
            this.numericUpDownMaxResults.Value = Sheet.MaxResults;
            this.checkBoxProject.Visible = Sheet.ProjectTable != null;
            this.labelProject.Visible = Sheet.ProjectTable != null;
            this.comboBoxProject.Visible = Sheet.ProjectTable != null;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridViewFilter.EnableHeadersVisualStyles = false;
            this.BuildGrids();
        }

        #endregion

        #region Grids

        /// <summary>
        /// Builds the columns of the filter grid, the data grid and the adding grid (one for each
        /// shown column, its Column in the Tag) and the table markers.
        /// </summary>
        private void BuildGrids()
        {
            DataGridView[] Grids = new DataGridView[] { this.dataGridViewFilter, this.dataGridView, this.dataGridViewAdding };
            this.dataGridView.DataSource = null;
            foreach (DataGridView Grid in Grids)
            {
                Grid.Rows.Clear();
                Grid.Columns.Clear();
                foreach (Column C in this._Sheet.ShownColumns())
                {
                    DataGridViewTextBoxColumn GridColumn = new DataGridViewTextBoxColumn();
                    GridColumn.Name = C.Alias;
                    GridColumn.HeaderText = C.DisplayText;
                    GridColumn.Width = C.Width;
                    GridColumn.Tag = C;
                    GridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    GridColumn.HeaderCell.Style.BackColor = C.Table.Color;
                    Grid.Columns.Add(GridColumn);
                }
            }
            foreach (DataGridViewColumn GridColumn in this.dataGridView.Columns)
            {
                GridColumn.DataPropertyName = GridColumn.Name;
            }
            this.dataGridViewFilter.Rows.Add();
            foreach (DataGridViewColumn GridColumn in this.dataGridViewFilter.Columns)
            {
                this.dataGridViewFilter.Rows[0].Cells[GridColumn.Index].Value = ((Column)GridColumn.Tag).Filter;
            }
            this.dataGridViewAdding.Rows.Add();
            this.ShowTemplate();
            this.dataGridView.DataSource = this._Sheet.Data;
            this.BuildTableMarkers();
            this.SetReadOnly();
        }

        /// <summary>
        /// One label for each shown table with columns, in its colour, its Table in the Tag.
        /// </summary>
        private void BuildTableMarkers()
        {
            this.panelTableMarker.Controls.Clear();
            foreach (Table T in this._Sheet.ShownTables())
            {
                if (T.Columns.Count == 0)
                {
                    continue;
                }
                Label Marker = new Label();
                Marker.Text = T.DisplayText;
                Marker.BackColor = T.Color;
                Marker.Tag = T;
                Marker.TextAlign = ContentAlignment.MiddleCenter;
                Marker.BorderStyle = BorderStyle.FixedSingle;
                Marker.AutoEllipsis = true;
                Marker.ContextMenuStrip = this.contextMenuStripTableMarker;
                this.panelTableMarker.Controls.Add(Marker);
            }
            this.LayoutTableMarkers();
        }

        /// <summary>
        /// Puts each table marker over its columns and keeps the filter grid and the adding grid
        /// in step with the data grid's horizontal scrolling.
        /// </summary>
        private void LayoutTableMarkers()
        {
            if (this.dataGridViewFilter.Columns.Count == 0)
            {
                return;
            }
            int Scroll = this.dataGridView.HorizontalScrollingOffset;
            ScrollHorizontally(this.dataGridViewFilter, Scroll);
            ScrollHorizontally(this.dataGridViewAdding, Scroll);
            int X = -Scroll;
            foreach (Control Marker in this.panelTableMarker.Controls)
            {
                int Width = 0;
                foreach (Column C in ((Table)Marker.Tag).Columns)
                {
                    Width += this.dataGridViewFilter.Columns[C.Alias].Width;
                }
                Marker.SetBounds(X, 0, Width, this.panelTableMarker.Height);
                X += Width;
            }
        }

        /// <summary>
        /// Scrolls the grid to the offset. Mono moves a grid's columns only in the handler of its scroll bar.
        /// </summary>
        private static void ScrollHorizontally(DataGridView Grid, int Offset)
        {
            if (Grid.HorizontalScrollingOffset == Offset)
            {
                return;
            }
            MethodInfo OnScroll = typeof(DataGridView).GetMethod("OnHScrollBarScroll", BindingFlags.NonPublic | BindingFlags.Instance);
            if (OnScroll != null)
            {
                OnScroll.Invoke(Grid, new object[] { Grid, new ScrollEventArgs(ScrollEventType.ThumbPosition, Offset) });
            }
            else
            {
                Grid.HorizontalScrollingOffset = Offset;
            }
        }

        private void ShowColumnToolTip(DataGridView Grid, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }
            Column C = (Column)Grid.Columns[e.ColumnIndex].Tag;
            string Text = C.Table.DisplayText + ": " + C.DisplayText + (string.IsNullOrEmpty(C.Description) ? "" : "\r\n" + C.Description);
            if (e.RowIndex < 0)
            {
                Grid.Columns[e.ColumnIndex].HeaderCell.ToolTipText = Text;
            }
            else
            {
                Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = Text;
            }
        }

        private void ShowDataError(DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.ThrowException = false;
            e.Cancel = true;
        }

        #endregion

        #region Editing

        /// <summary>
        /// The modes of buttonEdit, in the order of their images in imageListEditMode.
        /// </summary>
        internal enum EditMode { Append, Delete, Insert, Replace, Overwrite }

        private static readonly string[] EditModeTexts = new string[] { "Append:", "Delete", "Insert:", "Replace\r\nwith:", "Overwrite\r\nwith:" };

        private EditMode _EditMode = EditMode.Overwrite;

        /// <summary>
        /// The template for new rows: values by column alias, shown in the adding grid.
        /// </summary>
        private Dictionary<string, object> _Template = new Dictionary<string, object>();
        private bool _ShowingTemplate;

        /// <summary>
        /// The first cell of a column range being marked: the range ends at the cell where the mouse is
        /// released, or, when that is the same cell, at the cell of the next click.
        /// </summary>
        private DataGridViewCell _RangeStart;

        /// <summary>
        /// The value of a cell after an edit in the mode: Text appended or inserted before it, Search replaced
        /// by Text, or Text written over it; an empty result (and Delete) gives no value.
        /// </summary>
        internal static object EditValue(EditMode Mode, object Value, string Search, string Text)
        {
            string Old = Value == null ? "" : Value.ToString();
            string New = "";
            switch (Mode)
            {
                case EditMode.Append:
                    New = Old + Text;
                    break;
                case EditMode.Insert:
                    New = Text + Old;
                    break;
                case EditMode.Replace:
                    New = Old.Replace(Search, Text);
                    break;
                case EditMode.Overwrite:
                    New = Text;
                    break;
            }
            return New.Length == 0 ? (object)DBNull.Value : New;
        }

        /// <summary>
        /// Selects the cells of the column from one row to the other.
        /// </summary>
        internal static void MarkColumnRange(DataGridView Grid, int Column, int FromRow, int ToRow)
        {
            Grid.ClearSelection();
            for (int i = Math.Min(FromRow, ToRow); i <= Math.Max(FromRow, ToRow); i++)
            {
                Grid.Rows[i].Cells[Column].Selected = true;
            }
        }

        /// <summary>
        /// The cells (X the column, Y the row) that tab-separated lines fill from the cell at Column and Row on,
        /// with their values; values past the last of the Columns or Rows are left out.
        /// </summary>
        internal static Dictionary<Point, string> PasteCells(string Text, int Column, int Row, int Columns, int Rows)
        {
            Dictionary<Point, string> Cells = new Dictionary<Point, string>();
            Text = Text.Replace("\r\n", "\n");
            if (Text.EndsWith("\n"))
            {
                Text = Text.Substring(0, Text.Length - 1);
            }
            string[] Lines = Text.Split('\n');
            for (int y = 0; y < Lines.Length && Row + y < Rows; y++)
            {
                string[] Values = Lines[y].Split('\t');
                for (int x = 0; x < Values.Length && Column + x < Columns; x++)
                {
                    Cells[new Point(Column + x, Row + y)] = Values[x];
                }
            }
            return Cells;
        }

        /// <summary>
        /// The selected cells of the data grid, row by row and left to right.
        /// </summary>
        private List<DataGridViewCell> SelectedCells()
        {
            List<DataGridViewCell> Cells = new List<DataGridViewCell>();
            foreach (DataGridViewCell Cell in this.dataGridView.SelectedCells)
            {
                Cells.Add(Cell);
            }
            Cells.Sort((A, B) => A.RowIndex != B.RowIndex ? A.RowIndex.CompareTo(B.RowIndex) : A.ColumnIndex.CompareTo(B.ColumnIndex));
            return Cells;
        }

        /// <summary>
        /// Sets the value of a cell that may be edited; false (after showing why) when the column does not take it.
        /// </summary>
        private bool SetValue(DataGridViewCell Cell, object Value)
        {
            if (Cell.ReadOnly)
            {
                return true;
            }
            try
            {
                Cell.Value = Value is string && ((string)Value).Length == 0 ? DBNull.Value : Value;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The selected cells as text: one line for each row, its values separated by tabs.
        /// </summary>
        private string SelectedText()
        {
            List<DataGridViewCell> Cells = this.SelectedCells();
            System.Text.StringBuilder Text = new System.Text.StringBuilder();
            for (int i = 0; i < Cells.Count; i++)
            {
                if (i > 0)
                {
                    Text.Append(Cells[i].RowIndex == Cells[i - 1].RowIndex ? "\t" : "\r\n");
                }
                Text.Append(Convert.ToString(Cells[i].Value));
            }
            return Text.ToString();
        }

        /// <summary>
        /// The lists of the replace boxes belong to the current column: they are filled again when dropped down.
        /// </summary>
        private void ClearReplaceLists()
        {
            foreach (ComboBox Box in new ComboBox[] { this.comboBoxReplace, this.comboBoxReplaceWith })
            {
                string Text = Box.Text;
                Box.Items.Clear();
                Box.Text = Text;
            }
        }

        /// <summary>
        /// The data grid's current cell is always being edited (EditOnEnter), so its text box gets the keys:
        /// they go to dataGridView_KeyDown when several cells are selected or a block of text is pasted.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.dataGridView.ContainsFocus && this.dataGridView.IsCurrentCellInEditMode && (this.dataGridView.SelectedCells.Count > 1
                || keyData == (Keys.Control | Keys.V) && Clipboard.GetText().IndexOfAny(new char[] { '\t', '\n' }) >= 0))
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                this.dataGridView_KeyDown(this.dataGridView, e);
                if (e.Handled)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows the template for new rows in the adding grid.
        /// </summary>
        private void ShowTemplate()
        {
            this._ShowingTemplate = true;
            this.dataGridViewAdding.CancelEdit();
            this.dataGridViewAdding.EndEdit();
            foreach (DataGridViewCell Cell in this.dataGridViewAdding.Rows[0].Cells)
            {
                object Value;
                Cell.Value = this._Template.TryGetValue(Cell.OwningColumn.Name, out Value) ? Value : null;
            }
            this._ShowingTemplate = false;
        }

        /// <summary>
        /// Inserts a new dataset with the template's values and the value of the column, and shows it.
        /// </summary>
        private void AddDataset(string Alias, object Value)
        {
            if (this._Sheet.Data == null)
            {
                this.QueryPage(this._Sheet.Offset, 0);
                if (this._Sheet.Data == null)
                {
                    return;
                }
            }
            Dictionary<string, object> Values = new Dictionary<string, object>(this._Template);
            Values[Alias] = Value;
            DataRow Row;
            try
            {
                Row = this._Sheet.AddRow(Values);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!this.SaveData())
            {
                this._Sheet.Data.Rows.Remove(Row);
                return;
            }
            this.dataGridView.CurrentCell = this.dataGridView.Rows[this.dataGridView.Rows.Count - 1].Cells[Alias];
        }

        #endregion

        #region Query

        /// <summary>
        /// Reads the page from Offset on after unsaved changes are dealt with; when the user cancels,
        /// the sheet stays at PreviousOffset.
        /// </summary>
        private void QueryPage(int PreviousOffset, int Offset)
        {
            if (!this.ChangesHandled())
            {
                this._Sheet.Offset = PreviousOffset;
                return;
            }
            this._Sheet.Offset = Offset;
            if (!this._Sheet.IsConnected)
            {
                this.buttonConnect_Click(this.buttonConnect, EventArgs.Empty);
                if (!this._Sheet.IsConnected)
                {
                    return;
                }
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this._Sheet.Query();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Query failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            this.dataGridView.DataSource = this._Sheet.Data;
            int Rows = this._Sheet.Data.Rows.Count;
            this.labelResultRange.Text = Rows == 0 ? "0" : (this._Sheet.Offset + 1).ToString() + " - " + (this._Sheet.Offset + Rows).ToString();
            this.labelResultMax.Text = "of " + this._Sheet.ResultCount.ToString();
            this.LayoutTableMarkers();
        }

        private void FillProjects()
        {
            if (this._Sheet.ProjectTable == null)
            {
                return;
            }
            this.comboBoxProject.DataSource = this._Sheet.Projects();
            this.comboBoxProject.DisplayMember = "Name";
            this.comboBoxProject.ValueMember = "ID";
            if (this._Sheet.ProjectID != null)
            {
                this.comboBoxProject.SelectedValue = this._Sheet.ProjectID;
            }
        }

        #endregion

        #region Saving

        /// <summary>
        /// Asks whether to save unsaved changes (Yes, No, Cancel); false when the user cancels or saving fails.
        /// </summary>
        private bool ChangesHandled()
        {
            this.dataGridView.EndEdit();
            if (!this._Sheet.HasChanges)
            {
                return true;
            }
            switch (MessageBox.Show("Save the changes?", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return this.SaveData();
                case DialogResult.No:
                    this._Sheet.Data.RejectChanges();
                    return true;
                default:
                    return false;
            }
        }

        private bool SaveData()
        {
            this.dataGridView.EndEdit();
            if (!this._Sheet.HasChanges)
            {
                return true;
            }
            try
            {
                this._Sheet.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Saving failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                this.dataGridView.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Shows the sheet's read-only state: no edit, add, remove or save while it is set.
        /// </summary>
        private void SetReadOnly()
        {
            bool ReadOnly = this._Sheet.ReadOnly;
            this.dataGridView.ReadOnly = ReadOnly;
            if (!ReadOnly)
            {
                foreach (DataGridViewColumn GridColumn in this.dataGridView.Columns)
                {
                    GridColumn.ReadOnly = ((Column)GridColumn.Tag).ReadOnly;
                }
            }
            this.tableLayoutPanelAdding.Enabled = !ReadOnly;
            this.buttonSaveData.Enabled = !ReadOnly;
            this.buttonEdit.Enabled = !ReadOnly;
            this.toolStripMenuItemRemove.Enabled = !ReadOnly;
            this.transferValuesToClipboardToolStripMenuItem.Enabled = !ReadOnly;
            this.insertValesFromClipboardToolStripMenuItem.Enabled = !ReadOnly;
            this.buttonReadOnly.Image = ReadOnly ? DiversityWorkbench.Properties.Resources.Speadsheet : DiversityWorkbench.Properties.Resources.EditInSpeadsheet;
        }

        #endregion

        #region Events

        private void buttonPrevious_Click(object sender, System.EventArgs e)
        {
            int Offset = this._Sheet.Offset;
            if (this._Sheet.PreviousPage())
            {
                this.QueryPage(Offset, this._Sheet.Offset);
            }
        }

        private void buttonConnect_Click(object sender, System.EventArgs e)
        {
            try
            {
                this._Sheet.Connect();
                this.buttonConnect.Image = DiversityWorkbench.Properties.Resources.Postgres;
                this.FillProjects();
            }
            catch (Exception ex)
            {
                this.buttonConnect.Image = DiversityWorkbench.Properties.Resources.NoDatabase;
                MessageBox.Show(ex.Message, "Connection failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            int Offset = this._Sheet.Offset;
            if (this._Sheet.NextPage())
            {
                this.QueryPage(Offset, this._Sheet.Offset);
            }
        }

        private void comboBoxReplaceWith_DropDown(object sender, System.EventArgs e)
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            this.ClearReplaceLists();
            if (Cell == null || !this._Sheet.IsConnected)
            {
                return;
            }
            try
            {
                this.comboBoxReplaceWith.Items.AddRange(this._Sheet.ColumnValues((Column)this.dataGridView.Columns[Cell.ColumnIndex].Tag).ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Query failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboBoxReplaceWith_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
        }

        private void comboBoxReplaceWith_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            MessageBox.Show("The mode button chooses what \"Apply to selected cells\" (or Enter in the text box) does to the selected cells:\r\n"
                + "Append: adds the text at the end of each value.\r\n"
                + "Delete: empties the cells.\r\n"
                + "Insert: puts the text before each value.\r\n"
                + "Replace: replaces the text of the upper box by the text of the lower box.\r\n"
                + "Overwrite: writes the text over the values.", "Edit modes", MessageBoxButtons.OK, MessageBoxIcon.Information);
            e.Handled = true;
        }

        private void comboBoxReplaceWith_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.buttonEdit_Click(sender, e);
            }
        }

        private void comboBoxReplace_DropDown(object sender, System.EventArgs e)
        {
            this.comboBoxReplace.Items.Clear();
            foreach (DataGridViewCell Cell in this.SelectedCells())
            {
                string Value = Convert.ToString(Cell.Value);
                if (Value.Length > 0 && !this.comboBoxReplace.Items.Contains(Value))
                {
                    this.comboBoxReplace.Items.Add(Value);
                }
            }
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            if (this._EditMode == EditMode.Replace && this.comboBoxReplace.Text.Length == 0)
            {
                MessageBox.Show("Enter the text to replace.", "Replace", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<DataGridViewCell> Cells = this.SelectedCells();
            if (Cells.Count == 0)
            {
                MessageBox.Show("Select the cells to edit.", "Edit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.dataGridView.EndEdit();
            foreach (DataGridViewCell Cell in Cells)
            {
                if (!this.SetValue(Cell, EditValue(this._EditMode, Cell.Value, this.comboBoxReplace.Text, this.comboBoxReplaceWith.Text)))
                {
                    break;
                }
            }
        }

        private void numericUpDownMaxResults_ValueChanged(object sender, System.EventArgs e)
        {
            if (this._Sheet != null)
            {
                this._Sheet.MaxResults = (int)this.numericUpDownMaxResults.Value;
            }
        }

        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void pictureBoxImage_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSettingsSave_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSettingsLoad_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSettingsReset_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSettingsAddTable_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonAdaptColumnWidth_Click(object sender, System.EventArgs e)
        {
        }

        private void comboBoxProject_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            this._Sheet.ProjectID = this.comboBoxProject.SelectedValue;
            this._Sheet.RestrictToProject = true;
            this.checkBoxProject.Checked = true;
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonEditMode_Click(object sender, System.EventArgs e)
        {
            this._EditMode = (EditMode)(((int)this._EditMode + 1) % EditModeTexts.Length);
            this.buttonEditMode.Image = this.imageListEditMode.Images[(int)this._EditMode];
            this.labelReplaceWith.Text = EditModeTexts[(int)this._EditMode];
            this.comboBoxReplace.Visible = this._EditMode == EditMode.Replace;
            this.comboBoxReplaceWith.Enabled = this._EditMode != EditMode.Delete;
        }

        private void buttonFeedback_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonMarkWholeColumn_Click(object sender, System.EventArgs e)
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            if (Cell == null)
            {
                MessageBox.Show("Click a cell of the column first.", "Mark column", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            MarkColumnRange(this.dataGridView, Cell.ColumnIndex, 0, this.dataGridView.Rows.Count - 1);
        }

        private void buttonMainForm_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSaveData_Click(object sender, System.EventArgs e)
        {
            this.SaveData();
        }

        private void buttonGetSQL_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonShowMap_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSetMapIcons_Click(object sender, System.EventArgs e)
        {
        }

        private void showLegendToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonFixSource_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonFixSource_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
        }

        private void showAllSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void tK25ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void wGS84ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void mapToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void toolStripButtonMapSymbols_Click(object sender, System.EventArgs e)
        {
        }

        private void toolStripButtonLegend_Click(object sender, System.EventArgs e)
        {
        }

        private void checkBoxProject_Click(object sender, System.EventArgs e)
        {
            this._Sheet.RestrictToProject = this.checkBoxProject.Checked;
            if (this._Sheet.ProjectID == null)
            {
                this._Sheet.ProjectID = this.comboBoxProject.SelectedValue;
            }
            if (this._Sheet.IsConnected)
            {
                this.QueryPage(this._Sheet.Offset, 0);
            }
        }

        private void checkBoxMarkColumnRange_Click(object sender, System.EventArgs e)
        {
            this._RangeStart = null;
        }

        private void buttonResetToFactorySettings_Click(object sender, System.EventArgs e)
        {
        }

        private void dataGridViewAdding_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            this.dataGridViewAdding.CurrentCell = this.dataGridViewAdding.Rows[e.RowIndex].Cells[e.ColumnIndex];
            this.dataGridViewAdding.BeginEdit(true);
        }

        private void dataGridViewAdding_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowColumnToolTip(this.dataGridViewAdding, e);
        }

        private void dataGridViewAdding_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this._ShowingTemplate || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            object Value = this.dataGridViewAdding.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            this.ShowTemplate();
            if (Value != null && Convert.ToString(Value).Length > 0)
            {
                this.AddDataset(this.dataGridViewAdding.Columns[e.ColumnIndex].Name, Value);
            }
        }

        private void dataGridViewAdding_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            this.ShowDataError(e);
        }

        private void removeToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Point Menu = this.dataGridViewAdding.PointToClient(this.contextMenuStripAdding.Bounds.Location);
            int Index = this.dataGridViewAdding.HitTest(Menu.X, Menu.Y).ColumnIndex;
            if (Index >= 0)
            {
                this._Template.Remove(this.dataGridViewAdding.Columns[Index].Name);
                this.ShowTemplate();
            }
        }

        private void buttonAddingClear_Click(object sender, System.EventArgs e)
        {
            this._Template.Clear();
            this.ShowTemplate();
        }

        private void dataGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            Column C = (Column)this.dataGridView.Columns[e.ColumnIndex].Tag;
            e.CellStyle.BackColor = C.Table.Color;
            DataRowView V = this.dataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (V != null && Sheet.IsChanged(V.Row, C))
            {
                e.CellStyle.ForeColor = Color.Red;
                e.CellStyle.Font = this._FontChanged;
            }
        }

        private void dataGridView_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (this.checkBoxMarkColumnRange.Checked && (this._RangeStart == null || this._RangeStart.DataGridView == null) && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                this._RangeStart = this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void dataGridView_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowColumnToolTip(this.dataGridView, e);
        }

        private void dataGridView_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (!this.checkBoxMarkColumnRange.Checked || this._RangeStart == null || this._RangeStart.DataGridView == null || e.RowIndex < 0)
            {
                return;
            }
            if (e.RowIndex == this._RangeStart.RowIndex && e.ColumnIndex == this._RangeStart.ColumnIndex)
            {
                return;
            }
            MarkColumnRange(this.dataGridView, this._RangeStart.ColumnIndex, this._RangeStart.RowIndex, e.RowIndex);
            this._RangeStart = null;
        }

        private void dataGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataRowView V = this.dataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (V != null)
            {
                V.EndEdit();
            }
            this.dataGridView.InvalidateRow(e.RowIndex);
        }

        private void dataGridView_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            this.ShowDataError(e);
        }

        private void dataGridView_RowHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            this.dataGridView.ClearSelection();
            foreach (DataGridViewCell Cell in this.dataGridView.Rows[e.RowIndex].Cells)
            {
                Cell.Selected = true;
            }
        }

        private void dataGridView_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            string Number = (this._Sheet.Offset + e.RowIndex + 1).ToString();
            using (Brush B = new SolidBrush(this.dataGridView.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString(Number, this.dataGridView.RowHeadersDefaultCellStyle.Font, B, e.RowBounds.Left + 16, e.RowBounds.Top + 3);
            }
        }

        private void dataGridView_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.LayoutTableMarkers();
            }
        }

        private void dataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            this.ClearReplaceLists();
        }

        private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !this.dataGridView.ReadOnly)
            {
                this.dataGridView.EndEdit();
                foreach (DataGridViewCell Cell in this.dataGridView.SelectedCells)
                {
                    if (!Cell.ReadOnly)
                    {
                        Cell.Value = DBNull.Value;
                    }
                }
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                this.copyValuesToClipboardToolStripMenuItem_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V && !this.dataGridView.ReadOnly)
            {
                this.insertValesFromClipboardToolStripMenuItem_Click(sender, e);
                e.Handled = true;
            }
        }

        private void toolStripMenuItemRemove_Click(object sender, System.EventArgs e)
        {
            List<object> Keys = new List<object>();
            foreach (DataGridViewCell Cell in this.SelectedCells())
            {
                DataRowView V = Cell.OwningRow.DataBoundItem as DataRowView;
                object Key = V == null ? DBNull.Value : V.Row[this._Sheet.MainTable.KeyAlias];
                if (!(Key is DBNull) && !Keys.Contains(Key))
                {
                    Keys.Add(Key);
                }
            }
            if (Keys.Count == 0)
            {
                MessageBox.Show("Select the rows of the datasets to delete.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Delete " + Keys.Count.ToString() + " dataset(s) with all their data?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                this._Sheet.DeleteDatasets(Keys);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Deleting failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.QueryPage(this._Sheet.Offset, this._Sheet.Offset);
        }

        private void useThisRowAsTemplateForNewRowsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGridViewCell Current = this.dataGridView.CurrentCell;
            if (Current == null)
            {
                MessageBox.Show("Select a row first.", "Template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this._Template.Clear();
            foreach (DataGridViewCell Cell in Current.OwningRow.Cells)
            {
                if (Convert.ToString(Cell.Value).Length > 0)
                {
                    this._Template[Cell.OwningColumn.Name] = Cell.Value;
                }
            }
            this.ShowTemplate();
        }

        private void transferValuesToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.copyValuesToClipboardToolStripMenuItem_Click(sender, e);
            this.dataGridView.EndEdit();
            foreach (DataGridViewCell Cell in this.SelectedCells())
            {
                this.SetValue(Cell, DBNull.Value);
            }
        }

        private void copyValuesToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string Text = this.SelectedText();
            if (Text.Length > 0)
            {
                Clipboard.SetText(Text);
            }
        }

        private void insertValesFromClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGridViewCell Current = this.dataGridView.CurrentCell;
            string Text = Clipboard.GetText();
            if (Current == null || string.IsNullOrEmpty(Text))
            {
                MessageBox.Show("Click the cell to insert at and copy tab-separated text to the clipboard first.", "Insert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.dataGridView.EndEdit();
            foreach (KeyValuePair<Point, string> V in PasteCells(Text, Current.ColumnIndex, Current.RowIndex, this.dataGridView.Columns.Count, this.dataGridView.Rows.Count))
            {
                if (!this.SetValue(this.dataGridView.Rows[V.Key.Y].Cells[V.Key.X], V.Value))
                {
                    break;
                }
            }
        }

        private void buttonFilter_Click(object sender, System.EventArgs e)
        {
            this.dataGridViewFilter.EndEdit();
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void toolStripMenuItemClear_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewCell Cell in this.dataGridViewFilter.Rows[0].Cells)
            {
                ((Column)this.dataGridViewFilter.Columns[Cell.ColumnIndex].Tag).Filter = "";
                Cell.Value = "";
            }
        }

        private void dataGridViewFilter_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }
            this.dataGridView.ClearSelection();
            foreach (DataGridViewRow R in this.dataGridView.Rows)
            {
                R.Cells[e.ColumnIndex].Selected = true;
            }
        }

        private void dataGridViewFilter_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            this.dataGridViewFilter.ReadOnly = false;
            this.dataGridViewFilter.CurrentCell = this.dataGridViewFilter.Rows[e.RowIndex].Cells[e.ColumnIndex];
            this.dataGridViewFilter.BeginEdit(true);
        }

        private void dataGridViewFilter_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            object Value = this.dataGridViewFilter.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            ((Column)this.dataGridViewFilter.Columns[e.ColumnIndex].Tag).Filter = Value == null ? "" : Value.ToString();
            this.dataGridViewFilter.ReadOnly = true;
        }

        private void dataGridViewFilter_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowColumnToolTip(this.dataGridViewFilter, e);
        }

        private void dataGridViewFilter_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            ((Column)e.Column.Tag).Width = e.Column.Width;
            if (this.dataGridView.Columns.Count > e.Column.Index)
            {
                this.dataGridView.Columns[e.Column.Index].Width = e.Column.Width;
            }
            if (this.dataGridViewAdding.Columns.Count > e.Column.Index)
            {
                this.dataGridViewAdding.Columns[e.Column.Index].Width = e.Column.Width;
            }
            this.LayoutTableMarkers();
        }

        private void dataGridViewFilter_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            this.ShowDataError(e);
        }

        private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DataGridViewCell Cell = this.dataGridViewFilter.CurrentCell;
            if (Cell != null)
            {
                ((Column)this.dataGridViewFilter.Columns[Cell.ColumnIndex].Tag).Filter = "";
                Cell.Value = "";
            }
        }

        private void buttonTimeout_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonReadOnly_Click(object sender, System.EventArgs e)
        {
            this._Sheet.ReadOnly = !this._Sheet.ReadOnly;
            this.SetReadOnly();
        }

        private void removeTableToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Control Marker = this.contextMenuStripTableMarker.SourceControl;
            Table T = Marker == null ? null : Marker.Tag as Table;
            if (T == null || T.ParentTable == null || !this.ChangesHandled())
            {
                return;
            }
            T.Shown = false;
            this.BuildGrids();
            if (this._Sheet.Data != null)
            {
                this.QueryPage(this._Sheet.Offset, this._Sheet.Offset);
            }
        }

        private void FormSpreadsheet_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!this.ChangesHandled())
            {
                e.Cancel = true;
                return;
            }
            if (this._Sheet.Connection != null)
            {
                this._Sheet.Connection.Close();
            }
        }

        private void FormSpreadsheet_SizeChanged(object sender, System.EventArgs e)
        {
            this.LayoutTableMarkers();
        }

        #endregion
    }
}
