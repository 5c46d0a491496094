using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using BKDCCOMLib;
using AldeLio.Terminal;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Commands.Part202;
using AldeLio.Commands.Part102;
using AldeLio.Properties;

namespace AldeLio.Controls
{
    public partial class ControlGearDeviceType01 : UserControl
    {
        /// <summary>
        /// Raised with true by DisableControls when a long bus operation starts and with false by
        /// EnableControls when it ends. Subscribers receive the same pairing the control uses for
        /// its own Enabled state.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;
        /// <summary>
        /// Tags each item the read worker reports, so the UI-thread progress handler knows which
        /// grid row to update. The members follow the grid's row order, but
        /// BackgroundWorkerReadParameters_ProgressChanged maps them to row fields through an
        /// explicit switch, so the numeric values are never used as row indices.
        /// </summary>
        private enum ParameterId : int
        {
            EmergencyLevel = 0,
            EmergencyMinLevel,
            EmergencyMaxLevel,
            ProlongTime,
            FunctionTestDelayTime,
            DurationTestDelayTime,
            FunctionTestInterval,
            DurationTestInterval,
            TestExecutionTimeout,
            RatedDuration,
            Features
        }
        /// <summary>
        /// Payload handed from the read worker to ProgressChanged as UserState. DisplayParameter
        /// shows "error" only when error is true. When error is false and value is null, it shows
        /// blank cells.
        /// </summary>
        private struct ParameterItem
        {
            public ParameterId id;
            /// <summary>
            /// The model property boxed as object: a boxed byte, or a boxed ushort for the two
            /// delay times, or null when the model holds no value.
            /// </summary>
            public object value;
            public bool error;
        }

        /// <summary>
        /// Indices of the Status grid rows, taken from the return value of Rows.Add in
        /// InitializeLanguage. The three header rows carry only a bold label. Each row below a
        /// header receives one decoded bit of the matching query reply in ButtonReadStatus_Click,
        /// bit 0 first.
        /// </summary>
        private int rowEmergencyMode;
        private int rowRestModeActive;
        private int rowNormalModeActive;
        private int rowEmergencyModeActive;
        private int rowExtendedEmergencyModeActive;
        private int rowFunctionTestIsInProgress;
        private int rowDurationTestIsInProgress;
        private int rowHardwiredInhibitIsActive;
        private int rowHardwiredSwitchIsOn;

        /// <summary>
        /// Rows for the eight failure-status bits, from bit 0 (rowCircuitFailure) to bit 7
        /// (rowDurationTestFailed), in that order.
        /// </summary>
        private int rowFailureStatus;
        private int rowCircuitFailure;
        private int rowBatteryDurationFailure;
        private int rowBatteryFailure;
        private int rowEmergencyLampFailure;
        private int rowFunctionTestMaxDelayExceeded;
        private int rowDurationTestMaxDelayExceeded;
        private int rowFunctionTestFailed;
        private int rowDurationTestFailed;

        /// <summary>
        /// Rows for emergency-status bits 0 to 6. Seven bits are decoded into these rows, so bit 7
        /// of the reply has no row.
        /// </summary>
        private int rowEmergencyStatus;
        private int rowInhibitMode;
        private int rowFunctionTestDoneAndResultValid;
        private int rowDurationTestDoneAndResultValid;
        private int rowBatteryFullyCharged;
        private int rowFunctionTestRequestPending;
        private int rowDurationTestRequestPending;
        private int rowIdentificationActive;

        /// <summary>
        /// Indices of the Parameters grid rows. Handlers compare e.RowIndex or CurrentCell.RowIndex
        /// against these fields in if/else chains, so a row with no branch in a chain is ignored by
        /// that handler. For example, CellEndEdit has no branch for the four read-only rows.
        /// </summary>
        private int rowEmergencyLevel;
        private int rowEmergencyMinLevel;
        private int rowEmergencyMaxLevel;
        private int rowProlongTime;
        private int rowFunctionTestDelayTime;
        private int rowDurationTestDelayTime;
        private int rowFunctionTestInterval;
        private int rowDurationTestInterval;
        private int rowTestExecutionTimeout;
        private int rowRatedDuration;
        private int rowFeatures;


        /// <summary>
        /// InitializeComponent must run first because InitializeLanguage adds rows to the grids it
        /// creates. The UI culture is captured here on the constructing thread so both background
        /// workers can apply it to their own threads.
        /// </summary>
        internal ControlGearDeviceType01(Model.ControlGearDeviceType01 controlGearDT1Model,
                                         BkDevice deviceCommunicationInterface,
                                         TerminalInfo terminalInfo)
        {
            InitializeComponent();
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            ControlGearDT1Model = controlGearDT1Model;
            CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;
            InitializeLanguage();
        }

        /// <summary>
        /// The null-conditional invoke means raising the event without subscribers does nothing.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            LongProcessChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Shared device state: the handlers read its control gear address, device type, version
        /// and cached parameters from it. The catch blocks here write null into it, and the version
        /// query stores its result in it.
        /// </summary>
        private Model.ControlGearDeviceType01 ControlGearDT1Model { get; }

        /// <summary>
        /// Bus interface passed to every command object together with TerminalInfo. This control
        /// only hands it on and does not open or close it.
        /// </summary>
        private BkDevice DeviceCommunicationInterface { get; }

        private TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Culture of the thread that built the control. It is copied onto each BackgroundWorker
        /// thread at the start of DoWork.
        /// </summary>
        private System.Globalization.CultureInfo CurrentCultureInfo { get; }

        /// <summary>
        /// Sets localized captions and builds the fixed rows of both grids. The order of the
        /// Rows.Add calls defines the row indices. Because AllowUserToAddRows is false, the first
        /// Parameters row (EmergencyLevel) is index 0, which is the cell ReadParameters selects. An
        /// exception aborts the remaining setup and is shown in a message box, and any row field
        /// not reached keeps its default of 0.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                labelDeviceType.Text = Resources.ControlGearDeviceType01;
                tabPageCommands.Text = Resources.Commands;
                groupBoxControl.Text = Resources.Control;
                buttonRead.Text = Resources.ReadValues;
                tabPageStatus.Text = Resources.Status;

                // Header rows get a bold copy of the grid font and only a label.
                // ButtonReadStatus_Click never writes a value into them.
                rowEmergencyMode = this.dataGridViewStatus.Rows.Add(new object[] { "Emergency Mode:" });
                dataGridViewStatus.Rows[rowEmergencyMode].Cells[0].Style.Font = new Font(dataGridViewStatus.Font, FontStyle.Bold);
                // The "(read only)" suffix is label text only. All three Status grid columns are
                // already ReadOnly in the designer, so no cell of this grid can be edited.
                rowRestModeActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Rest Mode Active (read only)" });
                rowNormalModeActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Normal Mode Active (read only)" });
                rowEmergencyModeActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Emergency Mode Active (read only)" });
                rowExtendedEmergencyModeActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Extended Emergency Mode Active (read only)" });
                rowFunctionTestIsInProgress = this.dataGridViewStatus.Rows.Add(new object[] { "  Function Test Is In Progress (read only)" });
                rowDurationTestIsInProgress = this.dataGridViewStatus.Rows.Add(new object[] { "  Duration Test Is In Progress (read only)" });
                rowHardwiredInhibitIsActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Hardwired Inhibit Is Active (read only)" });
                rowHardwiredSwitchIsOn = this.dataGridViewStatus.Rows.Add(new object[] { "  Hardwired Switch Is On (read only)" });

                rowFailureStatus = this.dataGridViewStatus.Rows.Add(new object[] { "Failure Status:" });
                dataGridViewStatus.Rows[rowFailureStatus].Cells[0].Style.Font = new Font(dataGridViewStatus.Font, FontStyle.Bold);
                rowCircuitFailure = this.dataGridViewStatus.Rows.Add(new object[] { "  Circuit Failure (read only)" });
                rowBatteryDurationFailure = this.dataGridViewStatus.Rows.Add(new object[] { "  Battery Duration Failure (read only)" });
                rowBatteryFailure = this.dataGridViewStatus.Rows.Add(new object[] { "  Battery Failure (read only)" });
                rowEmergencyLampFailure = this.dataGridViewStatus.Rows.Add(new object[] { "  Emergency Lamp Failure (read only)" });
                rowFunctionTestMaxDelayExceeded = this.dataGridViewStatus.Rows.Add(new object[] { "  Function Test max. Delay Exceeded (read only)" });
                rowDurationTestMaxDelayExceeded = this.dataGridViewStatus.Rows.Add(new object[] { "  Duration Test max. Delay Exceeded (read only)" });
                rowFunctionTestFailed = this.dataGridViewStatus.Rows.Add(new object[] { "  Function Test Failed (read only)" });
                rowDurationTestFailed = this.dataGridViewStatus.Rows.Add(new object[] { "  Duration Test Failed (read only)" });

