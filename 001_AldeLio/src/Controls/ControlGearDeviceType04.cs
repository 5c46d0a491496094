/*
 * Shows one device type 4 control gear on two pages. The Commands page reads live measurements and
 * status flags. The Parameters page reads the dimming curve and three dimmer feature bytes, and
 * writes the dimming curve. Every bus exchange builds a command object from the shared
 * TerminalInfo and BkDevice, gives it the gear's short address from the model, and runs Execute.
 * Each read path sends broadcast SetQuiescentMode true before its queries and false after them.
 * Results are cached on the model, so the tab-change handler can show them again without using the
 * bus. Full grid reads and writes run on BackgroundWorkers whose progress events update the grid
 * on the UI thread, and the control stays disabled from DisableControls until EnableControls.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Commands.Part205;
using AldeLio.Model;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    using System.ComponentModel;

    public partial class ControlGearDeviceType04 : UserControl
    {
        /// <summary>
        /// Identifies which parameter a ParameterItem carries.
        /// BackgroundWorkerReadParameters_ProgressChanged switches on this value to pick the grid
        /// row to refresh.
        /// </summary>
        private enum ParameterId
        {
            /// <summary>
            /// Maps to the row index stored in rowDimmingCurve.
            /// </summary>
            DimmingCurve = 0, 
            /// <summary>
            /// Covers all three feature-byte rows at once, because one features value holds all
            /// three bytes.
            /// </summary>
            DimmerFeatures = 1  
        };

        /// <summary>
        /// Carries one read result from the read worker to the UI thread as the UserState of
        /// ReportProgress. It is boxed there, and ProgressChanged unboxes it after an is-check.
        /// </summary>
        private struct ParameterItem
        {
            /// <summary>
            /// Selects the grid row that gets this result.
            /// </summary>
            public ParameterId id;
            /// <summary>
            /// The raw result of the query command; it is only set when the query succeeded.
            /// </summary>
            public object value;
            /// <summary>
            /// True when the query threw; DisplayParameter then shows "error" rather than the
            /// value.
            /// </summary>
            public bool error;
        };

        /// <summary>
        /// Grid row indices returned by Rows.Add in InitializeLanguage. The rows are added in
        /// declaration order, so these are 0 to 3, and ReadParameters relies on row 0 being the
        /// dimming curve.
        /// </summary>
        private int rowDimmingCurve;
        private int rowDimmerFeaturesByte01;
        private int rowDimmerFeaturesByte02;
        private int rowDimmerFeaturesByte03;

        /// <summary>
        /// Builds the designer controls first, because InitializeLanguage adds rows to the grid
        /// that InitializeComponent creates. The UI culture is captured here on the UI thread, so
        /// the worker threads can copy it before they touch Resources.
        /// </summary>
        internal ControlGearDeviceType04(Model.ControlGearDeviceType04 controlGearDT4Model, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            InitializeComponent();

            // The communication interface and terminal info are passed unchanged into every
            // command this control builds.
            this.DeviceCommunicationInterface = deviceCommunicationInterface;
            this.TerminalInfo = terminalInfo;
            this.ControlGearDT4Model = controlGearDT4Model;

            // Read by both DoWork handlers, which run on pool threads that do not inherit this
            // thread's UI culture.
            CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            InitializeLanguage();
        }

        /// <summary>
        /// Shared cache of the gear's address, device type and last read values; the reading
        /// handlers write to it and the display handlers read from it.
        /// </summary>
        private Model.ControlGearDeviceType04 ControlGearDT4Model { get; }

        private BkDevice DeviceCommunicationInterface { get; }

        private TerminalInfo TerminalInfo { get; }

        private CultureInfo CurrentCultureInfo { get; }

        /// <summary>
        /// Raised with true when a blocking operation starts and false when it ends, so a host can
        /// react while this control is disabled.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// The null-conditional invoke skips the call when no handler is attached.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            LongProcessChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Sets localized texts and builds the four parameter rows with their cell types. Any
        /// exception is shown in a message box rather than thrown, so a failure here leaves the
        /// control partly initialized.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                // The Resources lookups here use the current UI culture, which is the same culture
                // later copied to the worker threads.
                this.labelDeviceType.Text = Resources.ControlGearDeviceType04;

                this.tabPageCommands.Text = Resources.Commands;

                this.buttonRead.Text = Resources.ReadValues;

                this.tabPageParameters.Text = Resources.Parameters;

                // NOTE: needed for proper display
                rowDimmingCurve = dataGridViewParameters.Rows.Add("Dimming Curve");
                // Replaces the default text cell in column 1 with a combo box cell. Its items are
                // the display strings for Standard, Linear and Unknown, and DisplayParameter and
                // the write paths convert between these strings and DALIDimmingCurve values.
                var comboBoxCell = new DataGridViewComboBoxCell();
                dataGridViewParameters.Rows[rowDimmingCurve].Cells[1] = comboBoxCell;
                comboBoxCell.Items.Clear();
                comboBoxCell.Items.Add(DALIDimmingCurveExtensions.GetString(DALIDimmingCurve.Standard));
                comboBoxCell.Items.Add(DALIDimmingCurveExtensions.GetString(DALIDimmingCurve.Linear));
                comboBoxCell.Items.Add(DALIDimmingCurveExtensions.GetString(DALIDimmingCurve.Unknown));

                // The three feature-byte rows are read-only in the Value column.
                // ContextMenuStripParameters_Opening uses that flag to disable Write Parameter for
                // them.
                rowDimmerFeaturesByte01 = dataGridViewParameters.Rows.Add("Dimmer Features Byte 1 (read only)");
                dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[1].ReadOnly = true;

                rowDimmerFeaturesByte02 = dataGridViewParameters.Rows.Add("Dimmer Features Byte 2 (read only)");
                dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[1].ReadOnly = true;

                rowDimmerFeaturesByte03 = dataGridViewParameters.Rows.Add("Dimmer Features Byte 3 (read only)");
                dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[1].ReadOnly = true;

                // Only the Value header is localized; the Name and Info headers keep their
                // designer texts.
                this.buttonWriteParameters.Text = Resources.WriteParameters;

                this.buttonReadParameters.Text = Resources.ReadParameters;

                this.dataGridViewParameters.Columns[1].HeaderText = Resources.Value;

                // The progress bar is shown only while a read or write worker is running.
                this.progressBarParameters.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disables the whole user control, including the tabs and buttons, and tells listeners
        /// that a long process has started.
        /// </summary>
        private void DisableControls()
        {
            this.Enabled = false;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Reverses DisableControls. The read and write workers call this from RunWorkerCompleted,
        /// so the control stays disabled for the whole background run.
        /// </summary>
        private void EnableControls()
        {
            this.Enabled = true;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Shows the cached extended version only when both parts are set. Otherwise the box stays
        /// empty until ButtonRead_Click queries the version.
        /// </summary>
        private void ControlGearDeviceType04_Load(object sender, EventArgs e)
        {
            if (this.ControlGearDT4Model.ExtendedVersionMinor != null)
            {
                if (this.ControlGearDT4Model.ExtendedVersionMajor != null)
                {
                    // protocol version
                    try
                    {
                        // For example, major 2 and minor 0 are shown as "2.0".
                        this.textBoxVersion.Text = $"{this.ControlGearDT4Model.ExtendedVersionMajor}.{this.ControlGearDT4Model.ExtendedVersionMinor}";
                    }
                    catch
                    {
                        this.textBoxVersion.Text = "error";
                    }
                }
            }
        }

        /// <summary>
        /// Index 1 is the Parameters page, the second page added to the tab control. Switching to
        /// it redraws the grid from the model cache without any bus traffic.
        /// </summary>
        private void TabControlControlGearDT4_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tabIndex = this.tabControlControlGearDT4.SelectedIndex;

            // A null cached value shows as blank cells, because DisplayParameter treats null
            // without an error as "not read yet".
            if (tabIndex == 1)
            {
                // NOTE: force update if cached values are available

                // dimming curve parameter
                DisplayParameter(rowDimmingCurve, this.ControlGearDT4Model.DimmingCurve); // Display cached value

                // dimmer features byte Nr. 01 parameter
                DisplayParameter(rowDimmerFeaturesByte01, this.ControlGearDT4Model.DimmerFeatures); // Display cached value

                return;
            }
        }

        /// <summary>
        /// Shows an error balloon for three seconds, offset 15 pixels from the top-left of the
        /// given cell. Cell tooltips are switched off while the balloon is positioned and shown,
        /// then switched back on.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            dataGrid.ShowCellToolTips = false;

            var tooltip = new ToolTip();
            tooltip.ToolTipTitle = Resources.InputError;
            tooltip.IsBalloon = true;
            tooltip.UseFading = true;
            tooltip.ToolTipIcon = ToolTipIcon.Error;
            tooltip.UseAnimation = true;

            // Passing true asks for the cell rectangle even if the cell is only partly visible.
            Rectangle rect = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);

            var pnt = rect.Location;

            tooltip.Show(error, dataGrid, pnt.X + 15, pnt.Y + 15, 3000);

            dataGrid.ShowCellToolTips = true;
        }

        /// <summary>
        /// Runs every Commands-page query on the UI thread, one after another. Each query has its
        /// own try/catch, so one failed query writes "error" into its own box and the remaining
        /// queries still run.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            // The control stays disabled until EnableControls at the end of this handler; nothing
            // returns early in between.
            this.DisableControls();

            // NOTE: set quiescent mode
            try
            {
                // Broadcast addressing sends this to every gear on the bus. Any failure is ignored
                // so the queries still run.
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                };
                command.Execute();
            }
            catch
            { }

            try
            {
                // device information

                if ((this.ControlGearDT4Model.ExtendedVersionMajor == null) || (this.ControlGearDT4Model.ExtendedVersionMajor == null))
                {
                    // Sent before QueryExtendedVersionNumber so that the following extended
                    // command is addressed to the model's device type.
                    var command = new EnableDeviceType(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        DeviceType = this.ControlGearDT4Model.DeviceType
                    };
                    command.Execute();

                    var modelQueryExtendedVersionNumber = new QueryExtendedVersionNumber(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT4Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                    modelQueryExtendedVersionNumber.Execute();

                    // protocol version
                    this.textBoxVersion.Text = $"{modelQueryExtendedVersionNumber.Major}.{modelQueryExtendedVersionNumber.Minor}";

                    // Caches the version so later loads of the control show it without querying
                    // again.
                    this.ControlGearDT4Model.ExtendedVersionMajor = modelQueryExtendedVersionNumber.Major;
                    this.ControlGearDT4Model.ExtendedVersionMinor = modelQueryExtendedVersionNumber.Minor;
                }
            }
            catch
            {
                // protocol version
                this.textBoxVersion.Text = "error";

                // Clearing the cache means the next Read values click queries the version again.
                this.ControlGearDT4Model.ExtendedVersionMajor = null;
                this.ControlGearDT4Model.ExtendedVersionMinor = null;
            }

            try
            {
                // Each measurement query converts the raw reading to a unit when it is below 255;
                // 255 is shown with "?" instead of a unit value.
                var command = new QueryRMSLoadVoltage(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // For example, raw 115 becomes "115 (230 Vrms)", at 2 V per step.
                if (command.RMSLoadVoltage < 255)
                {
                    this.textBoxRMSLoadVoltage.Text = $"{command.RMSLoadVoltage} ({command.RMSLoadVoltage * 2} Vrms)";
                }
                else
                {
                    this.textBoxRMSLoadVoltage.Text = $"{command.RMSLoadVoltage} (? Vrms)";
                }
            }
            catch
            {
                this.textBoxRMSLoadVoltage.Text = "error";
            }

            try
            {
                var command = new QueryRMSSupplyVoltage(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // Uses the same 2 V per step as load voltage; raw 120 shows "120 (240 Vrms)".
                if (command.RMSSupplyVoltage < 255)
                {
                    this.textBoxRMSSupplyVoltage.Text = $"{command.RMSSupplyVoltage} ({command.RMSSupplyVoltage * 2} Vrms)";
                }
                else
                {
                    this.textBoxRMSSupplyVoltage.Text = $"{command.RMSSupplyVoltage} (? Vrms)";
                }
            }
            catch
            {
                this.textBoxRMSSupplyVoltage.Text = "error";
            }

            try
            {
                var command = new QueryRealLoadPower(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // Power is the one 16-bit value here, so its "unknown" value is 65535. At 0.25 W
                // per step, raw 400 shows "400 (100 W)".
                if (command.RealLoadPower < 65535)
                {
                    this.textBoxRealLoadPower.Text = $"{command.RealLoadPower} ({(command.RealLoadPower * 0.25)} W)";
                }
                else
                {
                    this.textBoxRealLoadPower.Text = $"{command.RealLoadPower} (? W)";
                }
            }
            catch
            {
                this.textBoxRealLoadPower.Text = "error";
            }

            try
            {
                var command = new QueryRMSLoadCurrent(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // At 0.5 % per step, raw 150 shows "150 (75 %)".
                if (command.RMSLoadCurrent < 255)
                {
                    this.textBoxRMSLoadCurrent.Text = $"{command.RMSLoadCurrent} ({(command.RMSLoadCurrent * 0.5)} %)";
                }
                else
                {
                    this.textBoxRMSLoadCurrent.Text = $"{command.RMSLoadCurrent} (? %)";
                }
            }
            catch
            {
                this.textBoxRMSLoadCurrent.Text = "error";
            }

            try
            {
                var command = new QueryLoadRating(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // Each step is 150 mA; for example, raw 100 shows "100 (15000 mA)".
                if (command.LoadRating < 255)
                {
                    this.textBoxLoadRating.Text = $"{command.LoadRating} ({(command.LoadRating * 150)} mA)";
                }
                else
                {
                    this.textBoxLoadRating.Text = $"{command.LoadRating} (? mA)";
                }
            }
            catch
            {
                this.textBoxLoadRating.Text = "error";
            }

            try
            {
                var command = new QuerySupplyFrequency(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // At 0.5 Hz per step, raw 100 shows "100 (50 Hz)".
                if (command.SupplyFrequency < 255)
                {
                    this.textBoxSupplyFrequency.Text = $"{command.SupplyFrequency} ({(command.SupplyFrequency * 0.5)} Hz)";
                }
                else
                {
                    this.textBoxSupplyFrequency.Text = $"{command.SupplyFrequency} (? Hz)";
                }
            }
            catch
            {
                this.textBoxSupplyFrequency.Text = "error";
            }

            try
            {
                var command = new QueryDimmerTemperature(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                // Subtracting 40 gives degrees Celsius, so raw 65 shows "65 (25 °C)". The double
                // literal keeps negative results, such as raw 30 showing -10.
                if (command.DimmerTemperature < 255)
                {
                    this.textBoxDimmerTemperature.Text = $"{command.DimmerTemperature} ({command.DimmerTemperature - 40d} °C)";
                }
                else
                {
                    this.textBoxDimmerTemperature.Text = $"{command.DimmerTemperature} (? °C)";
                }
            }
            catch
            {
                this.textBoxDimmerTemperature.Text = "error";
            }

            try
            {
                // Each failure flag is one bit of FailureStatus, and each box shows TRUE when its
                // bit is set. For example, 0x0201 sets bits 0 and 9, so only Load Over-Current
                // Shutdown and Supply Voltage Out Of Limits read TRUE. Bits 2 to 4 and 7 are not
                // shown.
                var command = new QueryFailureStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                this.textBoxLoadOverCurrentShutdown.Text = (command.FailureStatus & (1 << 0)) == 1 << 0 ? "TRUE" : "FALSE";
                this.textBoxOpenCircuitDetect.Text = (command.FailureStatus & (1 << 1)) == 1 << 1 ? "TRUE" : "FALSE";
                this.textBoxThermalShutdown.Text = (command.FailureStatus & (1 << 5)) == 1 << 5 ? "TRUE" : "FALSE";
                this.textBoxThermalOverload.Text = (command.FailureStatus & (1 << 6)) == 1 << 6 ? "TRUE" : "FALSE";
                this.textBoxShutdownInvalidDimmingMethod.Text = (command.FailureStatus & (1 << 8)) == 1 << 8 ? "TRUE" : "FALSE";
                this.textBoxSupplyVoltageOutOfLimits.Text = (command.FailureStatus & (1 << 9)) == 1 << 9 ? "TRUE" : "FALSE";
                this.textBoxSupplyFrequencyOutOfLimits.Text = (command.FailureStatus & (1 << 10)) == 1 << 10 ? "TRUE" : "FALSE";
                this.textBoxLoadVoltageOutOfLimits.Text = (command.FailureStatus & (1 << 11)) == 1 << 11 ? "TRUE" : "FALSE";
                this.textBoxLoadCurrentOverload.Text = (command.FailureStatus & (1 << 12)) == 1 << 12 ? "TRUE" : "FALSE";
            }
            catch
            {
                // If the query fails, every failure box shows "error", because all nine are
                // decoded from the same reply.
                this.textBoxLoadOverCurrentShutdown.Text = "error";
                this.textBoxOpenCircuitDetect.Text = "error";
                this.textBoxThermalShutdown.Text = "error";
                this.textBoxThermalOverload.Text = "error";
                this.textBoxShutdownInvalidDimmingMethod.Text = "error";
                this.textBoxSupplyVoltageOutOfLimits.Text = "error";
                this.textBoxSupplyFrequencyOutOfLimits.Text = "error";
                this.textBoxLoadVoltageOutOfLimits.Text = "error";
                this.textBoxLoadCurrentOverload.Text = "error";
            }

            try
            {
                // Uses bit 0 for leading edge, bit 1 for trailing edge and bit 4 for the linear
                // dimming curve. For example, status 0x12 shows FALSE, TRUE, TRUE.
                var command = new QueryDimmerStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                this.textBoxLeadingEdgeModeRunning.Text = (command.DimmerStatus & (1 << 0)) == 1 << 0 ? "TRUE" : "FALSE";
                this.textBoxTrailingEdgeModeRunning.Text = (command.DimmerStatus & (1 << 1)) == 1 << 1 ? "TRUE" : "FALSE";
                this.textBoxLinearDimmingCurveActive.Text = (command.DimmerStatus & (1 << 4)) == 1 << 4 ? "TRUE" : "FALSE";
            }
            catch
            {
                this.textBoxLeadingEdgeModeRunning.Text = "error";
                this.textBoxTrailingEdgeModeRunning.Text = "error";
                this.textBoxLinearDimmingCurveActive.Text = "error";
            }

            // NOTE: unset quiescent mode
            try
            {
                // Clears the broadcast quiescent mode that was set at the start of this handler; a
                // failure here is ignored as well.
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                };
                command.Execute();
            }
            catch
            { }

            // Re-enables the control whatever the queries returned, because every query above
            // handles its own exception.
            this.EnableControls();
        }

        /// <summary>
        /// Only returns early when the sender is not a grid; ButtonWriteParameters_Click calls
        /// EndEdit to raise this event before a write starts.
        /// </summary>
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            int columnIndex = e.ColumnIndex;
        }

        /// <summary>
        /// Allows editing only in column 1, the Value column, and cancels every other edit.
        /// </summary>
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            if (e.ColumnIndex != 1)
            {
                e.Cancel = true;

                return;
            }

            // NOTE: store current value
            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        /// <summary>
        /// Negative indices mean a header was clicked, and those clicks are ignored.
        /// </summary>
        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
            {
                return;
            }

            // NOTE: change current cell by mouse click
            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            this.ReadParameters();
        }

        /// <summary>
        /// Starts a full parameter read in the background unless a read is already running; calling
        /// RunWorkerAsync on a busy worker would throw.
        /// </summary>
        private void ReadParameters()
        {
            this.dataGridViewParameters.Focus();
            this.dataGridViewParameters.ClearSelection();
            // Row 0 is the dimming curve row, the first row InitializeLanguage adds.
            this.dataGridViewParameters.CurrentCell = this.dataGridViewParameters.Rows[0].Cells[1];

            try
            {
                if (!this.backgroundWorkerReadParameters.IsBusy)
                {
                    this.progressBarParameters.Visible = true;
                    this.progressBarParameters.Value = 0;
                    // Disables the control here; BackgroundWorkerReadParameters_RunWorkerCompleted
                    // enables it again when the worker ends.
                    this.DisableControls();

                    // NOTE: clear all rows
                    for (int rowIndex = 0; rowIndex <= this.dataGridViewParameters.Rows.Count - 1; rowIndex++)
                    {
                        // Blanks every Value and Info cell first, so a row whose read fails does
                        // not keep an older value.
                        this.dataGridViewParameters.Rows[rowIndex].Cells[1].Value = string.Empty;
                        this.dataGridViewParameters.Rows[rowIndex].Cells[2].Value = string.Empty;
                    }

                    this.backgroundWorkerReadParameters.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes one read result into the grid. Null without an error means "not read" and shows
        /// blanks; a value without an error is decoded; an error shows Unknown for the curve or
        /// "error" for the feature bytes.
        /// </summary>
        private void DisplayParameter(int row, object value, bool error = false)
        {
            try
            {
                // NOTE: dimming curve
                if (row == rowDimmingCurve)
                {
                    try
                    {
                        // The cast works because InitializeLanguage put a combo box cell in this
                        // position.
                        var comboboxCell = (DataGridViewComboBoxCell) this.dataGridViewParameters.Rows[rowDimmingCurve].Cells[1];

                        if ((value == null) && (!error))
                        {
                            comboboxCell.Value = string.Empty;
                        }
                        else if ((value != null) && (!error))
                        {
                            // Unboxing requires the value to be a DALIDimmingCurve. Any other type
                            // throws, and the inner catch then leaves the cell unchanged.
                            comboboxCell.Value = DALIDimmingCurveExtensions.GetString((DALIDimmingCurve) value);
                        }
                        else
                        {
                            comboboxCell.Value = DALIDimmingCurveExtensions.GetString(DALIDimmingCurve.Unknown);
                        }
                    }
                    catch
                    {
                    }
                }

                // NOTE: dimmer features byte 01 (Nr. 76) / byte 02 (Nr. 77) / byte 03 (Nr. 78)
                if ((row == rowDimmerFeaturesByte01) || (row == rowDimmerFeaturesByte02) || (row == rowDimmerFeaturesByte03))
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].Value = string.Empty;
                        }
                        else if ((value != null) && (!error))
                        {
                            // Unboxing requires a boxed uint. Any other type throws, and the catch
                            // below then writes "error" to all three rows.
                            var parameter = (uint) value;

                            var toolTipText = string.Empty;

                            // Shows the low byte as eight binary digits. For example, 0x41 becomes
                            // "01000001", and bits 6 and 0 add their texts to the info cell.
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[1].Value = Convert.ToString((parameter & 0xFF), 2).PadLeft(8, '0');

                            // Bits are tested from high to low, so the Info text lists them in
                            // that order. Each bit that has no feature name is labelled with its
                            // position within the byte.
                            if ((parameter & (1 << 7)) == 1 << 7)
                            {
                                toolTipText += "; Bit 7";
                            }

                            if ((parameter & (1 << 6)) == 1 << 6)
                            {
                                toolTipText += "; Thermal overload with output level reduction can be queried";
                            }

                            if ((parameter & (1 << 5)) == 1 << 5)
                            {
                                toolTipText += "; Thermal shutdown can be queried";
                            }

                            if ((parameter & (1 << 4)) == 1 << 4)
                            {
                                toolTipText += "; Bit 4";
                            }

                            if ((parameter & (1 << 3)) == 1 << 3)
                            {
                                toolTipText += "; Bit 3";
                            }

                            if ((parameter & (1 << 2)) == 1 << 2)
                            {
                                toolTipText += "; Bit 2";
                            }

                            if ((parameter & (1 << 1)) == 1 << 1)
                            {
                                toolTipText += "; Open circuit (no load) detection can be queried";
                            }

                            if ((parameter & (1 << 0)) == 1 << 0)
                            {
                                toolTipText += "; Load over-current shutdown can be queried";
                            }

                            // Each part starts with "; ", so Substring(1).Trim() removes the
                            // leading separator. For example, "; A; B" becomes "A; B". This runs
                            // only when the byte is non-zero, because Substring(1) on an empty
                            // string would throw.
                            if ((parameter & 0xFF) > 0)
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].ToolTipText = toolTipText.Substring(1).Trim();
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].ToolTipText = string.Empty;
                            }

                            // The same text goes into the Info cell as its value and as its
                            // tooltip, so a long list can still be read in full.
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].Value = this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].ToolTipText;

                            toolTipText = string.Empty;

                            // The second byte is bits 8 to 15, shifted down for display. For
                            // example, 0x0300 shows "00000011" and lists "Supply voltage can be
                            // queried; Temperature can be queried".
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[1].Value = Convert.ToString(((parameter & 0xFF00) >> 8), 2).PadLeft(8, '0');

                            if ((parameter & (1 << 15)) == 1 << 15)
                            {
                                toolTipText += "; Load current overload with output level reduction can be queried";
                            }

                            if ((parameter & (1 << 14)) == 1 << 14)
                            {
                                toolTipText += "; Load rating can be queried";
                            }

                            if ((parameter & (1 << 13)) == 1 << 13)
                            {
                                toolTipText += "; Real load power can be queried";
                            }

                            if ((parameter & (1 << 12)) == 1 << 12)
                            {
                                toolTipText += "; Load current can be queried";
                            }

                            if ((parameter & (1 << 11)) == 1 << 11)
                            {
                                toolTipText += "; Load voltage can be queried";
                            }

                            if ((parameter & (1 << 10)) == 1 << 10)
                            {
                                toolTipText += "; Supply frequency can be queried";
                            }

                            if ((parameter & (1 << 9)) == 1 << 9)
                            {
                                toolTipText += "; Supply voltage can be queried";
                            }

                            if ((parameter & (1 << 8)) == 1 << 8)
                            {
                                toolTipText += "; Temperature can be queried";
                            }

                            if ((parameter & 0xFF00) > 0)
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].ToolTipText = toolTipText.Substring(1).Trim();
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].ToolTipText = string.Empty;
                            }

                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].Value = this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].ToolTipText;

                            toolTipText = string.Empty;

                            // The third byte is bits 16 to 23. For example, 0x080000 shows
                            // "00001000", with info "Linear dimming curve can be selected". Bits
                            // 16 and 17 both add "Dimming method".
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[1].Value = Convert.ToString(((parameter & 0xFF0000) >> 16), 2).PadLeft(8, '0');

                            if ((parameter & (1 << 23)) == 1 << 23)
                            {
                                toolTipText += "; Load unsuitable can be queried";
                            }

                            if ((parameter & (1 << 22)) == 1 << 22)
                            {
                                toolTipText += "; Bit 6";
                            }

                            if ((parameter & (1 << 21)) == 1 << 21)
                            {
                                toolTipText += "; Bit 5";
                            }

                            if ((parameter & (1 << 20)) == 1 << 20)
                            {
                                toolTipText += "; Bit 4";
                            }

                            if ((parameter & (1 << 19)) == 1 << 19)
                            {
                                toolTipText += "; Linear dimming curve can be selected";
                            }

                            if ((parameter & (1 << 18)) == 1 << 18)
                            {
                                toolTipText += "; Bit 2";
                            }

                            if ((parameter & (1 << 17)) == 1 << 17)
                            {
                                toolTipText += "; Dimming method";
                            }

                            if ((parameter & (1 << 16)) == 1 << 16)
                            {
                                toolTipText += "; Dimming method";
                            }

                            if ((parameter & 0xFF0000) > 0)
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].ToolTipText = toolTipText.Substring(1).Trim();
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].ToolTipText = string.Empty;
                            }

                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].Value = this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].ToolTipText;
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].Value = string.Empty;
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        // Covers the failed unboxing and any grid exception by marking all three
                        // feature rows as errors.
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte01].Cells[2].Value = string.Empty;
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte02].Cells[2].Value = string.Empty;
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[rowDimmerFeaturesByte03].Cells[2].Value = string.Empty;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads only the parameter in the current cell's row, synchronously on the UI thread, and
        /// caches the result on the model. The finally blocks redraw the row whether or not the
        /// query succeeded.
        /// </summary>
        private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
        {
            // NOTE: set quiescent mode
            try
            {
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                };
                command.Execute();
            }
            catch
            { }

            // NOTE: dimming curve
            if (this.dataGridViewParameters.CurrentCell.RowIndex == rowDimmingCurve)
            {
                try
                {
                    var command = new QueryDimmingCurve(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT4Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                    command.Execute();

                    this.ControlGearDT4Model.DimmingCurve = command.DimmingCurve;
                }
                catch
                {
                    // A failed query clears the cache to null, so DisplayParameter shows a blank
                    // cell rather than an error.
                    this.ControlGearDT4Model.DimmingCurve = null;
                }
                finally
                {
                    this.DisplayParameter(rowDimmingCurve, this.ControlGearDT4Model.DimmingCurve);
                }
            }

            // NOTE: dimmer features byte 01 (Nr. 76) / byte 02 (Nr. 77) / byte 03 (Nr. 78)
            if ((this.dataGridViewParameters.CurrentCell.RowIndex == rowDimmerFeaturesByte01) || (this.dataGridViewParameters.CurrentCell.RowIndex == rowDimmerFeaturesByte02) || (this.dataGridViewParameters.CurrentCell.RowIndex == rowDimmerFeaturesByte03))
            {
                try
                {
                    // A single features query fills all three feature rows. It is chosen whichever
                    // of the three rows is current.
                    var command = new QueryFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT4Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                    command.Execute();

                    this.ControlGearDT4Model.DimmerFeatures = command.Features;
                }
                catch
                {
                    this.ControlGearDT4Model.DimmerFeatures = null;
                }
                finally
                {
                    this.DisplayParameter(rowDimmerFeaturesByte01, this.ControlGearDT4Model.DimmerFeatures);
                }
            }

            // NOTE: unset quiescent mode
            try
            {
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                };
                command.Execute();
            }
            catch
            { }
        }

        /// <summary>
        /// Sends the dimming curve shown in the grid when its row is current; the other rows send
        /// nothing. EndEdit first commits an open combo box edit, so Value holds the chosen text.
        /// </summary>
        private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
        {
            this.dataGridViewParameters.EndEdit();
            
            // NOTE: dimming curve
            if (this.dataGridViewParameters.CurrentCell.RowIndex == rowDimmingCurve)
            {
                try
                {
                    // Skips the write when the cell is null or empty, for example before any read.
                    if (!string.IsNullOrEmpty(this.dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value?.ToString()))
                    {
                        var command = new SelectDimmingCurve(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = this.ControlGearDT4Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            DimmingCurve = DALIDimmingCurveExtensions.GetValue(this.dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value.ToString())
                        };
                        // Subscribes the model type's static handler so it runs when the command
                        // reports that it has executed.
                        command.CommandExecuted += Model.ControlGearDeviceType04.OnSelectDimmingCurve;
                        command.Execute();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Resets both items to enabled with localized texts each time the menu opens. It then
        /// disables Write for read-only rows, empty values, and values equal to "error" in any
        /// letter case. Read stays enabled in every case.
        /// </summary>
        private void ContextMenuStripParameters_Opening(object sender, CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip))
            {
                return;
            }

            var contextMenuStrip = (ContextMenuStrip)sender;

            contextMenuStrip.Items[0].Text = Resources.ReadParameter;
            contextMenuStrip.Items[1].Text = Resources.WriteParameter;

            contextMenuStrip.Items[0].Enabled = true;
            contextMenuStrip.Items[1].Enabled = true;

            // NOTE: can not be changed
            if (this.dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                // Sets the designer field and Items[1], which refer to the same menu item, because
                // the designer adds the write item second.
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;

                return;
            }

            if (string.IsNullOrEmpty(this.dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;

                return;
            }

            if (this.dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;

                return;
            }
        }

        /// <summary>
        /// Runs on a pool thread. It queries the dimming curve and then the features, and sends
        /// each result to the UI thread as a ParameterItem in ReportProgress. The model cache is
        /// updated here as well.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;

            // NOTE: for progress update
            var position = 1;

            try
            {
                // Copies the UI culture captured in the constructor to this thread, because a pool
                // thread starts with its own culture.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }

            // NOTE: set quiescent mode
            try
            {
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                };
                command.Execute();
            }
            catch
            { }

            // NOTE: dimming curve
            var item = new ParameterItem()
            {
                id = ParameterId.DimmingCurve,
                error = false
            };
            try
            {
                var command = new QueryDimmingCurve(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                item.value = command.DimmingCurve;
                this.ControlGearDT4Model.DimmingCurve = command.DimmingCurve;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT4Model.DimmingCurve = null;
            }
            finally
            {
                // Reporting from finally means each step shows and advances progress even when its
                // query fails.
                worker.ReportProgress((position++ * 100) / 2, item);
            }

            // NOTE: dimmer features Nr. 76/77/78
            item = new ParameterItem()
            {
                id = ParameterId.DimmerFeatures,
                error = false
            };
            try
            {
                var command = new QueryFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();

                item.value = command.Features;
                this.ControlGearDT4Model.DimmerFeatures = command.Features;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT4Model.DimmerFeatures = null;
            }
            finally
            {
                worker.ReportProgress((position++ * 100) / 2, item);
            }

            // NOTE: unset quiescent mode
            try
            {
                var command = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                };
                command.Execute();
            }
            catch
            { }
        }

        /// <summary>
        /// Runs on the UI thread, so it can update the grid. A report without a ParameterItem only
        /// moves the progress bar when it passes the type check, and otherwise returns without
        /// changes.
        /// </summary>
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is ParameterItem))
            {
                return;
            }

            var item = (ParameterItem)e.UserState;

            switch (item.id)
            {
                case ParameterId.DimmingCurve:
                    this.DisplayParameter(rowDimmingCurve, item.value, item.error);

                    break;

                case ParameterId.DimmerFeatures:
                    this.DisplayParameter(rowDimmerFeaturesByte01, item.value, item.error);

                    break;
            }

            // Receives 50 after the curve and 100 after the features, as computed in DoWork.
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs after DoWork ends, whether it ends normally or by exception, so the control is
        /// always re-enabled.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;

            this.EnableControls();
        }

        /// <summary>
        /// Starts the write worker only when it is idle. The control stays disabled until
        /// BackgroundWorkerWriteParameters_RunWorkerCompleted.
        /// </summary>
        private void ButtonWriteParameters_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerWriteParameters.IsBusy)
                {
                    // NOTE: inform DataGridView CellEndEdit
                    this.dataGridViewParameters.EndEdit();

                    this.DisableControls();

                    this.progressBarParameters.Visible = true;
                    this.progressBarParameters.Value = 0;

                    this.backgroundWorkerWriteParameters.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the selected dimming curve and then SavePersistentVariables to the gear's short
        /// address. Progress is reported as 50 and 100 from finally blocks, so the bar fills even
        /// if a command fails.
        /// </summary>
        private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;

            try
            {
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }

            // NOTE: dimming curve
            try
            {
                // Reads the curve text from the grid, which ButtonWriteParameters_Click has
                // already committed with EndEdit; an empty cell skips the write.
                if (!string.IsNullOrEmpty(this.dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value?.ToString()))
                {
                    var command = new SelectDimmingCurve(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT4Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        DimmingCurve = DALIDimmingCurveExtensions.GetValue(this.dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value.ToString())
                    };
                    command.CommandExecuted += Model.ControlGearDeviceType04.OnSelectDimmingCurve;
                    command.Execute();
                }
            }
            catch
            {
            }
            finally
            {
                worker.ReportProgress(50);
            }

            try
            {
                // Runs even when the curve write was skipped or failed, because it sits in its own
                // try block.
                var command = new SavePersistentVariables(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT4Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                // Subscribes the static handler on the control gear model type to this command's
                // CommandExecuted event.
                command.CommandExecuted += Model.ControlGear.OnSavePersistentVariables;
                command.Execute();
            }
            catch
            {
            }
            finally
            {
                worker.ReportProgress(100);
            }
        }

        /// <summary>
        /// Shows the fixed steps 50 and 100 that DoWork reports.
        /// </summary>
        private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Hides the progress bar and re-enables the control, as the read worker's completion
        /// handler does.
        /// </summary>
        private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;

            this.EnableControls();
        }
    }
}
