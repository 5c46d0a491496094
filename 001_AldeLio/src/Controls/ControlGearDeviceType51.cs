/*
 * Reads the energy-reporting data of one control gear on a background worker and shows the model's
 * values in a six-row grid. The button click disables the control and raises LongProcessChanged.
 * The worker enables the device type, queries the extended version number, and reads offsets 4 to
 * 15 of banks 202 to 204 into the gear's MemoryBanks, with quiescent mode switched on around these
 * reads. When the worker completes, the model values are shown again and the control is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for device type 51 (energy reporting) of a control gear: reads memory banks 202
    /// to 204 and shows the values of the model.
    /// </summary>
    public class ControlGearDeviceType51 : UserControl
    {
        /// <summary>
        /// InitializeComponent runs first, so the grid exists for InitializeLanguage. That adds the
        /// six rows in the order DisplayParameter indexes them, 0 to 5.
        /// </summary>
        internal ControlGearDeviceType51(Model.ControlGearDeviceType51 controlGearDT51Model, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InitializeComponent();
            ControlGearDT51Model = controlGearDT51Model;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            InitializeLanguage();
        }

        /// <summary>
        /// Raised with true when a read starts and with false when it has completed.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlGearDeviceType51 ControlGearDT51Model { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }

        // Texte der Bedienelemente und eine Zeile je Wert: Wirkenergie, Wirkleistung, Scheinenergie, Scheinleistung, lastseitige Wirkenergie und Wirkleistung
        private void InitializeLanguage()
        {
            // An exception here is shown in a message box instead of being thrown out of the
            // constructor.
            try
            {
                labelDeviceType.Text = Properties.Resources.ControlGearDeviceType51;
                tabPageParameters.Text = Properties.Resources.Parameters;
                buttonReadParameters.Text = Properties.Resources.ReadParameters;
                dataGridViewParameters.Columns[0].HeaderText = Properties.Resources.Parameter;
                dataGridViewParameters.Columns[1].HeaderText = Properties.Resources.Value;
                dataGridViewParameters.Rows.Add(Properties.Resources.ActiveEnergy);
                dataGridViewParameters.Rows.Add(Properties.Resources.ActivePower);
                dataGridViewParameters.Rows.Add(Properties.Resources.ApparentEnergy);
                dataGridViewParameters.Rows.Add(Properties.Resources.ApparentPower);
                dataGridViewParameters.Rows.Add($"{Properties.Resources.ActiveEnergy} ({Properties.Resources.Loadside})");
                dataGridViewParameters.Rows.Add($"{Properties.Resources.ActivePower} ({Properties.Resources.Loadside})");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // zeigt die Werte des Models an; ein Wert ist Zahl mal 10 hoch Skalierungsfaktor
        private void DisplayParameters()
        {
            // The version is shown only when both parts are known; the worker sets both to null
            // when the query fails.
            textBoxVersion.Text = ControlGearDT51Model.ExtendedVersionMajor != null && ControlGearDT51Model.ExtendedVersionMinor != null ? $"{ControlGearDT51Model.ExtendedVersionMajor}.{ControlGearDT51Model.ExtendedVersionMinor}" : string.Empty;
            DisplayParameter(0, ControlGearDT51Model.ActiveEnergy, ControlGearDT51Model.ScaleFactorForActiveEnergy, "Wh");
            DisplayParameter(1, ControlGearDT51Model.ActivePower, ControlGearDT51Model.ScaleFactorForActivePower, "W");
            DisplayParameter(2, ControlGearDT51Model.ApparentEnergy, ControlGearDT51Model.ScaleFactorForApparentEnergy, "VAh");
            DisplayParameter(3, ControlGearDT51Model.ApparentPower, ControlGearDT51Model.ScaleFactorForApparentPower, "VA");
            DisplayParameter(4, ControlGearDT51Model.ActiveEnergyLoadside, ControlGearDT51Model.ScaleFactorForActiveEnergyLoadside, "Wh");
            DisplayParameter(5, ControlGearDT51Model.ActivePowerLoadside, ControlGearDT51Model.ScaleFactorForActivePowerLoadside, "W");
        }

        /// <summary>
        /// Example: value 12 with scale factor 3 gives 12 × 1000, shown as "12000 Wh". If either
        /// value is null, the cell is empty.
        /// </summary>
        private void DisplayParameter(int row, ulong? value, sbyte? scaleFactor, string unit)
        {
            dataGridViewParameters.Rows[row].Cells[1].Value = value != null && scaleFactor != null ? $"{value * Math.Pow(10, scaleFactor.Value)} {unit}" : string.Empty;
        }

        private void ControlGearDeviceType51_Load(object sender, EventArgs e)
        {
            // Shows values the model already holds as soon as the control is shown.
            DisplayParameters();
        }

        // liest die Speicherbänke 202 bis 204 im Hintergrund
        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            // Guard against a second start while a read is still running.
            if (backgroundWorkerReadParameters.IsBusy)
                return;

            Enabled = false;
            LongProcessChanged?.Invoke(this, new LongProcessChangedEventArgs(true));
            backgroundWorkerReadParameters.RunWorkerAsync();
        }

        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            /// Enable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); }
            catch { }

            try
            {
                // EnableDeviceType is sent right before the query, because in DALI it applies only
                // to the next command.
                new Commands.Part102.EnableDeviceType(TerminalInfo, DeviceCommunicationInterface) { DeviceType = ControlGearDT51Model.DeviceType }.Execute();
                var queryVersionCmd = new Commands.Part102.QueryExtendedVersionNumber(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT51Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                queryVersionCmd.Execute();
                ControlGearDT51Model.ExtendedVersionMajor = queryVersionCmd.Major;
                ControlGearDT51Model.ExtendedVersionMinor = queryVersionCmd.Minor;
            }
            catch
            {
                // If either command fails, both version parts become null.
                ControlGearDT51Model.ExtendedVersionMajor = null;
                ControlGearDT51Model.ExtendedVersionMinor = null;
            }

            // One command object serves all 36 reads: 3 banks × 12 offsets.
            var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT51Model.ControlGear.Address, AddressType = DALIAddressType.Short };

            // je Bank: Skalierungsfaktor Energie (4), Energie (5-10), Skalierungsfaktor Leistung (11), Leistung (12-15)
            for (byte memoryBank = 202; memoryBank <= 204; memoryBank++)
            {
                for (byte offset = 4; offset <= 15; offset++)
                {
                    try
                    {
                        readMemBnkCmd.MemoryBank = memoryBank;
                        readMemBnkCmd.Offset = offset;
                        // False only at offset 4, the first read of each bank.
                        readMemBnkCmd.ContinueReading = offset > 4;
                        readMemBnkCmd.Execute();
                        ControlGearDT51Model.ControlGear.MemoryBanks[memoryBank][offset] = readMemBnkCmd.Value;
                    }
                    catch { ControlGearDT51Model.ControlGear.MemoryBanks[memoryBank][offset] = null; }
                }
            }

            /// Disable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); }
            catch { }
        }

        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shows whatever the worker stored in the model, then enables the control again.
            DisplayParameters();
            Enabled = true;
            LongProcessChanged?.Invoke(this, new LongProcessChangedEventArgs(false));
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ColName and ColValue are columns 0 and 1, which InitializeLanguage and DisplayParameter
        /// use by index; the grid is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlControlGearDT51 = new System.Windows.Forms.TabControl();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.tabControlControlGearDT51.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT51
            // 
            this.tabControlControlGearDT51.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT51.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT51.Name = "tabControlControlGearDT51";
            this.tabControlControlGearDT51.SelectedIndex = 0;
            this.tabControlControlGearDT51.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT51.TabIndex = 1;
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.labelDeviceType);
            this.tabPageParameters.Controls.Add(this.labelVersion);
            this.tabPageParameters.Controls.Add(this.textBoxVersion);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Name = "labelDeviceType";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "Version:";
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColValue});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 58);
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.ReadOnly = true;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 662);
            this.dataGridViewParameters.TabIndex = 25;
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColName.FillWeight = 50F;
            this.ColName.Name = "ColName";
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.FillWeight = 50F;
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Click += new System.EventHandler(this.ButtonReadParameters_Click);
            // 
            // backgroundWorkerReadParameters
            // 
            this.backgroundWorkerReadParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadParameters_DoWork);
            this.backgroundWorkerReadParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadParameters_RunWorkerCompleted);
            // 
            // ControlGearDeviceType51
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT51);
            this.Name = "ControlGearDeviceType51";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType51_Load);
            this.tabControlControlGearDT51.ResumeLayout(false);
            this.tabPageParameters.ResumeLayout(false);
            this.tabPageParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlControlGearDT51;
        private System.Windows.Forms.TabPage tabPageParameters;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.DataGridView dataGridViewParameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColValue;
        private System.Windows.Forms.Button buttonReadParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
    }
}