                rowEmergencyStatus = this.dataGridViewStatus.Rows.Add(new object[] { "Emergency Status:" });
                dataGridViewStatus.Rows[rowEmergencyStatus].Cells[0].Style.Font = new Font(dataGridViewStatus.Font, FontStyle.Bold);
                rowInhibitMode = this.dataGridViewStatus.Rows.Add(new object[] { "  Inhibit Mode (read only)" });
                rowFunctionTestDoneAndResultValid = this.dataGridViewStatus.Rows.Add(new object[] { "  Function Test Done And Result Valid (read only)" });
                rowDurationTestDoneAndResultValid = this.dataGridViewStatus.Rows.Add(new object[] { "  Duration Test Done And Result Valid (read only)" });
                rowBatteryFullyCharged = this.dataGridViewStatus.Rows.Add(new object[] { "  Battery Fully Charged (read only)" });
                rowFunctionTestRequestPending = this.dataGridViewStatus.Rows.Add(new object[] { "  Function Test Request Pending (read only)" });
                rowDurationTestRequestPending = this.dataGridViewStatus.Rows.Add(new object[] { "  Duration Test Request Pending (read only)" });
                rowIdentificationActive = this.dataGridViewStatus.Rows.Add(new object[] { "  Identification Active (read only)" });

                // Only the Value column header and the button text come from resources here; the
                // row labels above are fixed English strings.
                buttonReadStatus.Text = Resources.ReadStatus;
                dataGridViewStatus.Columns[1].HeaderText = Resources.Value;
                tabPageParameters.Text = Resources.Parameters;

                // Rows whose column-1 cell stays writable can be edited and written back:
                // EmergencyLevel, ProlongTime, both delay times, both intervals and
                // TestExecutionTimeout. Marking a cell ReadOnly keeps the grid from entering edit
                // mode on it, and ContextMenuStripParameters_Opening disables Write Parameter for
                // that row.
                rowEmergencyLevel = this.dataGridViewParameters.Rows.Add(new object[] { "Emergency Level" });
                rowEmergencyMinLevel = this.dataGridViewParameters.Rows.Add(new object[] { "Emergency Min Level (read only)" });
                dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[1].ReadOnly = true;
                rowEmergencyMaxLevel = this.dataGridViewParameters.Rows.Add(new object[] { "Emergency Max Level (read only)" });
                dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[1].ReadOnly = true;
                rowProlongTime = this.dataGridViewParameters.Rows.Add(new object[] { "Prolong Time" });
                rowFunctionTestDelayTime = this.dataGridViewParameters.Rows.Add(new object[] { "Function Test Delay Time" });
                rowDurationTestDelayTime = this.dataGridViewParameters.Rows.Add(new object[] { "Duration Test Delay Time" });
                rowFunctionTestInterval = this.dataGridViewParameters.Rows.Add(new object[] { "Function Test Interval" });
                rowDurationTestInterval = this.dataGridViewParameters.Rows.Add(new object[] { "Duration Test Interval" });
                rowTestExecutionTimeout = this.dataGridViewParameters.Rows.Add(new object[] { "Test Execution Timeout" });
                rowRatedDuration = this.dataGridViewParameters.Rows.Add(new object[] { "Rated Duration (read only)" });
                dataGridViewParameters.Rows[rowRatedDuration].Cells[1].ReadOnly = true;
                rowFeatures = this.dataGridViewParameters.Rows.Add(new object[] { "Features (read only)" });
                dataGridViewParameters.Rows[rowFeatures].Cells[1].ReadOnly = true;

                buttonWriteParameters.Text = Resources.WriteParameters;
                buttonReadParameters.Text = Resources.ReadParameters;
                dataGridViewParameters.Columns[1].HeaderText = Resources.Value;
                // The progress bar is made visible only while a read or write worker runs, and
                // hidden again in the matching RunWorkerCompleted.
                progressBarParameters.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), $"Error {nameof(InitializeLanguage)}()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disables the whole user control, including every tab, button and grid, and announces the
        /// start of a long operation. Each call is paired with EnableControls, either at the end of
        /// the same handler or in the worker's RunWorkerCompleted. A path that skipped the pairing
        /// would leave the control disabled and the event stuck at true.
        /// </summary>
        private void DisableControls()
        {
            this.Enabled = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Counterpart of DisableControls. It re-enables the control before raising
        /// LongProcessChanged with false.
        /// </summary>
        private void EnableControls()
        {
            this.Enabled = true;
            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Shows the cached extended version when both parts are already in the model, for example
        /// major 2 and minor 1 as "2.1". Otherwise the box stays empty until Read values queries
        /// the device.
        /// </summary>
        private void ControlGearDeviceType01_Load(object sender, EventArgs e)
        {
            if ((ControlGearDT1Model.ExtendedVersionMinor.HasValue) &&
                (ControlGearDT1Model.ExtendedVersionMajor.HasValue))
            {
                try
                {
                    textBoxVersion.Text = $"{ControlGearDT1Model.ExtendedVersionMajor}.{ControlGearDT1Model.ExtendedVersionMinor}";
                }
                catch
                {
                    textBoxVersion.Text = "error";
                }
            }
        }

        /// <summary>
        /// Index 2 is the Parameters tab, the third page added in the designer. Switching to it
        /// refills the grid from the model's cached values without any bus traffic. Null model
        /// values give blank cells, and error is passed as false, so this path never shows "error".
        /// </summary>
        private void TabControlControlGearDT1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlControlGearDT1.SelectedIndex == 2)
            {
                DisplayParameter(rowEmergencyLevel, ControlGearDT1Model.EmergencyLevel, false);
                DisplayParameter(rowEmergencyMinLevel, ControlGearDT1Model.EmergencyMinLevel, false);
                DisplayParameter(rowEmergencyMaxLevel, ControlGearDT1Model.EmergencyMaxLevel, false);
                DisplayParameter(rowProlongTime, ControlGearDT1Model.ProlongTime, false);
                DisplayParameter(rowFunctionTestDelayTime, ControlGearDT1Model.FunctionTestDelayTime, false);
                DisplayParameter(rowDurationTestDelayTime, ControlGearDT1Model.DurationTestDelayTime, false);
                DisplayParameter(rowFunctionTestInterval, ControlGearDT1Model.FunctionTestInterval, false);
                DisplayParameter(rowDurationTestInterval, ControlGearDT1Model.DurationTestInterval, false);
                DisplayParameter(rowTestExecutionTimeout, ControlGearDT1Model.TestExecutionTimeout, false);
                DisplayParameter(rowRatedDuration, ControlGearDT1Model.RatedDuration, false);
                DisplayParameter(rowFeatures, ControlGearDT1Model.Features, false);
            }
        }

