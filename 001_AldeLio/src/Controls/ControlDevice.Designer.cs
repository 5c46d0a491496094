namespace AldeLio.Controls {
    partial class ControlDevice {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlControlDevice = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.linkLabelGTIN = new System.Windows.Forms.LinkLabel();
            this.labelGTIN = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.checkBoxIdentifyDevice = new System.Windows.Forms.CheckBox();
            this.buttonStopQuiescentMode = new System.Windows.Forms.Button();
            this.buttonStartQuiescentMode = new System.Windows.Forms.Button();
            this.groupBoxParameters = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxApplicationController = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.labelVariableValue = new System.Windows.Forms.Label();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.textBoxOperationModeHex = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxPowerCycleNotification = new System.Windows.Forms.CheckBox();
            this.textBoxOperationMode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.textBoxResetState = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPowerCycleSeen = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxQuiescentMode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxInputDeviceError = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.timerIdentifyDevice = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerReadMemoryBank = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteMemoryBank = new System.ComponentModel.BackgroundWorker();
            this.ColOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlControlDevice.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.groupBoxParameters.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageMemoryBanks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMemoryBank)).BeginInit();
            this.contextMenuStripMemoryBankOffset.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlDevice
            // 
            this.tabControlControlDevice.Controls.Add(this.tabPageCommands);
            this.tabControlControlDevice.Controls.Add(this.tabPageMemoryBanks);
            this.tabControlControlDevice.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlDevice.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlDevice.Name = "tabControlControlDevice";
            this.tabControlControlDevice.SelectedIndex = 0;
            this.tabControlControlDevice.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlDevice.TabIndex = 1;
            this.tabControlControlDevice.SelectedIndexChanged += new System.EventHandler(this.TabControlControlDevice_SelectedIndexChanged);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.linkLabelGTIN);
            this.tabPageCommands.Controls.Add(this.labelGTIN);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxControl);
            this.tabPageCommands.Controls.Add(this.groupBoxParameters);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new System.Drawing.Point(4, 33);
            this.tabPageCommands.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            this.tabPageCommands.Leave += new System.EventHandler(this.TabPageCommands_Leave);
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TabIndex = 43;
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // linkLabelGTIN
            // 
            this.linkLabelGTIN.Location = new System.Drawing.Point(771, 20);
            this.linkLabelGTIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabelGTIN.Name = "linkLabelGTIN";
            this.linkLabelGTIN.Size = new System.Drawing.Size(216, 28);
            this.linkLabelGTIN.TabIndex = 42;
            this.linkLabelGTIN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelGTIN_LinkClicked);
            // 
            // labelGTIN
            // 
            this.labelGTIN.AutoSize = true;
            this.labelGTIN.Location = new System.Drawing.Point(705, 18);
            this.labelGTIN.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGTIN.Name = "labelGTIN";
            this.labelGTIN.Size = new System.Drawing.Size(65, 25);
            this.labelGTIN.TabIndex = 41;
            this.labelGTIN.Text = "GTIN:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 36;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(322, 25);
            this.labelDeviceType.TabIndex = 34;
            this.labelDeviceType.Text = "Control Device (IEC 62386-103)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(913, 743);
            this.buttonRead.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(257, 55);
            this.buttonRead.TabIndex = 20;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.ButtonRead_Click);
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.checkBoxIdentifyDevice);
            this.groupBoxControl.Controls.Add(this.buttonStopQuiescentMode);
            this.groupBoxControl.Controls.Add(this.buttonStartQuiescentMode);
            this.groupBoxControl.Location = new System.Drawing.Point(11, 418);
            this.groupBoxControl.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxControl.Size = new System.Drawing.Size(1159, 205);
            this.groupBoxControl.TabIndex = 5;
            this.groupBoxControl.TabStop = false;
            this.groupBoxControl.Text = "Control";
            // 
            // checkBoxIdentifyDevice
            // 
            this.checkBoxIdentifyDevice.AutoSize = true;
            this.checkBoxIdentifyDevice.Location = new System.Drawing.Point(199, 55);
            this.checkBoxIdentifyDevice.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxIdentifyDevice.Name = "checkBoxIdentifyDevice";
            this.checkBoxIdentifyDevice.Size = new System.Drawing.Size(303, 29);
            this.checkBoxIdentifyDevice.TabIndex = 12;
            this.checkBoxIdentifyDevice.Text = "Identify Device (send all 8 sec)";
            this.checkBoxIdentifyDevice.UseVisualStyleBackColor = true;
            this.checkBoxIdentifyDevice.CheckedChanged += new System.EventHandler(this.CheckBoxIdentifyDevice_CheckedChanged);
            // 
            // buttonStopQuiescentMode
            // 
            this.buttonStopQuiescentMode.Location = new System.Drawing.Point(692, 110);
            this.buttonStopQuiescentMode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStopQuiescentMode.Name = "buttonStopQuiescentMode";
            this.buttonStopQuiescentMode.Size = new System.Drawing.Size(359, 70);
            this.buttonStopQuiescentMode.TabIndex = 11;
            this.buttonStopQuiescentMode.Text = "Stop Quiescent Mode";
            this.buttonStopQuiescentMode.UseVisualStyleBackColor = true;
            this.buttonStopQuiescentMode.Click += new System.EventHandler(this.ButtonStopQuiescentMode_Click);
            // 
            // buttonStartQuiescentMode
            // 
            this.buttonStartQuiescentMode.Location = new System.Drawing.Point(692, 35);
            this.buttonStartQuiescentMode.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonStartQuiescentMode.Name = "buttonStartQuiescentMode";
            this.buttonStartQuiescentMode.Size = new System.Drawing.Size(359, 70);
            this.buttonStartQuiescentMode.TabIndex = 10;
            this.buttonStartQuiescentMode.Text = "Start Quiescent Mode";
            this.buttonStartQuiescentMode.UseVisualStyleBackColor = true;
            this.buttonStartQuiescentMode.Click += new System.EventHandler(this.ButtonStartQuiescentMode_Click);
            // 
            // groupBoxParameters
            // 
            this.groupBoxParameters.Controls.Add(this.label8);
            this.groupBoxParameters.Controls.Add(this.checkBoxApplicationController);
            this.groupBoxParameters.Controls.Add(this.label7);
            this.groupBoxParameters.Controls.Add(this.labelVariableValue);
            this.groupBoxParameters.Controls.Add(this.buttonWrite);
            this.groupBoxParameters.Controls.Add(this.textBoxOperationModeHex);
            this.groupBoxParameters.Controls.Add(this.label6);
            this.groupBoxParameters.Controls.Add(this.checkBoxPowerCycleNotification);
            this.groupBoxParameters.Controls.Add(this.textBoxOperationMode);
            this.groupBoxParameters.Controls.Add(this.label5);
            this.groupBoxParameters.Location = new System.Drawing.Point(11, 217);
            this.groupBoxParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxParameters.Name = "groupBoxParameters";
            this.groupBoxParameters.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxParameters.Size = new System.Drawing.Size(1159, 190);
            this.groupBoxParameters.TabIndex = 4;
            this.groupBoxParameters.TabStop = false;
            this.groupBoxParameters.Text = "Parameters";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(59, 143);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(203, 25);
            this.label8.TabIndex = 28;
            this.label8.Text = "Application Controller:";
            // 
            // checkBoxApplicationController
            // 
            this.checkBoxApplicationController.AutoSize = true;
            this.checkBoxApplicationController.Location = new System.Drawing.Point(329, 143);
            this.checkBoxApplicationController.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxApplicationController.Name = "checkBoxApplicationController";
            this.checkBoxApplicationController.Size = new System.Drawing.Size(22, 21);
            this.checkBoxApplicationController.TabIndex = 27;
            this.checkBoxApplicationController.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(697, 46);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 25);
            this.label7.TabIndex = 26;
            this.label7.Text = "[0x00...0xFF]";
            // 
            // labelVariableValue
            // 
            this.labelVariableValue.AutoSize = true;
            this.labelVariableValue.Location = new System.Drawing.Point(458, 46);
            this.labelVariableValue.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelVariableValue.Name = "labelVariableValue";
            this.labelVariableValue.Size = new System.Drawing.Size(83, 25);
            this.labelVariableValue.TabIndex = 25;
            this.labelVariableValue.Text = "[0...255]";
            // 
            // buttonWrite
            // 
            this.buttonWrite.Location = new System.Drawing.Point(892, 122);
            this.buttonWrite.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(257, 55);
            this.buttonWrite.TabIndex = 24;
            this.buttonWrite.Text = "Write parameters";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.ButtonWrite_Click);
            // 
            // textBoxOperationModeHex
            // 
            this.textBoxOperationModeHex.Location = new System.Drawing.Point(567, 41);
            this.textBoxOperationModeHex.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxOperationModeHex.Name = "textBoxOperationModeHex";
            this.textBoxOperationModeHex.ReadOnly = true;
            this.textBoxOperationModeHex.Size = new System.Drawing.Size(115, 29);
            this.textBoxOperationModeHex.TabIndex = 23;
            this.textBoxOperationModeHex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 95);
            this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(228, 25);
            this.label6.TabIndex = 22;
            this.label6.Text = "Power Cycle Notification:";
            // 
            // checkBoxPowerCycleNotification
            // 
            this.checkBoxPowerCycleNotification.AutoSize = true;
            this.checkBoxPowerCycleNotification.Location = new System.Drawing.Point(329, 95);
            this.checkBoxPowerCycleNotification.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxPowerCycleNotification.Name = "checkBoxPowerCycleNotification";
            this.checkBoxPowerCycleNotification.Size = new System.Drawing.Size(22, 21);
            this.checkBoxPowerCycleNotification.TabIndex = 21;
            this.checkBoxPowerCycleNotification.UseVisualStyleBackColor = true;
            // 
            // textBoxOperationMode
            // 
            this.textBoxOperationMode.Location = new System.Drawing.Point(329, 41);
            this.textBoxOperationMode.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxOperationMode.MaxLength = 3;
            this.textBoxOperationMode.Name = "textBoxOperationMode";
            this.textBoxOperationMode.Size = new System.Drawing.Size(115, 29);
            this.textBoxOperationMode.TabIndex = 20;
            this.textBoxOperationMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxOperationMode.TextChanged += new System.EventHandler(this.TextBoxOperationMode_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(59, 47);
            this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(159, 25);
            this.label5.TabIndex = 19;
            this.label5.Text = "Operating Mode:";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxResetState);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxPowerCycleSeen);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxQuiescentMode);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxInputDeviceError);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 151);
            this.groupBoxStatus.TabIndex = 3;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxResetState
            // 
            this.textBoxResetState.Location = new System.Drawing.Point(990, 89);
            this.textBoxResetState.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxResetState.Name = "textBoxResetState";
            this.textBoxResetState.ReadOnly = true;
            this.textBoxResetState.Size = new System.Drawing.Size(115, 29);
            this.textBoxResetState.TabIndex = 24;
            this.textBoxResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 95);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 25);
            this.label3.TabIndex = 23;
            this.label3.Text = "Reset State:";
            // 
            // textBoxPowerCycleSeen
            // 
            this.textBoxPowerCycleSeen.Location = new System.Drawing.Point(990, 41);
            this.textBoxPowerCycleSeen.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxPowerCycleSeen.Name = "textBoxPowerCycleSeen";
            this.textBoxPowerCycleSeen.ReadOnly = true;
            this.textBoxPowerCycleSeen.Size = new System.Drawing.Size(115, 29);
            this.textBoxPowerCycleSeen.TabIndex = 22;
            this.textBoxPowerCycleSeen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 47);
            this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(180, 25);
            this.label4.TabIndex = 21;
            this.label4.Text = "Power Cycle Seen:";
            // 
            // textBoxQuiescentMode
            // 
            this.textBoxQuiescentMode.Location = new System.Drawing.Point(403, 89);
            this.textBoxQuiescentMode.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxQuiescentMode.Name = "textBoxQuiescentMode";
            this.textBoxQuiescentMode.ReadOnly = true;
            this.textBoxQuiescentMode.Size = new System.Drawing.Size(115, 29);
            this.textBoxQuiescentMode.TabIndex = 20;
            this.textBoxQuiescentMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 95);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(162, 25);
            this.label2.TabIndex = 19;
            this.label2.Text = "Quiescent Mode:";
            // 
            // textBoxInputDeviceError
            // 
            this.textBoxInputDeviceError.Location = new System.Drawing.Point(403, 41);
            this.textBoxInputDeviceError.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxInputDeviceError.Name = "textBoxInputDeviceError";
            this.textBoxInputDeviceError.ReadOnly = true;
            this.textBoxInputDeviceError.Size = new System.Drawing.Size(115, 29);
            this.textBoxInputDeviceError.TabIndex = 18;
            this.textBoxInputDeviceError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Input Device Error:";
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
            this.tabPageMemoryBanks.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageMemoryBanks.Size = new System.Drawing.Size(1187, 817);
            this.tabPageMemoryBanks.TabIndex = 1;
            this.tabPageMemoryBanks.Text = "Memory banks";
            this.tabPageMemoryBanks.UseVisualStyleBackColor = true;
            // 
            // buttonResetMemoryBank
            // 
            this.buttonResetMemoryBank.Location = new System.Drawing.Point(854, 11);
            this.buttonResetMemoryBank.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonResetMemoryBank.Name = "buttonResetMemoryBank";
            this.buttonResetMemoryBank.Size = new System.Drawing.Size(317, 41);
            this.buttonResetMemoryBank.TabIndex = 35;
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
            this.labelInfoLockableBytes.TabIndex = 34;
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
            this.comboBoxMemoryBank.TabIndex = 33;
            this.comboBoxMemoryBank.SelectedIndexChanged += new System.EventHandler(this.ComboBoxMemoryBank_SelectedIndexChanged);
            // 
            // progressBarMemoryBank
            // 
            this.progressBarMemoryBank.Location = new System.Drawing.Point(11, 767);
            this.progressBarMemoryBank.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarMemoryBank.Name = "progressBarMemoryBank";
            this.progressBarMemoryBank.Size = new System.Drawing.Size(631, 31);
            this.progressBarMemoryBank.TabIndex = 32;
            // 
            // buttonWriteMemoryBank
            // 
            this.buttonWriteMemoryBank.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteMemoryBank.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonWriteMemoryBank.Name = "buttonWriteMemoryBank";
            this.buttonWriteMemoryBank.Size = new System.Drawing.Size(255, 70);
            this.buttonWriteMemoryBank.TabIndex = 31;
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
            this.buttonReadMemoryBank.TabIndex = 30;
            this.buttonReadMemoryBank.Text = "Read memory bank";
            this.buttonReadMemoryBank.UseVisualStyleBackColor = true;
            this.buttonReadMemoryBank.Click += new System.EventHandler(this.ButtonReadMemoryBank_Click);
            // 
            // dataGridViewMemoryBank
            // 
            this.dataGridViewMemoryBank.AllowUserToAddRows = false;
            this.dataGridViewMemoryBank.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewMemoryBank.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.dataGridViewMemoryBank.TabIndex = 29;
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
            // timerIdentifyDevice
            // 
            this.timerIdentifyDevice.Interval = 8000;
            this.timerIdentifyDevice.Tick += new System.EventHandler(this.TimerIdentifyDevice_Tick);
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
            // ColOffset
            // 
            this.ColOffset.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColOffset.FillWeight = 10F;
            this.ColOffset.HeaderText = "Offset";
            this.ColOffset.MaxInputLength = 10;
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
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlDevice);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlDevice";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlDevice_Load);
            this.tabControlControlDevice.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.groupBoxControl.PerformLayout();
            this.groupBoxParameters.ResumeLayout(false);
            this.groupBoxParameters.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageMemoryBanks.ResumeLayout(false);
            this.tabPageMemoryBanks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMemoryBank)).EndInit();
            this.contextMenuStripMemoryBankOffset.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlControlDevice;
        private System.Windows.Forms.TabPage tabPageCommands;
        private System.Windows.Forms.GroupBox groupBoxControl;
        private System.Windows.Forms.GroupBox groupBoxParameters;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInputDeviceError;
        private System.Windows.Forms.TextBox textBoxResetState;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPowerCycleSeen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxQuiescentMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.TextBox textBoxOperationMode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxPowerCycleNotification;
        private System.Windows.Forms.Button buttonStopQuiescentMode;
        private System.Windows.Forms.Button buttonStartQuiescentMode;
        private System.Windows.Forms.TextBox textBoxOperationModeHex;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelVariableValue;
        private System.Windows.Forms.CheckBox checkBoxIdentifyDevice;
        private System.Windows.Forms.Timer timerIdentifyDevice;
        private System.Windows.Forms.TabPage tabPageMemoryBanks;
        private System.Windows.Forms.ProgressBar progressBarMemoryBank;
        private System.Windows.Forms.Button buttonWriteMemoryBank;
        private System.Windows.Forms.Button buttonReadMemoryBank;
        private System.Windows.Forms.DataGridView dataGridViewMemoryBank;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadMemoryBank;
        private System.Windows.Forms.ComboBox comboBoxMemoryBank;
        private System.Windows.Forms.Label labelInfoLockableBytes;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMemoryBankOffset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReadMemoryBankOffset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWriteMemoryBankOffset;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteMemoryBank;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxApplicationController;
        private System.Windows.Forms.Button buttonResetMemoryBank;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.LinkLabel linkLabelGTIN;
        private System.Windows.Forms.Label labelGTIN;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
    }
}
