using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DiversityWorkbench.Spreadsheet
{
    public partial class FormSpreadsheet : Form
    {
        #region Construction

        public FormSpreadsheet()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void buttonPrevious_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonConnect_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
        }

        private void comboBoxReplaceWith_DropDown(object sender, System.EventArgs e)
        {
        }

        private void comboBoxReplaceWith_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
        }

        private void comboBoxReplaceWith_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
        }

        private void comboBoxReplaceWith_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void comboBoxReplace_DropDown(object sender, System.EventArgs e)
        {
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
        }

        private void numericUpDownMaxResults_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void buttonStart_Click(object sender, System.EventArgs e)
        {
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
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonEditMode_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonFeedback_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonMarkWholeColumn_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonMainForm_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSaveData_Click(object sender, System.EventArgs e)
        {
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
        }

        private void checkBoxMarkColumnRange_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonResetToFactorySettings_Click(object sender, System.EventArgs e)
        {
        }

        private void dataGridViewAdding_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewAdding_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewAdding_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewAdding_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        private void removeToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonAddingClear_Click(object sender, System.EventArgs e)
        {
        }

        private void dataGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
        }

        private void dataGridView_CellMouseDown(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridView_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        private void dataGridView_RowHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridView_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
        }

        private void dataGridView_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
        }

        private void dataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
        }

        private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void toolStripMenuItemRemove_Click(object sender, System.EventArgs e)
        {
        }

        private void useThisRowAsTemplateForNewRowsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void transferValuesToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void copyValuesToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void insertValesFromClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonFilter_Click(object sender, System.EventArgs e)
        {
        }

        private void toolStripMenuItemClear_Click(object sender, System.EventArgs e)
        {
        }

        private void dataGridViewFilter_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewFilter_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewFilter_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewFilter_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewFilter_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
        }

        private void dataGridViewFilter_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonTimeout_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonReadOnly_Click(object sender, System.EventArgs e)
        {
        }

        private void removeTableToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
        }

        private void FormSpreadsheet_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        private void FormSpreadsheet_SizeChanged(object sender, System.EventArgs e)
        {
        }

        #endregion
    }
}
