using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlControlGear = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.linkLabelGTIN = new System.Windows.Forms.LinkLabel();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelGTIN = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.buttonIdentifyDevice = new System.Windows.Forms.Button();
            this.buttonGoToLastActiveLevel = new System.Windows.Forms.Button();
            this.comboBoxScene = new System.Windows.Forms.ComboBox();
            this.buttonGoToScene = new System.Windows.Forms.Button();
            this.buttonOnAndStepUp = new System.Windows.Forms.Button();
            this.buttonStepDownAndOff = new System.Windows.Forms.Button();
            this.buttonRecallMinLevel = new System.Windows.Forms.Button();
            this.buttonRecallMaxLevel = new System.Windows.Forms.Button();
            this.buttonStepUp = new System.Windows.Forms.Button();
            this.buttonStepDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonOff = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxActualLevelPercent = new System.Windows.Forms.TextBox();
            this.textBoxFadeRunning = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxResetState = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLampFailure = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxControlGearFailure = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxActualLevel = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonWriteParameters = new System.Windows.Forms.Button();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.contextMenuStripParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageGroups = new System.Windows.Forms.TabPage();
            this.progressBarGroups = new System.Windows.Forms.ProgressBar();
            this.buttonWriteGroups = new System.Windows.Forms.Button();
            this.buttonReadGroups = new System.Windows.Forms.Button();
            this.dataGridViewGroups = new System.Windows.Forms.DataGridView();
            this.contextMenuStripGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageScenes = new System.Windows.Forms.TabPage();
            this.progressBarScenes = new System.Windows.Forms.ProgressBar();
            this.buttonWriteScenes = new System.Windows.Forms.Button();
            this.buttonReadScenes = new System.Windows.Forms.Button();
            this.dataGridViewScenes = new System.Windows.Forms.DataGridView();
            this.contextMenuStripScenes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadScene = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteScene = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageMemoryBanks = new System.Windows.Forms.TabPage();
            this.buttonResetMemoryBank = new System.Windows.Forms.Button();
            this.labelInfoLockableBytes = new System.Windows.Forms.Label();
            this.comboBoxMemoryBank = new System.Windows.Forms.ComboBox();
            this.progressBarMemoryBank = new System.Windows.Forms.ProgressBar();
            this.buttonWriteMemoryBank = new System.Windows.Forms.Button();
            this.buttonReadMemoryBank = new System.Windows.Forms.Button();
            this.dataGridViewMemoryBank = new System.Windows.Forms.DataGridView();
            this.contextMenuStripMemoryBankOffset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteParameters = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteGroups = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerReadScenes = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteScenes = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerReadMemoryBank = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteMemoryBank = new System.ComponentModel.BackgroundWorker();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlControlGear.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.contextMenuStripParameters.SuspendLayout();
            this.tabPageGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGroups)).BeginInit();
            this.contextMenuStripGroups.SuspendLayout();
            this.tabPageScenes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScenes)).BeginInit();
            this.contextMenuStripScenes.SuspendLayout();
            this.tabPageMemoryBanks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMemoryBank)).BeginInit();
            this.contextMenuStripMemoryBankOffset.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlGear
            // 
            this.tabControlControlGear.Controls.Add(this.tabPageCommands);
            this.tabControlControlGear.Controls.Add(this.tabPageParameters);
            this.tabControlControlGear.Controls.Add(this.tabPageGroups);
            this.tabControlControlGear.Controls.Add(this.tabPageScenes);
            this.tabControlControlGear.Controls.Add(this.tabPageMemoryBanks);
            this.tabControlControlGear.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGear.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGear.Name = "tabControlControlGear";
            this.tabControlControlGear.SelectedIndex = 0;
            this.tabControlControlGear.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGear.TabIndex = 2;
            this.tabControlControlGear.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGear_SelectedIndexChanged);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.linkLabelGTIN);
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelGTIN);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxControl);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new System.Drawing.Point(4, 33);
            this.tabPageCommands.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // linkLabelGTIN
            // 
            this.linkLabelGTIN.Location = new System.Drawing.Point(771, 20);
            this.linkLabelGTIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelGTIN.Name = "linkLabelGTIN";
            this.linkLabelGTIN.Size = new System.Drawing.Size(216, 28);
            this.linkLabelGTIN.TabIndex = 40;
            this.linkLabelGTIN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelGTIN_LinkClicked);
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TabIndex = 38;
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelGTIN
            // 
            this.labelGTIN.AutoSize = true;
            this.labelGTIN.Location = new System.Drawing.Point(705, 18);
            this.labelGTIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGTIN.Name = "labelGTIN";
            this.labelGTIN.Size = new System.Drawing.Size(65, 25);
            this.labelGTIN.TabIndex = 39;
            this.labelGTIN.Text = "GTIN:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 37;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(303, 25);
            this.labelDeviceType.TabIndex = 33;
            this.labelDeviceType.Text = "Control Gear (IEC 62386-102)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(913, 743);
            this.buttonRead.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(257, 55);
            this.buttonRead.TabIndex = 21;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.ButtonRead_Click);
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.buttonIdentifyDevice);
            this.groupBoxControl.Controls.Add(this.buttonGoToLastActiveLevel);
            this.groupBoxControl.Controls.Add(this.comboBoxScene);
            this.groupBoxControl.Controls.Add(this.buttonGoToScene);
            this.groupBoxControl.Controls.Add(this.buttonOnAndStepUp);
            this.groupBoxControl.Controls.Add(this.buttonStepDownAndOff);
            this.groupBoxControl.Controls.Add(this.buttonRecallMinLevel);
            this.groupBoxControl.Controls.Add(this.buttonRecallMaxLevel);
            this.groupBoxControl.Controls.Add(this.buttonStepUp);
            this.groupBoxControl.Controls.Add(this.buttonStepDown);
            this.groupBoxControl.Controls.Add(this.buttonUp);
            this.groupBoxControl.Controls.Add(this.buttonDown);
            this.groupBoxControl.Controls.Add(this.buttonOff);
            this.groupBoxControl.Location = new System.Drawing.Point(12, 287);
            this.groupBoxControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Size = new System.Drawing.Size(1159, 426);
            this.groupBoxControl.TabIndex = 5;
            this.groupBoxControl.TabStop = false;
            this.groupBoxControl.Text = "Control";
            // 
            // buttonIdentifyDevice
            // 
            this.buttonIdentifyDevice.Location = new System.Drawing.Point(199, 335);
            this.buttonIdentifyDevice.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonIdentifyDevice.Name = "buttonIdentifyDevice";
            this.buttonIdentifyDevice.Size = new System.Drawing.Size(359, 70);
            this.buttonIdentifyDevice.TabIndex = 25;
            this.buttonIdentifyDevice.Text = "Identify Device";
            this.buttonIdentifyDevice.UseVisualStyleBackColor = true;
            this.buttonIdentifyDevice.Click += new System.EventHandler(this.ButtonIdentifyDevice_Click);
            // 
            // buttonGoToLastActiveLevel
            // 
            this.buttonGoToLastActiveLevel.Location = new System.Drawing.Point(199, 110);
            this.buttonGoToLastActiveLevel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonGoToLastActiveLevel.Name = "buttonGoToLastActiveLevel";
            this.buttonGoToLastActiveLevel.Size = new System.Drawing.Size(359, 70);
            this.buttonGoToLastActiveLevel.TabIndex = 24;
            this.buttonGoToLastActiveLevel.Text = "Go to Last Active Level";
            this.buttonGoToLastActiveLevel.UseVisualStyleBackColor = true;
            this.buttonGoToLastActiveLevel.Click += new System.EventHandler(this.ButtonGoToLastActiveLevel_Click);
            // 
            // comboBoxScene
            // 
            this.comboBoxScene.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScene.FormattingEnabled = true;
            this.comboBoxScene.Items.AddRange(new object[] {
            "Scene 0",
            "Scene 1",
            "Scene 2",
            "Scene 3",
            "Scene 4",
            "Scene 5",
            "Scene 6",
            "Scene 7",
            "Scene 8",
            "Scene 9",
            "Scene 10",
            "Scene 11",
            "Scene 12",
            "Scene 13",
            "Scene 14",
            "Scene 15"});
            this.comboBoxScene.Location = new System.Drawing.Point(199, 275);
            this.comboBoxScene.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.comboBoxScene.Name = "comboBoxScene";
            this.comboBoxScene.Size = new System.Drawing.Size(170, 32);
            this.comboBoxScene.TabIndex = 23;
            // 
            // buttonGoToScene
            // 
            this.buttonGoToScene.Location = new System.Drawing.Point(382, 260);
            this.buttonGoToScene.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonGoToScene.Name = "buttonGoToScene";
            this.buttonGoToScene.Size = new System.Drawing.Size(176, 70);
            this.buttonGoToScene.TabIndex = 22;
            this.buttonGoToScene.Text = "Go to Scene";
            this.buttonGoToScene.UseVisualStyleBackColor = true;
            this.buttonGoToScene.Click += new System.EventHandler(this.ButtonGoToScene_Click);
            // 
            // buttonOnAndStepUp
            // 
            this.buttonOnAndStepUp.Location = new System.Drawing.Point(692, 110);
            this.buttonOnAndStepUp.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonOnAndStepUp.Name = "buttonOnAndStepUp";
            this.buttonOnAndStepUp.Size = new System.Drawing.Size(359, 70);
            this.buttonOnAndStepUp.TabIndex = 21;
            this.buttonOnAndStepUp.Text = "On and Step Up";
            this.buttonOnAndStepUp.UseVisualStyleBackColor = true;
            this.buttonOnAndStepUp.Click += new System.EventHandler(this.ButtonOnAndStepUp_Click);
            // 
            // buttonStepDownAndOff
            // 
            this.buttonStepDownAndOff.Location = new System.Drawing.Point(692, 185);
            this.buttonStepDownAndOff.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStepDownAndOff.Name = "buttonStepDownAndOff";
            this.buttonStepDownAndOff.Size = new System.Drawing.Size(359, 70);
            this.buttonStepDownAndOff.TabIndex = 20;
            this.buttonStepDownAndOff.Text = "Step Down and Off";
            this.buttonStepDownAndOff.UseVisualStyleBackColor = true;
            this.buttonStepDownAndOff.Click += new System.EventHandler(this.ButtonStepDownAndOff_Click);
            // 
            // buttonRecallMinLevel
            // 
            this.buttonRecallMinLevel.Location = new System.Drawing.Point(199, 35);
            this.buttonRecallMinLevel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRecallMinLevel.Name = "buttonRecallMinLevel";
            this.buttonRecallMinLevel.Size = new System.Drawing.Size(176, 70);
            this.buttonRecallMinLevel.TabIndex = 19;
            this.buttonRecallMinLevel.Text = "Recall Min Level";
            this.buttonRecallMinLevel.UseVisualStyleBackColor = true;
            this.buttonRecallMinLevel.Click += new System.EventHandler(this.ButtonRecallMinLevel_Click);
            // 
            // buttonRecallMaxLevel
            // 
            this.buttonRecallMaxLevel.Location = new System.Drawing.Point(382, 35);
            this.buttonRecallMaxLevel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRecallMaxLevel.Name = "buttonRecallMaxLevel";
            this.buttonRecallMaxLevel.Size = new System.Drawing.Size(176, 70);
            this.buttonRecallMaxLevel.TabIndex = 18;
            this.buttonRecallMaxLevel.Text = "Recall Max Level";
            this.buttonRecallMaxLevel.UseVisualStyleBackColor = true;
            this.buttonRecallMaxLevel.Click += new System.EventHandler(this.ButtonRecallMaxLevel_Click);
            // 
            // buttonStepUp
            // 
            this.buttonStepUp.Location = new System.Drawing.Point(875, 35);
            this.buttonStepUp.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStepUp.Name = "buttonStepUp";
            this.buttonStepUp.Size = new System.Drawing.Size(176, 70);
            this.buttonStepUp.TabIndex = 17;
            this.buttonStepUp.Text = "Step Up";
            this.buttonStepUp.UseVisualStyleBackColor = true;
            this.buttonStepUp.Click += new System.EventHandler(this.ButtonStepUp_Click);
            // 
            // buttonStepDown
            // 
            this.buttonStepDown.Location = new System.Drawing.Point(875, 260);
            this.buttonStepDown.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStepDown.Name = "buttonStepDown";
            this.buttonStepDown.Size = new System.Drawing.Size(176, 70);
            this.buttonStepDown.TabIndex = 16;
            this.buttonStepDown.Text = "Step Down";
            this.buttonStepDown.UseVisualStyleBackColor = true;
            this.buttonStepDown.Click += new System.EventHandler(this.ButtonStepDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(692, 35);
            this.buttonUp.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(176, 70);
            this.buttonUp.TabIndex = 15;
            this.buttonUp.Text = "Up";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.ButtonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(692, 260);
            this.buttonDown.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(176, 70);
            this.buttonDown.TabIndex = 14;
            this.buttonDown.Text = "Down";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.ButtonDown_Click);
            // 
            // buttonOff
            // 
            this.buttonOff.Location = new System.Drawing.Point(199, 185);
            this.buttonOff.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonOff.Name = "buttonOff";
            this.buttonOff.Size = new System.Drawing.Size(359, 70);
            this.buttonOff.TabIndex = 13;
            this.buttonOff.Text = "Off";
            this.buttonOff.UseVisualStyleBackColor = true;
            this.buttonOff.Click += new System.EventHandler(this.ButtonOff_Click);
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxActualLevelPercent);
            this.groupBoxStatus.Controls.Add(this.textBoxFadeRunning);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxResetState);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxLampFailure);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxControlGearFailure);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Controls.Add(this.textBoxActualLevel);
            this.groupBoxStatus.Controls.Add(this.label13);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 218);
            this.groupBoxStatus.TabIndex = 3;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxActualLevelPercent
            // 
            this.textBoxActualLevelPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxActualLevelPercent.Location = new System.Drawing.Point(683, 41);
            this.textBoxActualLevelPercent.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxActualLevelPercent.Name = "textBoxActualLevelPercent";
            this.textBoxActualLevelPercent.ReadOnly = true;
            this.textBoxActualLevelPercent.Size = new System.Drawing.Size(267, 39);
            this.textBoxActualLevelPercent.TabIndex = 37;
            this.textBoxActualLevelPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFadeRunning
            // 
            this.textBoxFadeRunning.Location = new System.Drawing.Point(990, 155);
            this.textBoxFadeRunning.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxFadeRunning.Name = "textBoxFadeRunning";
            this.textBoxFadeRunning.ReadOnly = true;
            this.textBoxFadeRunning.Size = new System.Drawing.Size(115, 29);
            this.textBoxFadeRunning.TabIndex = 36;
            this.textBoxFadeRunning.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 161);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "Fade Running:";
            // 
            // textBoxResetState
            // 
            this.textBoxResetState.Location = new System.Drawing.Point(990, 107);
            this.textBoxResetState.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxResetState.Name = "textBoxResetState";
            this.textBoxResetState.ReadOnly = true;
            this.textBoxResetState.Size = new System.Drawing.Size(115, 29);
            this.textBoxResetState.TabIndex = 34;
            this.textBoxResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 113);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "Reset State:";
            // 
            // textBoxLampFailure
            // 
            this.textBoxLampFailure.Location = new System.Drawing.Point(403, 155);
            this.textBoxLampFailure.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLampFailure.Name = "textBoxLampFailure";
            this.textBoxLampFailure.ReadOnly = true;
            this.textBoxLampFailure.Size = new System.Drawing.Size(115, 29);
            this.textBoxLampFailure.TabIndex = 32;
            this.textBoxLampFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 161);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Lamp Failure:";
            // 
            // textBoxControlGearFailure
            // 
            this.textBoxControlGearFailure.Location = new System.Drawing.Point(403, 107);
            this.textBoxControlGearFailure.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxControlGearFailure.Name = "textBoxControlGearFailure";
            this.textBoxControlGearFailure.ReadOnly = true;
            this.textBoxControlGearFailure.Size = new System.Drawing.Size(115, 29);
            this.textBoxControlGearFailure.TabIndex = 30;
            this.textBoxControlGearFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 113);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Control Gear Failure:";
            // 
            // textBoxActualLevel
            // 
            this.textBoxActualLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxActualLevel.Location = new System.Drawing.Point(403, 41);
            this.textBoxActualLevel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxActualLevel.Name = "textBoxActualLevel";
            this.textBoxActualLevel.ReadOnly = true;
            this.textBoxActualLevel.Size = new System.Drawing.Size(267, 39);
            this.textBoxActualLevel.TabIndex = 28;
            this.textBoxActualLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(37, 47);
            this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(191, 32);
            this.label13.TabIndex = 27;
            this.label13.Text = "Actual Level:";
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 767);
            this.progressBarParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(633, 31);
            this.progressBarParameters.TabIndex = 24;
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteParameters.TabIndex = 23;
            this.buttonWriteParameters.Text = "Write parameters";
            this.buttonWriteParameters.UseVisualStyleBackColor = true;
            this.buttonWriteParameters.Click += new System.EventHandler(this.ButtonWriteValues_Click);
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 22;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Click += new System.EventHandler(this.ButtonReadValues_Click);
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewParameters.TabIndex = 0;
            this.dataGridViewParameters.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewParameters_CellBeginEdit);
            this.dataGridViewParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewParameters_CellEndEdit);
            this.dataGridViewParameters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewParameters_CellMouseDown);
            // 
            // contextMenuStripParameters
            // 
            this.contextMenuStripParameters.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripParameters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReadParameter,
            this.toolStripMenuItemWriteParameter});
            this.contextMenuStripParameters.Name = "contextMenuStripParameters";
            this.contextMenuStripParameters.Size = new System.Drawing.Size(237, 76);
            this.contextMenuStripParameters.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripParameters_Opening);
            // 
            // toolStripMenuItemReadParameter
            // 
            this.toolStripMenuItemReadParameter.Name = "toolStripMenuItemReadParameter";
            this.toolStripMenuItemReadParameter.Size = new System.Drawing.Size(236, 36);
            this.toolStripMenuItemReadParameter.Text = "Read Parameter";
            this.toolStripMenuItemReadParameter.Click += new System.EventHandler(this.ToolStripMenuItemReadParameter_Click);
            // 
            // toolStripMenuItemWriteParameter
            // 
            this.toolStripMenuItemWriteParameter.Name = "toolStripMenuItemWriteParameter";
            this.toolStripMenuItemWriteParameter.Size = new System.Drawing.Size(236, 36);
            this.toolStripMenuItemWriteParameter.Text = "Write Parameter";
            this.toolStripMenuItemWriteParameter.Click += new System.EventHandler(this.ToolStripMenuItemWriteParameter_Click);
            // 
            // tabPageGroups
            // 
            this.tabPageGroups.Controls.Add(this.progressBarGroups);
            this.tabPageGroups.Controls.Add(this.buttonWriteGroups);
            this.tabPageGroups.Controls.Add(this.buttonReadGroups);
            this.tabPageGroups.Controls.Add(this.dataGridViewGroups);
            this.tabPageGroups.Location = new System.Drawing.Point(4, 33);
            this.tabPageGroups.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageGroups.Name = "tabPageGroups";
            this.tabPageGroups.Size = new System.Drawing.Size(1187, 817);
            this.tabPageGroups.TabIndex = 2;
            this.tabPageGroups.Text = "Groups";
            this.tabPageGroups.UseVisualStyleBackColor = true;
            // 
            // progressBarGroups
            // 
            this.progressBarGroups.Location = new System.Drawing.Point(11, 767);
            this.progressBarGroups.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarGroups.Name = "progressBarGroups";
            this.progressBarGroups.Size = new System.Drawing.Size(633, 31);
            this.progressBarGroups.TabIndex = 28;
            // 
            // buttonWriteGroups
            // 
            this.buttonWriteGroups.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteGroups.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteGroups.Name = "buttonWriteGroups";
            this.buttonWriteGroups.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteGroups.TabIndex = 27;
            this.buttonWriteGroups.Text = "Write groups";
            this.buttonWriteGroups.UseVisualStyleBackColor = true;
            this.buttonWriteGroups.Click += new System.EventHandler(this.ButtonWriteGroups_Click);
            // 
            // buttonReadGroups
            // 
            this.buttonReadGroups.Location = new System.Drawing.Point(914, 730);
            this.buttonReadGroups.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadGroups.Name = "buttonReadGroups";
            this.buttonReadGroups.Size = new System.Drawing.Size(257, 70);
            this.buttonReadGroups.TabIndex = 26;
            this.buttonReadGroups.Text = "Read groups";
            this.buttonReadGroups.UseVisualStyleBackColor = true;
            this.buttonReadGroups.Click += new System.EventHandler(this.ButtonReadGroups_Click);
            // 
            // dataGridViewGroups
            // 
            this.dataGridViewGroups.AllowUserToAddRows = false;
            this.dataGridViewGroups.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewGroups.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dataGridViewGroups.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewGroups.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewGroups.MultiSelect = false;
            this.dataGridViewGroups.Name = "dataGridViewGroups";
            this.dataGridViewGroups.RowHeadersWidth = 51;
            this.dataGridViewGroups.ContextMenuStrip = this.contextMenuStripGroups;
            this.dataGridViewGroups.RowTemplate.ContextMenuStrip = this.contextMenuStripGroups;
            this.dataGridViewGroups.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewGroups.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewGroups.ShowCellErrors = false;
            this.dataGridViewGroups.ShowCellToolTips = false;
            this.dataGridViewGroups.ShowRowErrors = false;
            this.dataGridViewGroups.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewGroups.TabIndex = 25;
            this.dataGridViewGroups.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewGroups_CellBeginEdit);
            this.dataGridViewGroups.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewGroups_CellMouseDown);
            this.dataGridViewGroups.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewGroups_CellValueChanged);
            // 
            // contextMenuStripGroups
            // 
            this.contextMenuStripGroups.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReadGroup,
            this.toolStripMenuItemWriteGroup});
            this.contextMenuStripGroups.Name = "contextMenuStripParameters";
            this.contextMenuStripGroups.Size = new System.Drawing.Size(200, 76);
            this.contextMenuStripGroups.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripGroups_Opening);
            // 
            // toolStripMenuItemReadGroup
            // 
            this.toolStripMenuItemReadGroup.Name = "toolStripMenuItemReadGroup";
            this.toolStripMenuItemReadGroup.Size = new System.Drawing.Size(199, 36);
            this.toolStripMenuItemReadGroup.Text = "Read Group";
            this.toolStripMenuItemReadGroup.Click += new System.EventHandler(this.ToolStripMenuItemReadGroup_Click);
            // 
            // toolStripMenuItemWriteGroup
            // 
            this.toolStripMenuItemWriteGroup.Name = "toolStripMenuItemWriteGroup";
            this.toolStripMenuItemWriteGroup.Size = new System.Drawing.Size(199, 36);
            this.toolStripMenuItemWriteGroup.Text = "Write Group";
            this.toolStripMenuItemWriteGroup.Click += new System.EventHandler(this.ToolStripMenuItemWriteGroup_Click);
            // 
            // tabPageScenes
            // 
            this.tabPageScenes.Controls.Add(this.progressBarScenes);
            this.tabPageScenes.Controls.Add(this.buttonWriteScenes);
            this.tabPageScenes.Controls.Add(this.buttonReadScenes);
            this.tabPageScenes.Controls.Add(this.dataGridViewScenes);
            this.tabPageScenes.Location = new System.Drawing.Point(4, 33);
            this.tabPageScenes.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageScenes.Name = "tabPageScenes";
            this.tabPageScenes.Size = new System.Drawing.Size(1187, 817);
            this.tabPageScenes.TabIndex = 3;
            this.tabPageScenes.Text = "Scenes";
            this.tabPageScenes.UseVisualStyleBackColor = true;
            // 
            // progressBarScenes
            // 
            this.progressBarScenes.Location = new System.Drawing.Point(11, 767);
            this.progressBarScenes.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarScenes.Name = "progressBarScenes";
            this.progressBarScenes.Size = new System.Drawing.Size(633, 31);
            this.progressBarScenes.TabIndex = 28;
            // 
            // buttonWriteScenes
            // 
            this.buttonWriteScenes.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteScenes.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteScenes.Name = "buttonWriteScenes";
            this.buttonWriteScenes.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteScenes.TabIndex = 27;
            this.buttonWriteScenes.Text = "Write scenes";
            this.buttonWriteScenes.UseVisualStyleBackColor = true;
            this.buttonWriteScenes.Click += new System.EventHandler(this.ButtonWriteScenes_Click);
            // 
            // buttonReadScenes
            // 
            this.buttonReadScenes.Location = new System.Drawing.Point(914, 730);
            this.buttonReadScenes.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadScenes.Name = "buttonReadScenes";
            this.buttonReadScenes.Size = new System.Drawing.Size(257, 70);
            this.buttonReadScenes.TabIndex = 26;
            this.buttonReadScenes.Text = "Read scenes";
            this.buttonReadScenes.UseVisualStyleBackColor = true;
            this.buttonReadScenes.Click += new System.EventHandler(this.ButtonReadScenes_Click);
            // 
            // dataGridViewScenes
            // 
            this.dataGridViewScenes.AllowUserToAddRows = false;
            this.dataGridViewScenes.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewScenes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewScenes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScenes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dataGridViewScenes.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewScenes.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewScenes.MultiSelect = false;
            this.dataGridViewScenes.Name = "dataGridViewScenes";
            this.dataGridViewScenes.RowHeadersWidth = 51;
            this.dataGridViewScenes.ContextMenuStrip = this.contextMenuStripScenes;
            this.dataGridViewScenes.RowTemplate.ContextMenuStrip = this.contextMenuStripScenes;
            this.dataGridViewScenes.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewScenes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewScenes.ShowCellErrors = false;
            this.dataGridViewScenes.ShowCellToolTips = false;
            this.dataGridViewScenes.ShowRowErrors = false;
            this.dataGridViewScenes.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewScenes.TabIndex = 25;
            this.dataGridViewScenes.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewScenes_CellBeginEdit);
            this.dataGridViewScenes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewScenes_CellEndEdit);
            this.dataGridViewScenes.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewScenes_CellMouseDown);
            // 
            // contextMenuStripScenes
            // 
            this.contextMenuStripScenes.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripScenes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReadScene,
            this.toolStripMenuItemWriteScene});
            this.contextMenuStripScenes.Name = "contextMenuStripParameters";
            this.contextMenuStripScenes.Size = new System.Drawing.Size(198, 76);
            this.contextMenuStripScenes.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripScenes_Opening);
            // 
            // toolStripMenuItemReadScene
            // 
            this.toolStripMenuItemReadScene.Name = "toolStripMenuItemReadScene";
            this.toolStripMenuItemReadScene.Size = new System.Drawing.Size(197, 36);
            this.toolStripMenuItemReadScene.Text = "Read Scene";
            this.toolStripMenuItemReadScene.Click += new System.EventHandler(this.ToolStripMenuItemReadScene_Click);
            // 
            // toolStripMenuItemWriteScene
            // 
            this.toolStripMenuItemWriteScene.Name = "toolStripMenuItemWriteScene";
            this.toolStripMenuItemWriteScene.Size = new System.Drawing.Size(197, 36);
            this.toolStripMenuItemWriteScene.Text = "Write Scene";
            this.toolStripMenuItemWriteScene.Click += new System.EventHandler(this.ToolStripMenuItemWriteScene_Click);
            // 
            // tabPageMemoryBanks
            // 
            this.tabPageMemoryBanks.Controls.Add(this.buttonResetMemoryBank);
            this.tabPageMemoryBanks.Controls.Add(this.labelInfoLockableBytes);
            this.tabPageMemoryBanks.Controls.Add(this.comboBoxMemoryBank);
            this.tabPageMemoryBanks.Controls.Add(this.progressBarMemoryBank);
            this.tabPageMemoryBanks.Controls.Add(this.buttonWriteMemoryBank);
            this.tabPageMemoryBanks.Controls.Add(this.buttonReadMemoryBank);
            this.tabPageMemoryBanks.Controls.Add(this.dataGridViewMemoryBank);
            this.tabPageMemoryBanks.Location = new System.Drawing.Point(4, 33);
            this.tabPageMemoryBanks.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageMemoryBanks.Name = "tabPageMemoryBanks";
            this.tabPageMemoryBanks.Size = new System.Drawing.Size(1187, 817);
            this.tabPageMemoryBanks.TabIndex = 4;
            this.tabPageMemoryBanks.Text = "Memory banks";
            this.tabPageMemoryBanks.UseVisualStyleBackColor = true;
            // 
            // buttonResetMemoryBank
            // 
            this.buttonResetMemoryBank.Location = new System.Drawing.Point(854, 11);
            this.buttonResetMemoryBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonResetMemoryBank.Name = "buttonResetMemoryBank";
            this.buttonResetMemoryBank.Size = new System.Drawing.Size(317, 41);
            this.buttonResetMemoryBank.TabIndex = 36;
            this.buttonResetMemoryBank.Text = "Reset memory bank";
            this.buttonResetMemoryBank.UseVisualStyleBackColor = true;
            this.buttonResetMemoryBank.Click += new System.EventHandler(this.ButtonResetMemoryBank_Click);
            // 
            // labelInfoLockableBytes
            // 
            this.labelInfoLockableBytes.AutoSize = true;
            this.labelInfoLockableBytes.Location = new System.Drawing.Point(11, 731);
            this.labelInfoLockableBytes.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelInfoLockableBytes.Name = "labelInfoLockableBytes";
            this.labelInfoLockableBytes.Size = new System.Drawing.Size(528, 25);
            this.labelInfoLockableBytes.TabIndex = 35;
            this.labelInfoLockableBytes.Text = "Lockable bytes: writeable if offset 2 has the value 85 (0x55).";
            // 
            // comboBoxMemoryBank
            // 
            this.comboBoxMemoryBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemoryBank.FormattingEnabled = true;
            this.comboBoxMemoryBank.Location = new System.Drawing.Point(11, 11);
            this.comboBoxMemoryBank.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.comboBoxMemoryBank.Name = "comboBoxMemoryBank";
            this.comboBoxMemoryBank.Size = new System.Drawing.Size(830, 32);
            this.comboBoxMemoryBank.TabIndex = 34;
            this.comboBoxMemoryBank.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMemoryBank_SelectedIndexChanged);
            // 
            // progressBarMemoryBank
            // 
            this.progressBarMemoryBank.Location = new System.Drawing.Point(11, 767);
            this.progressBarMemoryBank.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarMemoryBank.Name = "progressBarMemoryBank";
            this.progressBarMemoryBank.Size = new System.Drawing.Size(631, 31);
            this.progressBarMemoryBank.TabIndex = 28;
            // 
            // buttonWriteMemoryBank
            // 
            this.buttonWriteMemoryBank.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteMemoryBank.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteMemoryBank.Name = "buttonWriteMemoryBank";
            this.buttonWriteMemoryBank.Size = new System.Drawing.Size(255, 70);
            this.buttonWriteMemoryBank.TabIndex = 27;
            this.buttonWriteMemoryBank.Text = "Write memory bank";
            this.buttonWriteMemoryBank.UseVisualStyleBackColor = true;
            this.buttonWriteMemoryBank.Click += new System.EventHandler(this.ButtonWriteMemoryBank_Click);
            // 
            // buttonReadMemoryBank
            // 
            this.buttonReadMemoryBank.Location = new System.Drawing.Point(914, 730);
            this.buttonReadMemoryBank.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadMemoryBank.Name = "buttonReadMemoryBank";
            this.buttonReadMemoryBank.Size = new System.Drawing.Size(255, 70);
            this.buttonReadMemoryBank.TabIndex = 26;
            this.buttonReadMemoryBank.Text = "Read memory bank";
            this.buttonReadMemoryBank.UseVisualStyleBackColor = true;
            this.buttonReadMemoryBank.Click += new System.EventHandler(this.ButtonReadMemoryBank_Click);
            // 
            // dataGridViewMemoryBank
            // 
            this.dataGridViewMemoryBank.AllowUserToAddRows = false;
            this.dataGridViewMemoryBank.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewMemoryBank.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewMemoryBank.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMemoryBank.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColOffset,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9});
            this.dataGridViewMemoryBank.Location = new System.Drawing.Point(11, 61);
            this.dataGridViewMemoryBank.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewMemoryBank.MultiSelect = false;
            this.dataGridViewMemoryBank.Name = "dataGridViewMemoryBank";
            this.dataGridViewMemoryBank.RowHeadersWidth = 51;
            this.dataGridViewMemoryBank.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewMemoryBank.RowTemplate.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewMemoryBank.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMemoryBank.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMemoryBank.ShowCellErrors = false;
            this.dataGridViewMemoryBank.ShowCellToolTips = false;
            this.dataGridViewMemoryBank.ShowRowErrors = false;
            this.dataGridViewMemoryBank.Size = new System.Drawing.Size(1159, 659);
            this.dataGridViewMemoryBank.TabIndex = 25;
            this.dataGridViewMemoryBank.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewMemoryBank_CellBeginEdit);
            this.dataGridViewMemoryBank.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewMemoryBank_CellEndEdit);
            this.dataGridViewMemoryBank.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewMemoryBank_CellMouseDown);
            // 
            // contextMenuStripMemoryBankOffset
            // 
            this.contextMenuStripMemoryBankOffset.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripMemoryBankOffset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReadMemoryBankOffset,
            this.toolStripMenuItemWriteMemoryBankOffset});
            this.contextMenuStripMemoryBankOffset.Name = "contextMenuStripParameters";
            this.contextMenuStripMemoryBankOffset.Size = new System.Drawing.Size(193, 76);
            this.contextMenuStripMemoryBankOffset.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripMemoryBankOffset_Opening);
            // 
            // toolStripMenuItemReadMemoryBankOffset
            // 
            this.toolStripMenuItemReadMemoryBankOffset.Name = "toolStripMenuItemReadMemoryBankOffset";
            this.toolStripMenuItemReadMemoryBankOffset.Size = new System.Drawing.Size(192, 36);
            this.toolStripMenuItemReadMemoryBankOffset.Text = "Read Value";
            this.toolStripMenuItemReadMemoryBankOffset.Click += new System.EventHandler(this.ToolStripMenuItemReadMemoryBankOffset_Click);
            // 
            // toolStripMenuItemWriteMemoryBankOffset
            // 
            this.toolStripMenuItemWriteMemoryBankOffset.Name = "toolStripMenuItemWriteMemoryBankOffset";
            this.toolStripMenuItemWriteMemoryBankOffset.Size = new System.Drawing.Size(192, 36);
            this.toolStripMenuItemWriteMemoryBankOffset.Text = "Write Value";
            this.toolStripMenuItemWriteMemoryBankOffset.Click += new System.EventHandler(this.ToolStripMenuItemWriteMemoryBankOffset_Click);
            // 
            // backgroundWorkerReadParameters
            // 
            this.backgroundWorkerReadParameters.WorkerReportsProgress = true;
            this.backgroundWorkerReadParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadParameters_DoWork);
            this.backgroundWorkerReadParameters.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerReadParameters_ProgressChanged);
            this.backgroundWorkerReadParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadParameters_RunWorkerCompleted);
            // 
            // backgroundWorkerWriteParameters
            // 
            this.backgroundWorkerWriteParameters.WorkerReportsProgress = true;
            this.backgroundWorkerWriteParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerWriteParameters_DoWork);
            this.backgroundWorkerWriteParameters.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerWriteParameters_ProgressChanged);
            this.backgroundWorkerWriteParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteParameters_RunWorkerCompleted);
            // 
            // backgroundWorkerWriteGroups
            // 
            this.backgroundWorkerWriteGroups.WorkerReportsProgress = true;
            this.backgroundWorkerWriteGroups.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerWriteGroups_DoWork);
            this.backgroundWorkerWriteGroups.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerWriteGroups_ProgressChanged);
            this.backgroundWorkerWriteGroups.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteGroups_RunWorkerCompleted);
            // 
            // backgroundWorkerReadScenes
            // 
            this.backgroundWorkerReadScenes.WorkerReportsProgress = true;
            this.backgroundWorkerReadScenes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadScenes_DoWork);
            this.backgroundWorkerReadScenes.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerReadScenes_ProgressChanged);
            this.backgroundWorkerReadScenes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadScenes_RunWorkerCompleted);
            // 
            // backgroundWorkerWriteScenes
            // 
            this.backgroundWorkerWriteScenes.WorkerReportsProgress = true;
            this.backgroundWorkerWriteScenes.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerWriteScenes_DoWork);
            this.backgroundWorkerWriteScenes.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerWriteScenes_ProgressChanged);
            this.backgroundWorkerWriteScenes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteScenes_RunWorkerCompleted);
            // 
            // backgroundWorkerReadMemoryBank
            // 
            this.backgroundWorkerReadMemoryBank.WorkerReportsProgress = true;
            this.backgroundWorkerReadMemoryBank.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadMemoryBank_DoWork);
            this.backgroundWorkerReadMemoryBank.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerReadMemoryBank_ProgressChanged);
            this.backgroundWorkerReadMemoryBank.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadMemoryBank_RunWorkerCompleted);
            // 
            // backgroundWorkerWriteMemoryBank
            // 
            this.backgroundWorkerWriteMemoryBank.WorkerReportsProgress = true;
            this.backgroundWorkerWriteMemoryBank.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerWriteMemoryBank_DoWork);
            this.backgroundWorkerWriteMemoryBank.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerWriteMemoryBank_ProgressChanged);
            this.backgroundWorkerWriteMemoryBank.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteMemoryBank_RunWorkerCompleted);
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColName.FillWeight = 50F;
            this.ColName.HeaderText = "Name";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.FillWeight = 20F;
            this.ColValue.HeaderText = "Value";
            this.ColValue.MaxInputLength = 3;
            this.ColValue.MinimumWidth = 6;
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInfo
            // 
            this.ColInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInfo.FillWeight = 30F;
            this.ColInfo.HeaderText = "Info";
            this.ColInfo.MinimumWidth = 6;
            this.ColInfo.Name = "ColInfo";
            this.ColInfo.ReadOnly = true;
            this.ColInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 50F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 20F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Info";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 50F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 20F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Value";
            this.dataGridViewTextBoxColumn5.MaxInputLength = 3;
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.FillWeight = 30F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Info";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColOffset
            // 
            this.ColOffset.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColOffset.FillWeight = 10F;
            this.ColOffset.HeaderText = "Offset";
            this.ColOffset.MinimumWidth = 6;
            this.ColOffset.Name = "ColOffset";
            this.ColOffset.ReadOnly = true;
            this.ColOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn7.FillWeight = 50F;
            this.dataGridViewTextBoxColumn7.HeaderText = "Name";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn8.FillWeight = 12F;
            this.dataGridViewTextBoxColumn8.HeaderText = "Value (dec)";
            this.dataGridViewTextBoxColumn8.MaxInputLength = 3;
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.FillWeight = 12F;
            this.dataGridViewTextBoxColumn9.HeaderText = "Value (hex)";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlGear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGear);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGear";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGear_Load);
            this.tabControlControlGear.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.contextMenuStripParameters.ResumeLayout(false);
            this.tabPageGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGroups)).EndInit();
            this.contextMenuStripGroups.ResumeLayout(false);
            this.tabPageScenes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewScenes)).EndInit();
            this.contextMenuStripScenes.ResumeLayout(false);
            this.tabPageMemoryBanks.ResumeLayout(false);
            this.tabPageMemoryBanks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMemoryBank)).EndInit();
            this.contextMenuStripMemoryBankOffset.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
