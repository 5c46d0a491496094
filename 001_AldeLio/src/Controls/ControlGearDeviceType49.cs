/*
 * Builds a WinForms user control with two tabs: a commands tab with a read button and a status
 * group, and a parameters tab with a three-column grid and read and write buttons. The constructor
 * creates the controls and keeps the model, device interface and terminal info in read-only
 * properties. It then replaces the designer captions with localized resource strings. The status
 * fields and every parameter-tab control start hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BKDCCOMLib;
using AldeLio.Commands;
using AldeLio.Model;
using AldeLio.Terminal;
using AldeLio.Properties;

namespace AldeLio.Controls
{
	public class ControlGearDeviceType49 : UserControl
    {
        #region Fields

        private IContainer components;
        private TabControl tabControlControlGearDT49;
        private TabPage tabPageCommands;
        private Label labelDeviceType;
        private Button buttonRead;
        private GroupBox groupBoxStatus;
        private TextBox textBoxThermalShutDown;
        private Label label3;
        private TextBox textBoxCurrentProtectionActive;
        private Label label4;
        private TextBox textBoxOpenCircuit;
        private Label label2;
        private TextBox textBoxShortCircuit;
        private Label label1;
        private TabPage tabPageParameters;
        private ProgressBar progressBarParameters;
        private Button buttonWriteParameters;
        private Button buttonReadParameters;
        private DataGridView dataGridViewParameters;
        private Label labelVersion;
        private TextBox textBoxVersion;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColValue;
        private DataGridViewTextBoxColumn ColInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before InitializeLanguage, which writes to the controls it
        /// creates; if the order were swapped, the null references would be caught and shown as an
        /// error dialog.
        /// </summary>
        internal ControlGearDeviceType49(Model.ControlGearDeviceType49 controlGearDT49Model, BkDevice deviceCommunicationInterface,
            TerminalInfo terminalInfo)
        {
            InitializeComponent();

            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;

            ControlGearDT49Model = controlGearDT49Model;

            InitializeLanguage();
        }

        #endregion

        #region Properties

        private Model.ControlGearDeviceType49 ControlGearDT49Model
        { get; }

        private BkDevice DeviceCommunicationInterface
        { get; }

        private TerminalInfo TerminalInfo
        { get; }

        #endregion

        #region Events

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;
        /// <summary>
        /// Raises LongProcessChanged with this control as sender; the null-conditional invoke makes
        /// raising with no subscribers a no-op.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            LongProcessChanged?.Invoke(this, e);
        }

        #endregion

        #region Methods

        private void InitializeLanguage()
	    {
            try
            {
                labelDeviceType.Text = Resources.ControlGearDeviceType49;

                tabPageCommands.Text = Resources.Commands;

                buttonRead.Text = Resources.ReadValues;

                tabPageParameters.Text = Resources.Parameters;

                buttonWriteParameters.Text = Resources.WriteParameters;
                buttonReadParameters.Text = Resources.ReadParameters;

                // Index 1 is ColValue because of the AddRange order in InitializeComponent;
                // reordering the columns would relabel a different header.
                dataGridViewParameters.Columns[1].HeaderText = Resources.Value;

                progressBarParameters.Visible = false;
            }
            catch(Exception ex)
            {
                // Shows the full exception text in a modal dialog; captions after the failing line
                // keep their designer text.
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
	    }

	    #endregion

        #region Component Designer

        /// <summary>
        /// Disposes the component container only on the managed path where disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and the grid's BeginInit called before any property is set, then
        /// resumed at the end so the settings apply in one pass; ColValue limits typed input to
        /// three characters.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tabControlControlGearDT49 = new TabControl();
            this.tabPageCommands = new TabPage();
            this.textBoxVersion = new TextBox();
            this.labelVersion = new Label();
            this.labelDeviceType = new Label();
            this.buttonRead = new Button();
            this.groupBoxStatus = new GroupBox();
            this.textBoxThermalShutDown = new TextBox();
            this.label3 = new Label();
            this.textBoxCurrentProtectionActive = new TextBox();
            this.label4 = new Label();
            this.textBoxOpenCircuit = new TextBox();
            this.label2 = new Label();
            this.textBoxShortCircuit = new TextBox();
            this.label1 = new Label();
            this.tabPageParameters = new TabPage();
            this.progressBarParameters = new ProgressBar();
            this.buttonWriteParameters = new Button();
            this.buttonReadParameters = new Button();
            this.dataGridViewParameters = new DataGridView();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColValue = new DataGridViewTextBoxColumn();
            this.ColInfo = new DataGridViewTextBoxColumn();
            this.tabControlControlGearDT49.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT49
            // 
            this.tabControlControlGearDT49.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT49.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT49.Location = new Point(5, 0);
            this.tabControlControlGearDT49.Margin = new Padding(5, 6, 5, 6);
            this.tabControlControlGearDT49.Name = "tabControlControlGearDT49";
            this.tabControlControlGearDT49.SelectedIndex = 0;
            this.tabControlControlGearDT49.Size = new Size(1195, 854);
            this.tabControlControlGearDT49.TabIndex = 1;
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new Point(4, 33);
            this.tabPageCommands.Margin = new Padding(5, 6, 5, 6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new Padding(5, 6, 5, 6);
            this.tabPageCommands.Size = new Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new Point(1080, 14);
            this.textBoxVersion.Margin = new Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new Size(87, 29);
            this.textBoxVersion.TabIndex = 39;
            this.textBoxVersion.TextAlign = HorizontalAlignment.Right;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(995, 18);
            this.labelVersion.Margin = new Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(85, 25);
            this.labelVersion.TabIndex = 36;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new Point(11, 18);
            this.labelDeviceType.Margin = new Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new Size(491, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Integrated Bus Power (Device Type 49 / Part 250)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new Point(913, 743);
            this.buttonRead.Margin = new Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new Size(257, 55);
            this.buttonRead.TabIndex = 22;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxThermalShutDown);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxCurrentProtectionActive);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxOpenCircuit);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxShortCircuit);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new Point(11, 55);
            this.groupBoxStatus.Margin = new Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new Size(1159, 151);
            this.groupBoxStatus.TabIndex = 6;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxThermalShutDown
            // 
            this.textBoxThermalShutDown.Location = new Point(990, 89);
            this.textBoxThermalShutDown.Margin = new Padding(5, 6, 5, 6);
            this.textBoxThermalShutDown.Name = "textBoxThermalShutDown";
            this.textBoxThermalShutDown.ReadOnly = true;
            this.textBoxThermalShutDown.Size = new Size(115, 29);
            this.textBoxThermalShutDown.TabIndex = 36;
            this.textBoxThermalShutDown.TextAlign = HorizontalAlignment.Right;
            this.textBoxThermalShutDown.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(623, 95);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(191, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "Thermal Shut Down:";
            this.label3.Visible = false;
            // 
            // textBoxCurrentProtectionActive
            // 
            this.textBoxCurrentProtectionActive.Location = new Point(990, 41);
            this.textBoxCurrentProtectionActive.Margin = new Padding(5, 6, 5, 6);
            this.textBoxCurrentProtectionActive.Name = "textBoxCurrentProtectionActive";
            this.textBoxCurrentProtectionActive.ReadOnly = true;
            this.textBoxCurrentProtectionActive.Size = new Size(115, 29);
            this.textBoxCurrentProtectionActive.TabIndex = 34;
            this.textBoxCurrentProtectionActive.TextAlign = HorizontalAlignment.Right;
            this.textBoxCurrentProtectionActive.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(623, 47);
            this.label4.Margin = new Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(234, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "Current Protection Active:";
            this.label4.Visible = false;
            // 
            // textBoxOpenCircuit
            // 
            this.textBoxOpenCircuit.Location = new Point(403, 89);
            this.textBoxOpenCircuit.Margin = new Padding(5, 6, 5, 6);
            this.textBoxOpenCircuit.Name = "textBoxOpenCircuit";
            this.textBoxOpenCircuit.ReadOnly = true;
            this.textBoxOpenCircuit.Size = new Size(115, 29);
            this.textBoxOpenCircuit.TabIndex = 32;
            this.textBoxOpenCircuit.TextAlign = HorizontalAlignment.Right;
            this.textBoxOpenCircuit.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(37, 95);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(127, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Open Circuit:";
            this.label2.Visible = false;
            // 
            // textBoxShortCircuit
            // 
            this.textBoxShortCircuit.Location = new Point(403, 41);
            this.textBoxShortCircuit.Margin = new Padding(5, 6, 5, 6);
            this.textBoxShortCircuit.Name = "textBoxShortCircuit";
            this.textBoxShortCircuit.ReadOnly = true;
            this.textBoxShortCircuit.Size = new Size(115, 29);
            this.textBoxShortCircuit.TabIndex = 30;
            this.textBoxShortCircuit.TextAlign = HorizontalAlignment.Right;
            this.textBoxShortCircuit.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(37, 47);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(125, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Short Circuit:";
            this.label1.Visible = false;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new Point(4, 33);
            this.tabPageParameters.Margin = new Padding(5, 6, 5, 6);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new Padding(5, 6, 5, 6);
            this.tabPageParameters.Size = new Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new Point(11, 767);
            this.progressBarParameters.Margin = new Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new Size(633, 31);
            this.progressBarParameters.TabIndex = 28;
            this.progressBarParameters.Visible = false;
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.Location = new Point(650, 730);
            this.buttonWriteParameters.Margin = new Padding(4, 2, 4, 2);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new Size(257, 70);
            this.buttonWriteParameters.TabIndex = 27;
            this.buttonWriteParameters.Text = "Write parameters";
            this.buttonWriteParameters.UseVisualStyleBackColor = true;
            this.buttonWriteParameters.Visible = false;
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new Point(914, 730);
            this.buttonReadParameters.Margin = new Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Visible = false;
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new Point(11, 11);
            this.dataGridViewParameters.Margin = new Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new Size(1159, 709);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.Visible = false;
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColName.FillWeight = 50F;
            this.ColName.HeaderText = "Name";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.FillWeight = 20F;
            this.ColValue.HeaderText = "Value";
            this.ColValue.MaxInputLength = 3;
            this.ColValue.MinimumWidth = 6;
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInfo
            // 
            this.ColInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColInfo.FillWeight = 30F;
            this.ColInfo.HeaderText = "Info";
            this.ColInfo.MinimumWidth = 6;
            this.ColInfo.Name = "ColInfo";
            this.ColInfo.ReadOnly = true;
            this.ColInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlGearDeviceType49
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT49);
            this.Margin = new Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType49";
            this.Size = new Size(1200, 854);
            this.tabControlControlGearDT49.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
