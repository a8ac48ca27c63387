namespace DiversityWorkbench.Spreadsheet
{
    partial class FormSpreadsheet
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpreadsheet));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelConnection = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.comboBoxReplaceWith = new System.Windows.Forms.ComboBox();
            this.labelReplaceWith = new System.Windows.Forms.Label();
            this.comboBoxReplace = new System.Windows.Forms.ComboBox();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.numericUpDownMaxResults = new System.Windows.Forms.NumericUpDown();
            this.labelMaxResults = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSettingsSave = new System.Windows.Forms.Button();
            this.buttonSettingsLoad = new System.Windows.Forms.Button();
            this.labelSetting = new System.Windows.Forms.Label();
            this.buttonSettingsReset = new System.Windows.Forms.Button();
            this.buttonSettingsAddTable = new System.Windows.Forms.Button();
            this.buttonAdaptColumnWidth = new System.Windows.Forms.Button();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.labelResultRange = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonEditMode = new System.Windows.Forms.Button();
            this.buttonFeedback = new System.Windows.Forms.Button();
            this.buttonMarkWholeColumn = new System.Windows.Forms.Button();
            this.labelResultMax = new System.Windows.Forms.Label();
            this.buttonMainForm = new System.Windows.Forms.Button();
            this.buttonSaveData = new System.Windows.Forms.Button();
            this.buttonGetSQL = new System.Windows.Forms.Button();
            this.buttonShowMap = new System.Windows.Forms.Button();
            this.buttonSetMapIcons = new System.Windows.Forms.Button();
            this.contextMenuStripMap = new System.Windows.Forms.ContextMenuStrip();
            this.showLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonFixSource = new System.Windows.Forms.Button();
            this.contextMenuStripLinkSettings = new System.Windows.Forms.ContextMenuStrip();
            this.showAllSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMap = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonMap = new System.Windows.Forms.ToolStripDropDownButton();
            this.tK25ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wGS84ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonMapSymbols = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLegend = new System.Windows.Forms.ToolStripButton();
            this.checkBoxProject = new System.Windows.Forms.CheckBox();
            this.labelProject = new System.Windows.Forms.Label();
            this.checkBoxMarkColumnRange = new System.Windows.Forms.CheckBox();
            this.buttonResetToFactorySettings = new System.Windows.Forms.Button();
            this.tableLayoutPanelGrids = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelAdding = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewAdding = new System.Windows.Forms.DataGridView();
            this.contextMenuStripAdding = new System.Windows.Forms.ContextMenuStrip();
            this.removeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonAddingClear = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.useThisRowAsTemplateForNewRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferValuesToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyValuesToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertValesFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelFilter = new System.Windows.Forms.TableLayoutPanel();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.contextMenuStripFilterButton = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewFilter = new System.Windows.Forms.DataGridView();
            this.contextMenuStripFilter = new System.Windows.Forms.ContextMenuStrip();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonTimeout = new System.Windows.Forms.Button();
            this.buttonReadOnly = new System.Windows.Forms.Button();
            this.panelTableMarkerScroll = new System.Windows.Forms.Panel();
            this.panelTableMarker = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageListEditMode = new System.Windows.Forms.ImageList();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.contextMenuStripTableMarker = new System.Windows.Forms.ContextMenuStrip();
            this.removeTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.groupBoxSettings.SuspendLayout();
            this.tableLayoutPanelSettings.SuspendLayout();
            this.contextMenuStripMap.SuspendLayout();
            this.contextMenuStripLinkSettings.SuspendLayout();
            this.toolStripMap.SuspendLayout();
            this.tableLayoutPanelGrids.SuspendLayout();
            this.tableLayoutPanelAdding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdding)).BeginInit();
            this.contextMenuStripAdding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStripGrid.SuspendLayout();
            this.tableLayoutPanelFilter.SuspendLayout();
            this.contextMenuStripFilterButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFilter)).BeginInit();
            this.contextMenuStripFilter.SuspendLayout();
            this.panelTableMarkerScroll.SuspendLayout();
            this.contextMenuStripTableMarker.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelConnection, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonResetToFactorySettings, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelGrids, 0, 2);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.helpProvider.SetShowHelp(this.tableLayoutPanelMain, ((bool)(resources.GetObject("tableLayoutPanelMain.ShowHelp"))));
            // 
            // tableLayoutPanelConnection
            // 
            resources.ApplyResources(this.tableLayoutPanelConnection, "tableLayoutPanelConnection");
            this.tableLayoutPanelConnection.Controls.Add(this.buttonPrevious, 5, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonConnect, 0, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonNext, 4, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.comboBoxReplaceWith, 11, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.labelReplaceWith, 9, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.comboBoxReplace, 11, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonEdit, 8, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.numericUpDownMaxResults, 3, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.labelMaxResults, 1, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonStart, 0, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.pictureBoxImage, 20, 0);
            this.tableLayoutPanelConnection.Controls.Add(this.groupBoxSettings, 14, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.comboBoxProject, 3, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.labelResultRange, 6, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonExport, 17, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonEditMode, 8, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonFeedback, 16, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonMarkWholeColumn, 12, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.labelResultMax, 6, 3);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonMainForm, 17, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonSaveData, 16, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonGetSQL, 7, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonShowMap, 18, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonSetMapIcons, 18, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.buttonFixSource, 10, 2);
            this.tableLayoutPanelConnection.Controls.Add(this.toolStripMap, 19, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.checkBoxProject, 1, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.labelProject, 2, 1);
            this.tableLayoutPanelConnection.Controls.Add(this.checkBoxMarkColumnRange, 12, 2);
            this.tableLayoutPanelConnection.Name = "tableLayoutPanelConnection";
            this.helpProvider.SetShowHelp(this.tableLayoutPanelConnection, ((bool)(resources.GetObject("tableLayoutPanelConnection.ShowHelp"))));
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.Image = global::DiversityWorkbench.Properties.Resources.ArrowUp;
            this.buttonPrevious.Name = "buttonPrevious";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonPrevious, 2);
            this.helpProvider.SetShowHelp(this.buttonPrevious, ((bool)(resources.GetObject("buttonPrevious.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonPrevious, resources.GetString("buttonPrevious.ToolTip"));
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.FlatAppearance.BorderSize = 0;
            this.buttonConnect.Image = global::DiversityWorkbench.Properties.Resources.NoDatabase;
            this.buttonConnect.Name = "buttonConnect";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonConnect, 2);
            this.helpProvider.SetShowHelp(this.buttonConnect, ((bool)(resources.GetObject("buttonConnect.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonConnect, resources.GetString("buttonConnect.ToolTip"));
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Image = global::DiversityWorkbench.Properties.Resources.ArrowDown;
            this.buttonNext.Name = "buttonNext";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonNext, 2);
            this.helpProvider.SetShowHelp(this.buttonNext, ((bool)(resources.GetObject("buttonNext.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // comboBoxReplaceWith
            // 
            resources.ApplyResources(this.comboBoxReplaceWith, "comboBoxReplaceWith");
            this.comboBoxReplaceWith.DropDownWidth = 500;
            this.comboBoxReplaceWith.FormattingEnabled = true;
            this.comboBoxReplaceWith.Name = "comboBoxReplaceWith";
            this.tableLayoutPanelConnection.SetRowSpan(this.comboBoxReplaceWith, 2);
            this.helpProvider.SetShowHelp(this.comboBoxReplaceWith, ((bool)(resources.GetObject("comboBoxReplaceWith.ShowHelp"))));
            this.comboBoxReplaceWith.DropDown += new System.EventHandler(this.comboBoxReplaceWith_DropDown);
            this.comboBoxReplaceWith.SelectionChangeCommitted += new System.EventHandler(this.comboBoxReplaceWith_SelectionChangeCommitted);
            this.comboBoxReplaceWith.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.comboBoxReplaceWith_HelpRequested);
            this.comboBoxReplaceWith.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxReplaceWith_KeyUp);
            // 
            // labelReplaceWith
            // 
            resources.ApplyResources(this.labelReplaceWith, "labelReplaceWith");
            this.labelReplaceWith.Name = "labelReplaceWith";
            this.tableLayoutPanelConnection.SetRowSpan(this.labelReplaceWith, 2);
            this.helpProvider.SetShowHelp(this.labelReplaceWith, ((bool)(resources.GetObject("labelReplaceWith.ShowHelp"))));
            // 
            // comboBoxReplace
            // 
            resources.ApplyResources(this.comboBoxReplace, "comboBoxReplace");
            this.comboBoxReplace.DropDownWidth = 500;
            this.comboBoxReplace.FormattingEnabled = true;
            this.comboBoxReplace.Name = "comboBoxReplace";
            this.helpProvider.SetShowHelp(this.comboBoxReplace, ((bool)(resources.GetObject("comboBoxReplace.ShowHelp"))));
            this.comboBoxReplace.DropDown += new System.EventHandler(this.comboBoxReplace_DropDown);
            // 
            // buttonEdit
            // 
            this.tableLayoutPanelConnection.SetColumnSpan(this.buttonEdit, 3);
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.helpProvider.SetShowHelp(this.buttonEdit, ((bool)(resources.GetObject("buttonEdit.ShowHelp"))));
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // numericUpDownMaxResults
            // 
            resources.ApplyResources(this.numericUpDownMaxResults, "numericUpDownMaxResults");
            this.numericUpDownMaxResults.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownMaxResults.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericUpDownMaxResults.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxResults.Name = "numericUpDownMaxResults";
            this.tableLayoutPanelConnection.SetRowSpan(this.numericUpDownMaxResults, 2);
            this.helpProvider.SetShowHelp(this.numericUpDownMaxResults, ((bool)(resources.GetObject("numericUpDownMaxResults.ShowHelp"))));
            this.toolTip.SetToolTip(this.numericUpDownMaxResults, resources.GetString("numericUpDownMaxResults.ToolTip"));
            this.numericUpDownMaxResults.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownMaxResults.ValueChanged += new System.EventHandler(this.numericUpDownMaxResults_ValueChanged);
            // 
            // labelMaxResults
            // 
            resources.ApplyResources(this.labelMaxResults, "labelMaxResults");
            this.tableLayoutPanelConnection.SetColumnSpan(this.labelMaxResults, 2);
            this.labelMaxResults.Name = "labelMaxResults";
            this.tableLayoutPanelConnection.SetRowSpan(this.labelMaxResults, 2);
            this.helpProvider.SetShowHelp(this.labelMaxResults, ((bool)(resources.GetObject("labelMaxResults.ShowHelp"))));
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.FlatAppearance.BorderSize = 0;
            this.buttonStart.Image = global::DiversityWorkbench.Properties.Resources.Start;
            this.buttonStart.Name = "buttonStart";
            this.helpProvider.SetShowHelp(this.buttonStart, ((bool)(resources.GetObject("buttonStart.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonStart, resources.GetString("buttonStart.ToolTip"));
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxImage, "pictureBoxImage");
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.tableLayoutPanelConnection.SetRowSpan(this.pictureBoxImage, 4);
            this.helpProvider.SetShowHelp(this.pictureBoxImage, ((bool)(resources.GetObject("pictureBoxImage.ShowHelp"))));
            this.pictureBoxImage.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxImage, resources.GetString("pictureBoxImage.ToolTip"));
            this.pictureBoxImage.Click += new System.EventHandler(this.pictureBoxImage_Click);
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.tableLayoutPanelSettings);
            resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.tableLayoutPanelConnection.SetRowSpan(this.groupBoxSettings, 3);
            this.helpProvider.SetShowHelp(this.groupBoxSettings, ((bool)(resources.GetObject("groupBoxSettings.ShowHelp"))));
            this.groupBoxSettings.TabStop = false;
            // 
            // tableLayoutPanelSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelSettings, "tableLayoutPanelSettings");
            this.tableLayoutPanelSettings.Controls.Add(this.buttonSettingsSave, 2, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.buttonSettingsLoad, 3, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.labelSetting, 0, 2);
            this.tableLayoutPanelSettings.Controls.Add(this.buttonSettingsReset, 4, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.buttonSettingsAddTable, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.buttonAdaptColumnWidth, 1, 0);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.helpProvider.SetShowHelp(this.tableLayoutPanelSettings, ((bool)(resources.GetObject("tableLayoutPanelSettings.ShowHelp"))));
            // 
            // buttonSettingsSave
            // 
            resources.ApplyResources(this.buttonSettingsSave, "buttonSettingsSave");
            this.buttonSettingsSave.FlatAppearance.BorderSize = 0;
            this.buttonSettingsSave.Image = global::DiversityWorkbench.Properties.Resources.Save;
            this.buttonSettingsSave.Name = "buttonSettingsSave";
            this.tableLayoutPanelSettings.SetRowSpan(this.buttonSettingsSave, 2);
            this.helpProvider.SetShowHelp(this.buttonSettingsSave, ((bool)(resources.GetObject("buttonSettingsSave.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonSettingsSave, resources.GetString("buttonSettingsSave.ToolTip"));
            this.buttonSettingsSave.UseVisualStyleBackColor = true;
            this.buttonSettingsSave.Click += new System.EventHandler(this.buttonSettingsSave_Click);
            // 
            // buttonSettingsLoad
            // 
            resources.ApplyResources(this.buttonSettingsLoad, "buttonSettingsLoad");
            this.buttonSettingsLoad.FlatAppearance.BorderSize = 0;
            this.buttonSettingsLoad.Image = global::DiversityWorkbench.Properties.Resources.OpenFolder;
            this.buttonSettingsLoad.Name = "buttonSettingsLoad";
            this.tableLayoutPanelSettings.SetRowSpan(this.buttonSettingsLoad, 2);
            this.helpProvider.SetShowHelp(this.buttonSettingsLoad, ((bool)(resources.GetObject("buttonSettingsLoad.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonSettingsLoad, resources.GetString("buttonSettingsLoad.ToolTip"));
            this.buttonSettingsLoad.UseVisualStyleBackColor = true;
            this.buttonSettingsLoad.Click += new System.EventHandler(this.buttonSettingsLoad_Click);
            // 
            // labelSetting
            // 
            resources.ApplyResources(this.labelSetting, "labelSetting");
            this.tableLayoutPanelSettings.SetColumnSpan(this.labelSetting, 5);
            this.labelSetting.Name = "labelSetting";
            this.helpProvider.SetShowHelp(this.labelSetting, ((bool)(resources.GetObject("labelSetting.ShowHelp"))));
            // 
            // buttonSettingsReset
            // 
            resources.ApplyResources(this.buttonSettingsReset, "buttonSettingsReset");
            this.buttonSettingsReset.FlatAppearance.BorderSize = 0;
            this.buttonSettingsReset.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.buttonSettingsReset.Name = "buttonSettingsReset";
            this.tableLayoutPanelSettings.SetRowSpan(this.buttonSettingsReset, 2);
            this.helpProvider.SetShowHelp(this.buttonSettingsReset, ((bool)(resources.GetObject("buttonSettingsReset.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonSettingsReset, resources.GetString("buttonSettingsReset.ToolTip"));
            this.buttonSettingsReset.UseVisualStyleBackColor = true;
            this.buttonSettingsReset.Click += new System.EventHandler(this.buttonSettingsReset_Click);
            // 
            // buttonSettingsAddTable
            // 
            resources.ApplyResources(this.buttonSettingsAddTable, "buttonSettingsAddTable");
            this.buttonSettingsAddTable.FlatAppearance.BorderSize = 0;
            this.buttonSettingsAddTable.Image = global::DiversityWorkbench.Properties.Resources.AddTable;
            this.buttonSettingsAddTable.Name = "buttonSettingsAddTable";
            this.tableLayoutPanelSettings.SetRowSpan(this.buttonSettingsAddTable, 2);
            this.helpProvider.SetShowHelp(this.buttonSettingsAddTable, ((bool)(resources.GetObject("buttonSettingsAddTable.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonSettingsAddTable, resources.GetString("buttonSettingsAddTable.ToolTip"));
            this.buttonSettingsAddTable.UseVisualStyleBackColor = true;
            this.buttonSettingsAddTable.Click += new System.EventHandler(this.buttonSettingsAddTable_Click);
            // 
            // buttonAdaptColumnWidth
            // 
            resources.ApplyResources(this.buttonAdaptColumnWidth, "buttonAdaptColumnWidth");
            this.buttonAdaptColumnWidth.FlatAppearance.BorderSize = 0;
            this.buttonAdaptColumnWidth.Image = global::DiversityWorkbench.Properties.Resources.OptColumnWidth;
            this.buttonAdaptColumnWidth.Name = "buttonAdaptColumnWidth";
            this.tableLayoutPanelSettings.SetRowSpan(this.buttonAdaptColumnWidth, 2);
            this.helpProvider.SetShowHelp(this.buttonAdaptColumnWidth, ((bool)(resources.GetObject("buttonAdaptColumnWidth.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonAdaptColumnWidth, resources.GetString("buttonAdaptColumnWidth.ToolTip"));
            this.buttonAdaptColumnWidth.UseVisualStyleBackColor = true;
            this.buttonAdaptColumnWidth.Click += new System.EventHandler(this.buttonAdaptColumnWidth_Click);
            // 
            // comboBoxProject
            // 
            this.tableLayoutPanelConnection.SetColumnSpan(this.comboBoxProject, 4);
            resources.ApplyResources(this.comboBoxProject, "comboBoxProject");
            this.comboBoxProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProject.FormattingEnabled = true;
            this.comboBoxProject.Name = "comboBoxProject";
            this.helpProvider.SetShowHelp(this.comboBoxProject, ((bool)(resources.GetObject("comboBoxProject.ShowHelp"))));
            this.comboBoxProject.SelectionChangeCommitted += new System.EventHandler(this.comboBoxProject_SelectionChangeCommitted);
            // 
            // labelResultRange
            // 
            resources.ApplyResources(this.labelResultRange, "labelResultRange");
            this.labelResultRange.Name = "labelResultRange";
            this.helpProvider.SetShowHelp(this.labelResultRange, ((bool)(resources.GetObject("labelResultRange.ShowHelp"))));
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.FlatAppearance.BorderSize = 0;
            this.buttonExport.Image = global::DiversityWorkbench.Properties.Resources.Export;
            this.buttonExport.Name = "buttonExport";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonExport, 2);
            this.helpProvider.SetShowHelp(this.buttonExport, ((bool)(resources.GetObject("buttonExport.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonExport, resources.GetString("buttonExport.ToolTip"));
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonEditMode
            // 
            this.buttonEditMode.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonEditMode, "buttonEditMode");
            this.buttonEditMode.Image = global::DiversityWorkbench.Properties.Resources.Overwrite;
            this.buttonEditMode.Name = "buttonEditMode";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonEditMode, 2);
            this.helpProvider.SetShowHelp(this.buttonEditMode, ((bool)(resources.GetObject("buttonEditMode.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonEditMode, resources.GetString("buttonEditMode.ToolTip"));
            this.buttonEditMode.UseVisualStyleBackColor = true;
            this.buttonEditMode.Click += new System.EventHandler(this.buttonEditMode_Click);
            // 
            // buttonFeedback
            // 
            resources.ApplyResources(this.buttonFeedback, "buttonFeedback");
            this.buttonFeedback.FlatAppearance.BorderSize = 0;
            this.buttonFeedback.Image = global::DiversityWorkbench.Properties.Resources.Feedback;
            this.buttonFeedback.Name = "buttonFeedback";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonFeedback, 2);
            this.helpProvider.SetShowHelp(this.buttonFeedback, ((bool)(resources.GetObject("buttonFeedback.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonFeedback, resources.GetString("buttonFeedback.ToolTip"));
            this.buttonFeedback.UseVisualStyleBackColor = true;
            this.buttonFeedback.Click += new System.EventHandler(this.buttonFeedback_Click);
            // 
            // buttonMarkWholeColumn
            // 
            resources.ApplyResources(this.buttonMarkWholeColumn, "buttonMarkWholeColumn");
            this.buttonMarkWholeColumn.FlatAppearance.BorderSize = 0;
            this.buttonMarkWholeColumn.Image = global::DiversityWorkbench.Properties.Resources.MarkColumn;
            this.buttonMarkWholeColumn.Name = "buttonMarkWholeColumn";
            this.helpProvider.SetShowHelp(this.buttonMarkWholeColumn, ((bool)(resources.GetObject("buttonMarkWholeColumn.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonMarkWholeColumn, resources.GetString("buttonMarkWholeColumn.ToolTip"));
            this.buttonMarkWholeColumn.UseVisualStyleBackColor = true;
            this.buttonMarkWholeColumn.Click += new System.EventHandler(this.buttonMarkWholeColumn_Click);
            // 
            // labelResultMax
            // 
            resources.ApplyResources(this.labelResultMax, "labelResultMax");
            this.labelResultMax.Name = "labelResultMax";
            this.helpProvider.SetShowHelp(this.labelResultMax, ((bool)(resources.GetObject("labelResultMax.ShowHelp"))));
            this.labelResultMax.Tag = "";
            // 
            // buttonMainForm
            // 
            resources.ApplyResources(this.buttonMainForm, "buttonMainForm");
            this.buttonMainForm.FlatAppearance.BorderSize = 0;
            this.buttonMainForm.Image = global::DiversityWorkbench.Properties.Resources.DiversityWorkbench_3;
            this.buttonMainForm.Name = "buttonMainForm";
            this.helpProvider.SetShowHelp(this.buttonMainForm, ((bool)(resources.GetObject("buttonMainForm.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonMainForm, resources.GetString("buttonMainForm.ToolTip"));
            this.buttonMainForm.UseVisualStyleBackColor = true;
            this.buttonMainForm.Click += new System.EventHandler(this.buttonMainForm_Click);
            // 
            // buttonSaveData
            // 
            resources.ApplyResources(this.buttonSaveData, "buttonSaveData");
            this.buttonSaveData.FlatAppearance.BorderSize = 0;
            this.buttonSaveData.Image = global::DiversityWorkbench.Properties.Resources.Save;
            this.buttonSaveData.Name = "buttonSaveData";
            this.helpProvider.SetShowHelp(this.buttonSaveData, ((bool)(resources.GetObject("buttonSaveData.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonSaveData, resources.GetString("buttonSaveData.ToolTip"));
            this.buttonSaveData.UseVisualStyleBackColor = true;
            this.buttonSaveData.Click += new System.EventHandler(this.buttonSaveData_Click);
            // 
            // buttonGetSQL
            // 
            resources.ApplyResources(this.buttonGetSQL, "buttonGetSQL");
            this.buttonGetSQL.FlatAppearance.BorderSize = 0;
            this.buttonGetSQL.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonGetSQL.Name = "buttonGetSQL";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonGetSQL, 3);
            this.toolTip.SetToolTip(this.buttonGetSQL, resources.GetString("buttonGetSQL.ToolTip"));
            this.buttonGetSQL.UseVisualStyleBackColor = true;
            this.buttonGetSQL.Click += new System.EventHandler(this.buttonGetSQL_Click);
            // 
            // buttonShowMap
            // 
            resources.ApplyResources(this.buttonShowMap, "buttonShowMap");
            this.buttonShowMap.FlatAppearance.BorderSize = 0;
            this.buttonShowMap.Image = global::DiversityWorkbench.Properties.Resources.Earth;
            this.buttonShowMap.Name = "buttonShowMap";
            this.toolTip.SetToolTip(this.buttonShowMap, resources.GetString("buttonShowMap.ToolTip"));
            this.buttonShowMap.UseVisualStyleBackColor = true;
            this.buttonShowMap.Click += new System.EventHandler(this.buttonShowMap_Click);
            // 
            // buttonSetMapIcons
            // 
            this.buttonSetMapIcons.ContextMenuStrip = this.contextMenuStripMap;
            resources.ApplyResources(this.buttonSetMapIcons, "buttonSetMapIcons");
            this.buttonSetMapIcons.FlatAppearance.BorderSize = 0;
            this.buttonSetMapIcons.Image = global::DiversityWorkbench.Properties.Resources.Color;
            this.buttonSetMapIcons.Name = "buttonSetMapIcons";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonSetMapIcons, 2);
            this.toolTip.SetToolTip(this.buttonSetMapIcons, resources.GetString("buttonSetMapIcons.ToolTip"));
            this.buttonSetMapIcons.UseVisualStyleBackColor = true;
            this.buttonSetMapIcons.Click += new System.EventHandler(this.buttonSetMapIcons_Click);
            // 
            // contextMenuStripMap
            // 
            this.contextMenuStripMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLegendToolStripMenuItem});
            this.contextMenuStripMap.Name = "contextMenuStripMap";
            resources.ApplyResources(this.contextMenuStripMap, "contextMenuStripMap");
            // 
            // showLegendToolStripMenuItem
            // 
            this.showLegendToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Legend;
            this.showLegendToolStripMenuItem.Name = "showLegendToolStripMenuItem";
            resources.ApplyResources(this.showLegendToolStripMenuItem, "showLegendToolStripMenuItem");
            this.showLegendToolStripMenuItem.Click += new System.EventHandler(this.showLegendToolStripMenuItem_Click);
            // 
            // buttonFixSource
            // 
            this.buttonFixSource.ContextMenuStrip = this.contextMenuStripLinkSettings;
            this.buttonFixSource.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonFixSource, "buttonFixSource");
            this.buttonFixSource.Image = global::DiversityWorkbench.Properties.Resources.Pin_3Empty;
            this.buttonFixSource.Name = "buttonFixSource";
            this.tableLayoutPanelConnection.SetRowSpan(this.buttonFixSource, 2);
            this.buttonFixSource.Tag = "X";
            this.buttonFixSource.UseVisualStyleBackColor = true;
            this.buttonFixSource.Click += new System.EventHandler(this.buttonFixSource_Click);
            this.buttonFixSource.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonFixSource_HelpRequested);
            // 
            // contextMenuStripLinkSettings
            // 
            this.contextMenuStripLinkSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllSettingsToolStripMenuItem});
            this.contextMenuStripLinkSettings.Name = "contextMenuStripLinkSettings";
            resources.ApplyResources(this.contextMenuStripLinkSettings, "contextMenuStripLinkSettings");
            // 
            // showAllSettingsToolStripMenuItem
            // 
            this.showAllSettingsToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Settings;
            this.showAllSettingsToolStripMenuItem.Name = "showAllSettingsToolStripMenuItem";
            resources.ApplyResources(this.showAllSettingsToolStripMenuItem, "showAllSettingsToolStripMenuItem");
            this.showAllSettingsToolStripMenuItem.Click += new System.EventHandler(this.showAllSettingsToolStripMenuItem_Click);
            // 
            // toolStripMap
            // 
            resources.ApplyResources(this.toolStripMap, "toolStripMap");
            this.toolStripMap.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMap.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonMap,
            this.toolStripButtonMapSymbols,
            this.toolStripButtonLegend});
            this.toolStripMap.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.toolStripMap.Name = "toolStripMap";
            this.tableLayoutPanelConnection.SetRowSpan(this.toolStripMap, 3);
            // 
            // toolStripDropDownButtonMap
            // 
            this.toolStripDropDownButtonMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonMap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tK25ToolStripMenuItem,
            this.wGS84ToolStripMenuItem,
            this.mapToolStripMenuItem});
            this.toolStripDropDownButtonMap.Image = global::DiversityWorkbench.Properties.Resources.MTB;
            resources.ApplyResources(this.toolStripDropDownButtonMap, "toolStripDropDownButtonMap");
            this.toolStripDropDownButtonMap.Name = "toolStripDropDownButtonMap";
            // 
            // tK25ToolStripMenuItem
            // 
            this.tK25ToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.MTB;
            this.tK25ToolStripMenuItem.Name = "tK25ToolStripMenuItem";
            resources.ApplyResources(this.tK25ToolStripMenuItem, "tK25ToolStripMenuItem");
            this.tK25ToolStripMenuItem.Click += new System.EventHandler(this.tK25ToolStripMenuItem_Click);
            // 
            // wGS84ToolStripMenuItem
            // 
            this.wGS84ToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Localisation;
            this.wGS84ToolStripMenuItem.Name = "wGS84ToolStripMenuItem";
            resources.ApplyResources(this.wGS84ToolStripMenuItem, "wGS84ToolStripMenuItem");
            this.wGS84ToolStripMenuItem.Click += new System.EventHandler(this.wGS84ToolStripMenuItem_Click);
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Globe;
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            resources.ApplyResources(this.mapToolStripMenuItem, "mapToolStripMenuItem");
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            // 
            // toolStripButtonMapSymbols
            // 
            this.toolStripButtonMapSymbols.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMapSymbols.Image = global::DiversityWorkbench.Properties.Resources.Color;
            resources.ApplyResources(this.toolStripButtonMapSymbols, "toolStripButtonMapSymbols");
            this.toolStripButtonMapSymbols.Name = "toolStripButtonMapSymbols";
            this.toolStripButtonMapSymbols.Click += new System.EventHandler(this.toolStripButtonMapSymbols_Click);
            // 
            // toolStripButtonLegend
            // 
            resources.ApplyResources(this.toolStripButtonLegend, "toolStripButtonLegend");
            this.toolStripButtonLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLegend.Image = global::DiversityWorkbench.Properties.Resources.Legend;
            this.toolStripButtonLegend.Name = "toolStripButtonLegend";
            this.toolStripButtonLegend.Click += new System.EventHandler(this.toolStripButtonLegend_Click);
            // 
            // checkBoxProject
            // 
            resources.ApplyResources(this.checkBoxProject, "checkBoxProject");
            this.checkBoxProject.FlatAppearance.BorderSize = 0;
            this.checkBoxProject.Image = global::DiversityWorkbench.Properties.Resources.ProjectOpen;
            this.checkBoxProject.Name = "checkBoxProject";
            this.checkBoxProject.UseVisualStyleBackColor = true;
            this.checkBoxProject.Click += new System.EventHandler(this.checkBoxProject_Click);
            // 
            // labelProject
            // 
            resources.ApplyResources(this.labelProject, "labelProject");
            this.labelProject.BackColor = System.Drawing.SystemColors.Control;
            this.labelProject.Name = "labelProject";
            // 
            // checkBoxMarkColumnRange
            // 
            resources.ApplyResources(this.checkBoxMarkColumnRange, "checkBoxMarkColumnRange");
            this.checkBoxMarkColumnRange.FlatAppearance.BorderSize = 0;
            this.checkBoxMarkColumnRange.Image = global::DiversityWorkbench.Properties.Resources.MarkColumnRange;
            this.checkBoxMarkColumnRange.Name = "checkBoxMarkColumnRange";
            this.tableLayoutPanelConnection.SetRowSpan(this.checkBoxMarkColumnRange, 2);
            this.toolTip.SetToolTip(this.checkBoxMarkColumnRange, resources.GetString("checkBoxMarkColumnRange.ToolTip"));
            this.checkBoxMarkColumnRange.UseVisualStyleBackColor = true;
            this.checkBoxMarkColumnRange.Click += new System.EventHandler(this.checkBoxMarkColumnRange_Click);
            // 
            // buttonResetToFactorySettings
            // 
            resources.ApplyResources(this.buttonResetToFactorySettings, "buttonResetToFactorySettings");
            this.buttonResetToFactorySettings.ForeColor = System.Drawing.Color.Red;
            this.buttonResetToFactorySettings.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.buttonResetToFactorySettings.Name = "buttonResetToFactorySettings";
            this.helpProvider.SetShowHelp(this.buttonResetToFactorySettings, ((bool)(resources.GetObject("buttonResetToFactorySettings.ShowHelp"))));
            this.buttonResetToFactorySettings.UseVisualStyleBackColor = true;
            this.buttonResetToFactorySettings.Click += new System.EventHandler(this.buttonResetToFactorySettings_Click);
            // 
            // tableLayoutPanelGrids
            // 
            resources.ApplyResources(this.tableLayoutPanelGrids, "tableLayoutPanelGrids");
            this.tableLayoutPanelGrids.Controls.Add(this.tableLayoutPanelAdding, 0, 2);
            this.tableLayoutPanelGrids.Controls.Add(this.dataGridView, 0, 1);
            this.tableLayoutPanelGrids.Controls.Add(this.tableLayoutPanelFilter, 0, 0);
            this.tableLayoutPanelGrids.Name = "tableLayoutPanelGrids";
            // 
            // tableLayoutPanelAdding
            // 
            resources.ApplyResources(this.tableLayoutPanelAdding, "tableLayoutPanelAdding");
            this.tableLayoutPanelAdding.Controls.Add(this.dataGridViewAdding, 1, 0);
            this.tableLayoutPanelAdding.Controls.Add(this.buttonAddingClear, 0, 0);
            this.tableLayoutPanelAdding.Name = "tableLayoutPanelAdding";
            this.helpProvider.SetShowHelp(this.tableLayoutPanelAdding, ((bool)(resources.GetObject("tableLayoutPanelAdding.ShowHelp"))));
            // 
            // dataGridViewAdding
            // 
            this.dataGridViewAdding.AllowUserToAddRows = false;
            this.dataGridViewAdding.AllowUserToDeleteRows = false;
            this.dataGridViewAdding.AllowUserToResizeColumns = false;
            this.dataGridViewAdding.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdding.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAdding.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAdding.ColumnHeadersVisible = false;
            this.dataGridViewAdding.ContextMenuStrip = this.contextMenuStripAdding;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAdding.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewAdding, "dataGridViewAdding");
            this.dataGridViewAdding.Name = "dataGridViewAdding";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAdding.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAdding.RowHeadersVisible = false;
            this.helpProvider.SetShowHelp(this.dataGridViewAdding, ((bool)(resources.GetObject("dataGridViewAdding.ShowHelp"))));
            this.dataGridViewAdding.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAdding_CellClick);
            this.dataGridViewAdding.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAdding_CellMouseEnter);
            this.dataGridViewAdding.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAdding_CellValueChanged);
            this.dataGridViewAdding.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAdding_DataError);
            // 
            // contextMenuStripAdding
            // 
            this.contextMenuStripAdding.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem1});
            this.contextMenuStripAdding.Name = "contextMenuStripAdding";
            this.helpProvider.SetShowHelp(this.contextMenuStripAdding, ((bool)(resources.GetObject("contextMenuStripAdding.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStripAdding, "contextMenuStripAdding");
            // 
            // removeToolStripMenuItem1
            // 
            this.removeToolStripMenuItem1.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.removeToolStripMenuItem1.Name = "removeToolStripMenuItem1";
            resources.ApplyResources(this.removeToolStripMenuItem1, "removeToolStripMenuItem1");
            this.removeToolStripMenuItem1.Click += new System.EventHandler(this.removeToolStripMenuItem1_Click);
            // 
            // buttonAddingClear
            // 
            resources.ApplyResources(this.buttonAddingClear, "buttonAddingClear");
            this.buttonAddingClear.FlatAppearance.BorderSize = 0;
            this.buttonAddingClear.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.buttonAddingClear.Name = "buttonAddingClear";
            this.helpProvider.SetShowHelp(this.buttonAddingClear, ((bool)(resources.GetObject("buttonAddingClear.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonAddingClear, resources.GetString("buttonAddingClear.ToolTip"));
            this.buttonAddingClear.UseVisualStyleBackColor = true;
            this.buttonAddingClear.Click += new System.EventHandler(this.buttonAddingClear_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.ContextMenuStrip = this.contextMenuStripGrid;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.helpProvider.SetShowHelp(this.dataGridView, ((bool)(resources.GetObject("dataGridView.ShowHelp"))));
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.dataGridView.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_RowHeaderMouseClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_Scroll);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRemove,
            this.useThisRowAsTemplateForNewRowsToolStripMenuItem,
            this.transferValuesToClipboardToolStripMenuItem,
            this.copyValuesToClipboardToolStripMenuItem,
            this.insertValesFromClipboardToolStripMenuItem});
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            this.helpProvider.SetShowHelp(this.contextMenuStripGrid, ((bool)(resources.GetObject("contextMenuStripGrid.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStripGrid, "contextMenuStripGrid");
            // 
            // toolStripMenuItemRemove
            // 
            this.toolStripMenuItemRemove.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
            resources.ApplyResources(this.toolStripMenuItemRemove, "toolStripMenuItemRemove");
            this.toolStripMenuItemRemove.Click += new System.EventHandler(this.toolStripMenuItemRemove_Click);
            // 
            // useThisRowAsTemplateForNewRowsToolStripMenuItem
            // 
            this.useThisRowAsTemplateForNewRowsToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.CopyLine;
            this.useThisRowAsTemplateForNewRowsToolStripMenuItem.Name = "useThisRowAsTemplateForNewRowsToolStripMenuItem";
            resources.ApplyResources(this.useThisRowAsTemplateForNewRowsToolStripMenuItem, "useThisRowAsTemplateForNewRowsToolStripMenuItem");
            this.useThisRowAsTemplateForNewRowsToolStripMenuItem.Click += new System.EventHandler(this.useThisRowAsTemplateForNewRowsToolStripMenuItem_Click);
            // 
            // transferValuesToClipboardToolStripMenuItem
            // 
            this.transferValuesToClipboardToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Schere;
            this.transferValuesToClipboardToolStripMenuItem.Name = "transferValuesToClipboardToolStripMenuItem";
            resources.ApplyResources(this.transferValuesToClipboardToolStripMenuItem, "transferValuesToClipboardToolStripMenuItem");
            this.transferValuesToClipboardToolStripMenuItem.Click += new System.EventHandler(this.transferValuesToClipboardToolStripMenuItem_Click);
            // 
            // copyValuesToClipboardToolStripMenuItem
            // 
            this.copyValuesToClipboardToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Copy2;
            this.copyValuesToClipboardToolStripMenuItem.Name = "copyValuesToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyValuesToClipboardToolStripMenuItem, "copyValuesToClipboardToolStripMenuItem");
            this.copyValuesToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyValuesToClipboardToolStripMenuItem_Click);
            // 
            // insertValesFromClipboardToolStripMenuItem
            // 
            this.insertValesFromClipboardToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Paste;
            this.insertValesFromClipboardToolStripMenuItem.Name = "insertValesFromClipboardToolStripMenuItem";
            resources.ApplyResources(this.insertValesFromClipboardToolStripMenuItem, "insertValesFromClipboardToolStripMenuItem");
            this.insertValesFromClipboardToolStripMenuItem.Click += new System.EventHandler(this.insertValesFromClipboardToolStripMenuItem_Click);
            // 
            // tableLayoutPanelFilter
            // 
            resources.ApplyResources(this.tableLayoutPanelFilter, "tableLayoutPanelFilter");
            this.tableLayoutPanelFilter.Controls.Add(this.buttonFilter, 0, 2);
            this.tableLayoutPanelFilter.Controls.Add(this.dataGridViewFilter, 1, 1);
            this.tableLayoutPanelFilter.Controls.Add(this.buttonTimeout, 0, 1);
            this.tableLayoutPanelFilter.Controls.Add(this.buttonReadOnly, 0, 0);
            this.tableLayoutPanelFilter.Controls.Add(this.panelTableMarkerScroll, 1, 0);
            this.tableLayoutPanelFilter.Name = "tableLayoutPanelFilter";
            this.helpProvider.SetShowHelp(this.tableLayoutPanelFilter, ((bool)(resources.GetObject("tableLayoutPanelFilter.ShowHelp"))));
            // 
            // buttonFilter
            // 
            this.buttonFilter.ContextMenuStrip = this.contextMenuStripFilterButton;
            resources.ApplyResources(this.buttonFilter, "buttonFilter");
            this.buttonFilter.FlatAppearance.BorderSize = 0;
            this.buttonFilter.Image = global::DiversityWorkbench.Properties.Resources.Filter;
            this.buttonFilter.Name = "buttonFilter";
            this.helpProvider.SetShowHelp(this.buttonFilter, ((bool)(resources.GetObject("buttonFilter.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonFilter, resources.GetString("buttonFilter.ToolTip"));
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // contextMenuStripFilterButton
            // 
            this.contextMenuStripFilterButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemClear});
            this.contextMenuStripFilterButton.Name = "contextMenuStripFilterButton";
            this.helpProvider.SetShowHelp(this.contextMenuStripFilterButton, ((bool)(resources.GetObject("contextMenuStripFilterButton.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStripFilterButton, "contextMenuStripFilterButton");
            // 
            // toolStripMenuItemClear
            // 
            this.toolStripMenuItemClear.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.toolStripMenuItemClear.Name = "toolStripMenuItemClear";
            resources.ApplyResources(this.toolStripMenuItemClear, "toolStripMenuItemClear");
            this.toolStripMenuItemClear.Click += new System.EventHandler(this.toolStripMenuItemClear_Click);
            // 
            // dataGridViewFilter
            // 
            this.dataGridViewFilter.AllowUserToAddRows = false;
            this.dataGridViewFilter.AllowUserToDeleteRows = false;
            this.dataGridViewFilter.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFilter.ContextMenuStrip = this.contextMenuStripFilter;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewFilter.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewFilter, "dataGridViewFilter");
            this.dataGridViewFilter.Name = "dataGridViewFilter";
            this.dataGridViewFilter.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewFilter.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewFilter.RowHeadersVisible = false;
            this.tableLayoutPanelFilter.SetRowSpan(this.dataGridViewFilter, 2);
            this.helpProvider.SetShowHelp(this.dataGridViewFilter, ((bool)(resources.GetObject("dataGridViewFilter.ShowHelp"))));
            this.dataGridViewFilter.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFilter_CellClick);
            this.dataGridViewFilter.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFilter_CellDoubleClick);
            this.dataGridViewFilter.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFilter_CellEndEdit);
            this.dataGridViewFilter.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFilter_CellMouseEnter);
            this.dataGridViewFilter.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewFilter_ColumnWidthChanged);
            this.dataGridViewFilter.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewFilter_DataError);
            // 
            // contextMenuStripFilter
            // 
            this.contextMenuStripFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.contextMenuStripFilter.Name = "contextMenuStripFilter";
            this.helpProvider.SetShowHelp(this.contextMenuStripFilter, ((bool)(resources.GetObject("contextMenuStripFilter.ShowHelp"))));
            resources.ApplyResources(this.contextMenuStripFilter, "contextMenuStripFilter");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // buttonTimeout
            // 
            resources.ApplyResources(this.buttonTimeout, "buttonTimeout");
            this.buttonTimeout.FlatAppearance.BorderSize = 0;
            this.buttonTimeout.Image = global::DiversityWorkbench.Properties.Resources.Time;
            this.buttonTimeout.Name = "buttonTimeout";
            this.helpProvider.SetShowHelp(this.buttonTimeout, ((bool)(resources.GetObject("buttonTimeout.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonTimeout, resources.GetString("buttonTimeout.ToolTip"));
            this.buttonTimeout.UseVisualStyleBackColor = true;
            this.buttonTimeout.Click += new System.EventHandler(this.buttonTimeout_Click);
            // 
            // buttonReadOnly
            // 
            resources.ApplyResources(this.buttonReadOnly, "buttonReadOnly");
            this.buttonReadOnly.FlatAppearance.BorderSize = 0;
            this.buttonReadOnly.Image = global::DiversityWorkbench.Properties.Resources.Speadsheet;
            this.buttonReadOnly.Name = "buttonReadOnly";
            this.helpProvider.SetShowHelp(this.buttonReadOnly, ((bool)(resources.GetObject("buttonReadOnly.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonReadOnly, resources.GetString("buttonReadOnly.ToolTip"));
            this.buttonReadOnly.UseVisualStyleBackColor = true;
            this.buttonReadOnly.Click += new System.EventHandler(this.buttonReadOnly_Click);
            // 
            // panelTableMarkerScroll
            // 
            this.panelTableMarkerScroll.Controls.Add(this.panelTableMarker);
            resources.ApplyResources(this.panelTableMarkerScroll, "panelTableMarkerScroll");
            this.panelTableMarkerScroll.Name = "panelTableMarkerScroll";
            // 
            // panelTableMarker
            // 
            resources.ApplyResources(this.panelTableMarker, "panelTableMarker");
            this.panelTableMarker.Name = "panelTableMarker";
            this.helpProvider.SetShowHelp(this.panelTableMarker, ((bool)(resources.GetObject("panelTableMarker.ShowHelp"))));
            // 
            // imageListEditMode
            // 
            this.imageListEditMode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEditMode.ImageStream")));
            this.imageListEditMode.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEditMode.Images.SetKeyName(0, "Append.ico");
            this.imageListEditMode.Images.SetKeyName(1, "Delete.ico");
            this.imageListEditMode.Images.SetKeyName(2, "Insert.ico");
            this.imageListEditMode.Images.SetKeyName(3, "Replace.ico");
            this.imageListEditMode.Images.SetKeyName(4, "Overwrite.ico");
            // 
            // contextMenuStripTableMarker
            // 
            this.contextMenuStripTableMarker.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeTableToolStripMenuItem});
            this.contextMenuStripTableMarker.Name = "contextMenuStripTableMarker";
            resources.ApplyResources(this.contextMenuStripTableMarker, "contextMenuStripTableMarker");
            // 
            // removeTableToolStripMenuItem
            // 
            this.removeTableToolStripMenuItem.Image = global::DiversityWorkbench.Properties.Resources.Delete;
            this.removeTableToolStripMenuItem.Name = "removeTableToolStripMenuItem";
            resources.ApplyResources(this.removeTableToolStripMenuItem, "removeTableToolStripMenuItem");
            this.removeTableToolStripMenuItem.Click += new System.EventHandler(this.removeTableToolStripMenuItem_Click);
            // 
            // FormSpreadsheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "FormSpreadsheet";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpreadsheet_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormSpreadsheet_SizeChanged);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelConnection.ResumeLayout(false);
            this.tableLayoutPanelConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.groupBoxSettings.ResumeLayout(false);
            this.tableLayoutPanelSettings.ResumeLayout(false);
            this.tableLayoutPanelSettings.PerformLayout();
            this.contextMenuStripMap.ResumeLayout(false);
            this.contextMenuStripLinkSettings.ResumeLayout(false);
            this.toolStripMap.ResumeLayout(false);
            this.toolStripMap.PerformLayout();
            this.tableLayoutPanelGrids.ResumeLayout(false);
            this.tableLayoutPanelAdding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAdding)).EndInit();
            this.contextMenuStripAdding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStripGrid.ResumeLayout(false);
            this.tableLayoutPanelFilter.ResumeLayout(false);
            this.contextMenuStripFilterButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFilter)).EndInit();
            this.contextMenuStripFilter.ResumeLayout(false);
            this.panelTableMarkerScroll.ResumeLayout(false);
            this.contextMenuStripTableMarker.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableMarker;
        private System.Windows.Forms.ToolStripMenuItem removeTableToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListEditMode;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGrids;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFilter;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.DataGridView dataGridViewFilter;
        private System.Windows.Forms.Button buttonTimeout;
        private System.Windows.Forms.Button buttonReadOnly;
        private System.Windows.Forms.Panel panelTableMarkerScroll;
        private System.Windows.Forms.Panel panelTableMarker;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAdding;
        private System.Windows.Forms.DataGridView dataGridViewAdding;
        private System.Windows.Forms.Button buttonAddingClear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFilter;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem useThisRowAsTemplateForNewRowsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAdding;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem transferValuesToClipboardToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripFilterButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClear;
        private System.Windows.Forms.ToolStripMenuItem copyValuesToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertValesFromClipboardToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConnection;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxResults;
        private System.Windows.Forms.Label labelMaxResults;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
        private System.Windows.Forms.Button buttonSettingsSave;
        private System.Windows.Forms.Button buttonSettingsLoad;
        private System.Windows.Forms.Label labelSetting;
        private System.Windows.Forms.Button buttonSettingsReset;
        private System.Windows.Forms.Button buttonSettingsAddTable;
        private System.Windows.Forms.ComboBox comboBoxReplaceWith;
        private System.Windows.Forms.ComboBox comboBoxReplace;
        private System.Windows.Forms.Label labelReplaceWith;
        private System.Windows.Forms.Button buttonAdaptColumnWidth;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.ComboBox comboBoxProject;
        private System.Windows.Forms.Label labelResultRange;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonEditMode;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonFeedback;
        private System.Windows.Forms.Button buttonMarkWholeColumn;
        private System.Windows.Forms.Label labelResultMax;
        private System.Windows.Forms.Button buttonMainForm;
        private System.Windows.Forms.Button buttonSaveData;
        private System.Windows.Forms.Button buttonGetSQL;
        private System.Windows.Forms.Button buttonShowMap;
        private System.Windows.Forms.Button buttonSetMapIcons;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMap;
        private System.Windows.Forms.ToolStripMenuItem showLegendToolStripMenuItem;
        private System.Windows.Forms.Button buttonFixSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLinkSettings;
        private System.Windows.Forms.ToolStripMenuItem showAllSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMap;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonMap;
        private System.Windows.Forms.ToolStripMenuItem tK25ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wGS84ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonMapSymbols;
        private System.Windows.Forms.ToolStripButton toolStripButtonLegend;
        private System.Windows.Forms.CheckBox checkBoxProject;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.Button buttonResetToFactorySettings;
        private System.Windows.Forms.CheckBox checkBoxMarkColumnRange;
    }
}
