using System.ComponentModel;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    partial class ControlGearDeviceType52
    {
        private IContainer components = null;
        private TabControl tabControlControlGearDT52;
        private TabPage tabPageParameters;
        private ProgressBar progressBarParameters;
        private Button buttonReadParameters;
        private DataGridView dataGridViewParameters;
        private Label labelDeviceType;
        private BackgroundWorker backgroundWorkerReadParameters;
        private Label labelVersion;
        private ContextMenuStrip contextMenuStripMemoryBankOffset;
        private ToolStripMenuItem toolStripMenuItemReadMemoryBankOffset;
        private ToolStripMenuItem toolStripMenuItemWriteMemoryBankOffset;
        private TextBox textBoxVersion;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColValue;
        private DataGridViewTextBoxColumn ColInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tabControlControlGearDT52 = new System.Windows.Forms.TabControl();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.contextMenuStripMemoryBankOffset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlControlGearDT52.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.contextMenuStripMemoryBankOffset.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT52
            // 
            this.tabControlControlGearDT52.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT52.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT52.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGearDT52.Name = "tabControlControlGearDT52";
            this.tabControlControlGearDT52.SelectedIndex = 0;
            this.tabControlControlGearDT52.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT52.TabIndex = 1;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.textBoxVersion);
            this.tabPageParameters.Controls.Add(this.labelVersion);
            this.tabPageParameters.Controls.Add(this.labelDeviceType);
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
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
            this.labelDeviceType.Size = new System.Drawing.Size(558, 25);
            this.labelDeviceType.TabIndex = 33;
            this.labelDeviceType.Text = "Diagnostic and Maintenance (Device Type 52 / Part 253)";
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 767);
            this.progressBarParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(633, 31);
            this.progressBarParameters.TabIndex = 28;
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
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 58);
            this.dataGridViewParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewParameters.RowTemplate.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 662);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewParameters_CellBeginEdit);
            this.dataGridViewParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewParameters_CellEndEdit);
            this.dataGridViewParameters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewParameters_CellMouseDown);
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
            this.ColValue.MaxInputLength = 10;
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
            // ControlGearDeviceType52
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT52);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType52";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType52_Load);
            this.tabControlControlGearDT52.ResumeLayout(false);
            this.tabPageParameters.ResumeLayout(false);
            this.tabPageParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.contextMenuStripMemoryBankOffset.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