        /// <summary>
        /// Shows an error balloon near a cell for 3000 ms, placed 15 pixels right of and below the
        /// cell's top-left display corner. Cell tooltips are turned off around the Show call and
        /// turned back on right after it. A new ToolTip object is created on every call.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            dataGrid.ShowCellToolTips = false;
            ToolTip toolTip1 = new ToolTip();
            toolTip1.ToolTipTitle = Resources.InputError;
            toolTip1.IsBalloon = true;
            toolTip1.UseFading = true;
            toolTip1.ToolTipIcon = ToolTipIcon.Error;
            toolTip1.UseAnimation = true;
            Rectangle cellDisplayRectangle = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
            Point point = cellDisplayRectangle.Location;
            toolTip1.Show(error, dataGrid, point.X + 15, point.Y + 15, 3000);
            dataGrid.ShowCellToolTips = true;
        }

        /// <summary>
        /// Sends one Part202 command to the model's control gear by short address, without
        /// quiescent mode and without disabling the control. ApplicationException is caught first
        /// and shows only its Message. Any other exception shows the full ToString with stack
        /// trace. C# requires this catch order, because the more general Exception clause would
        /// otherwise make the first clause unreachable.
        /// </summary>
        private void ButtonStartFunctionTest_Click(object sender, EventArgs e)
        {
            try
            {
                StartFunctionTest startFunctionTest = new StartFunctionTest(TerminalInfo, DeviceCommunicationInterface);
                startFunctionTest.Address = ControlGearDT1Model.ControlGear.Address;
                startFunctionTest.AddressType = DALIAddressType.Short;
                startFunctionTest.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as ButtonStartFunctionTest_Click with StopTest. Nothing is read back, so
        /// the grids and text boxes keep showing what the last read returned.
        /// </summary>
        private void ButtonStopTest_Click(object sender, EventArgs e)
        {
            try
            {
                StopTest stopTest = new StopTest(TerminalInfo, DeviceCommunicationInterface);
                stopTest.Address = ControlGearDT1Model.ControlGear.Address;
                stopTest.AddressType = DALIAddressType.Short;
                stopTest.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with StartDurationTest. Success gives no feedback; only a
        /// thrown exception produces a message box.
        /// </summary>
        private void ButtonStartDurationTest_Click(object sender, EventArgs e)
        {
            try
            {
                StartDurationTest startDurationTest = new StartDurationTest(TerminalInfo, DeviceCommunicationInterface);
                startDurationTest.Address = ControlGearDT1Model.ControlGear.Address;
                startDurationTest.AddressType = DALIAddressType.Short;
                startDurationTest.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with ResetFunctionTestDoneFlag, addressed only to this
        /// control gear's short address.
        /// </summary>
        private void ButtonResetFunctionTestDoneFlag_Click(object sender, EventArgs e)
        {
            try
            {
                ResetFunctionTestDoneFlag resetFunctionTestDoneFlag = new ResetFunctionTestDoneFlag(TerminalInfo, DeviceCommunicationInterface);
                resetFunctionTestDoneFlag.Address = ControlGearDT1Model.ControlGear.Address;
                resetFunctionTestDoneFlag.AddressType = DALIAddressType.Short;
                resetFunctionTestDoneFlag.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with ResetDurationTestDoneFlag.
        /// </summary>
        private void ButtonResetDurationTestDoneFlag_Click(object sender, EventArgs e)
        {
            try
            {
                ResetDurationTestDoneFlag resetDurationTestDoneFlag = new ResetDurationTestDoneFlag(TerminalInfo, DeviceCommunicationInterface);
                resetDurationTestDoneFlag.Address = ControlGearDT1Model.ControlGear.Address;
                resetDurationTestDoneFlag.AddressType = DALIAddressType.Short;
                resetDurationTestDoneFlag.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with Inhibit.
        /// </summary>
        private void ButtonInhibit_Click(object sender, EventArgs e)
        {
            try
            {
                Inhibit inhibit = new Inhibit(TerminalInfo, DeviceCommunicationInterface);
                inhibit.Address = ControlGearDT1Model.ControlGear.Address;
                inhibit.AddressType = DALIAddressType.Short;
                inhibit.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with ReLightResetInhibit.
        /// </summary>
        private void ButtonReLightResetInhibit_Click(object sender, EventArgs e)
        {
            try
            {
                ReLightResetInhibit reLightResetInhibit = new ReLightResetInhibit(TerminalInfo, DeviceCommunicationInterface);
                reLightResetInhibit.Address = ControlGearDT1Model.ControlGear.Address;
                reLightResetInhibit.AddressType = DALIAddressType.Short;
                reLightResetInhibit.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with ResetLampTime. The lamp time counters on the Commands
        /// tab change only after the next Read values.
        /// </summary>
        private void ButtonResetLampTime_Click(object sender, EventArgs e)
        {
            try
            {
                ResetLampTime resetLampTime = new ResetLampTime(TerminalInfo, DeviceCommunicationInterface);
                resetLampTime.Address = ControlGearDT1Model.ControlGear.Address;
                resetLampTime.AddressType = DALIAddressType.Short;
                resetLampTime.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with Rest.
        /// </summary>
        private void ButtonRest_Click(object sender, EventArgs e)
        {
            try
            {
                Rest rest = new Rest(TerminalInfo, DeviceCommunicationInterface);
                rest.Address = ControlGearDT1Model.ControlGear.Address;
                rest.AddressType = DALIAddressType.Short;
                rest.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same single-command pattern with StartIdentification.
        /// </summary>
        private void ButtonStartIdentification_Click(object sender, EventArgs e)
        {
            try
            {
                StartIdentification startIdentification = new StartIdentification(TerminalInfo, DeviceCommunicationInterface);
                startIdentification.Address = ControlGearDT1Model.ControlGear.Address;
                startIdentification.AddressType = DALIAddressType.Short;
                startIdentification.Execute();
            }
            catch (ApplicationException exc)
            {
                MessageBox.Show(exc.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the extended version, when not yet known, and four counters synchronously on the
        /// UI thread, between broadcast quiescent mode on and off. Each query has its own try, so a
        /// failing query writes "error" into its own box and the others still run. Quiescent-mode
        /// failures are swallowed for the same reason. No exception escapes the try blocks, so
        /// EnableControls is reached on every path.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            DisableControls();

            try
            {
                // Broadcast rather than short address: quiescent mode is set on all devices on the
                // bus and switched off again at the end of the handler.
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = true;
                setQuiescentMode.Execute();
            }
            catch
            { }

            try
            {
                // The version is queried only while the model does not hold it. After a failure
                // the catch clears both parts, so the next click tries again.
                if ((!ControlGearDT1Model.ExtendedVersionMajor.HasValue) ||
                    (!ControlGearDT1Model.ExtendedVersionMajor.HasValue))
                {
                    // EnableDeviceType with the model's device type is sent directly before the
                    // extended version query, which is a device-type-specific command. Nothing
                    // else is sent between the two.
                    EnableDeviceType enableDeviceType = new EnableDeviceType(TerminalInfo, DeviceCommunicationInterface);
                    enableDeviceType.DeviceType = ControlGearDT1Model.DeviceType;
                    enableDeviceType.Execute();
                    QueryExtendedVersionNumber queryExtendedVersionNumber = new QueryExtendedVersionNumber(TerminalInfo, DeviceCommunicationInterface);
                    queryExtendedVersionNumber.Address = ControlGearDT1Model.ControlGear.Address;
                    queryExtendedVersionNumber.AddressType = DALIAddressType.Short;
                    queryExtendedVersionNumber.Execute();
                    // On success both the text box and the model are updated, so
                    // ControlGearDeviceType01_Load shows the version next time the control is
                    // loaded.
                    textBoxVersion.Text = $"{queryExtendedVersionNumber.Major}.{queryExtendedVersionNumber.Minor}";
                    ControlGearDT1Model.ExtendedVersionMajor = queryExtendedVersionNumber.Major;
                    ControlGearDT1Model.ExtendedVersionMinor = queryExtendedVersionNumber.Minor;
                }
            }
            catch
            {
                textBoxVersion.Text = "error";
                ControlGearDT1Model.ExtendedVersionMajor = null;
                ControlGearDT1Model.ExtendedVersionMinor = null;
            }

            try
            {
                QueryBatteryCharge queryBatteryCharge = new QueryBatteryCharge(TerminalInfo, DeviceCommunicationInterface);
                queryBatteryCharge.Address = ControlGearDT1Model.ControlGear.Address;
                queryBatteryCharge.AddressType = DALIAddressType.Short;
                queryBatteryCharge.Execute();
                // A reply of 255 is shown as "255 (MASK)". Any lower value is printed as received,
                // for example 200 as "200".
                if (queryBatteryCharge.BatteryCharge < 255)
                    textBoxBatteryCharge.Text = $"{queryBatteryCharge.BatteryCharge}";
                else
                    textBoxBatteryCharge.Text = "255 (MASK)";
            }
            catch
            {
                textBoxBatteryCharge.Text = "error";
                textBoxBatteryCharge.Text = "error";
            }

            try
            {
                QueryDurationTestResult queryDurationTestResult = new QueryDurationTestResult(TerminalInfo, DeviceCommunicationInterface);
                queryDurationTestResult.Address = ControlGearDT1Model.ControlGear.Address;
                queryDurationTestResult.AddressType = DALIAddressType.Short;
                queryDurationTestResult.Execute();
                // Values below 255 count two-minute steps, so 45 shows "45 (90 min)". 255 is shown
                // as at least 510 minutes, which is 255 × 2.
                if (queryDurationTestResult.DurationTestResult < 255)
                    textBoxDurationTestResult.Text = $"{queryDurationTestResult.DurationTestResult} ({queryDurationTestResult.DurationTestResult * 2} min)";
                else
                    textBoxDurationTestResult.Text = "255 (>= 510 min)";
            }
            catch
            {
                textBoxDurationTestResult.Text = "error";
                textBoxDurationTestResult.Text = "error";
            }

            try
            {
                QueryLampEmergencyTime queryLampEmergencyTime = new QueryLampEmergencyTime(TerminalInfo, DeviceCommunicationInterface);
                queryLampEmergencyTime.Address = ControlGearDT1Model.ControlGear.Address;
                queryLampEmergencyTime.AddressType = DALIAddressType.Short;
                queryLampEmergencyTime.Execute();
                // Values are already hours, so 12 shows "12 (12 h)". 255 is shown as at least 255
                // hours.
                if (queryLampEmergencyTime.LampEmergencyTime < 255)
                    textBoxLampEmergencyTime.Text = $"{queryLampEmergencyTime.LampEmergencyTime} ({queryLampEmergencyTime.LampEmergencyTime} h)";
                else
                    textBoxLampEmergencyTime.Text = "255 (>= 255 h)";
            }
            catch
            {
                textBoxLampEmergencyTime.Text = "error";
                textBoxLampEmergencyTime.Text = "error";
            }

            try
            {
                QueryLampTotalOperationTime queryLampTotalOperationTime = new QueryLampTotalOperationTime(TerminalInfo, DeviceCommunicationInterface);
                queryLampTotalOperationTime.Address = ControlGearDT1Model.ControlGear.Address;
                queryLampTotalOperationTime.AddressType = DALIAddressType.Short;
                queryLampTotalOperationTime.Execute();
                // Values count four-hour steps, so 100 shows "100 (400 h)". 255 is shown as at
                // least 1020 hours, which is 255 × 4.
                if (queryLampTotalOperationTime.LampTotalOperationTime < 255)
                    textBoxLampTotalOperationTime.Text = $"{queryLampTotalOperationTime.LampTotalOperationTime} ({queryLampTotalOperationTime.LampTotalOperationTime * 4} h)";
                else
                    textBoxLampTotalOperationTime.Text = "255 (>= 1020 h)";
            }
            catch
            {
                textBoxLampTotalOperationTime.Text = "error";
                textBoxLampTotalOperationTime.Text = "error";
            }

            try
            {
                // Leaves quiescent mode even when some of the queries above failed, because each
                // of them caught its own exception.
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = false;
                setQuiescentMode.Execute();
            }
            catch
            { }

            EnableControls();
        }

        /// <summary>
        /// Runs three status queries synchronously and decodes each reply byte bit by bit into
        /// TRUE/FALSE cells. A failed query sets every row of its own group to "error" and leaves
        /// the other groups untouched. Unlike ButtonRead_Click, this handler does not set quiescent
        /// mode.
        /// </summary>
        private void ButtonReadStatus_Click(object sender, EventArgs e)
        {
            DisableControls();

            try
            {
                QueryEmergencyMode queryEmergencyMode = new QueryEmergencyMode(TerminalInfo, DeviceCommunicationInterface);
                queryEmergencyMode.Address = ControlGearDT1Model.ControlGear.Address;
                queryEmergencyMode.AddressType = DALIAddressType.Short;
                queryEmergencyMode.Execute();
                // Bit 0 is tested with mask 0b1, bit 1 with 0b10, and so on up to bit 7 with
                // 0b10000000. For example, a reply of 0b00010010 (18) sets Normal Mode Active and
                // Function Test Is In Progress to TRUE and all other rows to FALSE.
                dataGridViewStatus.Rows[rowRestModeActive].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b1) == 0b1 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowNormalModeActive].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b10) == 0b10 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowEmergencyModeActive].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b100) == 0b100 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowExtendedEmergencyModeActive].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b1000) == 0b1000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowFunctionTestIsInProgress].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b10000) == 0b10000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowDurationTestIsInProgress].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b100000) == 0b100000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowHardwiredInhibitIsActive].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b1000000) == 0b1000000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowHardwiredSwitchIsOn].Cells[1].Value = ((queryEmergencyMode.EmergencyMode & 0b10000000) == 0b10000000 ? "TRUE" : "FALSE");
            }
            catch
            {
                dataGridViewStatus.Rows[rowRestModeActive].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowNormalModeActive].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowEmergencyModeActive].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowExtendedEmergencyModeActive].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowFunctionTestIsInProgress].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowDurationTestIsInProgress].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowHardwiredInhibitIsActive].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowHardwiredSwitchIsOn].Cells[1].Value = "error";
            }

            try
            {
                QueryFailureStatus queryFailureStatus = new QueryFailureStatus(TerminalInfo, DeviceCommunicationInterface);
                queryFailureStatus.Address = ControlGearDT1Model.ControlGear.Address;
                queryFailureStatus.AddressType = DALIAddressType.Short;
                queryFailureStatus.Execute();
                // Same decoding for the failure-status byte. For example, 0b00000101 (5) sets
                // Circuit Failure and Battery Failure to TRUE and the other six rows to FALSE.
                dataGridViewStatus.Rows[rowCircuitFailure].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b1) == 0b1 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowBatteryDurationFailure].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b10) == 0b10 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowBatteryFailure].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b100) == 0b100 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowEmergencyLampFailure].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b1000) == 0b1000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowFunctionTestMaxDelayExceeded].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b10000) == 0b10000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowDurationTestMaxDelayExceeded].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b100000) == 0b100000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowFunctionTestFailed].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b1000000) == 0b1000000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowDurationTestFailed].Cells[1].Value = ((queryFailureStatus.FailureStatus & 0b10000000) == 0b10000000 ? "TRUE" : "FALSE");
            }
            catch
            {
                dataGridViewStatus.Rows[rowCircuitFailure].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowBatteryDurationFailure].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowBatteryFailure].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowEmergencyLampFailure].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowFunctionTestMaxDelayExceeded].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowDurationTestMaxDelayExceeded].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowFunctionTestFailed].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowDurationTestFailed].Cells[1].Value = "error";
            }

            try
            {
                QueryEmergencyStatus queryEmergencyStatus = new QueryEmergencyStatus(TerminalInfo, DeviceCommunicationInterface);
                queryEmergencyStatus.Address = ControlGearDT1Model.ControlGear.Address;
                queryEmergencyStatus.AddressType = DALIAddressType.Short;
                queryEmergencyStatus.Execute();
                // Same decoding for bits 0 to 6 of the emergency-status byte. For example,
                // 0b00001010 (10) sets Function Test Done And Result Valid and Battery Fully
                // Charged to TRUE.
                dataGridViewStatus.Rows[rowInhibitMode].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b1) == 0b1 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowFunctionTestDoneAndResultValid].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b10) == 0b10 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowDurationTestDoneAndResultValid].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b100) == 0b100 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowBatteryFullyCharged].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b1000) == 0b1000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowFunctionTestRequestPending].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b10000) == 0b10000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowDurationTestRequestPending].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b100000) == 0b100000 ? "TRUE" : "FALSE");
                dataGridViewStatus.Rows[rowIdentificationActive].Cells[1].Value = ((queryEmergencyStatus.EmergencyStatus & 0b1000000) == 0b1000000 ? "TRUE" : "FALSE");
            }
            catch
            {
                dataGridViewStatus.Rows[rowInhibitMode].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowFunctionTestDoneAndResultValid].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowDurationTestDoneAndResultValid].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowBatteryFullyCharged].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowFunctionTestRequestPending].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowDurationTestRequestPending].Cells[1].Value = "error";
                dataGridViewStatus.Rows[rowIdentificationActive].Cells[1].Value = "error";
            }

            EnableControls();
        }

        /// <summary>
        /// Validates text just typed into column 1 of an editable parameter row. A valid entry goes
        /// to DisplayParameter, which rewrites the cell with the parsed number and refreshes the
        /// Info column. An invalid entry shows a balloon and restores the value CellBeginEdit saved
        /// in the cell's Tag. Only the grid changes: nothing is sent to the device and the model is
        /// not updated.
        /// </summary>
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView))
                return;
            DataGridView grid = (sender as DataGridView);

            // Only the Value column is validated; CellBeginEdit already cancels edits in every
            // other column.
            if (e.ColumnIndex != 1)
                return;

            if (e.RowIndex == rowEmergencyLevel)
            {
                // byte.TryParse accepts 0 to 255, so "300", "-1", letters or an empty cell fail
                // and the previous value comes back. A null cell value becomes a null string
                // through ?. and simply fails the parse.
                if(byte.TryParse(grid.CurrentCell.Value?.ToString(), out byte emergencyLevel))
                    DisplayParameter(rowEmergencyLevel, emergencyLevel, false);
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    // Puts back the value CellBeginEdit stored. If the cell was empty before the
                    // edit, it returns to that empty value.
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            if (e.RowIndex == rowProlongTime)
            {
                if (byte.TryParse(grid.CurrentCell.Value?.ToString(), out byte prolongTime))
                    DisplayParameter(rowProlongTime, prolongTime, false);
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            if (e.RowIndex == rowFunctionTestDelayTime)
            {
                // The delay time is parsed as ushort (0 to 65535) and then capped at 65534. This
                // keeps 65535, which DisplayParameter shows as "not supported", from being typed
                // in. For example, "65535" shows the 0–65534 error balloon and restores the old
                // value.
                if (ushort.TryParse(grid.CurrentCell.Value?.ToString(), out ushort functionTestDelayTime))
                {
                    if ((functionTestDelayTime >= 0) && (functionTestDelayTime <= 65534))
                        DisplayParameter(rowFunctionTestDelayTime, functionTestDelayTime, false);
                    else
                    {
                        ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_65534, e.ColumnIndex, e.RowIndex);
                        dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_65534, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            if (e.RowIndex == rowDurationTestDelayTime)
            {
                // Same parse and 65534 cap as the function test delay time, using the same error
                // text.
                if (ushort.TryParse(grid.CurrentCell.Value?.ToString(), out ushort durationTestDelayTime))
                {
                    if ((durationTestDelayTime >= 0) && (durationTestDelayTime <= 65534))
                        DisplayParameter(rowDurationTestDelayTime, durationTestDelayTime, false);
                    else
                    {
                        ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_65534, e.ColumnIndex, e.RowIndex);
                        dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_65534, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            // Intervals and the execution timeout accept any byte, including 0. DisplayParameter
            // shows 0 as "disabled" for the intervals and as "15 min" for the timeout.
            if (e.RowIndex == rowFunctionTestInterval)
            {
                if (byte.TryParse(grid.CurrentCell.Value?.ToString(), out byte functionTestInterval))
                    DisplayParameter(rowFunctionTestInterval, functionTestInterval, false);
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            if (e.RowIndex == rowDurationTestInterval)
            {
                if (byte.TryParse(grid.CurrentCell.Value?.ToString(), out byte durationTestInterval))
                    DisplayParameter(rowDurationTestInterval, durationTestInterval, false);
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }

            if (e.RowIndex == rowTestExecutionTimeout)
            {
                if (byte.TryParse(grid.CurrentCell.Value?.ToString(), out byte testExecutionTimeout))
                    DisplayParameter(rowTestExecutionTimeout, testExecutionTimeout, false);
                else
                {
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
            }
        }

        /// <summary>
        /// Cancels editing outside the Value column. For column 1, it saves the current value in
        /// the cell's Tag before the user changes it. CellEndEdit copies this Tag back when the new
        /// input fails validation, so the two handlers must stay paired.
        /// </summary>
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView))
                return;
            DataGridView grid = (sender as DataGridView);

            if (e.ColumnIndex != 1)
            {
                e.Cancel = true;
                return;
            }

            grid.CurrentCell.Tag = grid.CurrentCell.Value;
        }

        /// <summary>
        /// Moves the current cell to the clicked cell for any mouse button, including the right
        /// button that opens the row context menu. The menu handlers work on CurrentCell or
        /// CurrentRow, so this makes them act on the row under the pointer. Header clicks carry a
        /// negative index and are ignored.
        /// </summary>
        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView))
                return;
            DataGridView grid = (sender as DataGridView);

            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;

            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            ReadParameters();
        }

        /// <summary>
        /// Starts the background read of all eleven parameters. Setting CurrentCell to row 0 first
        /// ends any edit still open in another cell. If the worker is already busy, only that cell
        /// move happens. Otherwise both value columns are blanked, the control is disabled and the
        /// worker starts. EnableControls runs later in RunWorkerCompleted, not here.
        /// </summary>
        private void ReadParameters()
        {
            dataGridViewParameters.Focus();
            dataGridViewParameters.ClearSelection();
            dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];

            try
            {
                if (!backgroundWorkerReadParameters.IsBusy)
                {
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;
                    DisableControls();
                    // Blanking every row first means a row shows either what this run reported or
                    // nothing, never a value left from an earlier read.
                    for (int i = 0; i <= dataGridViewParameters.Rows.Count - 1; i++)
                    {
                        dataGridViewParameters.Rows[i].Cells[1].Value = String.Empty;
                        dataGridViewParameters.Rows[i].Cells[2].Value = String.Empty;
                    }
                    backgroundWorkerReadParameters.RunWorkerAsync();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Writes one parameter into the Value column and a readable form into the Info column,
        /// choosing the branch by row field. Each row has three cases: null without error gives two
        /// empty cells, a value without error is unboxed and formatted, and error true gives
        /// "error" with an empty Info cell. The value must be boxed as exactly the type the row
        /// expects, byte or ushort for the delay times. Any other boxed type makes the unboxing
        /// throw, and the inner catch turns that into "error". A row index that matches no field
        /// changes nothing.
        /// </summary>
        private void DisplayParameter(int row, object value, bool error = false)
        {
            try
            {
                if (row == rowEmergencyLevel)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            // Unboxing requires a boxed byte. Nullable bytes from the model box to
                            // plain byte when they hold a value, so they pass this cast.
                            byte emergencyLevel = (byte)value;
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value = emergencyLevel;
                            // The Info column shows the level as converted by
                            // Helper.ToLightLevelPercent. The minimum and maximum level rows below
                            // use the same conversion.
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[2].Value = Helper.ToLightLevelPercent(emergencyLevel);
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowEmergencyLevel].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowEmergencyLevel].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowEmergencyMinLevel)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte emergencyMinLevel = (byte)value;
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[1].Value = emergencyMinLevel;
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[2].Value = Helper.ToLightLevelPercent(emergencyMinLevel);
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowEmergencyMinLevel].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowEmergencyMaxLevel)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte emergencyMaxLevel = (byte)value;
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[1].Value = emergencyMaxLevel;
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[2].Value = Helper.ToLightLevelPercent(emergencyMaxLevel);
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowEmergencyMaxLevel].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowProlongTime)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowProlongTime].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte prolongTime = (byte)value;
                            dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value = prolongTime;
                            // Prolong time is shown in half-minute steps: 30 gives "15.0 min" and
                            // 1 gives "0.5 min". The interpolation is done first, and
                            // string.Format then receives the finished text.
                            dataGridViewParameters.Rows[rowProlongTime].Cells[2].Value =
                                string.Format($"{prolongTime * 0.5:0.0} min");
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowProlongTime].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowProlongTime].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowFunctionTestDelayTime)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            ushort functionTestDelayTime = (ushort)value;
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value = functionTestDelayTime;
                            // Delay times count quarter hours: 10 gives "2.50 h" and 96 gives
                            // "24.00 h". 65535 is shown as "not supported" instead of a time.
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[2].Value =
                                functionTestDelayTime < 65535 ? string.Format($"{functionTestDelayTime * 0.25:0.00} h") : "not supported";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowDurationTestDelayTime)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            ushort durationTestDelayTime = (ushort)value;
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value = durationTestDelayTime;
                            // Same quarter-hour conversion as the function test delay, for example
                            // 4 gives "1.00 h", with 65535 shown as "not supported".
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[2].Value =
                                durationTestDelayTime < 65535 ? string.Format($"{durationTestDelayTime * 0.25:0.00} h") : "not supported";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowFunctionTestInterval)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte functionTestInterval = (byte)value;
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value = functionTestInterval;
                            // Function test interval is shown in days, for example 7 as "7
                            // day(s)". 0 is shown as "disabled".
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[2].Value =
                                functionTestInterval > 0 ? string.Format($"{functionTestInterval} day(s)") : "disabled";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowDurationTestInterval)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte durationTestInterval = (byte)value;
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value = durationTestInterval;
                            // Duration test interval is shown in weeks, for example 52 as "52
                            // week(s)". 0 is shown as "disabled".
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[2].Value =
                                durationTestInterval > 0 ? string.Format($"{durationTestInterval} week(s)") : "disabled";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowDurationTestInterval].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowDurationTestInterval].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowTestExecutionTimeout)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte testExecutionTimeout = (byte)value;
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value = testExecutionTimeout;
                            // A timeout of 0 is shown as "15 min". Any other value is shown as
                            // that many days, so 2 gives "2 day(s)".
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[2].Value =
                                testExecutionTimeout > 0 ? string.Format($"{testExecutionTimeout} day(s)") : "15 min";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowRatedDuration)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte ratedDuration = (byte)value;
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[1].Value = ratedDuration;
                            // Rated duration counts two-minute steps: 90 gives "180 min". 255 is
                            // shown as at least 510 minutes.
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[2].Value = 
                                ratedDuration < 255 ? string.Format($"{ratedDuration * 2} min") : ">= 510 min";
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowRatedDuration].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowRatedDuration].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowRatedDuration].Cells[2].Value = string.Empty;
                    }
                }
                else
                if (row == rowFeatures)
                {
                    try
                    {
                        if ((value == null) && (!error))
                        {
                            dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = string.Empty;
                            dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
                        }
                        else
                        if ((value != null) && (!error))
                        {
                            byte features = (byte) value;
                            // The Value cell shows the features byte in binary, padded to eight
                            // digits with the most significant bit first. For example, 9 becomes
                            // "00001001".
                            dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = System.Convert.ToString(features, 2).PadLeft(8, '0');
                            // Each set bit appends "; " plus a description, checked from bit 7
                            // down to bit 0, so descriptions appear in that order.
                            string toolTip = string.Empty;
                            if ((features & 0b10000000) == 0b10000000)
                                toolTip += "; Pre-light in rest mode supported";
                            if ((features & 0b1000000) == 0b1000000)
                                toolTip += "; Physical selection supported";
                            if ((features & 0b100000) == 0b100000)
                                toolTip += "; Hardwired inhibit supported";
                            if ((features & 0b10000) == 0b10000)
                                toolTip += "; Adjustable emergency level";
                            if ((features & 0b1000) == 0b1000)
                                toolTip += "; Auto test capability";
                            if ((features & 0b100) == 0b100)
                                toolTip += "; Switched maintained control gear";
                            if ((features & 0b10) == 0b10)
                                toolTip += "; Maintained control gear";
                            if ((features & 0b1) == 0b1)
                                toolTip += "; Integral emergency control gear";
                            // Substring(1) drops the leading semicolon and Trim removes the space
                            // after it. For example, features 9 (bits 3 and 0) yields "Auto test
                            // capability; Integral emergency control gear". A value of 0 gives
                            // empty text, which avoids calling Substring on an empty string.
                            if (features > 0)
                                dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText = toolTip.Substring(1).Trim();
                            else
                                dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText = string.Empty;
                            // The same text becomes both the Info cell's tooltip and its value;
                            // the tooltip still holds the full list when the column truncates it.
                            dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText;
                        }
                        else
                        {
                            dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = "error";
                            dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = "error";
                        dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads only the current row's parameter, synchronously on the UI thread and without
        /// disabling the control, between broadcast quiescent mode on and off. Each branch runs its
        /// query with the model's static CommandExecuted handler attached, then displays the model
        /// property in finally. After a failure the model value is set to null, and since error is
        /// passed as false, the row shows blank cells rather than "error".
        /// </summary>
        private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
        {
            try
            {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = true;
                setQuiescentMode.Execute();
            }
            catch
            { }

            // The branch is chosen by CurrentCell.RowIndex, which CellMouseDown set to the
            // right-clicked row.
            if (dataGridViewParameters.CurrentCell.RowIndex == rowEmergencyLevel)
            {
                try
                {
                    QueryEmergencyLevel queryEmergencyLevel = new QueryEmergencyLevel(TerminalInfo, DeviceCommunicationInterface);
                    queryEmergencyLevel.Address = ControlGearDT1Model.ControlGear.Address;
                    queryEmergencyLevel.AddressType = DALIAddressType.Short;
                    // The handler is attached to a fresh command object each time, so no instance
                    // carries it twice. The result is not read from the query object:
                    // DisplayParameter in finally takes it from the model property.
                    queryEmergencyLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyLevel;
                    queryEmergencyLevel.Execute();
                }
                catch
                {
                    ControlGearDT1Model.EmergencyLevel = null;
                }
                finally
                {
                    DisplayParameter(rowEmergencyLevel, ControlGearDT1Model.EmergencyLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowEmergencyMinLevel)
            {
                try
                {
                    QueryEmergencyMinLevel queryEmergencyMinLevel = new QueryEmergencyMinLevel(TerminalInfo, DeviceCommunicationInterface);
                    queryEmergencyMinLevel.Address = ControlGearDT1Model.ControlGear.Address;
                    queryEmergencyMinLevel.AddressType = DALIAddressType.Short;
                    queryEmergencyMinLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyMinLevel;
                    queryEmergencyMinLevel.Execute();
                }
                catch
                {
                    ControlGearDT1Model.EmergencyMinLevel = null;
                }
                finally
                {
                    DisplayParameter(rowEmergencyMinLevel, ControlGearDT1Model.EmergencyMinLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowEmergencyMaxLevel)
            {
                try
                {
                    QueryEmergencyMaxLevel queryEmergencyMaxLevel = new QueryEmergencyMaxLevel(TerminalInfo, DeviceCommunicationInterface);
                    queryEmergencyMaxLevel.Address = ControlGearDT1Model.ControlGear.Address;
                    queryEmergencyMaxLevel.AddressType = DALIAddressType.Short;
                    queryEmergencyMaxLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyMaxLevel;
                    queryEmergencyMaxLevel.Execute();
                }
                catch
                {
                    ControlGearDT1Model.EmergencyMaxLevel = null;
                }
                finally
                {
                    DisplayParameter(rowEmergencyMaxLevel, ControlGearDT1Model.EmergencyMaxLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowProlongTime)
            {
                try
                {
                    // Prolong time and the four test-timing values all go through QueryTestTiming.
                    // The TestTiming selector picks which value is asked for, and the same
                    // OnQueryTestTiming handler is attached in every case.
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.ProlongTime;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.ProlongTime = null;
                }
                finally
                {
                    DisplayParameter(rowProlongTime, ControlGearDT1Model.ProlongTime, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFunctionTestDelayTime)
            {
                try
                {
                    // The 16-bit delay time takes two queries, low byte then high byte, each on a
                    // new command object. If either one throws, the whole delay time is cleared in
                    // the model and the row shows blank.
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeLSB;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                    queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeMSB;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.FunctionTestDelayTime = null;
                }
                finally
                {
                    DisplayParameter(rowFunctionTestDelayTime, ControlGearDT1Model.FunctionTestDelayTime, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDurationTestDelayTime)
            {
                try
                {
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeLSB;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                    queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeMSB;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.DurationTestDelayTime = null;
                }
                finally
                {
                    DisplayParameter(rowDurationTestDelayTime, ControlGearDT1Model.DurationTestDelayTime, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFunctionTestInterval)
            {
                try
                {
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.FunctionTestInterval;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.FunctionTestInterval = null;
                }
                finally
                {
                    DisplayParameter(rowFunctionTestInterval, ControlGearDT1Model.FunctionTestInterval, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDurationTestInterval)
            {
                try
                {
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.DurationTestInterval;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.DurationTestInterval = null;
                }
                finally
                {
                    DisplayParameter(rowDurationTestInterval, ControlGearDT1Model.DurationTestInterval, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowTestExecutionTimeout)
            {
                try
                {
                    QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                    queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                    queryTestTiming.AddressType = DALIAddressType.Short;
                    queryTestTiming.TestTiming = DALITestTiming.TestExecutionTimeout;
                    queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                    queryTestTiming.Execute();
                }
                catch
                {
                    ControlGearDT1Model.TestExecutionTimeout = null;
                }
                finally
                {
                    DisplayParameter(rowTestExecutionTimeout, ControlGearDT1Model.TestExecutionTimeout, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowRatedDuration)
            {
                // Rated duration has its own query class and handler; its row is read-only, so
                // this is the only way to refresh it besides a full read.
                try
                {
                    QueryRatedDuration queryRatedDuration = new QueryRatedDuration(TerminalInfo, DeviceCommunicationInterface);
                    queryRatedDuration.Address = ControlGearDT1Model.ControlGear.Address;
                    queryRatedDuration.AddressType = DALIAddressType.Short;
                    queryRatedDuration.CommandExecuted += Model.ControlGearDeviceType01.OnQueryRatedDuration;
                    queryRatedDuration.Execute();
                }
                catch
                {
                    ControlGearDT1Model.RatedDuration = null;
                }
                finally
                {
                    DisplayParameter(rowRatedDuration, ControlGearDT1Model.RatedDuration, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFeatures)
            {
                try
                {
                    QueryFeatures queryFeatures = new QueryFeatures(TerminalInfo, DeviceCommunicationInterface);
                    queryFeatures.Address = ControlGearDT1Model.ControlGear.Address;
                    queryFeatures.AddressType = DALIAddressType.Short;
                    queryFeatures.CommandExecuted += Model.ControlGearDeviceType01.OnQueryFeatures;
                    queryFeatures.Execute();
                }
                catch
                {
                    ControlGearDT1Model.Features = null;
                }
                finally
                {
                    DisplayParameter(rowFeatures, ControlGearDT1Model.Features, false);
                }
            }

            // Leaves quiescent mode after the single query. The query branch has already caught
            // its own exceptions and displayed the result.
            try
            {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = false;
                setQuiescentMode.Execute();
            }
            catch
            { }
        }

        /// <summary>
        /// Writes only the current row's value to the device. EndEdit first commits an edit still
        /// open in the cell, so the parsed text is the new value. No quiescent mode is set,
        /// SavePersistentVariables is not sent, and the grid is not refreshed afterwards. Each
        /// branch swallows every exception, including the NullReferenceException from a null cell
        /// value, so a failure leaves no visible sign.
        /// </summary>
        private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
        {
            dataGridViewParameters.EndEdit();

            if (dataGridViewParameters.CurrentCell.RowIndex == rowEmergencyLevel)
            {
                try
                {
                    // TryParse alone guards the range. A cell holding "error" or an empty string
                    // fails the parse, and nothing is sent.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value.ToString(), out byte emergencyLevel))
                    {
                        SetEmergencyLevel setEmergencyLevel = new SetEmergencyLevel(TerminalInfo, DeviceCommunicationInterface);
                        setEmergencyLevel.Address = ControlGearDT1Model.ControlGear.Address;
                        setEmergencyLevel.AddressType = DALIAddressType.Short;
                        setEmergencyLevel.EmergencyLevel = emergencyLevel;
                        setEmergencyLevel.CommandExecuted += Model.ControlGearDeviceType01.OnSetEmergencyLevel;
                        setEmergencyLevel.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowProlongTime)
            {
                try
                {
                    if (byte.TryParse(dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value.ToString(), out byte prolongTime))
                    {
                        SetProlongTime setProlongTime = new SetProlongTime(TerminalInfo, DeviceCommunicationInterface);
                        setProlongTime.Address = ControlGearDT1Model.ControlGear.Address;
                        setProlongTime.AddressType = DALIAddressType.Short;
                        setProlongTime.ProlongTime = prolongTime;
                        setProlongTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetProlongTime;
                        setProlongTime.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFunctionTestDelayTime)
            {
                try
                {
                    // Writing a delay time is a three-step sequence: SetTestDelayTime with the
                    // typed value, a QueryTestTiming for the function test interval to refresh the
                    // model, then SetFunctionTestInterval with that model value. SetTestDelayTime
                    // names no test kind in this code; the interval command sent after it names
                    // the function test. If the query throws, the catch skips the interval write,
                    // so only the delay time has been sent.
                    if (ushort.TryParse(dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value.ToString(), out ushort functionTestDelayTime))
                    {
                        SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                        setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                        setTestDelayTime.AddressType = DALIAddressType.Short;
                        setTestDelayTime.TestDelayTime = functionTestDelayTime;
                        setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                        setTestDelayTime.Execute();
                        QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.FunctionTestInterval;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        // ?? 0 substitutes zero when the model holds no interval after the query.
                        // DisplayParameter would show that 0 as "disabled".
                        byte functionTestInterval = ControlGearDT1Model.FunctionTestInterval ?? 0;
                        SetFunctionTestInterval setFunctionTestInterval = new SetFunctionTestInterval(TerminalInfo, DeviceCommunicationInterface);
                        setFunctionTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                        setFunctionTestInterval.AddressType = DALIAddressType.Short;
                        setFunctionTestInterval.FunctionTestInterval = functionTestInterval;
                        setFunctionTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetFunctionTestInterval;
                        setFunctionTestInterval.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDurationTestDelayTime)
            {
                try
                {
                    // Same three-step sequence for the duration test: the delay time, a fresh read
                    // of the duration test interval, then SetDurationTestInterval with the model
                    // value or 0.
                    if (ushort.TryParse(dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value.ToString(), out ushort durationTestDelayTime))
                    {
                        SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                        setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                        setTestDelayTime.AddressType = DALIAddressType.Short;
                        setTestDelayTime.TestDelayTime = durationTestDelayTime;
                        setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                        setTestDelayTime.Execute();
                        QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.DurationTestInterval;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        byte functionTestInterval = ControlGearDT1Model.DurationTestInterval ?? 0;
                        SetDurationTestInterval setDurationTestInterval = new SetDurationTestInterval(TerminalInfo, DeviceCommunicationInterface);
                        setDurationTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                        setDurationTestInterval.AddressType = DALIAddressType.Short;
                        setDurationTestInterval.DurationTestInterval = functionTestInterval;
                        setDurationTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetDurationTestInterval;
                        setDurationTestInterval.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFunctionTestInterval)
            {
                try
                {
                    // Writing an interval resends the delay time as well. The delay is read back
                    // as low and high byte into the model, written again with SetTestDelayTime (0
                    // if the model holds none), and only then is SetFunctionTestInterval sent with
                    // the typed interval. Here too the interval command comes directly after a
                    // delay time write, as in the delay-time branches.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value.ToString(), out byte functionTestInterval))
                    {
                        QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeLSB;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeMSB;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        // If either byte query above threw, execution has already jumped to the
                        // catch. So this fallback to 0 applies only when both queries ran but left
                        // the model value null.
                        ushort functionTestDelayTime = ControlGearDT1Model.FunctionTestDelayTime ?? 0;
                        SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                        setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                        setTestDelayTime.AddressType = DALIAddressType.Short;
                        setTestDelayTime.TestDelayTime = functionTestDelayTime;
                        setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                        setTestDelayTime.Execute();
                        SetFunctionTestInterval setFunctionTestInterval = new SetFunctionTestInterval(TerminalInfo, DeviceCommunicationInterface);
                        setFunctionTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                        setFunctionTestInterval.AddressType = DALIAddressType.Short;
                        setFunctionTestInterval.FunctionTestInterval = functionTestInterval;
                        setFunctionTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetFunctionTestInterval;
                        setFunctionTestInterval.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDurationTestInterval)
            {
                try
                {
                    // Same read-resend-then-set sequence for the duration interval: duration delay
                    // low and high byte, SetTestDelayTime, then SetDurationTestInterval with the
                    // typed value.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value.ToString(), out byte durationTestInterval))
                    {
                        QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeLSB;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                        queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                        queryTestTiming.AddressType = DALIAddressType.Short;
                        queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeMSB;
                        queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                        queryTestTiming.Execute();
                        ushort durationTestDelayTime = ControlGearDT1Model.DurationTestDelayTime ?? 0;
                        SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                        setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                        setTestDelayTime.AddressType = DALIAddressType.Short;
                        setTestDelayTime.TestDelayTime = durationTestDelayTime;
                        setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                        setTestDelayTime.Execute();
                        SetDurationTestInterval setDurationTestInterval = new SetDurationTestInterval(TerminalInfo, DeviceCommunicationInterface);
                        setDurationTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                        setDurationTestInterval.AddressType = DALIAddressType.Short;
                        setDurationTestInterval.DurationTestInterval = durationTestInterval;
                        setDurationTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetDurationTestInterval;
                        setDurationTestInterval.Execute();
                    }
                }
                catch
                { }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowTestExecutionTimeout)
            {
                try
                {
                    // The execution timeout needs no companion command and is sent alone.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value.ToString(), out byte testExecutionTimeout))
                    {
                        SetTestExecutionTimeout setTestExecutionTimeout = new SetTestExecutionTimeout(TerminalInfo, DeviceCommunicationInterface);
                        setTestExecutionTimeout.Address = ControlGearDT1Model.ControlGear.Address;
                        setTestExecutionTimeout.AddressType = DALIAddressType.Short;
                        setTestExecutionTimeout.TestExecutionTimeout = testExecutionTimeout;
                        setTestExecutionTimeout.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestExecutionTimeout;
                        setTestExecutionTimeout.Execute();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Sets localized texts and decides, each time the menu opens, whether Write Parameter is
        /// allowed. Read stays enabled for every row. Write is disabled when the current row's
        /// Value cell is read-only, empty, or holds "error" in any letter case. Each check returns
        /// early, so the first matching condition decides.
        /// </summary>
        private void ContextMenuStripParameters_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip))
                return;
            ContextMenuStrip menu = (ContextMenuStrip)sender;

            menu.Items[0].Text = Resources.ReadParameter;
            menu.Items[1].Text = Resources.WriteParameter;

            menu.Items[0].Enabled = true;
            menu.Items[1].Enabled = true;

            if (dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                menu.Items[1].Enabled = false;
                return;
            }

            if (string.IsNullOrEmpty(dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                menu.Items[1].Enabled = false;
                return;
            }

            // ToUpper makes the comparison case-insensitive, so the lowercase "error" that
            // DisplayParameter writes also matches.
            if (dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                menu.Items[1].Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It copies the captured UI culture, sets broadcast quiescent
        /// mode, queries the eleven parameters in grid order and clears quiescent mode again. After
        /// each query a fresh ParameterItem, holding the model value or the error flag, goes to
        /// ReportProgress. The grid is only touched in ProgressChanged, on the thread that called
        /// RunWorkerAsync. Every step catches its own exceptions, so a failing parameter is
        /// reported as an error and the rest are still read.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                // A worker thread does not take over a CurrentUICulture set on another thread, so
                // the value captured in the constructor is applied here. A failure leaves the
                // thread's own culture in place.
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { }

            try
            {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = true;
                setQuiescentMode.Execute();
            }
            catch
            { }

            // A new item is built for each parameter. ParameterItem is a struct, so ReportProgress
            // receives a boxed copy, and reusing the variable for the next parameter cannot change
            // an item already reported.
            ParameterItem parameterItem = new ParameterItem { id = ParameterId.EmergencyLevel, error = false };
            try
            {
                QueryEmergencyLevel queryEmergencyLevel = new QueryEmergencyLevel(TerminalInfo, DeviceCommunicationInterface);
                queryEmergencyLevel.Address = ControlGearDT1Model.ControlGear.Address;
                queryEmergencyLevel.AddressType = DALIAddressType.Short;
                queryEmergencyLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyLevel;
                queryEmergencyLevel.Execute();
                // The value is taken from the model after Execute, so it is whatever the attached
                // handler left there. A null model value stays null, and a byte value is boxed as
                // byte.
                parameterItem.value = ControlGearDT1Model.EmergencyLevel;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.EmergencyLevel = null;
            }
            finally
            {
                // ReportProgress sits in finally, so every parameter produces exactly one report,
                // on success or failure. The percentages are fixed per step and reach 100 after
                // Features.
                worker.ReportProgress(9, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.EmergencyMinLevel, error = false };
            try
            {
                QueryEmergencyMinLevel queryEmergencyMinLevel = new QueryEmergencyMinLevel(TerminalInfo, DeviceCommunicationInterface);
                queryEmergencyMinLevel.Address = ControlGearDT1Model.ControlGear.Address;
                queryEmergencyMinLevel.AddressType = DALIAddressType.Short;
                queryEmergencyMinLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyMinLevel;
                queryEmergencyMinLevel.Execute();
                parameterItem.value = ControlGearDT1Model.EmergencyMinLevel;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.EmergencyMinLevel = null;
            }
            finally
            {
                worker.ReportProgress(18, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.EmergencyMaxLevel, error = false };
            try
            {
                QueryEmergencyMaxLevel queryEmergencyMaxLevel = new QueryEmergencyMaxLevel(TerminalInfo, DeviceCommunicationInterface);
                queryEmergencyMaxLevel.Address = ControlGearDT1Model.ControlGear.Address;
                queryEmergencyMaxLevel.AddressType = DALIAddressType.Short;
                queryEmergencyMaxLevel.CommandExecuted += Model.ControlGearDeviceType01.OnQueryEmergencyMaxLevel;
                queryEmergencyMaxLevel.Execute();
                parameterItem.value = ControlGearDT1Model.EmergencyMaxLevel;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.EmergencyMaxLevel = null;
            }
            finally
            {
                worker.ReportProgress(27, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.ProlongTime, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.ProlongTime;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.ProlongTime;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.ProlongTime = null;
            }
            finally
            {
                worker.ReportProgress(36, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.FunctionTestDelayTime, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeLSB;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                // Second half of the 16-bit value: the high-byte query runs only if the low-byte
                // query did not throw.
                queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.FunctionTestDelayTimeMSB;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.FunctionTestDelayTime;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.FunctionTestDelayTime = null;
            }
            finally
            {
                worker.ReportProgress(45, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.DurationTestDelayTime, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeLSB;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.DurationTestDelayTimeMSB;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.DurationTestDelayTime;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.DurationTestDelayTime = null;
            }
            finally
            {
                worker.ReportProgress(54, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.FunctionTestInterval, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.FunctionTestInterval;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.FunctionTestInterval;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.FunctionTestInterval = null;
            }
            finally
            {
                worker.ReportProgress(63, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.DurationTestInterval, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.DurationTestInterval;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.DurationTestInterval;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.DurationTestInterval = null;
            }
            finally
            {
                worker.ReportProgress(72, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.TestExecutionTimeout, error = false };
            try
            {
                QueryTestTiming queryTestTiming = new QueryTestTiming(TerminalInfo, DeviceCommunicationInterface);
                queryTestTiming.Address = ControlGearDT1Model.ControlGear.Address;
                queryTestTiming.AddressType = DALIAddressType.Short;
                queryTestTiming.TestTiming = DALITestTiming.TestExecutionTimeout;
                queryTestTiming.CommandExecuted += Model.ControlGearDeviceType01.OnQueryTestTiming;
                queryTestTiming.Execute();
                parameterItem.value = ControlGearDT1Model.TestExecutionTimeout;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.TestExecutionTimeout = null;
            }
            finally
            {
                worker.ReportProgress(81, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.RatedDuration, error = false };
            try
            {
                QueryRatedDuration queryRatedDuration = new QueryRatedDuration(TerminalInfo, DeviceCommunicationInterface);
                queryRatedDuration.Address = ControlGearDT1Model.ControlGear.Address;
                queryRatedDuration.AddressType = DALIAddressType.Short;
                queryRatedDuration.CommandExecuted += Model.ControlGearDeviceType01.OnQueryRatedDuration;
                queryRatedDuration.Execute();
                parameterItem.value = ControlGearDT1Model.RatedDuration;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.RatedDuration = null;
            }
            finally
            {
                worker.ReportProgress(81, parameterItem);
            }

            parameterItem = new ParameterItem { id = ParameterId.Features, error = false };
            try
            {
                QueryFeatures queryFeatures = new QueryFeatures(TerminalInfo, DeviceCommunicationInterface);
                queryFeatures.Address = ControlGearDT1Model.ControlGear.Address;
                queryFeatures.AddressType = DALIAddressType.Short;
                queryFeatures.CommandExecuted += Model.ControlGearDeviceType01.OnQueryFeatures;
                queryFeatures.Execute();
                parameterItem.value = ControlGearDT1Model.Features;
            }
            catch
            {
                parameterItem.error = true;
                ControlGearDT1Model.Features = null;
            }
            finally
            {
                worker.ReportProgress(100, parameterItem);
            }

            // Quiescent mode is cleared after the last parameter, whether or not any query failed.
            try
            {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = false;
                setQuiescentMode.Execute();
            }
            catch
            { }
        }

        /// <summary>
        /// Runs on the UI thread for each report. Items are matched by id through the switch, not
        /// by enum value, and the bar is set to the reported percentage afterwards. A report
        /// without a ParameterItem is ignored entirely, including its percentage.
        /// </summary>
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is ParameterItem))
                return;
            ParameterItem parameterItem = (ParameterItem)e.UserState;

            switch (parameterItem.id)
            {
                case ParameterId.EmergencyLevel:
                    DisplayParameter(rowEmergencyLevel, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.EmergencyMinLevel:
                    DisplayParameter(rowEmergencyMinLevel, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.EmergencyMaxLevel:
                    DisplayParameter(rowEmergencyMaxLevel, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.ProlongTime:
                    DisplayParameter(rowProlongTime, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.FunctionTestDelayTime:
                    DisplayParameter(rowFunctionTestDelayTime, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.DurationTestDelayTime:
                    DisplayParameter(rowDurationTestDelayTime, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.FunctionTestInterval:
                    DisplayParameter(rowFunctionTestInterval, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.DurationTestInterval:
                    DisplayParameter(rowDurationTestInterval, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.TestExecutionTimeout:
                    DisplayParameter(rowTestExecutionTimeout, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.RatedDuration:
                    DisplayParameter(rowRatedDuration, parameterItem.value, parameterItem.error);
                    break;
                case ParameterId.Features:
                    DisplayParameter(rowFeatures, parameterItem.value, parameterItem.error);
                    break;
                default:
                    break;
            }

            // The percentage comes from the fixed constants in DoWork, for example 36 after
            // ProlongTime.
            progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs after DoWork ends, whether or not it threw. It hides the bar and re-enables the
        /// control, closing the DisableControls call made in ReadParameters.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarParameters.Visible = false;
            EnableControls();
        }

        /// <summary>
        /// Commits any open cell edit before the worker reads the grid, then disables the control
        /// and starts the write. If a write is already running, the click does nothing. The worker
        /// reads values from the grid cells, not from the model, so what is sent is exactly what
        /// the grid shows.
        /// </summary>
        private void ButtonWriteParameters_Click(object sender, EventArgs e)
        {
            try
            {
                if (!backgroundWorkerWriteParameters.IsBusy)
                {
                    dataGridViewParameters.EndEdit();
                    DisableControls();
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;
                    backgroundWorkerWriteParameters.RunWorkerAsync();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sends every editable parameter parsed from the grid in a fixed order, then
        /// SavePersistentVariables, reporting 20, 40, 60, 80, 90 and 100 percent. Cells that do not
        /// parse, such as empty cells or "error", are skipped silently. Each function or duration
        /// pair shares one try. A delay time that fails to parse does not stop its interval from
        /// being sent, but an exception from the delay write skips that interval.
        /// </summary>
        private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch
            { }

            try
            {
                // The cell is read from this worker thread. Whether a command is sent depends only
                // on the parse result; there is no range check beyond the type's own.
                if (byte.TryParse(dataGridViewParameters.Rows[rowEmergencyLevel].Cells[1].Value.ToString(), out byte emergencyLevel))
                {
                    SetEmergencyLevel setEmergencyLevel = new SetEmergencyLevel(TerminalInfo, DeviceCommunicationInterface);
                    setEmergencyLevel.Address = ControlGearDT1Model.ControlGear.Address;
                    setEmergencyLevel.AddressType = DALIAddressType.Short;
                    setEmergencyLevel.EmergencyLevel = emergencyLevel;
                    setEmergencyLevel.CommandExecuted += Model.ControlGearDeviceType01.OnSetEmergencyLevel;
                    setEmergencyLevel.Execute();
                }
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(20);
            }

            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowProlongTime].Cells[1].Value.ToString(), out byte prolongTime))
                {
                    SetProlongTime setProlongTime = new SetProlongTime(TerminalInfo, DeviceCommunicationInterface);
                    setProlongTime.Address = ControlGearDT1Model.ControlGear.Address;
                    setProlongTime.AddressType = DALIAddressType.Short;
                    setProlongTime.ProlongTime = prolongTime;
                    setProlongTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetProlongTime;
                    setProlongTime.Execute();
                }
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(40);
            }

            try
            {
                // ushort.TryParse accepts 65535 here, whereas CellEndEdit rejects it when typed; a
                // 65535 that came from a device read is sent back unchanged.
                if (ushort.TryParse(dataGridViewParameters.Rows[rowFunctionTestDelayTime].Cells[1].Value.ToString(), out ushort functionTestDelayTime))
                {
                    SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                    setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                    setTestDelayTime.AddressType = DALIAddressType.Short;
                    setTestDelayTime.TestDelayTime = functionTestDelayTime;
                    setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                    setTestDelayTime.Execute();
                }
                // The interval is sent right after the delay time of the same test kind, the same
                // order the single-row write uses.
                if (byte.TryParse(dataGridViewParameters.Rows[rowFunctionTestInterval].Cells[1].Value.ToString(), out byte functionTestInterval))
                {
                    SetFunctionTestInterval setFunctionTestInterval = new SetFunctionTestInterval(TerminalInfo, DeviceCommunicationInterface);
                    setFunctionTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                    setFunctionTestInterval.AddressType = DALIAddressType.Short;
                    setFunctionTestInterval.FunctionTestInterval = functionTestInterval;
                    setFunctionTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetFunctionTestInterval;
                    setFunctionTestInterval.Execute();
                }
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(60);
            }

            try
            {
                if (ushort.TryParse(dataGridViewParameters.Rows[rowDurationTestDelayTime].Cells[1].Value.ToString(), out ushort durationTestDelayTime))
                {
                    SetTestDelayTime setTestDelayTime = new SetTestDelayTime(TerminalInfo, DeviceCommunicationInterface);
                    setTestDelayTime.Address = ControlGearDT1Model.ControlGear.Address;
                    setTestDelayTime.AddressType = DALIAddressType.Short;
                    setTestDelayTime.TestDelayTime = durationTestDelayTime;
                    setTestDelayTime.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestDelayTime;
                    setTestDelayTime.Execute();
                }
                // Duration pair written in the same order as the function pair: delay time first,
                // then the interval.
                if (byte.TryParse(dataGridViewParameters.Rows[rowDurationTestInterval].Cells[1].Value.ToString(), out byte durationTestInterval))
                {
                    SetDurationTestInterval setDurationTestInterval = new SetDurationTestInterval(TerminalInfo, DeviceCommunicationInterface);
                    setDurationTestInterval.Address = ControlGearDT1Model.ControlGear.Address;
                    setDurationTestInterval.AddressType = DALIAddressType.Short;
                    setDurationTestInterval.DurationTestInterval = durationTestInterval;
                    setDurationTestInterval.CommandExecuted += Model.ControlGearDeviceType01.OnSetDurationTestInterval;
                    setDurationTestInterval.Execute();
                }
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(80);
            }

            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowTestExecutionTimeout].Cells[1].Value.ToString(), out byte testExecutionTimeout))
                {
                    SetTestExecutionTimeout setTestExecutionTimeout = new SetTestExecutionTimeout(TerminalInfo, DeviceCommunicationInterface);
                    setTestExecutionTimeout.Address = ControlGearDT1Model.ControlGear.Address;
                    setTestExecutionTimeout.AddressType = DALIAddressType.Short;
                    setTestExecutionTimeout.TestExecutionTimeout = testExecutionTimeout;
                    setTestExecutionTimeout.CommandExecuted += Model.ControlGearDeviceType01.OnSetTestExecutionTimeout;
                    setTestExecutionTimeout.Execute();
                }
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(90);
            }

            try
            {
                // SavePersistentVariables is sent last, and only by this bulk write. Its
                // CommandExecuted handler belongs to the base ControlGear model type, not the
                // device-type-1 one.
                SavePersistentVariables savePersistentVariables = new SavePersistentVariables(TerminalInfo, DeviceCommunicationInterface);
                savePersistentVariables.Address = ControlGearDT1Model.ControlGear.Address;
                savePersistentVariables.AddressType = DALIAddressType.Short;
                savePersistentVariables.CommandExecuted += Model.ControlGear.OnSavePersistentVariables;
                savePersistentVariables.Execute();
            }
            catch
            { }
            finally
            {
                worker.ReportProgress(100);
            }
        }

        /// <summary>
        /// Only moves the bar. The grid keeps the values the user entered and is not re-read after
        /// writing.
        /// </summary>
        private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Closes the DisableControls call from ButtonWriteParameters_Click once DoWork ends,
        /// whether or not it threw.
        /// </summary>
        private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarParameters.Visible = false;
            EnableControls();
        }
    }
}
