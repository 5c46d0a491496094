namespace AldeLio.Controls
{
    partial class ControlGearDeviceType01
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlControlGearDT1 = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.buttonStartIdentification = new System.Windows.Forms.Button();
            this.buttonRest = new System.Windows.Forms.Button();
            this.buttonResetLampTime = new System.Windows.Forms.Button();
            this.buttonReLightResetInhibit = new System.Windows.Forms.Button();
            this.buttonInhibit = new System.Windows.Forms.Button();
            this.buttonResetDurationTestDoneFlag = new System.Windows.Forms.Button();
            this.buttonResetFunctionTestDoneFlag = new System.Windows.Forms.Button();
            this.buttonStartDurationTest = new System.Windows.Forms.Button();
            this.buttonStopTest = new System.Windows.Forms.Button();
            this.buttonStartFunctionTest = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxLampTotalOperationTime = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDurationTestResult = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxLampEmergencyTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBatteryCharge = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.buttonReadStatus = new System.Windows.Forms.Button();
            this.dataGridViewStatus = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonWriteParameters = new System.Windows.Forms.Button();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteParameters = new System.ComponentModel.BackgroundWorker();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlControlGearDT1.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatus)).BeginInit();
            this.contextMenuStripParameters.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT1
            // 
            this.tabControlControlGearDT1.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT1.Controls.Add(this.tabPageStatus);
            this.tabControlControlGearDT1.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT1.Location = new System.Drawing.Point(6, 0);
            this.tabControlControlGearDT1.Margin = new System.Windows.Forms.Padding(6);
            this.tabControlControlGearDT1.Name = "tabControlControlGearDT1";
            this.tabControlControlGearDT1.SelectedIndex = 0;
            this.tabControlControlGearDT1.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT1.TabIndex = 1;
            this.tabControlControlGearDT1.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGearDT1_SelectedIndexChanged);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxControl);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new System.Drawing.Point(4, 33);
            this.tabPageCommands.Margin = new System.Windows.Forms.Padding(6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new System.Windows.Forms.Padding(6);
            this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1079, 14);
            this.textBoxVersion.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(86, 29);
            this.textBoxVersion.TabIndex = 39;
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(996, 18);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 34;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(622, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Device for emergency lighting (Device Type 1 / IEC 62386-202)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(913, 742);
            this.buttonRead.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(257, 56);
            this.buttonRead.TabIndex = 22;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.ButtonRead_Click);
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.buttonStartIdentification);
            this.groupBoxControl.Controls.Add(this.buttonRest);
            this.groupBoxControl.Controls.Add(this.buttonResetLampTime);
            this.groupBoxControl.Controls.Add(this.buttonReLightResetInhibit);
            this.groupBoxControl.Controls.Add(this.buttonInhibit);
            this.groupBoxControl.Controls.Add(this.buttonResetDurationTestDoneFlag);
            this.groupBoxControl.Controls.Add(this.buttonResetFunctionTestDoneFlag);
            this.groupBoxControl.Controls.Add(this.buttonStartDurationTest);
            this.groupBoxControl.Controls.Add(this.buttonStopTest);
            this.groupBoxControl.Controls.Add(this.buttonStartFunctionTest);
            this.groupBoxControl.Location = new System.Drawing.Point(11, 218);
            this.groupBoxControl.Margin = new System.Windows.Forms.Padding(6);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxControl.Size = new System.Drawing.Size(1159, 424);
            this.groupBoxControl.TabIndex = 7;
            this.groupBoxControl.TabStop = false;
            this.groupBoxControl.Text = "Control";
            // 
            // buttonStartIdentification
            // 
            this.buttonStartIdentification.Location = new System.Drawing.Point(199, 335);
            this.buttonStartIdentification.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartIdentification.Name = "buttonStartIdentification";
            this.buttonStartIdentification.Size = new System.Drawing.Size(359, 70);
            this.buttonStartIdentification.TabIndex = 28;
            this.buttonStartIdentification.Text = "Start Identification";
            this.buttonStartIdentification.UseVisualStyleBackColor = true;
            this.buttonStartIdentification.Click += new System.EventHandler(this.ButtonStartIdentification_Click);
            // 
            // buttonRest
            // 
            this.buttonRest.Location = new System.Drawing.Point(692, 260);
            this.buttonRest.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRest.Name = "buttonRest";
            this.buttonRest.Size = new System.Drawing.Size(359, 70);
            this.buttonRest.TabIndex = 27;
            this.buttonRest.Text = "Rest";
            this.buttonRest.UseVisualStyleBackColor = true;
            this.buttonRest.Click += new System.EventHandler(this.ButtonRest_Click);
            // 
            // buttonResetLampTime
            // 
            this.buttonResetLampTime.Location = new System.Drawing.Point(199, 260);
            this.buttonResetLampTime.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonResetLampTime.Name = "buttonResetLampTime";
            this.buttonResetLampTime.Size = new System.Drawing.Size(359, 70);
            this.buttonResetLampTime.TabIndex = 26;
            this.buttonResetLampTime.Text = "Reset Lamp Time";
            this.buttonResetLampTime.UseVisualStyleBackColor = true;
            this.buttonResetLampTime.Click += new System.EventHandler(this.ButtonResetLampTime_Click);
            // 
            // buttonReLightResetInhibit
            // 
            this.buttonReLightResetInhibit.Location = new System.Drawing.Point(692, 185);
            this.buttonReLightResetInhibit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReLightResetInhibit.Name = "buttonReLightResetInhibit";
            this.buttonReLightResetInhibit.Size = new System.Drawing.Size(359, 70);
            this.buttonReLightResetInhibit.TabIndex = 25;
            this.buttonReLightResetInhibit.Text = "Re-Light / Reset Inhibit";
            this.buttonReLightResetInhibit.UseVisualStyleBackColor = true;
            this.buttonReLightResetInhibit.Click += new System.EventHandler(this.ButtonReLightResetInhibit_Click);
            // 
            // buttonInhibit
            // 
            this.buttonInhibit.Location = new System.Drawing.Point(199, 185);
            this.buttonInhibit.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonInhibit.Name = "buttonInhibit";
            this.buttonInhibit.Size = new System.Drawing.Size(359, 70);
            this.buttonInhibit.TabIndex = 24;
            this.buttonInhibit.Text = "Inhibit";
            this.buttonInhibit.UseVisualStyleBackColor = true;
            this.buttonInhibit.Click += new System.EventHandler(this.ButtonInhibit_Click);
            // 
            // buttonResetDurationTestDoneFlag
            // 
            this.buttonResetDurationTestDoneFlag.Location = new System.Drawing.Point(692, 110);
            this.buttonResetDurationTestDoneFlag.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonResetDurationTestDoneFlag.Name = "buttonResetDurationTestDoneFlag";
            this.buttonResetDurationTestDoneFlag.Size = new System.Drawing.Size(359, 70);
            this.buttonResetDurationTestDoneFlag.TabIndex = 23;
            this.buttonResetDurationTestDoneFlag.Text = "Reset Duration Test Done Flag";
            this.buttonResetDurationTestDoneFlag.UseVisualStyleBackColor = true;
            this.buttonResetDurationTestDoneFlag.Click += new System.EventHandler(this.ButtonResetDurationTestDoneFlag_Click);
            // 
            // buttonResetFunctionTestDoneFlag
            // 
            this.buttonResetFunctionTestDoneFlag.Location = new System.Drawing.Point(199, 110);
            this.buttonResetFunctionTestDoneFlag.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonResetFunctionTestDoneFlag.Name = "buttonResetFunctionTestDoneFlag";
            this.buttonResetFunctionTestDoneFlag.Size = new System.Drawing.Size(359, 70);
            this.buttonResetFunctionTestDoneFlag.TabIndex = 22;
            this.buttonResetFunctionTestDoneFlag.Text = "Reset Function Test Done Flag";
            this.buttonResetFunctionTestDoneFlag.UseVisualStyleBackColor = true;
            this.buttonResetFunctionTestDoneFlag.Click += new System.EventHandler(this.ButtonResetFunctionTestDoneFlag_Click);
            // 
            // buttonStartDurationTest
            // 
            this.buttonStartDurationTest.Location = new System.Drawing.Point(782, 35);
            this.buttonStartDurationTest.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartDurationTest.Name = "buttonStartDurationTest";
            this.buttonStartDurationTest.Size = new System.Drawing.Size(269, 70);
            this.buttonStartDurationTest.TabIndex = 21;
            this.buttonStartDurationTest.Text = "Start Duration Test";
            this.buttonStartDurationTest.UseVisualStyleBackColor = true;
            this.buttonStartDurationTest.Click += new System.EventHandler(this.ButtonStartDurationTest_Click);
            // 
            // buttonStopTest
            // 
            this.buttonStopTest.Location = new System.Drawing.Point(476, 35);
            this.buttonStopTest.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStopTest.Name = "buttonStopTest";
            this.buttonStopTest.Size = new System.Drawing.Size(298, 70);
            this.buttonStopTest.TabIndex = 20;
            this.buttonStopTest.Text = "Stop Test";
            this.buttonStopTest.UseVisualStyleBackColor = true;
            this.buttonStopTest.Click += new System.EventHandler(this.ButtonStopTest_Click);
            // 
            // buttonStartFunctionTest
            // 
            this.buttonStartFunctionTest.Location = new System.Drawing.Point(199, 35);
            this.buttonStartFunctionTest.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartFunctionTest.Name = "buttonStartFunctionTest";
            this.buttonStartFunctionTest.Size = new System.Drawing.Size(269, 70);
            this.buttonStartFunctionTest.TabIndex = 19;
            this.buttonStartFunctionTest.Text = "Start Function Test";
            this.buttonStartFunctionTest.UseVisualStyleBackColor = true;
            this.buttonStartFunctionTest.Click += new System.EventHandler(this.ButtonStartFunctionTest_Click);
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxLampTotalOperationTime);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxDurationTestResult);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxLampEmergencyTime);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxBatteryCharge);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 56);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 152);
            this.groupBoxStatus.TabIndex = 6;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxLampTotalOperationTime
            // 
            this.textBoxLampTotalOperationTime.Location = new System.Drawing.Point(990, 88);
            this.textBoxLampTotalOperationTime.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxLampTotalOperationTime.Name = "textBoxLampTotalOperationTime";
            this.textBoxLampTotalOperationTime.ReadOnly = true;
            this.textBoxLampTotalOperationTime.Size = new System.Drawing.Size(115, 29);
            this.textBoxLampTotalOperationTime.TabIndex = 36;
            this.textBoxLampTotalOperationTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 94);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(256, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "Lamp Total Operation Time:";
            // 
            // textBoxDurationTestResult
            // 
            this.textBoxDurationTestResult.Location = new System.Drawing.Point(990, 40);
            this.textBoxDurationTestResult.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxDurationTestResult.Name = "textBoxDurationTestResult";
            this.textBoxDurationTestResult.ReadOnly = true;
            this.textBoxDurationTestResult.Size = new System.Drawing.Size(115, 29);
            this.textBoxDurationTestResult.TabIndex = 34;
            this.textBoxDurationTestResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 46);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(194, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "Duration Test Result:";
            // 
            // textBoxLampEmergencyTime
            // 
            this.textBoxLampEmergencyTime.Location = new System.Drawing.Point(403, 88);
            this.textBoxLampEmergencyTime.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxLampEmergencyTime.Name = "textBoxLampEmergencyTime";
            this.textBoxLampEmergencyTime.ReadOnly = true;
            this.textBoxLampEmergencyTime.Size = new System.Drawing.Size(115, 29);
            this.textBoxLampEmergencyTime.TabIndex = 32;
            this.textBoxLampEmergencyTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 94);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Lamp Emergency Time:";
            // 
            // textBoxBatteryCharge
            // 
            this.textBoxBatteryCharge.Location = new System.Drawing.Point(403, 40);
            this.textBoxBatteryCharge.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxBatteryCharge.Name = "textBoxBatteryCharge";
            this.textBoxBatteryCharge.ReadOnly = true;
            this.textBoxBatteryCharge.Size = new System.Drawing.Size(115, 29);
            this.textBoxBatteryCharge.TabIndex = 30;
            this.textBoxBatteryCharge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 46);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Battery Charge:";
            // 
            // tabPageStatus
            // 
            this.tabPageStatus.Controls.Add(this.buttonReadStatus);
            this.tabPageStatus.Controls.Add(this.dataGridViewStatus);
            this.tabPageStatus.Location = new System.Drawing.Point(4, 33);
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatus.Size = new System.Drawing.Size(1187, 817);
            this.tabPageStatus.TabIndex = 2;
            this.tabPageStatus.Text = "Status";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // 
            // buttonReadStatus
            // 
            this.buttonReadStatus.Location = new System.Drawing.Point(914, 730);
            this.buttonReadStatus.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadStatus.Name = "buttonReadStatus";
            this.buttonReadStatus.Size = new System.Drawing.Size(257, 70);
            this.buttonReadStatus.TabIndex = 27;
            this.buttonReadStatus.Text = "Read status";
            this.buttonReadStatus.UseVisualStyleBackColor = true;
            this.buttonReadStatus.Click += new System.EventHandler(this.ButtonReadStatus_Click);
            // 
            // dataGridViewStatus
            // 
            this.dataGridViewStatus.AllowUserToAddRows = false;
            this.dataGridViewStatus.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewStatus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dataGridViewStatus.Location = new System.Drawing.Point(11, 10);
            this.dataGridViewStatus.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewStatus.MultiSelect = false;
            this.dataGridViewStatus.Name = "dataGridViewStatus";
            this.dataGridViewStatus.RowHeadersWidth = 51;
            this.dataGridViewStatus.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewStatus.RowTemplate.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewStatus.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewStatus.ShowCellErrors = false;
            this.dataGridViewStatus.ShowRowErrors = false;
            this.dataGridViewStatus.Size = new System.Drawing.Size(1159, 710);
            this.dataGridViewStatus.TabIndex = 26;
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
            this.dataGridViewTextBoxColumn2.MaxInputLength = 15;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Margin = new System.Windows.Forms.Padding(6);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new System.Windows.Forms.Padding(6);
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 766);
            this.progressBarParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(632, 32);
            this.progressBarParameters.TabIndex = 28;
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteParameters.TabIndex = 27;
            this.buttonWriteParameters.Text = "Write parameters";
            this.buttonWriteParameters.UseVisualStyleBackColor = true;
            this.buttonWriteParameters.Click += new System.EventHandler(this.ButtonWriteParameters_Click);
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Click += new System.EventHandler(this.ButtonReadParameters_Click);
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 10);
            this.dataGridViewParameters.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 710);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewParameters_CellBeginEdit);
            this.dataGridViewParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewParameters_CellEndEdit);
            this.dataGridViewParameters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewParameters_CellMouseDown);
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
            this.ColValue.MaxInputLength = 6;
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
            // ControlGearDeviceType01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT1);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ControlGearDeviceType01";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType01_Load);
            this.tabControlControlGearDT1.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatus)).EndInit();
            this.contextMenuStripParameters.ResumeLayout(false);
            this.tabPageParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControlControlGearDT1;
        private System.Windows.Forms.TabPage tabPageCommands;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.GroupBox groupBoxControl;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.TabPage tabPageParameters;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonStartDurationTest;
        private System.Windows.Forms.Button buttonStopTest;
        private System.Windows.Forms.Button buttonStartFunctionTest;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDurationTestResult;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxLampEmergencyTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBatteryCharge;
        private System.Windows.Forms.ProgressBar progressBarParameters;
        private System.Windows.Forms.Button buttonWriteParameters;
        private System.Windows.Forms.Button buttonReadParameters;
        private System.Windows.Forms.DataGridView dataGridViewParameters;
        private System.Windows.Forms.TextBox textBoxLampTotalOperationTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteParameters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripParameters;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReadParameter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWriteParameter;
        private System.Windows.Forms.Button buttonStartIdentification;
        private System.Windows.Forms.Button buttonRest;
        private System.Windows.Forms.Button buttonResetLampTime;
        private System.Windows.Forms.Button buttonReLightResetInhibit;
        private System.Windows.Forms.Button buttonInhibit;
        private System.Windows.Forms.Button buttonResetDurationTestDoneFlag;
        private System.Windows.Forms.Button buttonResetFunctionTestDoneFlag;
        private System.Windows.Forms.TabPage tabPageStatus;
        private System.Windows.Forms.Button buttonReadStatus;
        private System.Windows.Forms.DataGridView dataGridViewStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInfo;
    }
}
