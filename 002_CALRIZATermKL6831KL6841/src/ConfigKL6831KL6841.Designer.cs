namespace CALRIZATermKL6831KL6841
{
    public partial class ConfigKL6831KL6841
    {
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Not disposed with the control tree while a drive dialog is shown.
            if (disposing)
            {
                panelDevices.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.groupHeader = new System.Windows.Forms.GroupBox();
            this.labelPosition = new System.Windows.Forms.Label();
            this.labelPositionValue = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelTypeValue = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.labelChannelValue = new System.Windows.Forms.Label();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelOffsetValue = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelFormatValue = new System.Windows.Forms.Label();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.labelFirmwareValue = new System.Windows.Forms.Label();
            this.labelVersionValue = new System.Windows.Forms.Label();
            this.groupMain = new System.Windows.Forms.GroupBox();
            this.buttonScanDevices = new System.Windows.Forms.Button();
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelDetail = new System.Windows.Forms.Panel();
            this.panelDevices = new System.Windows.Forms.Panel();
            this.groupBoxRandomAddressing = new System.Windows.Forms.GroupBox();
            this.checkBoxCompleteNewInstallation = new System.Windows.Forms.CheckBox();
            this.checkBoxAscendingAddressingOrder = new System.Windows.Forms.CheckBox();
            this.labelInfoRandomAddressing = new System.Windows.Forms.Label();
            this.buttonRandomAddressing = new System.Windows.Forms.Button();
            this.groupBoxGroupCommands = new System.Windows.Forms.GroupBox();
            this.labelAddressType = new System.Windows.Forms.Label();
            this.comboBoxAddressType = new System.Windows.Forms.ComboBox();
            this.labelGroup = new System.Windows.Forms.Label();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.panelGroupCommands = new System.Windows.Forms.Panel();
            this.backgroundWorkerScanDevices = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerAddressing = new System.ComponentModel.BackgroundWorker();
            this.groupHeader.SuspendLayout();
            this.groupMain.SuspendLayout();
            this.panelDetail.SuspendLayout();
            this.panelDevices.SuspendLayout();
            this.groupBoxRandomAddressing.SuspendLayout();
            this.groupBoxGroupCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupHeader
            // 
            this.groupHeader.Controls.Add(this.labelPosition);
            this.groupHeader.Controls.Add(this.labelPositionValue);
            this.groupHeader.Controls.Add(this.labelType);
            this.groupHeader.Controls.Add(this.labelTypeValue);
            this.groupHeader.Controls.Add(this.labelChannel);
            this.groupHeader.Controls.Add(this.labelChannelValue);
            this.groupHeader.Controls.Add(this.labelOffset);
            this.groupHeader.Controls.Add(this.labelOffsetValue);
            this.groupHeader.Controls.Add(this.labelFormat);
            this.groupHeader.Controls.Add(this.labelFormatValue);
            this.groupHeader.Controls.Add(this.labelFirmware);
            this.groupHeader.Controls.Add(this.labelFirmwareValue);
            this.groupHeader.Controls.Add(this.labelVersionValue);
            this.groupHeader.Location = new System.Drawing.Point(6, 0);
            this.groupHeader.Name = "groupHeader";
            this.groupHeader.Size = new System.Drawing.Size(1068, 62);
            this.groupHeader.TabIndex = 0;
            this.groupHeader.TabStop = false;
            // 
            // header labels: names in columns at x 15/270/525, values at x 110/365/620
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(15, 16);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Text = "Position";
            this.labelPositionValue.AutoSize = true;
            this.labelPositionValue.Location = new System.Drawing.Point(110, 16);
            this.labelPositionValue.Name = "labelPositionValue";
            this.labelPositionValue.Text = "...";
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(15, 38);
            this.labelType.Name = "labelType";
            this.labelType.Text = "Type";
            this.labelTypeValue.AutoSize = true;
            this.labelTypeValue.Location = new System.Drawing.Point(110, 38);
            this.labelTypeValue.Name = "labelTypeValue";
            this.labelTypeValue.Text = "...";
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(270, 16);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "Channel";
            this.labelChannelValue.AutoSize = true;
            this.labelChannelValue.Location = new System.Drawing.Point(365, 16);
            this.labelChannelValue.Name = "labelChannelValue";
            this.labelChannelValue.Text = "...";
            this.labelFirmware.AutoSize = true;
            this.labelFirmware.Location = new System.Drawing.Point(270, 38);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Text = "Firmware";
            this.labelFirmwareValue.AutoSize = true;
            this.labelFirmwareValue.Location = new System.Drawing.Point(365, 38);
            this.labelFirmwareValue.Name = "labelFirmwareValue";
            this.labelFirmwareValue.Text = "...";
            this.labelOffset.AutoSize = true;
            this.labelOffset.Location = new System.Drawing.Point(525, 16);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Text = "Offset";
            this.labelOffsetValue.AutoSize = true;
            this.labelOffsetValue.Location = new System.Drawing.Point(620, 16);
            this.labelOffsetValue.Name = "labelOffsetValue";
            this.labelOffsetValue.Text = "...";
            this.labelFormat.AutoSize = true;
            this.labelFormat.Location = new System.Drawing.Point(525, 38);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Text = "Format";
            this.labelFormatValue.AutoSize = true;
            this.labelFormatValue.Location = new System.Drawing.Point(620, 38);
            this.labelFormatValue.Name = "labelFormatValue";
            this.labelFormatValue.Text = "...";
            this.labelVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.labelVersionValue.Location = new System.Drawing.Point(950, 10);
            this.labelVersionValue.Name = "labelVersionValue";
            this.labelVersionValue.Size = new System.Drawing.Size(110, 18);
            this.labelVersionValue.Text = "V0.0.0";
            this.labelVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupMain
            // 
            this.groupMain.Controls.Add(this.buttonScanDevices);
            this.groupMain.Controls.Add(this.treeViewDevices);
            this.groupMain.Controls.Add(this.labelProgress);
            this.groupMain.Controls.Add(this.progressBar);
            this.groupMain.Controls.Add(this.panelDetail);
            this.groupMain.Location = new System.Drawing.Point(6, 64);
            this.groupMain.Name = "groupMain";
            this.groupMain.Size = new System.Drawing.Size(1068, 690);
            this.groupMain.TabIndex = 1;
            this.groupMain.TabStop = false;
            this.groupMain.Text = "Device Settings";
            // 
            // buttonScanDevices
            // 
            this.buttonScanDevices.Location = new System.Drawing.Point(8, 20);
            this.buttonScanDevices.Name = "buttonScanDevices";
            this.buttonScanDevices.Size = new System.Drawing.Size(170, 30);
            this.buttonScanDevices.TabIndex = 0;
            this.buttonScanDevices.Text = "Scan Devices";
            this.buttonScanDevices.Click += new System.EventHandler(this.ButtonScanDevices_Click);
            // 
            // treeViewDevices
            // 
            this.treeViewDevices.HideSelection = false;
            this.treeViewDevices.Location = new System.Drawing.Point(8, 56);
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.Size = new System.Drawing.Size(170, 560);
            this.treeViewDevices.TabIndex = 1;
            this.treeViewDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewDevices_AfterSelect);
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(8, 620);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(500, 20);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(8, 644);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(170, 20);
            // 
            // panelDetail
            // 
            this.panelDetail.Controls.Add(this.panelDevices);
            this.panelDetail.Location = new System.Drawing.Point(184, 16);
            this.panelDetail.Name = "panelDetail";
            this.panelDetail.Size = new System.Drawing.Size(880, 600);
            this.panelDetail.TabIndex = 2;
            // 
            // panelDevices (in panelDetail while the root node is selected)
            // 
            this.panelDevices.Controls.Add(this.groupBoxRandomAddressing);
            this.panelDevices.Controls.Add(this.groupBoxGroupCommands);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Size = new System.Drawing.Size(875, 420);
            // 
            // groupBoxRandomAddressing
            // 
            this.groupBoxRandomAddressing.Controls.Add(this.checkBoxCompleteNewInstallation);
            this.groupBoxRandomAddressing.Controls.Add(this.checkBoxAscendingAddressingOrder);
            this.groupBoxRandomAddressing.Controls.Add(this.labelInfoRandomAddressing);
            this.groupBoxRandomAddressing.Controls.Add(this.buttonRandomAddressing);
            this.groupBoxRandomAddressing.Location = new System.Drawing.Point(3, 3);
            this.groupBoxRandomAddressing.Name = "groupBoxRandomAddressing";
            this.groupBoxRandomAddressing.Size = new System.Drawing.Size(867, 110);
            this.groupBoxRandomAddressing.TabIndex = 0;
            this.groupBoxRandomAddressing.TabStop = false;
            this.checkBoxCompleteNewInstallation.Location = new System.Drawing.Point(15, 22);
            this.checkBoxCompleteNewInstallation.Name = "checkBoxCompleteNewInstallation";
            this.checkBoxCompleteNewInstallation.Size = new System.Drawing.Size(650, 24);
            this.checkBoxCompleteNewInstallation.TabIndex = 0;
            this.checkBoxAscendingAddressingOrder.Location = new System.Drawing.Point(15, 48);
            this.checkBoxAscendingAddressingOrder.Name = "checkBoxAscendingAddressingOrder";
            this.checkBoxAscendingAddressingOrder.Size = new System.Drawing.Size(650, 24);
            this.checkBoxAscendingAddressingOrder.TabIndex = 1;
            this.labelInfoRandomAddressing.Location = new System.Drawing.Point(15, 78);
            this.labelInfoRandomAddressing.Name = "labelInfoRandomAddressing";
            this.labelInfoRandomAddressing.Size = new System.Drawing.Size(650, 24);
            this.buttonRandomAddressing.Location = new System.Drawing.Point(700, 22);
            this.buttonRandomAddressing.Name = "buttonRandomAddressing";
            this.buttonRandomAddressing.Size = new System.Drawing.Size(150, 36);
            this.buttonRandomAddressing.TabIndex = 2;
            this.buttonRandomAddressing.Text = "Start";
            this.buttonRandomAddressing.Click += new System.EventHandler(this.ButtonRandomAddressing_Click);
            // 
            // groupBoxGroupCommands
            // 
            this.groupBoxGroupCommands.Controls.Add(this.labelAddressType);
            this.groupBoxGroupCommands.Controls.Add(this.comboBoxAddressType);
            this.groupBoxGroupCommands.Controls.Add(this.labelGroup);
            this.groupBoxGroupCommands.Controls.Add(this.textBoxGroup);
            this.groupBoxGroupCommands.Controls.Add(this.panelGroupCommands);
            this.groupBoxGroupCommands.Location = new System.Drawing.Point(3, 118);
            this.groupBoxGroupCommands.Name = "groupBoxGroupCommands";
            this.groupBoxGroupCommands.Size = new System.Drawing.Size(867, 295);
            this.groupBoxGroupCommands.TabIndex = 1;
            this.groupBoxGroupCommands.TabStop = false;
            this.labelAddressType.AutoSize = true;
            this.labelAddressType.Location = new System.Drawing.Point(15, 27);
            this.labelAddressType.Name = "labelAddressType";
            this.comboBoxAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddressType.Location = new System.Drawing.Point(130, 24);
            this.comboBoxAddressType.Name = "comboBoxAddressType";
            this.comboBoxAddressType.Size = new System.Drawing.Size(150, 24);
            this.comboBoxAddressType.TabIndex = 0;
            this.comboBoxAddressType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAddressType_SelectedIndexChanged);
            this.labelGroup.AutoSize = true;
            this.labelGroup.Location = new System.Drawing.Point(300, 27);
            this.labelGroup.Name = "labelGroup";
            this.textBoxGroup.Location = new System.Drawing.Point(380, 24);
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.Size = new System.Drawing.Size(250, 22);
            this.textBoxGroup.TabIndex = 1;
            this.textBoxGroup.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxGroup_Validating);
            this.panelGroupCommands.Location = new System.Drawing.Point(3, 56);
            this.panelGroupCommands.Name = "panelGroupCommands";
            this.panelGroupCommands.Size = new System.Drawing.Size(861, 232);
            this.panelGroupCommands.TabIndex = 2;
            // 
            // backgroundWorkerScanDevices
            // 
            this.backgroundWorkerScanDevices.WorkerReportsProgress = true;
            this.backgroundWorkerScanDevices.WorkerSupportsCancellation = true;
            this.backgroundWorkerScanDevices.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerScanDevices_DoWork);
            this.backgroundWorkerScanDevices.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerScanDevices_ProgressChanged);
            this.backgroundWorkerScanDevices.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerScanDevices_RunWorkerCompleted);
            // 
            // backgroundWorkerAddressing
            // 
            this.backgroundWorkerAddressing.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerAddressing_DoWork);
            this.backgroundWorkerAddressing.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerAddressing_RunWorkerCompleted);
            // 
            // ConfigKL6831KL6841
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupHeader);
            this.Controls.Add(this.groupMain);
            this.Name = "ConfigKL6831KL6841";
            this.Size = new System.Drawing.Size(1080, 760);
            this.Load += new System.EventHandler(this.ConfigKL6831KL6841_Load);
            this.groupHeader.ResumeLayout(false);
            this.groupHeader.PerformLayout();
            this.groupMain.ResumeLayout(false);
            this.panelDetail.ResumeLayout(false);
            this.panelDevices.ResumeLayout(false);
            this.groupBoxRandomAddressing.ResumeLayout(false);
            this.groupBoxGroupCommands.ResumeLayout(false);
            this.groupBoxGroupCommands.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        private System.Windows.Forms.GroupBox groupHeader;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Label labelPositionValue;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelTypeValue;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.Label labelChannelValue;
        private System.Windows.Forms.Label labelOffset;
        private System.Windows.Forms.Label labelOffsetValue;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.Label labelFormatValue;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Label labelFirmwareValue;
        private System.Windows.Forms.Label labelVersionValue;
        private System.Windows.Forms.GroupBox groupMain;
        private System.Windows.Forms.Button buttonScanDevices;
        private System.Windows.Forms.TreeView treeViewDevices;
        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel panelDetail;
        private System.Windows.Forms.Panel panelDevices;
        private System.Windows.Forms.GroupBox groupBoxRandomAddressing;
        private System.Windows.Forms.CheckBox checkBoxCompleteNewInstallation;
        private System.Windows.Forms.CheckBox checkBoxAscendingAddressingOrder;
        private System.Windows.Forms.Label labelInfoRandomAddressing;
        private System.Windows.Forms.Button buttonRandomAddressing;
        private System.Windows.Forms.GroupBox groupBoxGroupCommands;
        private System.Windows.Forms.Label labelAddressType;
        private System.Windows.Forms.ComboBox comboBoxAddressType;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.TextBox textBoxGroup;
        private System.Windows.Forms.Panel panelGroupCommands;
        private System.ComponentModel.BackgroundWorker backgroundWorkerScanDevices;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAddressing;
        #endregion Component Designer generated code
    }
}
