using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGears : UserControl
    {
        /// <summary>
        /// Progress item of the group workers: the 16-bit group mask read from one short address.
        /// </summary>
        private struct GroupItem
        {
            public byte shortAddress;
            public ushort? value;
            public bool error;
        }


        /// <summary>
        /// Progress item of the scene workers: the level of scene <c>id</c> of one short address.
        /// </summary>
        private struct SceneItem
        {
            public byte shortAddress;
            public byte id;
            public byte? value;
            public bool error;
        }


        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControlControlGears = new TabControl();
            this.tabPageCommands = new TabPage();
            this.groupBoxAddressType = new GroupBox();
            this.radioButtonBroadcast = new RadioButton();
            this.radioButtonUnaddressed = new RadioButton();
            this.radioButtonGroupAddresses = new RadioButton();
            this.radioButtonShortAddresses = new RadioButton();
            this.textBoxGroupAddresses = new TextBox();
            this.textBoxShortAddresses = new TextBox();
            this.labelAddressInfo = new Label();
            this.groupBoxParameters = new GroupBox();
            this.label7 = new Label();
            this.comboBoxVariables = new ComboBox();
            this.labelConfigureVariableValue = new Label();
            this.textBoxVariableValue = new TextBox();
            this.labelVariableValue = new Label();
            this.textBoxVariableValuePercent = new TextBox();
            this.labelVariableValuePercent = new Label();
            this.comboBoxSetValue = new ComboBox();
            this.buttonWrite = new Button();
            this.groupBoxControl = new GroupBox();
            this.buttonRecallMinLevel = new Button();
            this.buttonRecallMaxLevel = new Button();
            this.buttonOff = new Button();
            this.buttonGoToLastActiveLevel = new Button();
            this.comboBoxScene = new ComboBox();
            this.buttonGoToScene = new Button();
            this.buttonUp = new Button();
            this.buttonStepUp = new Button();
            this.buttonOnAndStepUp = new Button();
            this.buttonStepDownAndOff = new Button();
            this.buttonDown = new Button();
            this.buttonStepDown = new Button();
            this.progressBar = new ProgressBar();
            this.tabPageAddressing = new TabPage();
            this.tabControlAddressing = new TabControl();
            this.tabPageRandomAddressing = new TabPage();
            this.labelInfoRandomAddressing = new Label();
            this.groupBoxRandomAddressingOptions = new GroupBox();
            this.checkBoxCompleteNewInstallation = new CheckBox();
            this.checkBoxOpticalFeedback = new CheckBox();
            this.labelStartWithAddress = new Label();
            this.comboBoxStartWithAddress = new ComboBox();
            this.buttonStartRandomAddressing = new Button();
            this.labelProgressAddressing = new Label();
            this.progressBarAddressing = new ProgressBar();
            this.tabPageChangeAddresses = new TabPage();
            this.labelInfoChangeAddresses = new Label();
            this.dataGridViewChangeAddress = new DataGridView();
            this.ColumnAddress = new DataGridViewTextBoxColumn();
            this.ColumnNewAddress = new DataGridViewTextBoxColumn();
            this.labelOpticalSelectionFeedback = new Label();
            this.comboBoxOpticalSelectionFeedback = new ComboBox();
            this.buttonStartChangeAddresses = new Button();
            this.labelProgressChangeAddresses = new Label();
            this.progressBarChangeAddresses = new ProgressBar();
            this.tabPageGroups = new TabPage();
            this.dataGridViewGroups = new DataGridView();
            this.dataGridViewColumnGroup00 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup01 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup02 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup03 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup04 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup05 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup06 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup07 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup08 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup09 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup10 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup11 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup12 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup13 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup14 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnGroup15 = new DataGridViewTextBoxColumn();
            this.labelProgressGroups = new Label();
            this.progressBarGroups = new ProgressBar();
            this.buttonWriteGroups = new Button();
            this.buttonReadGroups = new Button();
            this.tabPageScenes = new TabPage();
            this.dataGridViewScenes = new DataGridView();
            this.dataGridViewColumnScene00 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene01 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene02 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene03 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene04 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene05 = new DataGridViewTextBoxColumn();
            this.dataGriddataGridViewColumnScene06 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene07 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene08 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene09 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene10 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene11 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene12 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene13 = new DataGridViewTextBoxColumn();
            this.datdataGridViewColumnScene14 = new DataGridViewTextBoxColumn();
            this.dataGridViewColumnScene15 = new DataGridViewTextBoxColumn();
            this.labelProgressScenes = new Label();
            this.progressBarScenes = new ProgressBar();
            this.buttonWriteScenes = new Button();
            this.buttonReadScenes = new Button();
            this.backgroundWorkerExecuteCommands = new BackgroundWorker();
            this.backgroundWorkerAddressing = new BackgroundWorker();
            this.backgroundWorkerChangeAddresses = new BackgroundWorker();
            this.backgroundWorkerReadGroups = new BackgroundWorker();
            this.backgroundWorkerWriteGroups = new BackgroundWorker();
            this.backgroundWorkerReadScenes = new BackgroundWorker();
            this.backgroundWorkerWriteScenes = new BackgroundWorker();
            this.tabControlControlGears.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxAddressType.SuspendLayout();
            this.groupBoxParameters.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.tabPageAddressing.SuspendLayout();
            this.tabControlAddressing.SuspendLayout();
            this.tabPageRandomAddressing.SuspendLayout();
            this.groupBoxRandomAddressingOptions.SuspendLayout();
            this.tabPageChangeAddresses.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewChangeAddress)).BeginInit();
            this.tabPageGroups.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewGroups)).BeginInit();
            this.tabPageScenes.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewScenes)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlControlGears
            // The page order is fixed: TabControlControlGears_SelectedIndexChanged takes index 2
            // for the groups and 3 for the scenes.
            // 
            this.tabControlControlGears.Controls.AddRange(new Control[] {
                this.tabPageCommands, this.tabPageAddressing, this.tabPageGroups, this.tabPageScenes });
            // Fixed bounds as in the other views: a docked tab control is never laid out under Mono and keeps its default size.
            this.tabControlControlGears.Bounds = new Rectangle(5, 0, 1195, 854);
            this.tabControlControlGears.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGears_SelectedIndexChanged);
            this.tabControlControlGears.Selecting += new TabControlCancelEventHandler(this.TabControlControlGears_Selecting);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.AddRange(new Control[] {
                this.groupBoxAddressType, this.groupBoxParameters, this.groupBoxControl, this.progressBar });
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // groupBoxAddressType
            // 
            this.groupBoxAddressType.Bounds = new Rectangle(11, 11, 570, 330);
            this.groupBoxAddressType.Controls.AddRange(new Control[] {
                this.radioButtonBroadcast, this.radioButtonUnaddressed, this.radioButtonGroupAddresses, this.textBoxGroupAddresses,
                this.radioButtonShortAddresses, this.textBoxShortAddresses, this.labelAddressInfo });
            this.radioButtonBroadcast.AutoSize = true;
            this.radioButtonBroadcast.Checked = true;
            this.radioButtonBroadcast.Location = new Point(20, 40);
            this.radioButtonBroadcast.CheckedChanged += new System.EventHandler(this.RadioButtonAddressType_CheckedChanged);
            this.radioButtonUnaddressed.AutoSize = true;
            this.radioButtonUnaddressed.Location = new Point(20, 85);
            this.radioButtonUnaddressed.CheckedChanged += new System.EventHandler(this.RadioButtonAddressType_CheckedChanged);
            this.radioButtonGroupAddresses.AutoSize = true;
            this.radioButtonGroupAddresses.Location = new Point(20, 130);
            this.radioButtonGroupAddresses.CheckedChanged += new System.EventHandler(this.RadioButtonAddressType_CheckedChanged);
            this.textBoxGroupAddresses.Bounds = new Rectangle(220, 128, 330, 29);
            this.radioButtonShortAddresses.AutoSize = true;
            this.radioButtonShortAddresses.Location = new Point(20, 175);
            this.radioButtonShortAddresses.CheckedChanged += new System.EventHandler(this.RadioButtonAddressType_CheckedChanged);
            this.textBoxShortAddresses.Bounds = new Rectangle(220, 173, 330, 29);
            this.labelAddressInfo.Bounds = new Rectangle(20, 220, 530, 95);
            // 
            // groupBoxParameters
            // 
            this.groupBoxParameters.Bounds = new Rectangle(11, 355, 570, 300);
            this.groupBoxParameters.Controls.AddRange(new Control[] {
                this.label7, this.comboBoxVariables, this.labelConfigureVariableValue, this.textBoxVariableValue, this.labelVariableValue,
                this.textBoxVariableValuePercent, this.labelVariableValuePercent, this.comboBoxSetValue, this.buttonWrite });
            this.label7.AutoSize = true;
            this.label7.Location = new Point(20, 48);
            this.label7.Text = "Variable:";
            this.comboBoxVariables.Bounds = new Rectangle(150, 45, 400, 32);
            this.comboBoxVariables.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVariables.MaxDropDownItems = 20;
            // The switches in ControlGears.WriteVariable.cs and .VariableSelection.cs work on the
            // index of these items (see VariablesControlGears).
            this.comboBoxVariables.Items.AddRange(new object[] {
                "Direct Arc Power Control", "Min Level", "Max Level", "Fade Rate", "Fade Time", "Extended Fade Time",
                "Power On Level", "System Failure Level" });
            for (int scene = 0; scene <= 15; scene++)
            {
                this.comboBoxVariables.Items.Add(string.Format("Scene {0}", scene));
            }
            for (int group = 0; group <= 15; group++)
            {
                this.comboBoxVariables.Items.Add(string.Format("Add to Group {0}", group));
            }
            for (int group = 0; group <= 15; group++)
            {
                this.comboBoxVariables.Items.Add(string.Format("Remove from Group {0}", group));
            }
            this.comboBoxVariables.Items.AddRange(new object[] {
                "Set DTR0", "Set DTR1", "Set DTR2", "Set Short Address", "Save Persistent Variables", "Reset",
                "Reset Memory Bank 0", "Colour Temperature Tc", "Identify Device" });
            this.comboBoxVariables.SelectedIndexChanged += new System.EventHandler(this.ComboBoxVariables_SelectedIndexChanged);
            this.labelConfigureVariableValue.AutoSize = true;
            this.labelConfigureVariableValue.Location = new Point(20, 103);
            this.textBoxVariableValue.Bounds = new Rectangle(150, 100, 110, 29);
            this.textBoxVariableValue.MaxLength = 3;
            this.textBoxVariableValue.TextChanged += new System.EventHandler(this.TextBoxVariableValue_TextChanged);
            this.labelVariableValue.AutoSize = true;
            this.labelVariableValue.Location = new Point(265, 103);
            this.textBoxVariableValuePercent.Bounds = new Rectangle(420, 100, 80, 29);
            this.labelVariableValuePercent.AutoSize = true;
            this.labelVariableValuePercent.Location = new Point(505, 103);
            this.comboBoxSetValue.Bounds = new Rectangle(150, 100, 400, 32);
            this.comboBoxSetValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSetValue.MaxDropDownItems = 20;
            this.comboBoxSetValue.Visible = false;
            this.buttonWrite.Bounds = new Rectangle(330, 220, 220, 60);
            this.buttonWrite.Click += new System.EventHandler(this.ButtonWriteVariableValue_Click);
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Bounds = new Rectangle(595, 11, 580, 644);
            this.groupBoxControl.Controls.AddRange(new Control[] {
                this.buttonRecallMinLevel, this.buttonRecallMaxLevel, this.buttonOff, this.buttonGoToLastActiveLevel,
                this.comboBoxScene, this.buttonGoToScene, this.buttonUp, this.buttonStepUp, this.buttonOnAndStepUp,
                this.buttonStepDownAndOff, this.buttonDown, this.buttonStepDown });
            this.buttonRecallMinLevel.Bounds = new Rectangle(20, 60, 130, 80);
            this.buttonRecallMinLevel.Text = "Recall Min Level";
            this.buttonRecallMinLevel.Click += new System.EventHandler(this.ButtonRecallMinLevel_Click);
            this.buttonRecallMaxLevel.Bounds = new Rectangle(155, 60, 130, 80);
            this.buttonRecallMaxLevel.Text = "Recall Max Level";
            this.buttonRecallMaxLevel.Click += new System.EventHandler(this.ButtonRecallMaxLevel_Click);
            this.buttonOff.Bounds = new Rectangle(20, 200, 265, 80);
            this.buttonOff.Text = "Off";
            this.buttonOff.Click += new System.EventHandler(this.ButtonOff_Click);
            this.buttonGoToLastActiveLevel.Bounds = new Rectangle(20, 340, 265, 80);
            this.buttonGoToLastActiveLevel.Text = "Go to Last Active Level";
            this.buttonGoToLastActiveLevel.Click += new System.EventHandler(this.ButtonGoToLastActiveLevel_Click);
            // The scene number is the item's index.
            this.comboBoxScene.Bounds = new Rectangle(20, 504, 130, 32);
            this.comboBoxScene.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxScene.MaxDropDownItems = 16;
            for (int scene = 0; scene <= 15; scene++)
            {
                this.comboBoxScene.Items.Add(string.Format("Scene {0}", scene));
            }
            this.buttonGoToScene.Bounds = new Rectangle(155, 480, 130, 80);
            this.buttonGoToScene.Text = "Go to Scene";
            this.buttonGoToScene.Click += new System.EventHandler(this.ButtonGoToScene_Click);
            this.buttonUp.Bounds = new Rectangle(295, 60, 130, 80);
            this.buttonUp.Text = "Up";
            this.buttonUp.Click += new System.EventHandler(this.ButtonUp_Click);
            this.buttonStepUp.Bounds = new Rectangle(430, 60, 130, 80);
            this.buttonStepUp.Text = "Step Up";
            this.buttonStepUp.Click += new System.EventHandler(this.ButtonStepUp_Click);
            this.buttonOnAndStepUp.Bounds = new Rectangle(295, 200, 265, 80);
            this.buttonOnAndStepUp.Text = "On and Step Up";
            this.buttonOnAndStepUp.Click += new System.EventHandler(this.ButtonOnAndStepUp_Click);
            this.buttonStepDownAndOff.Bounds = new Rectangle(295, 340, 265, 80);
            this.buttonStepDownAndOff.Text = "Step Down and Off";
            this.buttonStepDownAndOff.Click += new System.EventHandler(this.ButtonStepDownAndOff_Click);
            this.buttonDown.Bounds = new Rectangle(295, 480, 130, 80);
            this.buttonDown.Text = "Down";
            this.buttonDown.Click += new System.EventHandler(this.ButtonDown_Click);
            this.buttonStepDown.Bounds = new Rectangle(430, 480, 130, 80);
            this.buttonStepDown.Text = "Step Down";
            this.buttonStepDown.Click += new System.EventHandler(this.ButtonStepDown_Click);
            this.progressBar.Bounds = new Rectangle(11, 680, 1164, 31);
            this.progressBar.Visible = false;
            // 
            // tabPageAddressing
            // 
            this.tabPageAddressing.Controls.Add(this.tabControlAddressing);
            this.tabPageAddressing.UseVisualStyleBackColor = true;
            // Index 1 is the change addresses page (TabControlAddressing_SelectedIndexChanged).
            this.tabControlAddressing.Controls.AddRange(new Control[] { this.tabPageRandomAddressing, this.tabPageChangeAddresses });
            this.tabControlAddressing.Dock = DockStyle.Fill;
            this.tabControlAddressing.SelectedIndexChanged += new System.EventHandler(this.TabControlAddressing_SelectedIndexChanged);
            // 
            // tabPageRandomAddressing
            // 
            this.tabPageRandomAddressing.Controls.AddRange(new Control[] {
                this.labelInfoRandomAddressing, this.groupBoxRandomAddressingOptions, this.buttonStartRandomAddressing,
                this.labelProgressAddressing, this.progressBarAddressing });
            this.tabPageRandomAddressing.UseVisualStyleBackColor = true;
            this.labelInfoRandomAddressing.Bounds = new Rectangle(11, 11, 1140, 110);
            this.groupBoxRandomAddressingOptions.Bounds = new Rectangle(11, 130, 570, 210);
            this.groupBoxRandomAddressingOptions.Controls.AddRange(new Control[] {
                this.checkBoxCompleteNewInstallation, this.checkBoxOpticalFeedback, this.labelStartWithAddress, this.comboBoxStartWithAddress });
            this.checkBoxCompleteNewInstallation.AutoSize = true;
            this.checkBoxCompleteNewInstallation.Location = new Point(20, 45);
            this.checkBoxOpticalFeedback.AutoSize = true;
            this.checkBoxOpticalFeedback.Location = new Point(20, 95);
            this.labelStartWithAddress.AutoSize = true;
            this.labelStartWithAddress.Location = new Point(20, 153);
            // The start address is the item's index.
            this.comboBoxStartWithAddress.Bounds = new Rectangle(330, 150, 100, 32);
            this.comboBoxStartWithAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStartWithAddress.MaxDropDownItems = 16;
            for (int address = 0; address <= 63; address++)
            {
                this.comboBoxStartWithAddress.Items.Add(address.ToString());
            }
            this.buttonStartRandomAddressing.Bounds = new Rectangle(11, 360, 257, 60);
            this.buttonStartRandomAddressing.Click += new System.EventHandler(this.ButtonStartRandomAddressing_Click);
            this.labelProgressAddressing.Bounds = new Rectangle(11, 440, 1140, 30);
            this.progressBarAddressing.Bounds = new Rectangle(11, 475, 570, 31);
            this.progressBarAddressing.Style = ProgressBarStyle.Marquee;
            // 
            // tabPageChangeAddresses
            // 
            this.tabPageChangeAddresses.Controls.AddRange(new Control[] {
                this.labelInfoChangeAddresses, this.dataGridViewChangeAddress, this.labelOpticalSelectionFeedback,
                this.comboBoxOpticalSelectionFeedback, this.buttonStartChangeAddresses, this.labelProgressChangeAddresses,
                this.progressBarChangeAddresses });
            this.tabPageChangeAddresses.UseVisualStyleBackColor = true;
            this.labelInfoChangeAddresses.Bounds = new Rectangle(11, 11, 1140, 85);
            // Column 0 is the current address, column 1 the new one (read by index).
            this.dataGridViewChangeAddress.AllowUserToAddRows = false;
            this.dataGridViewChangeAddress.AllowUserToDeleteRows = false;
            this.dataGridViewChangeAddress.AllowUserToResizeRows = false;
            this.dataGridViewChangeAddress.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChangeAddress.Bounds = new Rectangle(11, 105, 570, 540);
            this.dataGridViewChangeAddress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewChangeAddress.Columns.AddRange(new DataGridViewColumn[] { this.ColumnAddress, this.ColumnNewAddress });
            this.dataGridViewChangeAddress.MultiSelect = false;
            this.dataGridViewChangeAddress.RowHeadersVisible = false;
            this.dataGridViewChangeAddress.RowEnter += new DataGridViewCellEventHandler(this.DataGridViewChangeAddress_RowEnter);
            this.dataGridViewChangeAddress.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridViewChangeAddress_CellBeginEdit);
            this.dataGridViewChangeAddress.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewChangeAddress_CellEndEdit);
            this.ColumnNewAddress.MaxInputLength = 3;
            this.labelOpticalSelectionFeedback.AutoSize = true;
            this.labelOpticalSelectionFeedback.Location = new Point(600, 105);
            // Index 0 is off; 1..3 are the cases of SetOpticalFeedbackControlGear.
            this.comboBoxOpticalSelectionFeedback.Bounds = new Rectangle(600, 140, 550, 32);
            this.comboBoxOpticalSelectionFeedback.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOpticalSelectionFeedback.Items.AddRange(new object[] {
                "Off", "All: Min Level, selected: Max Level", "All: Off, selected: Max Level", "All: Off, selected: Min Level" });
            this.buttonStartChangeAddresses.Bounds = new Rectangle(600, 200, 257, 60);
            this.buttonStartChangeAddresses.Text = "Start";
            this.buttonStartChangeAddresses.Click += new System.EventHandler(this.ButtonStartChangeAddresses_Click);
            this.labelProgressChangeAddresses.Bounds = new Rectangle(11, 655, 570, 30);
            this.progressBarChangeAddresses.Bounds = new Rectangle(11, 690, 570, 31);
            // 
            // tabPageGroups
            // Row index = short address, column index = group (DisplayGroup).
            // 
            this.tabPageGroups.Controls.AddRange(new Control[] {
                this.dataGridViewGroups, this.labelProgressGroups, this.progressBarGroups, this.buttonWriteGroups, this.buttonReadGroups });
            this.tabPageGroups.UseVisualStyleBackColor = true;
            this.dataGridViewGroups.Bounds = new Rectangle(11, 11, 1164, 700);
            this.dataGridViewGroups.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewColumnGroup00, this.dataGridViewColumnGroup01, this.dataGridViewColumnGroup02, this.dataGridViewColumnGroup03,
                this.dataGridViewColumnGroup04, this.dataGridViewColumnGroup05, this.dataGridViewColumnGroup06, this.dataGridViewColumnGroup07,
                this.dataGridViewColumnGroup08, this.dataGridViewColumnGroup09, this.dataGridViewColumnGroup10, this.dataGridViewColumnGroup11,
                this.dataGridViewColumnGroup12, this.dataGridViewColumnGroup13, this.dataGridViewColumnGroup14, this.dataGridViewColumnGroup15 });
            this.dataGridViewGroups.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridViewGroups_CellBeginEdit);
            this.dataGridViewGroups.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewGroups_CellEndEdit);
            this.dataGridViewGroups.CellMouseDown += new DataGridViewCellMouseEventHandler(this.DataGridViewGroups_CellMouseDown);
            this.labelProgressGroups.Bounds = new Rectangle(11, 722, 620, 30);
            this.progressBarGroups.Bounds = new Rectangle(11, 757, 620, 31);
            this.buttonWriteGroups.Bounds = new Rectangle(650, 728, 257, 60);
            this.buttonWriteGroups.Click += new System.EventHandler(this.ButtonWriteGroups_Click);
            this.buttonReadGroups.Bounds = new Rectangle(918, 728, 257, 60);
            this.buttonReadGroups.Click += new System.EventHandler(this.ButtonReadGroups_Click);
            // 
            // tabPageScenes
            // Row index = short address, column index = scene (DisplayScene).
            // 
            this.tabPageScenes.Controls.AddRange(new Control[] {
                this.dataGridViewScenes, this.labelProgressScenes, this.progressBarScenes, this.buttonWriteScenes, this.buttonReadScenes });
            this.tabPageScenes.UseVisualStyleBackColor = true;
            this.dataGridViewScenes.Bounds = new Rectangle(11, 11, 1164, 700);
            this.dataGridViewScenes.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewColumnScene00, this.dataGridViewColumnScene01, this.dataGridViewColumnScene02, this.dataGridViewColumnScene03,
                this.dataGridViewColumnScene04, this.dataGridViewColumnScene05, this.dataGriddataGridViewColumnScene06, this.dataGridViewColumnScene07,
                this.dataGridViewColumnScene08, this.dataGridViewColumnScene09, this.dataGridViewColumnScene10, this.dataGridViewColumnScene11,
                this.dataGridViewColumnScene12, this.dataGridViewColumnScene13, this.datdataGridViewColumnScene14, this.dataGridViewColumnScene15 });
            this.dataGridViewScenes.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridViewScenes_CellBeginEdit);
            this.dataGridViewScenes.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewScenes_CellEndEdit);
            this.dataGridViewScenes.CellMouseDown += new DataGridViewCellMouseEventHandler(this.DataGridViewScenes_CellMouseDown);
            this.labelProgressScenes.Bounds = new Rectangle(11, 722, 620, 30);
            this.progressBarScenes.Bounds = new Rectangle(11, 757, 620, 31);
            this.buttonWriteScenes.Bounds = new Rectangle(650, 728, 257, 60);
            this.buttonWriteScenes.Click += new System.EventHandler(this.ButtonWriteScenes_Click);
            this.buttonReadScenes.Bounds = new Rectangle(918, 728, 257, 60);
            this.buttonReadScenes.Click += new System.EventHandler(this.ButtonReadScenes_Click);
            // Both matrices: 64 fixed rows (added by InitializeLanguage), not sortable, 16 columns.
            foreach (DataGridView grid in new DataGridView[] { this.dataGridViewGroups, this.dataGridViewScenes })
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AllowUserToResizeRows = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                grid.MultiSelect = false;
                grid.RowHeadersWidth = 60;
                foreach (DataGridViewTextBoxColumn column in grid.Columns)
                {
                    column.HeaderText = string.Format("{0}{1}", (grid == this.dataGridViewGroups) ? "G" : "S", column.Index);
                    column.MaxInputLength = 3;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            // 
            // backgroundWorkers
            // 
            this.backgroundWorkerExecuteCommands.WorkerReportsProgress = true;
            this.backgroundWorkerExecuteCommands.WorkerSupportsCancellation = true;
            this.backgroundWorkerExecuteCommands.DoWork += new DoWorkEventHandler(this.BackgroundWorkerExecuteCommands_DoWork);
            this.backgroundWorkerExecuteCommands.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerExecuteCommands_ProgressChanged);
            this.backgroundWorkerExecuteCommands.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerExecuteCommands_RunWorkerCompleted);
            this.backgroundWorkerAddressing.WorkerSupportsCancellation = true;
            this.backgroundWorkerAddressing.DoWork += new DoWorkEventHandler(this.BackgroundWorkerAddressing_DoWork);
            this.backgroundWorkerAddressing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerAddressing_RunWorkerCompleted);
            this.backgroundWorkerChangeAddresses.WorkerReportsProgress = true;
            this.backgroundWorkerChangeAddresses.DoWork += new DoWorkEventHandler(this.BackgroundWorkerChangeAddresses_DoWork);
            this.backgroundWorkerChangeAddresses.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerChangeAddresses_ProgressChanged);
            this.backgroundWorkerChangeAddresses.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerChangeAddresses_RunWorkerCompleted);
            this.backgroundWorkerReadGroups.WorkerReportsProgress = true;
            this.backgroundWorkerReadGroups.WorkerSupportsCancellation = true;
            this.backgroundWorkerReadGroups.DoWork += new DoWorkEventHandler(this.BackgroundWorkerReadGroups_DoWork);
            this.backgroundWorkerReadGroups.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerReadGroups_ProgressChanged);
            this.backgroundWorkerReadGroups.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerReadGroups_RunWorkerCompleted);
            this.backgroundWorkerWriteGroups.WorkerReportsProgress = true;
            this.backgroundWorkerWriteGroups.WorkerSupportsCancellation = true;
            this.backgroundWorkerWriteGroups.DoWork += new DoWorkEventHandler(this.BackgroundWorkerWriteGroups_DoWork);
            this.backgroundWorkerWriteGroups.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerWriteGroups_ProgressChanged);
            this.backgroundWorkerWriteGroups.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteGroups_RunWorkerCompleted);
            this.backgroundWorkerReadScenes.WorkerReportsProgress = true;
            this.backgroundWorkerReadScenes.WorkerSupportsCancellation = true;
            this.backgroundWorkerReadScenes.DoWork += new DoWorkEventHandler(this.BackgroundWorkerReadScenes_DoWork);
            this.backgroundWorkerReadScenes.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerReadScenes_ProgressChanged);
            this.backgroundWorkerReadScenes.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerReadScenes_RunWorkerCompleted);
            this.backgroundWorkerWriteScenes.WorkerReportsProgress = true;
            this.backgroundWorkerWriteScenes.WorkerSupportsCancellation = true;
            this.backgroundWorkerWriteScenes.DoWork += new DoWorkEventHandler(this.BackgroundWorkerWriteScenes_DoWork);
            this.backgroundWorkerWriteScenes.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerWriteScenes_ProgressChanged);
            this.backgroundWorkerWriteScenes.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteScenes_RunWorkerCompleted);
            // 
            // ControlGears
            // Same design scale and size as the other panels of panelDetail.
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGears);
            this.Name = "ControlGears";
            this.Size = new Size(1200, 854);
            this.tabControlControlGears.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.groupBoxAddressType.ResumeLayout(false);
            this.groupBoxAddressType.PerformLayout();
            this.groupBoxParameters.ResumeLayout(false);
            this.groupBoxParameters.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.tabPageAddressing.ResumeLayout(false);
            this.tabControlAddressing.ResumeLayout(false);
            this.tabPageRandomAddressing.ResumeLayout(false);
            this.groupBoxRandomAddressingOptions.ResumeLayout(false);
            this.groupBoxRandomAddressingOptions.PerformLayout();
            this.tabPageChangeAddresses.ResumeLayout(false);
            this.tabPageChangeAddresses.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewChangeAddress)).EndInit();
            this.tabPageGroups.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewGroups)).EndInit();
            this.tabPageScenes.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewScenes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
