using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlDevices : UserControl
    {
        private GroupBox groupBoxRandomAddressing;
        private CheckBox checkBoxCompleteNewInstallation;
        private Label labelStartWithAddress;
        private ComboBox comboBoxStartWithAddress;
        private Button buttonStartRandomAddressing;
        private GroupBox groupBoxChangeAddresses;
        private DataGridView dataGridViewChangeAddress;
        private DataGridViewTextBoxColumn ColumnAddress;
        private DataGridViewTextBoxColumn ColumnNewAddress;
        private Button buttonStartChangeAddresses;
        private Label labelProgress;
        private ProgressBar progressBar;
        private BackgroundWorker backgroundWorkerAddressing;
        private BackgroundWorker backgroundWorkerChangeAddresses;

        private void InitializeComponent()
        {
            this.groupBoxRandomAddressing = new GroupBox();
            this.checkBoxCompleteNewInstallation = new CheckBox();
            this.labelStartWithAddress = new Label();
            this.comboBoxStartWithAddress = new ComboBox();
            this.buttonStartRandomAddressing = new Button();
            this.groupBoxChangeAddresses = new GroupBox();
            this.dataGridViewChangeAddress = new DataGridView();
            this.ColumnAddress = new DataGridViewTextBoxColumn();
            this.ColumnNewAddress = new DataGridViewTextBoxColumn();
            this.buttonStartChangeAddresses = new Button();
            this.labelProgress = new Label();
            this.progressBar = new ProgressBar();
            this.backgroundWorkerAddressing = new BackgroundWorker();
            this.backgroundWorkerChangeAddresses = new BackgroundWorker();
            ((ISupportInitialize)(this.dataGridViewChangeAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRandomAddressing
            // 
            this.groupBoxRandomAddressing.Bounds = new Rectangle(11, 11, 1170, 170);
            this.groupBoxRandomAddressing.Controls.AddRange(new Control[] {
                this.checkBoxCompleteNewInstallation, this.labelStartWithAddress, this.comboBoxStartWithAddress, this.buttonStartRandomAddressing });
            this.checkBoxCompleteNewInstallation.AutoSize = true;
            this.checkBoxCompleteNewInstallation.Location = new Point(20, 45);
            this.labelStartWithAddress.AutoSize = true;
            this.labelStartWithAddress.Location = new Point(20, 103);
            // The start address is the item's index.
            this.comboBoxStartWithAddress.Bounds = new Rectangle(400, 100, 100, 32);
            this.comboBoxStartWithAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int address = 0; address <= 63; address++)
            {
                this.comboBoxStartWithAddress.Items.Add(address.ToString());
            }
            this.buttonStartRandomAddressing.Bounds = new Rectangle(900, 90, 257, 60);
            this.buttonStartRandomAddressing.Click += new System.EventHandler(this.ButtonStartRandomAddressing_Click);
            // 
            // groupBoxChangeAddresses
            // Column 0 is the current address, column 1 the new one (read by index).
            // 
            this.groupBoxChangeAddresses.Bounds = new Rectangle(11, 195, 1170, 520);
            this.groupBoxChangeAddresses.Controls.AddRange(new Control[] { this.dataGridViewChangeAddress, this.buttonStartChangeAddresses });
            this.dataGridViewChangeAddress.AllowUserToAddRows = false;
            this.dataGridViewChangeAddress.AllowUserToDeleteRows = false;
            this.dataGridViewChangeAddress.AllowUserToResizeRows = false;
            this.dataGridViewChangeAddress.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChangeAddress.Bounds = new Rectangle(20, 40, 570, 460);
            this.dataGridViewChangeAddress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewChangeAddress.Columns.AddRange(new DataGridViewColumn[] { this.ColumnAddress, this.ColumnNewAddress });
            this.dataGridViewChangeAddress.MultiSelect = false;
            this.dataGridViewChangeAddress.Name = "dataGridViewChangeAddress";
            this.dataGridViewChangeAddress.RowHeadersVisible = false;
            this.dataGridViewChangeAddress.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridViewChangeAddress_CellEndEdit);
            this.ColumnAddress.ReadOnly = true;
            this.ColumnAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ColumnNewAddress.MaxInputLength = 3;
            this.ColumnNewAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.buttonStartChangeAddresses.Bounds = new Rectangle(900, 440, 257, 60);
            this.buttonStartChangeAddresses.Name = "buttonStartChangeAddresses";
            this.buttonStartChangeAddresses.Click += new System.EventHandler(this.ButtonStartChangeAddresses_Click);
            // 
            // progress of both workers
            // 
            this.labelProgress.Bounds = new Rectangle(11, 730, 1170, 30);
            this.progressBar.Bounds = new Rectangle(11, 765, 1170, 31);
            this.backgroundWorkerAddressing.DoWork += new DoWorkEventHandler(this.BackgroundWorkerAddressing_DoWork);
            this.backgroundWorkerAddressing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerAddressing_RunWorkerCompleted);
            this.backgroundWorkerChangeAddresses.WorkerReportsProgress = true;
            this.backgroundWorkerChangeAddresses.DoWork += new DoWorkEventHandler(this.BackgroundWorkerChangeAddresses_DoWork);
            this.backgroundWorkerChangeAddresses.ProgressChanged += new ProgressChangedEventHandler(this.BackgroundWorkerChangeAddresses_ProgressChanged);
            this.backgroundWorkerChangeAddresses.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerChangeAddresses_RunWorkerCompleted);
            // 
            // ControlDevices
            // Same design scale and size as the other panels of panelDetail.
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[] { this.groupBoxRandomAddressing, this.groupBoxChangeAddresses, this.labelProgress, this.progressBar });
            this.Name = "ControlDevices";
            this.Size = new Size(1200, 854);
            this.EnabledChanged += new System.EventHandler(this.ControlDevices_EnabledChanged);
            ((ISupportInitialize)(this.dataGridViewChangeAddress)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
