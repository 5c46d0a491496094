namespace AldeLio.Controls
{
    public partial class ControlGearDeviceType07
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
            this.tabControlControlGearDT7 = new System.Windows.Forms.TabControl();
            this.tabPageCommands = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.buttonRead = new System.Windows.Forms.Button();
            this.groupBoxSwitchStatus = new System.Windows.Forms.GroupBox();
            this.textBoxLastThresholdActedUpon = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonWriteParameters = new System.Windows.Forms.Button();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWriteParameters = new System.ComponentModel.BackgroundWorker();
            this.tabControlControlGearDT7.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxSwitchStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.contextMenuStripParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT7
            // 
            this.tabControlControlGearDT7.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT7.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT7.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT7.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGearDT7.Name = "tabControlControlGearDT7";
            this.tabControlControlGearDT7.SelectedIndex = 0;
            this.tabControlControlGearDT7.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT7.TabIndex = 1;
            this.tabControlControlGearDT7.SelectedIndexChanged += new System.EventHandler(this.TabControlControlGearDT7_SelectedIndexChanged);
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxSwitchStatus);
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
            this.labelDeviceType.Size = new System.Drawing.Size(513, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Switching function (Device Type 7 / IEC 62386-208)";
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
            // groupBoxSwitchStatus
            // 
            this.groupBoxSwitchStatus.Controls.Add(this.textBoxLastThresholdActedUpon);
            this.groupBoxSwitchStatus.Controls.Add(this.label1);
            this.groupBoxSwitchStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxSwitchStatus.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxSwitchStatus.Name = "groupBoxSwitchStatus";
            this.groupBoxSwitchStatus.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.groupBoxSwitchStatus.Size = new System.Drawing.Size(1159, 95);
            this.groupBoxSwitchStatus.TabIndex = 6;
            this.groupBoxSwitchStatus.TabStop = false;
            this.groupBoxSwitchStatus.Text = "Status";
            // 
            // textBoxLastThresholdActedUpon
            // 
            this.textBoxLastThresholdActedUpon.Location = new System.Drawing.Point(403, 41);
            this.textBoxLastThresholdActedUpon.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxLastThresholdActedUpon.Name = "textBoxLastThresholdActedUpon";
            this.textBoxLastThresholdActedUpon.ReadOnly = true;
            this.textBoxLastThresholdActedUpon.Size = new System.Drawing.Size(231, 29);
            this.textBoxLastThresholdActedUpon.TabIndex = 30;
            this.textBoxLastThresholdActedUpon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 47);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Last Threshold Acted Upon:";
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
            // ControlGearDeviceType07
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT7);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType07";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType07_Load);
            this.tabControlControlGearDT7.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxSwitchStatus.ResumeLayout(false);
            this.groupBoxSwitchStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.contextMenuStripParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlControlGearDT7;
        private System.Windows.Forms.TabPage tabPageCommands;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.GroupBox groupBoxSwitchStatus;
        private System.Windows.Forms.TextBox textBoxLastThresholdActedUpon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageParameters;
        private System.Windows.Forms.ProgressBar progressBarParameters;
        private System.Windows.Forms.Button buttonWriteParameters;
        private System.Windows.Forms.Button buttonReadParameters;
        private System.Windows.Forms.DataGridView dataGridViewParameters;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteParameters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripParameters;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReadParameter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWriteParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColInfo;
    }
}
