/*
 * Window over a Sheet made of three grids with the same columns: a one-row filter grid whose cells
 * set each Column's Filter, the data grid bound to Sheet.Data for one page of results, and a
 * one-row adding grid whose entries insert new datasets built from a template. Each grid column
 * keeps its Column in Tag, and each coloured table marker keeps its Table, so handlers can get
 * from a grid position back to the sheet. Every step that replaces the page first goes through
 * ChangesHandled. Settings are read from the kept file on opening and written back on closing.
 */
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

        /// <summary>
        /// The sheet shown. Every grid, query and setting works on it, and it holds the data table
        /// that the data grid is bound to.
        /// </summary>
        private Sheet _Sheet;
        /// <summary>
        /// Bold form of the data grid's cell font, made once and used by
        /// dataGridView_CellFormatting for values with unsaved changes.
        /// </summary>
        private Font _FontChanged;

        #endregion

        #region Construction

        public FormSpreadsheet(Sheet Sheet)
        {
            InitializeComponent();
            // Records which column of the adding grid was pressed, so that
            // removeToolStripMenuItem1_Click knows which template value to drop.
            this.dataGridViewAdding.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewAdding_CellMouseDown);
            this._Sheet = Sheet;
            // Made after InitializeComponent, because the base font comes from the grid's default
            // cell style.
            this._FontChanged = new Font(this.dataGridView.DefaultCellStyle.Font, FontStyle.Bold);
            this.Text = Sheet.Name;
            this.numericUpDownMaxResults.Value = Sheet.MaxResults;
            // The project controls only make sense when the sheet has a project table, so they are
            // hidden otherwise.
            this.checkBoxProject.Visible = Sheet.ProjectTable != null;
            this.labelProject.Visible = Sheet.ProjectTable != null;
            this.comboBoxProject.Visible = Sheet.ProjectTable != null;
            // Without this, binding Data would add a column for every column of the result; only
            // the columns made by BuildGrids, bound through DataPropertyName, should appear.
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridViewFilter.EnableHeadersVisualStyles = false;
            this.BuildGrids();
            // ReadKeptSettings must run before any setting changes, because it records the sheet's
            // current settings as the factory settings. It ends in ShowSettings, which builds the
            // grids again from the kept settings.
            this.ReadKeptSettings();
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
            // The grid is unbound first, because a data-bound DataGridView refuses Rows.Clear with
            // an InvalidOperationException.
            this.dataGridView.DataSource = null;
            this.panelTableMarker.Controls.Clear();
            foreach (DataGridView Grid in Grids)
            {
                Grid.Rows.Clear();
                Grid.Columns.Clear();
                // All three grids get the columns in the same ShownColumns order, so an index
                // means the same Column in each grid. Column widths, column marking from the
                // filter grid and width adaptation all rely on this.
                foreach (Column C in this._Sheet.ShownColumns())
                {
                    DataGridViewTextBoxColumn GridColumn = new DataGridViewTextBoxColumn();
                    // The alias is both the name of the result column and the key of _Template and
                    // of the width lookups in LayoutTableMarkers.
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
                // Only the data grid is bound; the filter and adding grids stay unbound single
                // rows.
                GridColumn.DataPropertyName = GridColumn.Name;
            }
            this.dataGridViewFilter.Rows.Add();
            foreach (DataGridViewColumn GridColumn in this.dataGridViewFilter.Columns)
            {
                // The filter row shows each Column's current Filter, so filters kept in the
                // settings reappear after a rebuild.
                this.dataGridViewFilter.Rows[0].Cells[GridColumn.Index].Value = ((Column)GridColumn.Tag).Filter;
            }
            this.dataGridViewAdding.Rows.Add();
            // The adding grid's only row is filled from the template by ShowTemplate.
            this.ShowTemplate();
            // Data is null before the first query, which leaves the grid empty.
            this.dataGridView.DataSource = this._Sheet.Data;
            this.BuildTableMarkers();
            // SetReadOnly comes last because it sets ReadOnly on the columns just created.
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
                // A shown table without columns would get a marker of width 0, so it gets none.
                if (T.Columns.Count == 0)
                {
                    continue;
                }
                Label Marker = new Label();
                Marker.Text = T.DisplayText;
                Marker.BackColor = T.Color;
                // LayoutTableMarkers reads the Table from Tag to size the marker, and the marker's
                // context menu reads it to hide the table.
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
            // Before the grids have columns, there is nothing to lay out; the window's SizeChanged
            // can also call this that early.
            if (this.dataGridViewFilter.Columns.Count == 0)
            {
                return;
            }
            // Example: with the data grid scrolled 120 pixels and a first table of two columns 100
            // pixels wide, the first marker runs from -120 to 80 and the next marker starts at 80.
            int Scroll = this.dataGridView.HorizontalScrollingOffset;
            ScrollHorizontally(this.dataGridViewFilter, Scroll);
            ScrollHorizontally(this.dataGridViewAdding, Scroll);
            int X = -Scroll;
            foreach (Control Marker in this.panelTableMarker.Controls)
            {
                int Width = 0;
                foreach (Column C in ((Table)Marker.Tag).Columns)
                {
                    // Widths are read from the filter grid; dataGridViewFilter_ColumnWidthChanged
                    // keeps the other two grids at the same widths. Markers line up only if
                    // ShownColumns lists each table's columns together, in the order of
                    // ShownTables.
                    Width += this.dataGridViewFilter.Columns[C.Alias].Width;
                }
                Marker.SetBounds(X, 0, Width, this.panelTableMarker.Height);
                X += Width;
            }
            // The panel takes the right edge of the last marker as its width.
            this.panelTableMarker.Width = X;
        }

        /// <summary>
        /// Scrolls the grid to the offset. Mono moves a grid's columns only in the handler of its scroll bar.
        /// </summary>
        private static void ScrollHorizontally(DataGridView Grid, int Offset)
        {
            // An equal offset needs no scrolling, so the grid is left as it is.
            if (Grid.HorizontalScrollingOffset == Offset)
            {
                return;
            }
            // GetMethod returns null where DataGridView has no such non-public method, and then
            // the public offset property is set instead.
            MethodInfo OnScroll = typeof(DataGridView).GetMethod("OnHScrollBarScroll", BindingFlags.NonPublic | BindingFlags.Instance);
            if (OnScroll != null)
            {
                // The handler is called as if the thumb had been dragged to Offset, with the grid
                // as both target and sender.
                OnScroll.Invoke(Grid, new object[] { Grid, new ScrollEventArgs(ScrollEventType.ThumbPosition, Offset) });
            }
            else
            {
                Grid.HorizontalScrollingOffset = Offset;
            }
        }

        private void ShowColumnToolTip(DataGridView Grid, DataGridViewCellEventArgs e)
        {
            // A negative column index is the row header, which gets no tooltip.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            Column C = (Column)Grid.Columns[e.ColumnIndex].Tag;
            // Example: "Observation: Taxon" followed by a second line "Scientific name of the
            // organism"; a column without a description gets the first line only.
            string Text = C.Table.DisplayText + ": " + C.DisplayText + (string.IsNullOrEmpty(C.Description) ? "" : "\r\n" + C.Description);
            // A negative row index means the header row, whose tooltip belongs to the header cell.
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
            // The exception is not rethrown and the failed operation is cancelled, so the user
            // sees only this message and can correct the value.
            e.ThrowException = false;
            e.Cancel = true;
        }

        #endregion

        #region Editing

        /// <summary>
        /// The modes of buttonEdit, in the order of their images in imageListEditMode.
        /// </summary>
        internal enum EditMode { Append, Delete, Insert, Replace, Overwrite }

        /// <summary>
        /// Indexed by (int)EditMode, and its Length is the number of modes buttonEditMode_Click
        /// cycles through, so it needs one text for each mode, in the enum's order. Delete has no
        /// colon because it takes no text.
        /// </summary>
        private static readonly string[] EditModeTexts = new string[] { "Append:", "Delete", "Insert:", "Replace\r\nwith:", "Overwrite\r\nwith:" };

        /// <summary>
        /// Overwrite is the only mode in which buttonEdit_Click first tries to apply a chosen link
        /// record.
        /// </summary>
        private EditMode _EditMode = EditMode.Overwrite;

        /// <summary>
        /// The template for new rows: values by column alias, shown in the adding grid.
        /// </summary>
        private Dictionary<string, object> _Template = new Dictionary<string, object>();
        /// <summary>
        /// True while ShowTemplate writes the adding grid's cells, so
        /// dataGridViewAdding_CellValueChanged ignores those writes instead of adding datasets.
        /// </summary>
        private bool _ShowingTemplate;

        /// <summary>
        /// The column of the adding grid's cell last clicked, the one its menu works on.
        /// </summary>
        private int _AddingColumnClicked = -1;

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
            // A null value counts as empty text, and DBNull.ToString() also gives an empty string.
            string Old = Value == null ? "" : Value.ToString();
            string New = "";
            switch (Mode)
            {
                // Example: Append "Abies" with " alba" gives "Abies alba", and Insert gives "
                // albaAbies".
                case EditMode.Append:
                    New = Old + Text;
                    break;
                case EditMode.Insert:
                    New = Text + Old;
                    break;
                // Example: Replace in "Parus majr" of "majr" with "major" gives "Parus major". An
                // empty Search would make string.Replace throw, and buttonEdit_Click stops that
                // case before it gets here.
                case EditMode.Replace:
                    New = Old.Replace(Search, Text);
                    break;
                case EditMode.Overwrite:
                    New = Text;
                    break;
            }
            // Delete leaves New empty, and any empty result becomes DBNull, so the cell is cleared
            // rather than set to an empty string.
            return New.Length == 0 ? (object)DBNull.Value : New;
        }

        /// <summary>
        /// Selects the cells of the column from one row to the other.
        /// </summary>
        internal static void MarkColumnRange(DataGridView Grid, int Column, int FromRow, int ToRow)
        {
            Grid.ClearSelection();
            // The range includes both ends and works in either direction; from row 7 to row 3,
            // rows 3 to 7 are selected. Both rows must exist in the grid.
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
            // Line ends are reduced to "\n" first, so text copied on Windows or on Unix splits the
            // same way.
            Text = Text.Replace("\r\n", "\n");
            // Copied text usually ends with a line break, which would otherwise give an extra
            // empty row.
            if (Text.EndsWith("\n"))
            {
                Text = Text.Substring(0, Text.Length - 1);
            }
            string[] Lines = Text.Split('\n');
            // Example: "a\tb\nc" pasted at column 1, row 2 of a grid with 3 columns and 3 rows
            // gives (1,2)=a and (2,2)=b; the line "c" would fall on row 3, which does not exist,
            // so it is dropped.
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
            // The grid's SelectedCells follow the order of selection, so they are sorted into
            // reading order, row first and then column, which SelectedText and the edits rely on.
            Cells.Sort((A, B) => A.RowIndex != B.RowIndex ? A.RowIndex.CompareTo(B.RowIndex) : A.ColumnIndex.CompareTo(B.ColumnIndex));
            return Cells;
        }

        /// <summary>
        /// Sets the value of a cell that may be edited; false (after showing why) when the column does not take it.
        /// </summary>
        private bool SetValue(DataGridViewCell Cell, object Value)
        {
            // Read-only cells are skipped but count as success, so the callers' loops carry on
            // past them.
            if (Cell.ReadOnly)
            {
                return true;
            }
            try
            {
                // An empty string is stored as DBNull, so an emptied cell becomes NULL in the
                // database rather than ''.
                Cell.Value = Value is string && ((string)Value).Length == 0 ? DBNull.Value : Value;
                return true;
            }
            catch (Exception ex)
            {
                // For example, a letter in a number column lands here; the caller stops at the
                // first false, and the cells already set keep their new values.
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
                    // A tab separates cells of the same row and a line break starts a new row:
                    // cells (0,0), (0,1) and (1,0) give "v00\tv01\r\nv10". Cells of a selection
                    // that is not rectangular are joined the same way.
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
                // The typed text is saved and put back around Items.Clear, so only the list is
                // emptied.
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
            // Keys are taken over only while the data grid has focus and a cell is being edited,
            // and only when several cells are selected or Ctrl+V pastes text containing a tab or a
            // line break. For example, pasting "1\t2" fills two cells, while pasting "12" goes
            // into the cell's text box. The clipboard is read only for Ctrl+V.
            if (this.dataGridView.ContainsFocus && this.dataGridView.IsCurrentCellInEditMode && (this.dataGridView.SelectedCells.Count > 1
                || keyData == (Keys.Control | Keys.V) && Clipboard.GetText().IndexOfAny(new char[] { '\t', '\n' }) >= 0))
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                this.dataGridView_KeyDown(this.dataGridView, e);
                // Keys that dataGridView_KeyDown does not handle keep their normal processing.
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
            // Any edit in progress in the adding grid is discarded first, so it cannot be
            // committed over the template's values.
            this.dataGridViewAdding.CancelEdit();
            this.dataGridViewAdding.EndEdit();
            foreach (DataGridViewCell Cell in this.dataGridViewAdding.Rows[0].Cells)
            {
                object Value;
                // Columns without a template value get null and show as empty.
                Cell.Value = this._Template.TryGetValue(Cell.OwningColumn.Name, out Value) ? Value : null;
            }
            this._ShowingTemplate = false;
        }

        /// <summary>
        /// Inserts a new dataset with the template's values and the value of the column, and shows it.
        /// </summary>
        private void AddDataset(string Alias, object Value)
        {
            // Without a page there is no data table to add to, so the first page is read; if that
            // is cancelled or fails, Data stays null and nothing is added.
            if (this._Sheet.Data == null)
            {
                this.QueryPage(this._Sheet.Offset, 0);
                if (this._Sheet.Data == null)
                {
                    return;
                }
            }
            // A copy of the template, so the value typed does not become part of the template.
            Dictionary<string, object> Values = new Dictionary<string, object>(this._Template);
            // The value typed wins over a template value for the same column.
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
            // The new dataset is saved at once. When saving fails, its row is taken out of the
            // page again, so it does not stay behind as a pending insert.
            if (!this.SaveData())
            {
                this._Sheet.Data.Rows.Remove(Row);
                return;
            }
            // The count is raised locally instead of being read again from the database.
            this._Sheet.ResultCount++;
            this.ShowResultRange();
            // The new row is taken to be the last row of the grid, and the cursor goes to the
            // column that was typed in.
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
                // Callers have often moved Offset already (NextPage, PreviousPage), so a cancel
                // sets it back to where it was.
                this._Sheet.Offset = PreviousOffset;
                return;
            }
            this._Sheet.Offset = Offset;
            if (!this._Sheet.IsConnected)
            {
                // Connecting goes through the Connect button's handler, which shows its own error;
                // without a connection nothing is queried.
                this.buttonConnect_Click(this.buttonConnect, EventArgs.Empty);
                if (!this._Sheet.IsConnected)
                {
                    return;
                }
            }
            System.Diagnostics.Stopwatch Time = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this._Sheet.Query();
            }
            catch (Exception ex)
            {
                this._Sheet.Offset = PreviousOffset;
                // The timeout note is added only when the failure came at or after the timeout:
                // with Timeout 30, a failure after 31 seconds gets the note, and one after 2
                // seconds shows only the error.
                string Message = Time.Elapsed.TotalSeconds >= this._Sheet.Timeout ? "The query ran longer than the timeout of " + this._Sheet.Timeout.ToString() + " seconds.\r\n" : "";
                MessageBox.Show(Message + ex.Message, "Query failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // The cursor is reset on every path, including the return from the catch.
                this.Cursor = Cursors.Default;
            }
            // Rebinding shows the table that Query filled.
            this.dataGridView.DataSource = this._Sheet.Data;
            this.ShowResultRange();
            // Binding can change the scroll offset, so the markers are placed again.
            this.LayoutTableMarkers();
            this.ShowLinkAndPicture();
        }

        /// <summary>
        /// Shows the range of the rows in the page and the number of all matching rows.
        /// </summary>
        private void ShowResultRange()
        {
            int Rows = this._Sheet.Data.Rows.Count;
            // Example: Offset 50 with 20 rows shows "51 - 70"; an empty page shows "0".
            this.labelResultRange.Text = Rows == 0 ? "0" : (this._Sheet.Offset + 1).ToString() + " - " + (this._Sheet.Offset + Rows).ToString();
            this.labelResultMax.Text = "of " + this._Sheet.ResultCount.ToString();
        }

        private void FillProjects()
        {
            // Without a project table there is nothing to list.
            if (this._Sheet.ProjectTable == null)
            {
                return;
            }
            this.comboBoxProject.DataSource = this._Sheet.Projects();
            this.comboBoxProject.DisplayMember = "Name";
            this.comboBoxProject.ValueMember = "ID";
            // The project chosen before, for example from the kept settings, is selected again in
            // the new list.
            if (this._Sheet.ProjectID != null)
            {
                this.comboBoxProject.SelectedValue = this._Sheet.ProjectID;
            }
        }

        #endregion

        #region Settings and output

        /// <summary>
        /// The settings of the sheet as the caller built it.
        /// </summary>
        private System.Xml.XmlDocument _FactorySettings;
        private ContextMenuStrip _AddTableMenu;

        /// <summary>
        /// Keeps the caller's settings for the reset and takes the settings kept for the sheet; when they
        /// cannot be read, the caller's settings stay and the reset to factory settings is shown.
        /// </summary>
        private void ReadKeptSettings()
        {
            // Recorded before any kept file is applied; this is what a reset to factory settings
            // goes back to.
            this._FactorySettings = this._Sheet.Settings();
            string File = this._Sheet.KeptSettingsFile;
            if (System.IO.File.Exists(File))
            {
                try
                {
                    this._Sheet.LoadSettings(File);
                    this.labelSetting.Text = File;
                }
                catch (Exception)
                {
                    // A kept file that cannot be read is undone by reapplying the caller's
                    // settings, and the reset button is shown so the user can delete that file.
                    this._Sheet.ApplySettings(this._FactorySettings);
                    this.buttonResetToFactorySettings.Visible = true;
                }
            }
            this.ShowSettings();
        }

        /// <summary>
        /// Writes the settings into the file kept for the sheet; the window closes even when it cannot be written.
        /// </summary>
        private void KeepSettings()
        {
            // Errors are dropped so that closing the window never fails on the settings file.
            try
            {
                this._Sheet.SaveSettings(this._Sheet.KeptSettingsFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the sheet's settings in the controls and the grids.
        /// </summary>
        private void ShowSettings()
        {
            this.numericUpDownMaxResults.Value = this._Sheet.MaxResults;
            this.checkBoxProject.Checked = this._Sheet.RestrictToProject;
            // The combo box only has a list after FillProjects has run on connecting, so the
            // selection is set only then.
            if (this._Sheet.ProjectID != null && this.comboBoxProject.DataSource != null)
            {
                this.comboBoxProject.SelectedValue = this._Sheet.ProjectID;
            }
            this.BuildGrids();
        }

        /// <summary>
        /// Changes the settings after unsaved changes are dealt with and reads the page again with the
        /// columns of the new settings; when the change fails, the settings before stay and the error is shown.
        /// </summary>
        private void ChangeSettings(Action Change)
        {
            if (!this.ChangesHandled())
            {
                return;
            }
            // Data is set to null before the change, so the grids rebuilt by ShowSettings are not
            // bound to a page with the old columns; Queried remembers whether a page has to be
            // read again.
            bool Queried = this._Sheet.Data != null;
            this._Sheet.Data = null;
            // Snapshot of the settings, reapplied when Change throws.
            System.Xml.XmlDocument Before = this._Sheet.Settings();
            try
            {
                Change();
            }
            catch (Exception ex)
            {
                this._Sheet.ApplySettings(Before);
                MessageBox.Show(ex.Message, "Settings not read", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The controls and grids are rebuilt in either case, since the settings may have
            // changed partly before an error.
            this.ShowSettings();
            if (Queried)
            {
                // The page is read again from the first row, with the old offset kept for a
                // cancel.
                this.QueryPage(this._Sheet.Offset, 0);
            }
        }

        /// <summary>
        /// Shows the table and the tables above it and reads the page again with their columns.
        /// </summary>
        private void ShowTable(Table Table)
        {
            if (!this.ChangesHandled())
            {
                return;
            }
            bool Queried = this._Sheet.Data != null;
            this._Sheet.Data = null;
            // Walking up ParentTable shows every table above this one, so a child table never
            // appears without the tables above it.
            for (Table T = Table; T != null; T = T.ParentTable)
            {
                T.Shown = true;
            }
            this.BuildGrids();
            if (Queried)
            {
                // The same page is read again, now with the added columns.
                this.QueryPage(this._Sheet.Offset, this._Sheet.Offset);
            }
        }

        /// <summary>
        /// The width the column's header (if shown) and values need in the grid.
        /// </summary>
        private static int ContentWidth(DataGridView Grid, int Index)
        {
            // Hidden column headers add no width; otherwise the header text counts like a value.
            int Width = Grid.ColumnHeadersVisible ? TextRenderer.MeasureText(Grid.Columns[Index].HeaderText, Grid.ColumnHeadersDefaultCellStyle.Font).Width : 0;
            foreach (DataGridViewRow R in Grid.Rows)
            {
                Width = Math.Max(Width, TextRenderer.MeasureText(Convert.ToString(R.Cells[Index].FormattedValue), Grid.DefaultCellStyle.Font).Width);
            }
            // The largest width of the header and the formatted values, plus 8 pixels of margin.
            return Width + 8;
        }

        /// <summary>
        /// Asks for a text in a small dialog; null when the user cancels.
        /// </summary>
        private string AskText(string Title, string Question, string Value)
        {
            using (Form Dialog = new Form())
            {
                Dialog.Text = Title;
                Dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                Dialog.StartPosition = FormStartPosition.CenterParent;
                Dialog.MinimizeBox = false;
                Dialog.MaximizeBox = false;
                Dialog.ShowInTaskbar = false;
                Dialog.ClientSize = new Size(280, 92);
                Label Label = new Label();
                Label.Text = Question;
                Label.SetBounds(10, 8, 260, 20);
                TextBox Box = new TextBox();
                Box.Text = Value;
                Box.SetBounds(10, 30, 260, 20);
                Button OK = new Button();
                OK.Text = "OK";
                OK.DialogResult = DialogResult.OK;
                OK.SetBounds(114, 60, 75, 24);
                Button Cancel = new Button();
                Cancel.Text = "Cancel";
                Cancel.DialogResult = DialogResult.Cancel;
                Cancel.SetBounds(195, 60, 75, 24);
                Dialog.Controls.AddRange(new Control[] { Label, Box, OK, Cancel });
                // Enter presses OK and Escape presses Cancel; only a cancel returns null, and an
                // emptied box returns "".
                Dialog.AcceptButton = OK;
                Dialog.CancelButton = Cancel;
                return Dialog.ShowDialog(this) == DialogResult.OK ? Box.Text : null;
            }
        }

        #endregion

        #region Saving

        /// <summary>
        /// Asks whether to save unsaved changes (Yes, No, Cancel); false when the user cancels or saving fails.
        /// </summary>
        private bool ChangesHandled()
        {
            // A cell still being edited is committed first, so HasChanges sees its value.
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
                    // No discards every pending change of the page: edits, inserted rows and
                    // deleted rows.
                    this._Sheet.Data.RejectChanges();
                    return true;
                // Cancel, or closing the message box, stops the step that called this.
                default:
                    return false;
            }
        }

        private bool SaveData()
        {
            // The edited cell is committed first, as in ChangesHandled, so a change typed last is
            // saved too.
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
                // The grid is repainted either way, so the red bold marks of saved values
                // disappear and unsaved ones stay.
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
            // A read-only sheet locks the whole grid. A writable one applies each column's own
            // ReadOnly again, so columns such as a URI column stay closed to typing.
            this.dataGridView.ReadOnly = ReadOnly;
            if (!ReadOnly)
            {
                foreach (DataGridViewColumn GridColumn in this.dataGridView.Columns)
                {
                    GridColumn.ReadOnly = ((Column)GridColumn.Tag).ReadOnly;
                }
            }
            // Adding, saving, the edit button and the menu entries that change values are switched
            // off together with the grid.
            this.tableLayoutPanelAdding.Enabled = !ReadOnly;
            this.buttonSaveData.Enabled = !ReadOnly;
            this.buttonEdit.Enabled = !ReadOnly;
            this.toolStripMenuItemRemove.Enabled = !ReadOnly;
            this.transferValuesToClipboardToolStripMenuItem.Enabled = !ReadOnly;
            this.insertValesFromClipboardToolStripMenuItem.Enabled = !ReadOnly;
            this.buttonReadOnly.Image = ReadOnly ? DiversityWorkbench.Properties.Resources.Speadsheet : DiversityWorkbench.Properties.Resources.EditInSpeadsheet;
        }

        #endregion

        #region Links, map, picture, feedback

        /// <summary>
        /// The record last chosen in the replace-with list. It is kept because the list is emptied
        /// after the choice, and ApplyLinkRecord uses it only while the box still shows its display
        /// text.
        /// </summary>
        private LinkRecord _LinkRecord;
        /// <summary>
        /// Only one map window at a time: ShowMap closes this one before opening the next.
        /// </summary>
        private Map.FormMap _FormMap;

        /// <summary>
        /// A record a link column's services found: its display text in the list, its URI for the URI column.
        /// </summary>
        private class LinkRecord
        {
            public string URI;
            public string DisplayText;

            /// <summary>
            /// The combo box shows an item's ToString, so the list shows the display text.
            /// </summary>
            public override string ToString()
            {
                return this.DisplayText;
            }
        }

        /// <summary>
        /// The data row of the current cell, null if there is none.
        /// </summary>
        private DataRow RowOfCurrentCell()
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            // Bound rows carry a DataRowView; a row without one gives null.
            DataRowView V = Cell == null ? null : this.dataGridView.Rows[Cell.RowIndex].DataBoundItem as DataRowView;
            return V == null ? null : V.Row;
        }

        /// <summary>
        /// The row's value of the column, null if there is no row or the column is not in the page.
        /// </summary>
        private static object CellValue(DataRow Row, Column Column)
        {
            // Null stands for no value available; a database NULL comes back as DBNull.
            return Row != null && Column != null && Row.Table.Columns.Contains(Column.Alias) ? Row[Column.Alias] : null;
        }

        /// <summary>
        /// The column of the current cell if it is a link column, else null.
        /// </summary>
        private Column CurrentLinkColumn()
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            // The column comes from the grid column's Tag set by BuildGrids.
            Column C = Cell == null ? null : (Column)this.dataGridView.Columns[Cell.ColumnIndex].Tag;
            return C != null && C.IsLinkColumn ? C : null;
        }

        /// <summary>
        /// Lists the records that the current link column's source finds for the text typed.
        /// </summary>
        private void LookUpLinks()
        {
            string Text = this.comboBoxReplaceWith.Text.Trim();
            Column Column = this.CurrentLinkColumn();
            // Recorded before the list is cleared, because it decides later whether the list has
            // to be opened by code.
            bool WasEmpty = this.comboBoxReplaceWith.Items.Count == 0;
            // Items cannot be changed while a DataSource is set, so the binding is removed first.
            this.comboBoxReplaceWith.DataSource = null;
            this.comboBoxReplaceWith.Items.Clear();
            this.comboBoxReplaceWith.Text = Text;
            // Callers only get here for a link column, so Column is set; an empty text asks for
            // input instead of looking up everything.
            if (Text.Length == 0)
            {
                MessageBox.Show("Type the text to look up in " + Column.DisplayText + " first.", "Look-up", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // LookUp returns a table with _URI and _DisplayText columns, one row for each
                // record found.
                foreach (DataRow R in this._Sheet.LookUp(Column, Text).Rows)
                {
                    this.comboBoxReplaceWith.Items.Add(new LinkRecord { URI = R["_URI"].ToString(), DisplayText = R["_DisplayText"].ToString() });
                }
            }
            finally
            {
                // The cursor is reset even when the look-up throws.
                this.Cursor = Cursors.Default;
            }
            if (WasEmpty && this.comboBoxReplaceWith.Items.Count > 0)
            {
                // Mono opens no list that is empty when the look-up starts: open it once it is filled,
                // without a second look-up of the text Mono completes meanwhile.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.comboBoxReplaceWith.DropDown -= this.comboBoxReplaceWith_DropDown;
                    this.comboBoxReplaceWith.DroppedDown = true;
                    this.comboBoxReplaceWith.DropDown += this.comboBoxReplaceWith_DropDown;
                }));
            }
        }

        /// <summary>
        /// Keeps the record chosen for applying and then empties the list: Mono would otherwise replace
        /// the text typed for the next look-up by a listed record that starts with it.
        /// </summary>
        private void TakeLinkRecord()
        {
            // The choice is kept at once; emptying the list and setting the text are posted with
            // BeginInvoke so they run after the combo box has finished handling the selection.
            LinkRecord Record = this.comboBoxReplaceWith.SelectedItem as LinkRecord;
            this._LinkRecord = Record;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.comboBoxReplaceWith.Items.Clear();
                // The box shows the record's display text, which ApplyLinkRecord compares against.
                this.comboBoxReplaceWith.Text = Record == null ? "" : Record.DisplayText;
            }));
        }

        /// <summary>
        /// Writes the chosen record into the selected cells of the current link column and its URI into
        /// the URI column of their rows; false if no record is chosen for the text shown.
        /// </summary>
        private bool ApplyLinkRecord()
        {
            Column Column = this.CurrentLinkColumn();
            LinkRecord Record = this._LinkRecord;
            // False lets buttonEdit_Click write the typed text normally, for example when the user
            // changed the text after choosing a record.
            if (Column == null || Record == null || this.comboBoxReplaceWith.Text != Record.DisplayText || this._Sheet.ReadOnly)
            {
                return false;
            }
            // The URI column is found by name in the same table; without one, only the display
            // text is written.
            Column UriColumn = Column.UriColumn == null ? null : Column.Table.GetColumn(Column.UriColumn);
            foreach (DataGridViewCell Cell in this.dataGridView.SelectedCells)
            {
                DataRowView V = this.dataGridView.Rows[Cell.RowIndex].DataBoundItem as DataRowView;
                // Only selected cells of the link column itself are written; cells of other
                // selected columns stay as they are.
                if (V != null && this.dataGridView.Columns[Cell.ColumnIndex].Tag == Column)
                {
                    // Values go straight into the DataRow, not through SetValue, so the URI also
                    // reaches a column that is read-only in the grid.
                    V.Row[Column.Alias] = Record.DisplayText;
                    if (UriColumn != null)
                    {
                        V.Row[UriColumn.Alias] = Record.URI;
                    }
                }
            }
            // Repainted so the written cells show as changed.
            this.dataGridView.Invalidate();
            return true;
        }

        /// <summary>
        /// Releases the current link column's source if it is fixed, else offers its services to fix one.
        /// </summary>
        private void FixOrReleaseSource()
        {
            Column Column = this.CurrentLinkColumn();
            if (Column == null)
            {
                return;
            }
            // A fixed source is released with one click, and the look-ups ask every service of the
            // column again.
            if (Column.FixedSource != null)
            {
                Column.FixedSource = null;
                this.ShowLinkAndPicture();
                return;
            }
            ContextMenuStrip Menu = new ContextMenuStrip();
            foreach (Webservice Service in Column.Webservices)
            {
                // A unit offering several databases or services gets one entry per key; each entry
                // fixes the same service object and the key only labels it. Any other service gets
                // one entry named by ServiceName.
                IWorkbenchUnit Unit = Service as IWorkbenchUnit;
                Dictionary<string, string> Names = Unit != null ? Unit.AccessibleDatabasesAndServicesOfModule()
                    : new Dictionary<string, string> { { Service.ServiceName(), Service.ServiceName() } };
                foreach (string Name in Names.Keys)
                {
                    Webservice Source = Service;
                    // The click fixes the source and updates the pin image.
                    Menu.Items.Add(Name, null, (s, e) => { Column.FixedSource = Source; this.ShowLinkAndPicture(); });
                }
            }
            // The menu opens just below the button.
            Menu.Show(this.buttonFixSource, 0, this.buttonFixSource.Height);
        }

        private void ShowFixedSources()
        {
            List<string> Lines = new List<string>();
            // Every table is checked, hidden tables too, so sources fixed on hidden columns are
            // listed as well.
            foreach (Table T in this._Sheet.Tables)
            {
                foreach (Column C in T.Columns)
                {
                    if (C.FixedSource != null)
                    {
                        Lines.Add(T.DisplayText + ", " + C.DisplayText + ": " + C.FixedSource.ServiceName());
                    }
                }
            }
            MessageBox.Show(Lines.Count == 0 ? "No source is fixed." : string.Join("\r\n", Lines), "Fixed sources");
        }

        /// <summary>
        /// Shows the fix-source button's state for the current column and the current row's picture.
        /// </summary>
        private void ShowLinkAndPicture()
        {
            Column Column = this.CurrentLinkColumn();
            this.buttonFixSource.Enabled = Column != null;
            // The filled pin shows a fixed source, and the empty pin shows that every service is
            // asked.
            this.buttonFixSource.Image = Column != null && Column.FixedSource != null ? DiversityWorkbench.Properties.Resources.Pin_3 : DiversityWorkbench.Properties.Resources.Pin_3Empty;
            DataRow Row = this.RowOfCurrentCell();
            // A value that is not a string, or DBNull, counts as no picture.
            string Image = CellValue(Row, this._Sheet.ImageColumn) as string;
            if (string.IsNullOrEmpty(Image))
            {
                this.pictureBoxImage.Image = null;
                this.pictureBoxImage.ImageLocation = null;
            }
            else if (Image != this.pictureBoxImage.ImageLocation)
            {
                try
                {
                    this.pictureBoxImage.Load(Image);
                }
                catch (Exception)
                {
                    // A path that cannot be loaded leaves the box empty instead of showing an
                    // error.
                    this.pictureBoxImage.Image = null;
                }
            }
        }

        /// <summary>
        /// Shows the picture of the current row in a window of its own.
        /// </summary>
        private void ShowPicture()
        {
            if (this.pictureBoxImage.Image == null)
            {
                return;
            }
            // The window is not modal and is owned by this one; it shows the same Image object,
            // zoomed to fit.
            Form Window = new Form();
            Window.Text = this.pictureBoxImage.ImageLocation;
            Window.ClientSize = new Size(400, 400);
            PictureBox Picture = new PictureBox();
            Picture.Dock = DockStyle.Fill;
            Picture.SizeMode = PictureBoxSizeMode.Zoom;
            Picture.Image = this.pictureBoxImage.Image;
            Window.Controls.Add(Picture);
            Window.Show(this);
        }

        private void SetMapMode(MapMode Mode, ToolStripMenuItem Item)
        {
            // The new mode is stored on the sheet and the map is drawn again at once, without a
            // legend.
            this._Sheet.MapMode = Mode;
            this.toolStripDropDownButtonMap.Image = Item.Image;
            this.ShowMap(false);
        }

        /// <summary>
        /// Takes the current column for the map symbols: one colour for each of its values.
        /// </summary>
        private void SetMapSymbols()
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            if (Cell != null)
            {
                // The column of the current cell becomes the symbol column, and the map is drawn
                // again with its legend.
                this._Sheet.MapSymbolColumn = (Column)this.dataGridView.Columns[Cell.ColumnIndex].Tag;
                this.ShowMap(true);
            }
        }

        /// <summary>
        /// Shows the rows shown on the map, placed by the sheet's map mode and coloured by the values of
        /// the symbol column, labelled with their row numbers; rows with nothing to place them by are left off.
        /// </summary>
        private void ShowMap(bool Legend)
        {
            Sheet S = this._Sheet;
            if (S.Data == null)
            {
                return;
            }
            List<object> Symbols = new List<object>();
            // One symbol value per row in page order, so index i matches row i; without a symbol
            // column every value is null.
            foreach (DataRow R in S.Data.Rows)
            {
                Symbols.Add(CellValue(R, S.MapSymbolColumn));
            }
            Dictionary<string, Color> Colours = MapPoints.Colours(Symbols);
            // A map still open is closed, so only one map window is shown at a time.
            if (this._FormMap != null && !this._FormMap.IsDisposed)
            {
                this._FormMap.Close();
            }
            this._FormMap = new Map.FormMap();
            this._FormMap.Text = S.Name + ": map by " + S.MapMode.ToString();
            for (int i = 0; i < S.Data.Rows.Count; i++)
            {
                DataRow R = S.Data.Rows[i];
                double X, Y;
                // Place returns false for rows that cannot be placed in the current mode, and
                // those rows are left off.
                if (MapPoints.Place(S.MapMode, CellValue(R, S.LongitudeColumn), CellValue(R, S.LatitudeColumn), CellValue(R, S.TK25Column), CellValue(R, S.QuadrantColumn), out X, out Y))
                {
                    // The colour is looked up with the same invariant-culture string conversion
                    // that Colours is keyed by. The label uses the same number as the row header,
                    // Offset + i + 1.
                    this._FormMap.AddPoint(X, Y, Colours[Convert.ToString(Symbols[i], System.Globalization.CultureInfo.InvariantCulture)], (S.Offset + i + 1).ToString());
                }
            }
            // A legend only makes sense when a symbol column divides the rows.
            if (S.MapSymbolColumn != null)
            {
                foreach (KeyValuePair<string, Color> KV in Colours)
                {
                    this._FormMap.AddLegendEntry(KV.Value, KV.Key);
                }
            }
            this._FormMap.ShowLegend = Legend;
            this._FormMap.Show(this);
        }

        /// <summary>
        /// Hands a mail with the sheet's name and its query to the mail program (mailto:).
        /// </summary>
        private void SendFeedback()
        {
            // EscapeDataString encodes spaces, line breaks and reserved characters, so the query
            // text survives as the mail body.
            string Url = "mailto:?subject=" + Uri.EscapeDataString("Feedback on the spreadsheet " + this._Sheet.Name) + "&body=" + Uri.EscapeDataString(this._Sheet.SqlText());
            try
            {
                // On Unix the mailto URL is handed to xdg-open in quotes; elsewhere Process.Start
                // opens it through the program registered for mailto.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + Url + "\"");
                }
                else
                {
                    System.Diagnostics.Process.Start(Url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "No mail program", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowCurrentRowInMainForm()
        {
            DataRow Row = this.RowOfCurrentCell();
            // Nothing is shown without a row, without a callback, or when the main table's key is
            // DBNull.
            if (Row != null && this._Sheet.ShowInMainForm != null && !(Row[this._Sheet.MainTable.KeyAlias] is DBNull))
            {
                this._Sheet.ShowInMainForm(Row[this._Sheet.MainTable.KeyAlias]);
            }
        }

        #endregion

        #region Events

        private void buttonPrevious_Click(object sender, System.EventArgs e)
        {
            // Offset is read first because a true result comes with a changed Offset, and
            // QueryPage needs the old one to restore it on a cancel.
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
                // Projects are read from the database, so the list is filled only once the
                // connection stands.
                this.FillProjects();
            }
            catch (Exception ex)
            {
                // The image shows that there is no connection, and the error is shown.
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
            // A link column looks up terminology records for the typed text instead of listing the
            // column's values.
            if (this.CurrentLinkColumn() != null)
            {
                this.LookUpLinks();
                return;
            }
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            this.ClearReplaceLists();
            if (Cell == null || !this._Sheet.IsConnected)
            {
                return;
            }
            try
            {
                // For any other column the list offers the current column's values from the
                // database; it is left empty without a connection or a current cell.
                this.comboBoxReplaceWith.Items.AddRange(this._Sheet.ColumnValues((Column)this.dataGridView.Columns[Cell.ColumnIndex].Tag).ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Query failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void comboBoxReplaceWith_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (this.CurrentLinkColumn() != null)
            {
                // Only link columns keep a record; other columns use the plain text.
                this.TakeLinkRecord();
            }
        }

        private void comboBoxReplaceWith_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            MessageBox.Show("The mode button chooses what \"Apply to selected cells\" (or Enter in the text box) does to the selected cells:\r\n"
                + "Append: adds the text at the end of each value.\r\n"
                + "Delete: empties the cells.\r\n"
                + "Insert: puts the text before each value.\r\n"
                + "Replace: replaces the text of the upper box by the text of the lower box.\r\n"
                + "Overwrite: writes the text over the values.", "Edit modes", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Marked as handled so no other help is shown.
            e.Handled = true;
        }

        private void comboBoxReplaceWith_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the box applies the edit like the button does.
            if (e.KeyCode == Keys.Enter)
            {
                this.buttonEdit_Click(sender, e);
            }
        }

        private void comboBoxReplace_DropDown(object sender, System.EventArgs e)
        {
            // The list offers each non-empty value of the selected cells once, as text to search
            // for.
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
            // In Overwrite mode a chosen link record is written with its URI, and the plain edit
            // is skipped.
            if (this._EditMode == EditMode.Overwrite && this.ApplyLinkRecord())
            {
                return;
            }
            // An empty search text is stopped here, because string.Replace does not accept one.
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
            // The cell being edited is committed first, so its pending text does not overwrite the
            // new value afterwards.
            this.dataGridView.EndEdit();
            foreach (DataGridViewCell Cell in Cells)
            {
                // Editing stops at the first value a column rejects; the cells before it keep
                // their new values.
                if (!this.SetValue(Cell, EditValue(this._EditMode, Cell.Value, this.comboBoxReplace.Text, this.comboBoxReplaceWith.Text)))
                {
                    break;
                }
            }
        }

        private void numericUpDownMaxResults_ValueChanged(object sender, System.EventArgs e)
        {
            // The control can change before _Sheet is set in the constructor, so a null sheet is
            // skipped.
            if (this._Sheet != null)
            {
                this._Sheet.MaxResults = (int)this.numericUpDownMaxResults.Value;
            }
        }

        private void buttonStart_Click(object sender, System.EventArgs e)
        {
            // Start reads the page from the first row with the current filters.
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void pictureBoxImage_Click(object sender, System.EventArgs e)
        {
            this.ShowPicture();
        }

        private void buttonSettingsSave_Click(object sender, System.EventArgs e)
        {
            this.saveFileDialog.Filter = "Settings (*.xml)|*.xml";
            this.saveFileDialog.FileName = this._Sheet.Name + ".xml";
            if (this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The label shows the file now holding the settings; an error leaves it unchanged.
                this._Sheet.SaveSettings(this.saveFileDialog.FileName);
                this.labelSetting.Text = this.saveFileDialog.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Settings not saved", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSettingsLoad_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.Filter = "Settings (*.xml)|*.xml";
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Loading runs inside ChangeSettings, so unsaved changes are dealt with first
                    // and a file that cannot be read leaves the earlier settings in place.
                    this.ChangeSettings(() =>
                    {
                        this._Sheet.LoadSettings(Dialog.FileName);
                        this.labelSetting.Text = Dialog.FileName;
                    });
                }
            }
        }

        private void buttonSettingsReset_Click(object sender, System.EventArgs e)
        {
            this.ChangeSettings(() =>
            {
                // The settings the caller built, recorded by ReadKeptSettings.
                this._Sheet.ApplySettings(this._FactorySettings);
                this.labelSetting.Text = "No settings file";
            });
        }

        private void buttonSettingsAddTable_Click(object sender, System.EventArgs e)
        {
            if (this._AddTableMenu != null)
            {
                // The menu from a previous click is disposed, so menus do not pile up.
                this._AddTableMenu.Dispose();
            }
            this._AddTableMenu = new ContextMenuStrip();
            foreach (Table T in this._Sheet.Tables)
            {
                if (!T.IsShown)
                {
                    // Each menu entry shows its own hidden table together with the tables above
                    // it.
                    Table Hidden = T;
                    this._AddTableMenu.Items.Add(T.DisplayText, null, (s, a) => this.ShowTable(Hidden));
                }
            }
            if (this._AddTableMenu.Items.Count == 0)
            {
                // A disabled entry shows why there is nothing to choose.
                this._AddTableMenu.Items.Add("All tables are shown").Enabled = false;
            }
            this._AddTableMenu.Show(this.buttonSettingsAddTable, new Point(0, this.buttonSettingsAddTable.Height));
        }

        private void buttonAdaptColumnWidth_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewColumn GridColumn in this.dataGridViewFilter.Columns)
            {
                int Width = 0;
                foreach (DataGridView Grid in new DataGridView[] { this.dataGridViewFilter, this.dataGridView, this.dataGridViewAdding })
                {
                    // Each column takes the widest content of the three grids. Setting the filter
                    // grid's width fires dataGridViewFilter_ColumnWidthChanged, which copies it to
                    // the other grids and to Column.Width.
                    Width = Math.Max(Width, ContentWidth(Grid, GridColumn.Index));
                }
                GridColumn.Width = Width;
            }
        }

        private void comboBoxProject_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Choosing a project also switches the restriction on and reads the page again from
            // the first row.
            this._Sheet.ProjectID = this.comboBoxProject.SelectedValue;
            this._Sheet.RestrictToProject = true;
            this.checkBoxProject.Checked = true;
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            // Before the first query there is nothing to export.
            if (this._Sheet.Data == null)
            {
                return;
            }
            // A cell still being edited is committed first, so its value is exported too.
            this.dataGridView.EndEdit();
            this.saveFileDialog.Filter = "Tab-separated text (*.txt)|*.txt";
            this.saveFileDialog.FileName = this._Sheet.Name + ".txt";
            if (this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                this._Sheet.Export(this.saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonEditMode_Click(object sender, System.EventArgs e)
        {
            // The modes cycle in enum order and wrap around: Overwrite (4) plus 1 modulo 5 gives
            // Append (0). The image index is the mode's number.
            this._EditMode = (EditMode)(((int)this._EditMode + 1) % EditModeTexts.Length);
            this.buttonEditMode.Image = this.imageListEditMode.Images[(int)this._EditMode];
            this.labelReplaceWith.Text = EditModeTexts[(int)this._EditMode];
            // Only Replace needs the search box, and Delete takes no text.
            this.comboBoxReplace.Visible = this._EditMode == EditMode.Replace;
            this.comboBoxReplaceWith.Enabled = this._EditMode != EditMode.Delete;
        }

        private void buttonFeedback_Click(object sender, System.EventArgs e)
        {
            this.SendFeedback();
        }

        private void buttonMarkWholeColumn_Click(object sender, System.EventArgs e)
        {
            DataGridViewCell Cell = this.dataGridView.CurrentCell;
            if (Cell == null)
            {
                MessageBox.Show("Click a cell of the column first.", "Mark column", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Marks the current column from the first row to the last.
            MarkColumnRange(this.dataGridView, Cell.ColumnIndex, 0, this.dataGridView.Rows.Count - 1);
        }

        private void buttonMainForm_Click(object sender, System.EventArgs e)
        {
            this.ShowCurrentRowInMainForm();
        }

        private void buttonSaveData_Click(object sender, System.EventArgs e)
        {
            this.SaveData();
        }

        private void buttonGetSQL_Click(object sender, System.EventArgs e)
        {
            string SQL = this._Sheet.SqlText();
            // The SQL of the current query goes to the clipboard and is shown as well.
            Clipboard.SetText(SQL);
            MessageBox.Show(SQL, "SQL (copied to the clipboard)", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonShowMap_Click(object sender, System.EventArgs e)
        {
            this.ShowMap(false);
        }

        private void buttonSetMapIcons_Click(object sender, System.EventArgs e)
        {
            this.SetMapSymbols();
        }

        private void showLegendToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.ShowMap(true);
        }

        private void buttonFixSource_Click(object sender, System.EventArgs e)
        {
            this.FixOrReleaseSource();
        }

        private void buttonFixSource_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            MessageBox.Show("A link column looks its values up in terminology services. While no source is fixed, a look-up asks all "
                + "of the column's services. Fix source offers the column's services: the one chosen is the only one asked (the pin is "
                + "filled); click again to release it. Right-click the button to list all fixed sources.", "Fix source");
            e.Handled = true;
        }

        private void showAllSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.ShowFixedSources();
        }

        private void tK25ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // TK25, WGS84 and Map are the three modes MapPoints.Place can place rows by.
            this.SetMapMode(MapMode.TK25, this.tK25ToolStripMenuItem);
        }

        private void wGS84ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SetMapMode(MapMode.WGS84, this.wGS84ToolStripMenuItem);
        }

        private void mapToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.SetMapMode(MapMode.Map, this.mapToolStripMenuItem);
        }

        private void toolStripButtonMapSymbols_Click(object sender, System.EventArgs e)
        {
            this.SetMapSymbols();
        }

        private void toolStripButtonLegend_Click(object sender, System.EventArgs e)
        {
            this.ShowMap(true);
        }

        private void checkBoxProject_Click(object sender, System.EventArgs e)
        {
            this._Sheet.RestrictToProject = this.checkBoxProject.Checked;
            // When the restriction is switched on before any project was chosen, the project shown
            // in the combo box is used.
            if (this._Sheet.ProjectID == null)
            {
                this._Sheet.ProjectID = this.comboBoxProject.SelectedValue;
            }
            // Without a connection the setting is only stored, for the next query.
            if (this._Sheet.IsConnected)
            {
                this.QueryPage(this._Sheet.Offset, 0);
            }
        }

        private void checkBoxMarkColumnRange_Click(object sender, System.EventArgs e)
        {
            // Switching range marking on or off forgets a range that was started.
            this._RangeStart = null;
        }

        private void buttonResetToFactorySettings_Click(object sender, System.EventArgs e)
        {
            // File.Delete does not fail when the file is missing. The kept file goes, so it is not
            // read again, and then the factory settings are applied.
            System.IO.File.Delete(this._Sheet.KeptSettingsFile);
            this.buttonResetToFactorySettings.Visible = false;
            this.buttonSettingsReset_Click(sender, e);
        }

        private void dataGridViewAdding_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // One click starts editing the adding cell, so a value can be typed at once.
            this.dataGridViewAdding.CurrentCell = this.dataGridViewAdding.Rows[e.RowIndex].Cells[e.ColumnIndex];
            this.dataGridViewAdding.BeginEdit(true);
        }

        private void dataGridViewAdding_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Recorded for the adding grid's context menu, which acts on the column pressed.
            this._AddingColumnClicked = e.ColumnIndex;
        }

        private void dataGridViewAdding_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowColumnToolTip(this.dataGridViewAdding, e);
        }

        private void dataGridViewAdding_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Writes by ShowTemplate and header cells are ignored.
            if (this._ShowingTemplate || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            object Value = this.dataGridViewAdding.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // The value typed is read first, and then the adding row is reset to the template.
            // ShowTemplate's own writes do not get back here because it sets _ShowingTemplate.
            this.ShowTemplate();
            // Example: typing "Parus major" under Taxon adds a dataset with the template's values
            // and that taxon; an emptied cell adds nothing.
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
            int Index = this._AddingColumnClicked;
            if (Index >= 0)
            {
                // Only the template value of the pressed column is dropped; the others stay.
                this._Template.Remove(this.dataGridViewAdding.Columns[Index].Name);
                this.ShowTemplate();
            }
        }

        private void buttonAddingClear_Click(object sender, System.EventArgs e)
        {
            // Clearing the template leaves new datasets with only the value typed.
            this._Template.Clear();
            this.ShowTemplate();
        }

        private void dataGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowLinkAndPicture();
        }

        private void dataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            Column C = (Column)this.dataGridView.Columns[e.ColumnIndex].Tag;
            // Cells take the colour of their table, and values changed since the last save show in
            // red bold.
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
            // Marking starts at the first press on a cell; a start cell that has left the grid,
            // after a rebuild or a new page, no longer counts as started.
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
            // A release on the start cell keeps the start, so the range ends at the next click.
            if (e.RowIndex == this._RangeStart.RowIndex && e.ColumnIndex == this._RangeStart.ColumnIndex)
            {
                return;
            }
            // The range always stays in the start cell's column, wherever the mouse is released.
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
                // The row view's edit is ended, so the value reaches the DataRow at once and
                // HasChanges and the change marks see it.
                V.EndEdit();
            }
            // The row is repainted so the changed value shows in red bold right away.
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
            // Clicking a row header selects every cell of that row.
            this.dataGridView.ClearSelection();
            foreach (DataGridViewCell Cell in this.dataGridView.Rows[e.RowIndex].Cells)
            {
                Cell.Selected = true;
            }
        }

        private void dataGridView_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            // Numbers continue across pages: with Offset 50, the first row shows 51.
            string Number = (this._Sheet.Offset + e.RowIndex + 1).ToString();
            using (Brush B = new SolidBrush(this.dataGridView.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString(Number, this.dataGridView.RowHeadersDefaultCellStyle.Font, B, e.RowBounds.Left + 16, e.RowBounds.Top + 3);
            }
        }

        private void dataGridView_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Only horizontal scrolling moves the columns under the markers and the other grids.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.LayoutTableMarkers();
            }
        }

        private void dataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            this.ShowLinkAndPicture();
            // A new selection makes the old lists of the replace boxes stale.
            this.ClearReplaceLists();
        }

        private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete empties every writable selected cell, while read-only cells keep their
            // values.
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
                // Handled also tells ProcessCmdKey to swallow the key.
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                this.copyValuesToClipboardToolStripMenuItem_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V && !this.dataGridView.ReadOnly)
            {
                // Pasting is refused while the grid is read-only, while copying always works.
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
                // Each selected cell gives the main table's key of its row; rows without a key and
                // keys already collected are skipped. Three selected cells in two rows give two
                // keys.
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
            // The question names the number of datasets, and anything but Yes stops.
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
            // The same page is read again so the deleted datasets disappear.
            this.QueryPage(this._Sheet.Offset, this._Sheet.Offset);
        }

        private void useThisRowAsTemplateForNewRowsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // A single fully selected row wins; otherwise the row of the current cell is used.
            DataGridViewRow Row = this.dataGridView.SelectedRows.Count == 1 ? this.dataGridView.SelectedRows[0] : this.dataGridView.CurrentRow;
            if (Row == null)
            {
                MessageBox.Show("Select a row first.", "Template", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The new template replaces the old one entirely; only non-empty cells go into it,
            // keyed by column alias.
            this._Template.Clear();
            foreach (DataGridViewCell Cell in Row.Cells)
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
            // Cut: the values are copied, and then the writable cells are emptied; a column that
            // refuses an empty value keeps its value.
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
            // An empty selection leaves the clipboard as it was.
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
            // The paste starts at the current cell, and values beyond the grid's last column or
            // row are dropped.
            foreach (KeyValuePair<Point, string> V in PasteCells(Text, Current.ColumnIndex, Current.RowIndex, this.dataGridView.Columns.Count, this.dataGridView.Rows.Count))
            {
                // Pasting stops at the first value a column rejects; the cells before it keep
                // their new values.
                if (!this.SetValue(this.dataGridView.Rows[V.Key.Y].Cells[V.Key.X], V.Value))
                {
                    break;
                }
            }
        }

        private void buttonFilter_Click(object sender, System.EventArgs e)
        {
            // A filter still being edited is committed first, so its text is in Column.Filter
            // before the query.
            this.dataGridViewFilter.EndEdit();
            this.QueryPage(this._Sheet.Offset, 0);
        }

        private void toolStripMenuItemClear_Click(object sender, System.EventArgs e)
        {
            // Clears every filter without querying; the next query uses no filter.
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
            // Clicking a filter cell selects the whole column below it in the data grid, at the
            // same column index.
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
            // The filter grid is editable only from a double click until the edit ends, so single
            // clicks select columns instead of editing.
            this.dataGridViewFilter.ReadOnly = false;
            this.dataGridViewFilter.CurrentCell = this.dataGridViewFilter.Rows[e.RowIndex].Cells[e.ColumnIndex];
            this.dataGridViewFilter.BeginEdit(true);
        }

        private void dataGridViewFilter_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            object Value = this.dataGridViewFilter.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            ((Column)this.dataGridViewFilter.Columns[e.ColumnIndex].Tag).Filter = Value == null ? "" : Value.ToString();
            // The filter text is stored (null as ""), and the grid is locked again until the next
            // double click.
            this.dataGridViewFilter.ReadOnly = true;
        }

        private void dataGridViewFilter_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.ShowColumnToolTip(this.dataGridViewFilter, e);
        }

        private void dataGridViewFilter_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            ((Column)e.Column.Tag).Width = e.Column.Width;
            // The other grids are sized only when they have a column at this index.
            if (this.dataGridView.Columns.Count > e.Column.Index)
            {
                this.dataGridView.Columns[e.Column.Index].Width = e.Column.Width;
            }
            if (this.dataGridViewAdding.Columns.Count > e.Column.Index)
            {
                this.dataGridViewAdding.Columns[e.Column.Index].Width = e.Column.Width;
            }
            // The markers follow the new width.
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
                // Clears the filter of the current column only, again without querying.
                Cell.Value = "";
            }
        }

        private void buttonTimeout_Click(object sender, System.EventArgs e)
        {
            string Text = this.AskText("Timeout", "Timeout of the query in seconds:", this._Sheet.Timeout.ToString());
            if (Text == null)
            {
                return;
            }
            int Timeout;
            // The text is trimmed before parsing: " 45 " gives 45, while "0" or "abc" is refused.
            if (!int.TryParse(Text.Trim(), out Timeout) || Timeout < 1)
            {
                MessageBox.Show("The timeout must be a positive whole number of seconds, not \"" + Text + "\".", "Timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this._Sheet.Timeout = Timeout;
        }

        private void buttonReadOnly_Click(object sender, System.EventArgs e)
        {
            this._Sheet.ReadOnly = !this._Sheet.ReadOnly;
            // Switching the mode refreshes the grid and the buttons at once.
            this.SetReadOnly();
        }

        private void removeTableToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // SourceControl is the marker that was right-clicked.
            Control Marker = this.contextMenuStripTableMarker.SourceControl;
            Table T = Marker == null ? null : Marker.Tag as Table;
            // The top table, which has no parent, cannot be hidden. Unsaved changes are asked
            // about only when a table can actually be hidden.
            if (T == null || T.ParentTable == null || !this.ChangesHandled())
            {
                return;
            }
            T.Shown = false;
            this.BuildGrids();
            if (this._Sheet.Data != null)
            {
                // The page is read again without the hidden table's columns, but only if one was
                // loaded.
                this.QueryPage(this._Sheet.Offset, this._Sheet.Offset);
            }
        }

        private void FormSpreadsheet_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancelling the save question keeps the window open.
            if (!this.ChangesHandled())
            {
                e.Cancel = true;
                return;
            }
            // Settings are kept and the connection is closed only when the window really closes.
            this.KeepSettings();
            if (this._Sheet.Connection != null)
            {
                this._Sheet.Connection.Close();
            }
        }

        private void FormSpreadsheet_SizeChanged(object sender, System.EventArgs e)
        {
            // The marker panel is laid out again when the window's size changes.
            this.LayoutTableMarkers();
        }

        #endregion
    }
}
