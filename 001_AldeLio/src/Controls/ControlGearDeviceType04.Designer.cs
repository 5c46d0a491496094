namespace AldeLio.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AldeLio.Commands.Part102;
    using AldeLio.Commands.Part103;
    using AldeLio.Commands.Part205;
    using AldeLio.Model;
    using AldeLio.Properties;
    using AldeLio.Terminal;

    partial class ControlGearDeviceType04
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlControlGearDT4 = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxLinearDimmingCurveActive = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxTrailingEdgeModeRunning = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxLeadingEdgeModeRunning = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxLoadVoltageOutOfLimits = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxLoadCurrentOverload = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxSupplyFrequencyOutOfLimits = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxSupplyVoltageOutOfLimits = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxShutdownInvalidDimmingMethod = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxThermalOverload = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxOpenCircuitDetect = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxThermalShutdown = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxLoadOverCurrentShutdown = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxSupplyFrequency = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxDimmerTemperature = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLoadRating = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxRMSLoadCurrent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxRMSSupplyVoltage = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxRealLoadPower = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRMSLoadVoltage = new System.Windows.Forms.TextBox();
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
            this.tabControlControlGearDT4.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.contextMenuStripParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT4
            // 
            this.tabControlControlGearDT4.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT4.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT4.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT4.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGearDT4.Name = "tabControlControlGearDT4";
            this.tabControlControlGearDT4.SelectedIndex = 0;
            this.tabControlControlGearDT4.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT4.TabIndex = 1;
            this.tabControlControlGearDT4.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGearDT4_SelectedIndexChanged);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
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
            this.labelVersion.TabIndex = 35;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(579, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Device for dimming bulbs (Device Type 4 / IEC 62386-205)";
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
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxLinearDimmingCurveActive);
            this.groupBoxStatus.Controls.Add(this.label22);
            this.groupBoxStatus.Controls.Add(this.textBoxTrailingEdgeModeRunning);
            this.groupBoxStatus.Controls.Add(this.label19);
            this.groupBoxStatus.Controls.Add(this.textBoxLeadingEdgeModeRunning);
            this.groupBoxStatus.Controls.Add(this.label20);
            this.groupBoxStatus.Controls.Add(this.textBoxLoadVoltageOutOfLimits);
            this.groupBoxStatus.Controls.Add(this.label14);
            this.groupBoxStatus.Controls.Add(this.textBoxLoadCurrentOverload);
            this.groupBoxStatus.Controls.Add(this.label15);
            this.groupBoxStatus.Controls.Add(this.textBoxSupplyFrequencyOutOfLimits);
            this.groupBoxStatus.Controls.Add(this.label16);
            this.groupBoxStatus.Controls.Add(this.textBoxSupplyVoltageOutOfLimits);
            this.groupBoxStatus.Controls.Add(this.label17);
            this.groupBoxStatus.Controls.Add(this.textBoxShutdownInvalidDimmingMethod);
            this.groupBoxStatus.Controls.Add(this.label18);
            this.groupBoxStatus.Controls.Add(this.textBoxThermalOverload);
            this.groupBoxStatus.Controls.Add(this.label9);
            this.groupBoxStatus.Controls.Add(this.textBoxOpenCircuitDetect);
            this.groupBoxStatus.Controls.Add(this.label10);
            this.groupBoxStatus.Controls.Add(this.textBoxThermalShutdown);
            this.groupBoxStatus.Controls.Add(this.label11);
            this.groupBoxStatus.Controls.Add(this.textBoxLoadOverCurrentShutdown);
            this.groupBoxStatus.Controls.Add(this.label12);
            this.groupBoxStatus.Controls.Add(this.textBoxSupplyFrequency);
            this.groupBoxStatus.Controls.Add(this.label6);
            this.groupBoxStatus.Controls.Add(this.textBoxDimmerTemperature);
            this.groupBoxStatus.Controls.Add(this.label7);
            this.groupBoxStatus.Controls.Add(this.textBoxLoadRating);
            this.groupBoxStatus.Controls.Add(this.label8);
            this.groupBoxStatus.Controls.Add(this.textBoxRMSLoadCurrent);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxRMSSupplyVoltage);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxRealLoadPower);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxRMSLoadVoltage);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 571);
            this.groupBoxStatus.TabIndex = 6;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxLinearDimmingCurveActive
            // 
            this.textBoxLinearDimmingCurveActive.Location = new System.Drawing.Point(403, 521);
            this.textBoxLinearDimmingCurveActive.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLinearDimmingCurveActive.Name = "textBoxLinearDimmingCurveActive";
            this.textBoxLinearDimmingCurveActive.ReadOnly = true;
            this.textBoxLinearDimmingCurveActive.Size = new System.Drawing.Size(160, 29);
            this.textBoxLinearDimmingCurveActive.TabIndex = 70;
            this.textBoxLinearDimmingCurveActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(37, 527);
            this.label22.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(270, 25);
            this.label22.TabIndex = 69;
            this.label22.Text = "Linear Dimming Curve Active:";
            // 
            // textBoxTrailingEdgeModeRunning
            // 
            this.textBoxTrailingEdgeModeRunning.Location = new System.Drawing.Point(990, 473);
            this.textBoxTrailingEdgeModeRunning.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxTrailingEdgeModeRunning.Name = "textBoxTrailingEdgeModeRunning";
            this.textBoxTrailingEdgeModeRunning.ReadOnly = true;
            this.textBoxTrailingEdgeModeRunning.Size = new System.Drawing.Size(160, 29);
            this.textBoxTrailingEdgeModeRunning.TabIndex = 68;
            this.textBoxTrailingEdgeModeRunning.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(623, 479);
            this.label19.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(265, 25);
            this.label19.TabIndex = 67;
            this.label19.Text = "Trailing Edge Mode Running:";
            // 
            // textBoxLeadingEdgeModeRunning
            // 
            this.textBoxLeadingEdgeModeRunning.Location = new System.Drawing.Point(403, 473);
            this.textBoxLeadingEdgeModeRunning.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLeadingEdgeModeRunning.Name = "textBoxLeadingEdgeModeRunning";
            this.textBoxLeadingEdgeModeRunning.ReadOnly = true;
            this.textBoxLeadingEdgeModeRunning.Size = new System.Drawing.Size(160, 29);
            this.textBoxLeadingEdgeModeRunning.TabIndex = 66;
            this.textBoxLeadingEdgeModeRunning.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(37, 479);
            this.label20.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(271, 25);
            this.label20.TabIndex = 65;
            this.label20.Text = "Leading Edge Mode Running:";
            // 
            // textBoxLoadVoltageOutOfLimits
            // 
            this.textBoxLoadVoltageOutOfLimits.Location = new System.Drawing.Point(990, 377);
            this.textBoxLoadVoltageOutOfLimits.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLoadVoltageOutOfLimits.Name = "textBoxLoadVoltageOutOfLimits";
            this.textBoxLoadVoltageOutOfLimits.ReadOnly = true;
            this.textBoxLoadVoltageOutOfLimits.Size = new System.Drawing.Size(160, 29);
            this.textBoxLoadVoltageOutOfLimits.TabIndex = 62;
            this.textBoxLoadVoltageOutOfLimits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(623, 383);
            this.label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(252, 25);
            this.label14.TabIndex = 61;
            this.label14.Text = "Load Voltage Out Of Limits:";
            // 
            // textBoxLoadCurrentOverload
            // 
            this.textBoxLoadCurrentOverload.Location = new System.Drawing.Point(403, 425);
            this.textBoxLoadCurrentOverload.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLoadCurrentOverload.Name = "textBoxLoadCurrentOverload";
            this.textBoxLoadCurrentOverload.ReadOnly = true;
            this.textBoxLoadCurrentOverload.Size = new System.Drawing.Size(160, 29);
            this.textBoxLoadCurrentOverload.TabIndex = 60;
            this.textBoxLoadCurrentOverload.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(37, 431);
            this.label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(217, 25);
            this.label15.TabIndex = 59;
            this.label15.Text = "Load Current Overload:";
            // 
            // textBoxSupplyFrequencyOutOfLimits
            // 
            this.textBoxSupplyFrequencyOutOfLimits.Location = new System.Drawing.Point(403, 377);
            this.textBoxSupplyFrequencyOutOfLimits.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxSupplyFrequencyOutOfLimits.Name = "textBoxSupplyFrequencyOutOfLimits";
            this.textBoxSupplyFrequencyOutOfLimits.ReadOnly = true;
            this.textBoxSupplyFrequencyOutOfLimits.Size = new System.Drawing.Size(160, 29);
            this.textBoxSupplyFrequencyOutOfLimits.TabIndex = 58;
            this.textBoxSupplyFrequencyOutOfLimits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(37, 383);
            this.label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(295, 25);
            this.label16.TabIndex = 57;
            this.label16.Text = "Supply Frequency Out Of Limits:";
            // 
            // textBoxSupplyVoltageOutOfLimits
            // 
            this.textBoxSupplyVoltageOutOfLimits.Location = new System.Drawing.Point(990, 329);
            this.textBoxSupplyVoltageOutOfLimits.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxSupplyVoltageOutOfLimits.Name = "textBoxSupplyVoltageOutOfLimits";
            this.textBoxSupplyVoltageOutOfLimits.ReadOnly = true;
            this.textBoxSupplyVoltageOutOfLimits.Size = new System.Drawing.Size(160, 29);
            this.textBoxSupplyVoltageOutOfLimits.TabIndex = 56;
            this.textBoxSupplyVoltageOutOfLimits.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(623, 335);
            this.label17.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(269, 25);
            this.label17.TabIndex = 55;
            this.label17.Text = "Supply Voltage Out Of Limits:";
            // 
            // textBoxShutdownInvalidDimmingMethod
            // 
            this.textBoxShutdownInvalidDimmingMethod.Location = new System.Drawing.Point(403, 329);
            this.textBoxShutdownInvalidDimmingMethod.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxShutdownInvalidDimmingMethod.Name = "textBoxShutdownInvalidDimmingMethod";
            this.textBoxShutdownInvalidDimmingMethod.ReadOnly = true;
            this.textBoxShutdownInvalidDimmingMethod.Size = new System.Drawing.Size(160, 29);
            this.textBoxShutdownInvalidDimmingMethod.TabIndex = 54;
            this.textBoxShutdownInvalidDimmingMethod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(37, 335);
            this.label18.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(324, 25);
            this.label18.TabIndex = 53;
            this.label18.Text = "Shutdown, Invalid Dimming Method:";
            // 
            // textBoxThermalOverload
            // 
            this.textBoxThermalOverload.Location = new System.Drawing.Point(990, 281);
            this.textBoxThermalOverload.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxThermalOverload.Name = "textBoxThermalOverload";
            this.textBoxThermalOverload.ReadOnly = true;
            this.textBoxThermalOverload.Size = new System.Drawing.Size(160, 29);
            this.textBoxThermalOverload.TabIndex = 52;
            this.textBoxThermalOverload.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(623, 287);
            this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(175, 25);
            this.label9.TabIndex = 51;
            this.label9.Text = "Thermal Overload:";
            // 
            // textBoxOpenCircuitDetect
            // 
            this.textBoxOpenCircuitDetect.Location = new System.Drawing.Point(990, 233);
            this.textBoxOpenCircuitDetect.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxOpenCircuitDetect.Name = "textBoxOpenCircuitDetect";
            this.textBoxOpenCircuitDetect.ReadOnly = true;
            this.textBoxOpenCircuitDetect.Size = new System.Drawing.Size(160, 29);
            this.textBoxOpenCircuitDetect.TabIndex = 50;
            this.textBoxOpenCircuitDetect.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(623, 239);
            this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(281, 25);
            this.label10.TabIndex = 49;
            this.label10.Text = "Open Circuit (No Load) Detect:";
            // 
            // textBoxThermalShutdown
            // 
            this.textBoxThermalShutdown.Location = new System.Drawing.Point(403, 281);
            this.textBoxThermalShutdown.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxThermalShutdown.Name = "textBoxThermalShutdown";
            this.textBoxThermalShutdown.ReadOnly = true;
            this.textBoxThermalShutdown.Size = new System.Drawing.Size(160, 29);
            this.textBoxThermalShutdown.TabIndex = 48;
            this.textBoxThermalShutdown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(37, 287);
            this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(183, 25);
            this.label11.TabIndex = 47;
            this.label11.Text = "Thermal Shutdown:";
            // 
            // textBoxLoadOverCurrentShutdown
            // 
            this.textBoxLoadOverCurrentShutdown.Location = new System.Drawing.Point(403, 233);
            this.textBoxLoadOverCurrentShutdown.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLoadOverCurrentShutdown.Name = "textBoxLoadOverCurrentShutdown";
            this.textBoxLoadOverCurrentShutdown.ReadOnly = true;
            this.textBoxLoadOverCurrentShutdown.Size = new System.Drawing.Size(160, 29);
            this.textBoxLoadOverCurrentShutdown.TabIndex = 46;
            this.textBoxLoadOverCurrentShutdown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(37, 239);
            this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(275, 25);
            this.label12.TabIndex = 45;
            this.label12.Text = "Load Over-Current Shutdown:";
            // 
            // textBoxSupplyFrequency
            // 
            this.textBoxSupplyFrequency.Location = new System.Drawing.Point(990, 137);
            this.textBoxSupplyFrequency.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxSupplyFrequency.Name = "textBoxSupplyFrequency";
            this.textBoxSupplyFrequency.ReadOnly = true;
            this.textBoxSupplyFrequency.Size = new System.Drawing.Size(160, 29);
            this.textBoxSupplyFrequency.TabIndex = 42;
            this.textBoxSupplyFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(623, 143);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(177, 25);
            this.label6.TabIndex = 41;
            this.label6.Text = "Supply Frequency:";
            // 
            // textBoxDimmerTemperature
            // 
            this.textBoxDimmerTemperature.Location = new System.Drawing.Point(403, 185);
            this.textBoxDimmerTemperature.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxDimmerTemperature.Name = "textBoxDimmerTemperature";
            this.textBoxDimmerTemperature.ReadOnly = true;
            this.textBoxDimmerTemperature.Size = new System.Drawing.Size(160, 29);
            this.textBoxDimmerTemperature.TabIndex = 40;
            this.textBoxDimmerTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 191);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(202, 25);
            this.label7.TabIndex = 39;
            this.label7.Text = "Dimmer Temperature:";
            // 
            // textBoxLoadRating
            // 
            this.textBoxLoadRating.Location = new System.Drawing.Point(403, 137);
            this.textBoxLoadRating.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLoadRating.Name = "textBoxLoadRating";
            this.textBoxLoadRating.ReadOnly = true;
            this.textBoxLoadRating.Size = new System.Drawing.Size(160, 29);
            this.textBoxLoadRating.TabIndex = 38;
            this.textBoxLoadRating.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 143);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 25);
            this.label8.TabIndex = 37;
            this.label8.Text = "Load Rating:";
            // 
            // textBoxRMSLoadCurrent
            // 
            this.textBoxRMSLoadCurrent.Location = new System.Drawing.Point(990, 89);
            this.textBoxRMSLoadCurrent.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxRMSLoadCurrent.Name = "textBoxRMSLoadCurrent";
            this.textBoxRMSLoadCurrent.ReadOnly = true;
            this.textBoxRMSLoadCurrent.Size = new System.Drawing.Size(160, 29);
            this.textBoxRMSLoadCurrent.TabIndex = 36;
            this.textBoxRMSLoadCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 95);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(181, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "RMS Load Current:";
            // 
            // textBoxRMSSupplyVoltage
            // 
            this.textBoxRMSSupplyVoltage.Location = new System.Drawing.Point(990, 41);
            this.textBoxRMSSupplyVoltage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxRMSSupplyVoltage.Name = "textBoxRMSSupplyVoltage";
            this.textBoxRMSSupplyVoltage.ReadOnly = true;
            this.textBoxRMSSupplyVoltage.Size = new System.Drawing.Size(160, 29);
            this.textBoxRMSSupplyVoltage.TabIndex = 34;
            this.textBoxRMSSupplyVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(200, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "RMS Supply Voltage:";
            // 
            // textBoxRealLoadPower
            // 
            this.textBoxRealLoadPower.Location = new System.Drawing.Point(403, 89);
            this.textBoxRealLoadPower.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxRealLoadPower.Name = "textBoxRealLoadPower";
            this.textBoxRealLoadPower.ReadOnly = true;
            this.textBoxRealLoadPower.Size = new System.Drawing.Size(160, 29);
            this.textBoxRealLoadPower.TabIndex = 32;
            this.textBoxRealLoadPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 95);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Real Load Power:";
            // 
            // textBoxRMSLoadVoltage
            // 
            this.textBoxRMSLoadVoltage.Location = new System.Drawing.Point(403, 41);
            this.textBoxRMSLoadVoltage.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxRMSLoadVoltage.Name = "textBoxRMSLoadVoltage";
            this.textBoxRMSLoadVoltage.ReadOnly = true;
            this.textBoxRMSLoadVoltage.Size = new System.Drawing.Size(160, 29);
            this.textBoxRMSLoadVoltage.TabIndex = 30;
            this.textBoxRMSLoadVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "RMS Load Voltage:";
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
            // ControlGearDeviceType04
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT4);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType04";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType04_Load);
            this.tabControlControlGearDT4.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.contextMenuStripParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private TabControl tabControlControlGearDT4;
        private TabPage tabPageCommands;
        private Label labelDeviceType;
        private Button buttonRead;
        private GroupBox groupBoxStatus;
        private TextBox textBoxRMSLoadCurrent;
        private Label label3;
        private TextBox textBoxRMSSupplyVoltage;
        private Label label4;
        private TextBox textBoxRealLoadPower;
        private Label label2;
        private TextBox textBoxRMSLoadVoltage;
        private Label label1;
        private TabPage tabPageParameters;
        private ProgressBar progressBarParameters;
        private Button buttonWriteParameters;
        private Button buttonReadParameters;
        private DataGridView dataGridViewParameters;
        private Label labelVersion;
        private TextBox textBoxVersion;
        private TextBox textBoxThermalOverload;
        private Label label9;
        private TextBox textBoxOpenCircuitDetect;
        private Label label10;
        private TextBox textBoxThermalShutdown;
        private Label label11;
        private TextBox textBoxLoadOverCurrentShutdown;
        private Label label12;
        private TextBox textBoxSupplyFrequency;
        private Label label6;
        private TextBox textBoxDimmerTemperature;
        private Label label7;
        private TextBox textBoxLoadRating;
        private Label label8;
        private TextBox textBoxLoadVoltageOutOfLimits;
        private Label label14;
        private TextBox textBoxLoadCurrentOverload;
        private Label label15;
        private TextBox textBoxSupplyFrequencyOutOfLimits;
        private Label label16;
        private TextBox textBoxSupplyVoltageOutOfLimits;
        private Label label17;
        private TextBox textBoxShutdownInvalidDimmingMethod;
        private Label label18;
        private ContextMenuStrip contextMenuStripParameters;
        private ToolStripMenuItem toolStripMenuItemReadParameter;
        private ToolStripMenuItem toolStripMenuItemWriteParameter;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
        private TextBox textBoxTrailingEdgeModeRunning;
        private Label label19;
        private TextBox textBoxLeadingEdgeModeRunning;
        private Label label20;
        private TextBox textBoxLinearDimmingCurveActive;
        private Label label22;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColValue;
        private DataGridViewTextBoxColumn ColInfo;
    }
}
