namespace AldeLio.Controls
{
	partial class ControlGearDeviceType06
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabControlControlGearDT6 = new System.Windows.Forms.TabControl();
			this.tabPageCommands = new System.Windows.Forms.TabPage();
			this.textBoxVersion = new System.Windows.Forms.TextBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelDeviceType = new System.Windows.Forms.Label();
			this.buttonRead = new System.Windows.Forms.Button();
			this.groupBoxControl = new System.Windows.Forms.GroupBox();
			this.buttonEnableCurrentProtector = new System.Windows.Forms.Button();
			this.buttonDisableCurrentProtector = new System.Windows.Forms.Button();
			this.buttonReferenceSystemPower = new System.Windows.Forms.Button();
			this.groupBoxStatus = new System.Windows.Forms.GroupBox();
			this.textBoxPowerPulseOperationActive = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxAMOperationActive = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxOutputRegulatedByCurrent = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxPWMOperationActive = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxCurrentProtectionEnabled = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxRefereceMeasurementFailed = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxThermalOverload = new System.Windows.Forms.TextBox();
			this.labelThermalOverload = new System.Windows.Forms.Label();
			this.textBoxLoadIncrease = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxLoadDecrease = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxThermalShutdown = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxCurrentProtectionActive = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxOpenCircuit = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxShortCircuit = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageParameters = new System.Windows.Forms.TabPage();
			this.progressBarParameters = new System.Windows.Forms.ProgressBar();
			this.buttonWriteParameters = new System.Windows.Forms.Button();
			this.buttonReadParameters = new System.Windows.Forms.Button();
			this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
			this.contextMenuStripParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemReadParameter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemWriteParameter = new System.Windows.Forms.ToolStripMenuItem();
			this.backgroundWorkerWriteParameters = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
			this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabControlControlGearDT6.SuspendLayout();
			this.tabPageCommands.SuspendLayout();
			this.groupBoxControl.SuspendLayout();
			this.groupBoxStatus.SuspendLayout();
			this.tabPageParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
			this.contextMenuStripParameters.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlControlGearDT6
			// 
			this.tabControlControlGearDT6.Controls.Add(this.tabPageCommands);
			this.tabControlControlGearDT6.Controls.Add(this.tabPageParameters);
			this.tabControlControlGearDT6.Location = new System.Drawing.Point(5, 0);
			this.tabControlControlGearDT6.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.tabControlControlGearDT6.Name = "tabControlControlGearDT6";
			this.tabControlControlGearDT6.SelectedIndex = 0;
			this.tabControlControlGearDT6.Size = new System.Drawing.Size(1195, 854);
			this.tabControlControlGearDT6.TabIndex = 0;
			this.tabControlControlGearDT6.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGearDT6_SelectedIndexChanged);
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
			this.tabPageCommands.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.tabPageCommands.Name = "tabPageCommands";
			this.tabPageCommands.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
			this.tabPageCommands.TabIndex = 0;
			this.tabPageCommands.Text = "Commands";
			this.tabPageCommands.UseVisualStyleBackColor = true;
			// 
			// textBoxVersion
			// 
			this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
			this.textBoxVersion.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxVersion.MaxLength = 10;
			this.textBoxVersion.Name = "textBoxVersion";
			this.textBoxVersion.ReadOnly = true;
			this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
			this.textBoxVersion.TabIndex = 39;
			this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(995, 18);
			this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(85, 25);
			this.labelVersion.TabIndex = 33;
			this.labelVersion.Text = "Version:";
			// 
			// labelDeviceType
			// 
			this.labelDeviceType.AutoSize = true;
			this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
			this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelDeviceType.Name = "labelDeviceType";
			this.labelDeviceType.Size = new System.Drawing.Size(706, 25);
			this.labelDeviceType.TabIndex = 32;
			this.labelDeviceType.Text = "Device for light emitting diodes (LEDs) (Device Type 6 / IEC 62386-207)";
			// 
			// buttonRead
			// 
			this.buttonRead.Location = new System.Drawing.Point(913, 743);
			this.buttonRead.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new System.Drawing.Size(257, 55);
			this.buttonRead.TabIndex = 22;
			this.buttonRead.Text = "Read values";
			this.buttonRead.UseVisualStyleBackColor = true;
			this.buttonRead.Click += new System.EventHandler(this.ButtonRead_Click);
			// 
			// groupBoxControl
			// 
			this.groupBoxControl.Controls.Add(this.buttonEnableCurrentProtector);
			this.groupBoxControl.Controls.Add(this.buttonDisableCurrentProtector);
			this.groupBoxControl.Controls.Add(this.buttonReferenceSystemPower);
			this.groupBoxControl.Location = new System.Drawing.Point(11, 449);
			this.groupBoxControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.groupBoxControl.Name = "groupBoxControl";
			this.groupBoxControl.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.groupBoxControl.Size = new System.Drawing.Size(1159, 205);
			this.groupBoxControl.TabIndex = 7;
			this.groupBoxControl.TabStop = false;
			this.groupBoxControl.Text = "Control";
			// 
			// buttonEnableCurrentProtector
			// 
			this.buttonEnableCurrentProtector.Location = new System.Drawing.Point(692, 35);
			this.buttonEnableCurrentProtector.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.buttonEnableCurrentProtector.Name = "buttonEnableCurrentProtector";
			this.buttonEnableCurrentProtector.Size = new System.Drawing.Size(359, 70);
			this.buttonEnableCurrentProtector.TabIndex = 21;
			this.buttonEnableCurrentProtector.Text = "Enable Current Protector";
			this.buttonEnableCurrentProtector.UseVisualStyleBackColor = true;
			this.buttonEnableCurrentProtector.Click += new System.EventHandler(this.ButtonEnableCurrentProtector_Click);
			// 
			// buttonDisableCurrentProtector
			// 
			this.buttonDisableCurrentProtector.Location = new System.Drawing.Point(692, 110);
			this.buttonDisableCurrentProtector.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.buttonDisableCurrentProtector.Name = "buttonDisableCurrentProtector";
			this.buttonDisableCurrentProtector.Size = new System.Drawing.Size(359, 70);
			this.buttonDisableCurrentProtector.TabIndex = 20;
			this.buttonDisableCurrentProtector.Text = "Disable Current Protector";
			this.buttonDisableCurrentProtector.UseVisualStyleBackColor = true;
			this.buttonDisableCurrentProtector.Click += new System.EventHandler(this.ButtonDisableCurrentProtector_Click);
			// 
			// buttonReferenceSystemPower
			// 
			this.buttonReferenceSystemPower.Location = new System.Drawing.Point(199, 35);
			this.buttonReferenceSystemPower.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.buttonReferenceSystemPower.Name = "buttonReferenceSystemPower";
			this.buttonReferenceSystemPower.Size = new System.Drawing.Size(359, 70);
			this.buttonReferenceSystemPower.TabIndex = 19;
			this.buttonReferenceSystemPower.Text = "Reference System Power";
			this.buttonReferenceSystemPower.UseVisualStyleBackColor = true;
			this.buttonReferenceSystemPower.Click += new System.EventHandler(this.ButtonReferenceSystemPower_Click);
			// 
			// groupBoxStatus
			// 
			this.groupBoxStatus.Controls.Add(this.textBoxPowerPulseOperationActive);
			this.groupBoxStatus.Controls.Add(this.label9);
			this.groupBoxStatus.Controls.Add(this.textBoxAMOperationActive);
			this.groupBoxStatus.Controls.Add(this.label10);
			this.groupBoxStatus.Controls.Add(this.textBoxOutputRegulatedByCurrent);
			this.groupBoxStatus.Controls.Add(this.label11);
			this.groupBoxStatus.Controls.Add(this.textBoxPWMOperationActive);
			this.groupBoxStatus.Controls.Add(this.label12);
			this.groupBoxStatus.Controls.Add(this.textBoxCurrentProtectionEnabled);
			this.groupBoxStatus.Controls.Add(this.label6);
			this.groupBoxStatus.Controls.Add(this.textBoxRefereceMeasurementFailed);
			this.groupBoxStatus.Controls.Add(this.label5);
			this.groupBoxStatus.Controls.Add(this.textBoxThermalOverload);
			this.groupBoxStatus.Controls.Add(this.labelThermalOverload);
			this.groupBoxStatus.Controls.Add(this.textBoxLoadIncrease);
			this.groupBoxStatus.Controls.Add(this.label7);
			this.groupBoxStatus.Controls.Add(this.textBoxLoadDecrease);
			this.groupBoxStatus.Controls.Add(this.label8);
			this.groupBoxStatus.Controls.Add(this.textBoxThermalShutdown);
			this.groupBoxStatus.Controls.Add(this.label3);
			this.groupBoxStatus.Controls.Add(this.textBoxCurrentProtectionActive);
			this.groupBoxStatus.Controls.Add(this.label4);
			this.groupBoxStatus.Controls.Add(this.textBoxOpenCircuit);
			this.groupBoxStatus.Controls.Add(this.label2);
			this.groupBoxStatus.Controls.Add(this.textBoxShortCircuit);
			this.groupBoxStatus.Controls.Add(this.label1);
			this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
			this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.groupBoxStatus.Name = "groupBoxStatus";
			this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.groupBoxStatus.Size = new System.Drawing.Size(1159, 383);
			this.groupBoxStatus.TabIndex = 6;
			this.groupBoxStatus.TabStop = false;
			this.groupBoxStatus.Text = "Status";
			// 
			// textBoxPowerPulseOperationActive
			// 
			this.textBoxPowerPulseOperationActive.Location = new System.Drawing.Point(990, 281);
			this.textBoxPowerPulseOperationActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxPowerPulseOperationActive.Name = "textBoxPowerPulseOperationActive";
			this.textBoxPowerPulseOperationActive.ReadOnly = true;
			this.textBoxPowerPulseOperationActive.Size = new System.Drawing.Size(115, 29);
			this.textBoxPowerPulseOperationActive.TabIndex = 54;
			this.textBoxPowerPulseOperationActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(623, 287);
			this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(277, 25);
			this.label9.TabIndex = 53;
			this.label9.Text = "Power Pulse Operation Active:";
			// 
			// textBoxAMOperationActive
			// 
			this.textBoxAMOperationActive.Location = new System.Drawing.Point(990, 233);
			this.textBoxAMOperationActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxAMOperationActive.Name = "textBoxAMOperationActive";
			this.textBoxAMOperationActive.ReadOnly = true;
			this.textBoxAMOperationActive.Size = new System.Drawing.Size(115, 29);
			this.textBoxAMOperationActive.TabIndex = 52;
			this.textBoxAMOperationActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(623, 239);
			this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(199, 25);
			this.label10.TabIndex = 51;
			this.label10.Text = "AM Operation Active:";
			// 
			// textBoxOutputRegulatedByCurrent
			// 
			this.textBoxOutputRegulatedByCurrent.Location = new System.Drawing.Point(403, 281);
			this.textBoxOutputRegulatedByCurrent.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxOutputRegulatedByCurrent.Name = "textBoxOutputRegulatedByCurrent";
			this.textBoxOutputRegulatedByCurrent.ReadOnly = true;
			this.textBoxOutputRegulatedByCurrent.Size = new System.Drawing.Size(115, 29);
			this.textBoxOutputRegulatedByCurrent.TabIndex = 50;
			this.textBoxOutputRegulatedByCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(37, 287);
			this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(268, 25);
			this.label11.TabIndex = 49;
			this.label11.Text = "Output Regulated By Current:";
			// 
			// textBoxPWMOperationActive
			// 
			this.textBoxPWMOperationActive.Location = new System.Drawing.Point(403, 233);
			this.textBoxPWMOperationActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxPWMOperationActive.Name = "textBoxPWMOperationActive";
			this.textBoxPWMOperationActive.ReadOnly = true;
			this.textBoxPWMOperationActive.Size = new System.Drawing.Size(115, 29);
			this.textBoxPWMOperationActive.TabIndex = 48;
			this.textBoxPWMOperationActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(37, 239);
			this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(218, 25);
			this.label12.TabIndex = 47;
			this.label12.Text = "PWM Operation Active:";
			// 
			// textBoxCurrentProtectionEnabled
			// 
			this.textBoxCurrentProtectionEnabled.Location = new System.Drawing.Point(403, 329);
			this.textBoxCurrentProtectionEnabled.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxCurrentProtectionEnabled.Name = "textBoxCurrentProtectionEnabled";
			this.textBoxCurrentProtectionEnabled.ReadOnly = true;
			this.textBoxCurrentProtectionEnabled.Size = new System.Drawing.Size(115, 29);
			this.textBoxCurrentProtectionEnabled.TabIndex = 46;
			this.textBoxCurrentProtectionEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(37, 335);
			this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(252, 25);
			this.label6.TabIndex = 45;
			this.label6.Text = "Current Protection Enabled:";
			// 
			// textBoxRefereceMeasurementFailed
			// 
			this.textBoxRefereceMeasurementFailed.Location = new System.Drawing.Point(990, 185);
			this.textBoxRefereceMeasurementFailed.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxRefereceMeasurementFailed.Name = "textBoxRefereceMeasurementFailed";
			this.textBoxRefereceMeasurementFailed.ReadOnly = true;
			this.textBoxRefereceMeasurementFailed.Size = new System.Drawing.Size(115, 29);
			this.textBoxRefereceMeasurementFailed.TabIndex = 44;
			this.textBoxRefereceMeasurementFailed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(623, 191);
			this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(290, 25);
			this.label5.TabIndex = 43;
			this.label5.Text = "Reference Measurement Failed:";
			// 
			// textBoxThermalOverload
			// 
			this.textBoxThermalOverload.Location = new System.Drawing.Point(990, 137);
			this.textBoxThermalOverload.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxThermalOverload.Name = "textBoxThermalOverload";
			this.textBoxThermalOverload.ReadOnly = true;
			this.textBoxThermalOverload.Size = new System.Drawing.Size(115, 29);
			this.textBoxThermalOverload.TabIndex = 42;
			this.textBoxThermalOverload.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelThermalOverload
			// 
			this.labelThermalOverload.AutoSize = true;
			this.labelThermalOverload.Location = new System.Drawing.Point(623, 143);
			this.labelThermalOverload.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelThermalOverload.Name = "labelThermalOverload";
			this.labelThermalOverload.Size = new System.Drawing.Size(175, 25);
			this.labelThermalOverload.TabIndex = 41;
			this.labelThermalOverload.Text = "Thermal Overload:";
			// 
			// textBoxLoadIncrease
			// 
			this.textBoxLoadIncrease.Location = new System.Drawing.Point(403, 185);
			this.textBoxLoadIncrease.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxLoadIncrease.Name = "textBoxLoadIncrease";
			this.textBoxLoadIncrease.ReadOnly = true;
			this.textBoxLoadIncrease.Size = new System.Drawing.Size(115, 29);
			this.textBoxLoadIncrease.TabIndex = 40;
			this.textBoxLoadIncrease.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(37, 191);
			this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(142, 25);
			this.label7.TabIndex = 39;
			this.label7.Text = "Load Increase:";
			// 
			// textBoxLoadDecrease
			// 
			this.textBoxLoadDecrease.Location = new System.Drawing.Point(403, 137);
			this.textBoxLoadDecrease.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxLoadDecrease.Name = "textBoxLoadDecrease";
			this.textBoxLoadDecrease.ReadOnly = true;
			this.textBoxLoadDecrease.Size = new System.Drawing.Size(115, 29);
			this.textBoxLoadDecrease.TabIndex = 38;
			this.textBoxLoadDecrease.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(37, 143);
			this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(151, 25);
			this.label8.TabIndex = 37;
			this.label8.Text = "Load Decrease:";
			// 
			// textBoxThermalShutdown
			// 
			this.textBoxThermalShutdown.Location = new System.Drawing.Point(990, 89);
			this.textBoxThermalShutdown.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxThermalShutdown.Name = "textBoxThermalShutdown";
			this.textBoxThermalShutdown.ReadOnly = true;
			this.textBoxThermalShutdown.Size = new System.Drawing.Size(115, 29);
			this.textBoxThermalShutdown.TabIndex = 36;
			this.textBoxThermalShutdown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(623, 95);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(183, 25);
			this.label3.TabIndex = 35;
			this.label3.Text = "Thermal Shutdown:";
			// 
			// textBoxCurrentProtectionActive
			// 
			this.textBoxCurrentProtectionActive.Location = new System.Drawing.Point(990, 41);
			this.textBoxCurrentProtectionActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxCurrentProtectionActive.Name = "textBoxCurrentProtectionActive";
			this.textBoxCurrentProtectionActive.ReadOnly = true;
			this.textBoxCurrentProtectionActive.Size = new System.Drawing.Size(115, 29);
			this.textBoxCurrentProtectionActive.TabIndex = 34;
			this.textBoxCurrentProtectionActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(623, 47);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(234, 25);
			this.label4.TabIndex = 33;
			this.label4.Text = "Current Protection Active:";
			// 
			// textBoxOpenCircuit
			// 
			this.textBoxOpenCircuit.Location = new System.Drawing.Point(403, 89);
			this.textBoxOpenCircuit.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxOpenCircuit.Name = "textBoxOpenCircuit";
			this.textBoxOpenCircuit.ReadOnly = true;
			this.textBoxOpenCircuit.Size = new System.Drawing.Size(115, 29);
			this.textBoxOpenCircuit.TabIndex = 32;
			this.textBoxOpenCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(37, 95);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(127, 25);
			this.label2.TabIndex = 31;
			this.label2.Text = "Open Circuit:";
			// 
			// textBoxShortCircuit
			// 
			this.textBoxShortCircuit.Location = new System.Drawing.Point(403, 41);
			this.textBoxShortCircuit.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.textBoxShortCircuit.Name = "textBoxShortCircuit";
			this.textBoxShortCircuit.ReadOnly = true;
			this.textBoxShortCircuit.Size = new System.Drawing.Size(115, 29);
			this.textBoxShortCircuit.TabIndex = 30;
			this.textBoxShortCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(37, 47);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(125, 25);
			this.label1.TabIndex = 29;
			this.label1.Text = "Short Circuit:";
			// 
			// tabPageParameters
			// 
			this.tabPageParameters.Controls.Add(this.progressBarParameters);
			this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
			this.tabPageParameters.Controls.Add(this.buttonReadParameters);
			this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
			this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
			this.tabPageParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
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
			this.dataGridViewParameters.TabIndex = 25;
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
			// backgroundWorkerWriteParameters
			// 
			this.backgroundWorkerWriteParameters.WorkerReportsProgress = true;
			this.backgroundWorkerWriteParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerWriteParameters_DoWork);
			this.backgroundWorkerWriteParameters.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerWriteParameters_ProgressChanged);
			this.backgroundWorkerWriteParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerWriteParameters_RunWorkerCompleted);
			// 
			// backgroundWorkerReadParameters
			// 
			this.backgroundWorkerReadParameters.WorkerReportsProgress = true;
			this.backgroundWorkerReadParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadParameters_DoWork);
			this.backgroundWorkerReadParameters.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerReadParameters_ProgressChanged);
			this.backgroundWorkerReadParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadParameters_RunWorkerCompleted);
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
			// ControlGearDeviceType06
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControlControlGearDT6);
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.Name = "ControlGearDeviceType06";
			this.Size = new System.Drawing.Size(1200, 854);
			this.Load += new System.EventHandler(this.ControlGearDeviceType06_Load);
			this.tabControlControlGearDT6.ResumeLayout(false);
			this.tabPageCommands.ResumeLayout(false);
			this.tabPageCommands.PerformLayout();
			this.groupBoxControl.ResumeLayout(false);
			this.groupBoxStatus.ResumeLayout(false);
			this.groupBoxStatus.PerformLayout();
			this.tabPageParameters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
			this.contextMenuStripParameters.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControlControlGearDT6;
		private System.Windows.Forms.TabPage tabPageCommands;
		private System.Windows.Forms.TabPage tabPageParameters;
		private System.Windows.Forms.GroupBox groupBoxControl;
		private System.Windows.Forms.Button buttonEnableCurrentProtector;
		private System.Windows.Forms.Button buttonDisableCurrentProtector;
		private System.Windows.Forms.Button buttonReferenceSystemPower;
		private System.Windows.Forms.GroupBox groupBoxStatus;
		private System.Windows.Forms.TextBox textBoxThermalShutdown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCurrentProtectionActive;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxOpenCircuit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxShortCircuit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonRead;
		private System.Windows.Forms.TextBox textBoxRefereceMeasurementFailed;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxThermalOverload;
		private System.Windows.Forms.Label labelThermalOverload;
		private System.Windows.Forms.TextBox textBoxLoadIncrease;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxLoadDecrease;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ProgressBar progressBarParameters;
		private System.Windows.Forms.Button buttonWriteParameters;
		private System.Windows.Forms.Button buttonReadParameters;
		private System.Windows.Forms.DataGridView dataGridViewParameters;
		private System.Windows.Forms.TextBox textBoxCurrentProtectionEnabled;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelDeviceType;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripParameters;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReadParameter;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWriteParameter;
		private System.ComponentModel.BackgroundWorker backgroundWorkerWriteParameters;
		private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
		private System.Windows.Forms.TextBox textBoxPowerPulseOperationActive;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxAMOperationActive;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxOutputRegulatedByCurrent;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxPWMOperationActive;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.TextBox textBoxVersion;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColInfo;
	}
}
