/*
 * Hosts a two-tab control for one switching-function control gear: the Commands tab shows the
 * extended version and the last threshold acted upon, and the Parameters tab shows, edits, reads
 * and writes four thresholds plus two read-only bitfields in a grid. Values flow from query
 * commands into the shared model object and from the model into grid rows through
 * DisplayParameter, which renders a row's Value and Info cells from a single value. Bulk reads and
 * writes run on BackgroundWorkers that hand results back through progress reports, while the Read
 * values button and the context menu's single-row read and write run on the UI thread. Every read
 * path broadcasts SetQuiescentMode on before its queries and off afterwards. DisableControls and
 * EnableControls bracket the long operations and raise LongProcessChanged for subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using BKDCCOMLib;
using AldeLio.Model;
using AldeLio.Terminal;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Commands.Part208;

namespace AldeLio.Controls
{
    public partial class ControlGearDeviceType07 : UserControl
    {
        /// <summary>
        /// Stores the bus interface, terminal info and model that every later command uses, and
        /// captures the creating thread's UI culture so the background workers can reuse it.
        /// InitializeComponent must run before InitializeLanguage, because InitializeLanguage adds
        /// the grid rows and records their indexes.
        /// </summary>
        internal ControlGearDeviceType07(AldeLio.Model.ControlGearDeviceType07 controlGearDT7Model, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            this.InitializeComponent();

            // device object
            this.DeviceCommunicationInterface = deviceCommunicationInterface;

            // terminal device object
            this.TerminalInfo = terminalInfo;

            // hold the model
            this.ControlGearDT7Model = controlGearDT7Model;

            // hold language culture info
            this.CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            // set language values
            this.InitializeLanguage();
        }

        #region ENUMS
        /// <summary>
        /// Tags each progress report from the read worker so that ProgressChanged can route it to
        /// the matching grid row. The declaration order matches both the order of the rows added in
        /// InitializeLanguage and the order in which the read worker queries them; only the names
        /// are used, in the switch in ProgressChanged.
        /// </summary>
        private enum ParameterId
        {
            UpSwitchOnThreshold, // 0 (0x00)
            UpSwitchOffThreshold, // 1 (0x01)
            DownSwitchOnThreshold, // 2 (0x02)
            DownSwitchOffThreshold, // 3 (0x03)
            GearType, // 4 (0x04)
            Features // 5 (0x05)
        }
        #endregion

        #region STRUCTURES
        /// <summary>
        /// Payload passed as UserState to ReportProgress. value holds the model property read after
        /// the query, as a boxed byte or null, and error is true when the query threw;
        /// DisplayParameter turns error into an 'error' cell whatever value holds.
        /// </summary>
        private struct ParameterItem
        {
            public ParameterId id;
            public object value;
            public bool error;
        }
        #endregion

        #region VARIABLES
        /// <summary>
        /// Grid row indexes returned by Rows.Add in InitializeLanguage. The grid starts empty and
        /// has no user-added placeholder row, so these come out as 0 to 5 in the order below. Until
        /// InitializeLanguage runs, or if it throws partway, the remaining fields stay 0 and all
        /// match row 0.
        /// </summary>
        private int rowUpSwitchOnThreshold;
        private int rowUpSwitchOffThreshold;
        private int rowDownSwitchOnThreshold;
        private int rowDownSwitchOffThreshold;
        private int rowGearType;
        private int rowFeatures;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Shared model for this gear. The query and set commands get their CommandExecuted
        /// handlers from static methods of its class, and its properties are the values
        /// DisplayParameter renders and the tab switch redisplays.
        /// </summary>
        private AldeLio.Model.ControlGearDeviceType07 ControlGearDT7Model
        {
            get;
        }

        // device object for bus communication
        private BkDevice DeviceCommunicationInterface
        {
            get;
        }

        // terminal device object
        private AldeLio.Terminal.TerminalInfo TerminalInfo
        {
            get;
        }

        /// <summary>
        /// UI culture of the thread that built the control; both DoWork handlers copy it onto the
        /// worker thread before sending any command.
        /// </summary>
        private CultureInfo CurrentCultureInfo
        {
            get;
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Raised with true when DisableControls starts a long operation and with false when
        /// EnableControls ends it.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;
        #endregion // EVENTS

        #region METHODS
        /// <summary>
        /// Fills localized texts from resources and creates the six parameter rows, keeping each
        /// row's index for later lookups. The Value cells of the gear type and features rows are
        /// made read-only, which blocks editing and makes the context menu disable Write Parameter
        /// for them. Any exception is shown in a message box, and the texts and rows after the
        /// failing line stay unset.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                labelDeviceType.Text = AldeLio.Properties.Resources.ControlGearDeviceType07;

                tabPageCommands.Text = AldeLio.Properties.Resources.Commands;
                groupBoxSwitchStatus.Text = AldeLio.Properties.Resources.Status;
                buttonRead.Text = AldeLio.Properties.Resources.ReadValues;

                tabPageParameters.Text = AldeLio.Properties.Resources.Parameters;

                // Only the Name column is supplied here; the Value and Info cells start null until
                // DisplayParameter or ReadParameters fills them.
                this.rowUpSwitchOnThreshold = this.dataGridViewParameters.Rows.Add(new object[] { "Up Switch-On Threshold" });
                this.rowUpSwitchOffThreshold = this.dataGridViewParameters.Rows.Add(new object[] { "Up Switch-Off Threshold" });
                this.rowDownSwitchOnThreshold = this.dataGridViewParameters.Rows.Add(new object[] { "Down Switch-On Threshold" });
                this.rowDownSwitchOffThreshold = this.dataGridViewParameters.Rows.Add(new object[] { "Down Switch-Off Threshold" });
                this.rowGearType = this.dataGridViewParameters.Rows.Add(new object[] { "Gear Type (read only)" });
                this.dataGridViewParameters.Rows[this.rowGearType].Cells[1].ReadOnly = true;
                this.rowFeatures = this.dataGridViewParameters.Rows.Add(new object[] { "Features (read only)" });
                this.dataGridViewParameters.Rows[this.rowFeatures].Cells[1].ReadOnly = true;

                buttonWriteParameters.Text = AldeLio.Properties.Resources.WriteParameters;
                buttonReadParameters.Text = AldeLio.Properties.Resources.ReadParameters;
                dataGridViewParameters.Columns[1].HeaderText = AldeLio.Properties.Resources.Value;
                // The progress bar is only made visible while a background read or write is
                // running.
                progressBarParameters.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disabling the UserControl disables all of its child controls, so no second command can
        /// be started from this control while the bus is busy; subscribers to LongProcessChanged
        /// learn of it through the event.
        /// </summary>
        private void DisableControls()
        {
            this.Enabled = false;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Counterpart of DisableControls; called at the end of Read values and from both workers'
        /// RunWorkerCompleted handlers.
        /// </summary>
        private void EnableControls()
        {
            this.Enabled = true;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }
        #endregion

        #region METHODS - EVENTS
        /// <summary>
        /// The null-conditional call makes raising the event with no subscribers do nothing.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            LongProcessChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Shows a cached extended version when the control loads. If either part is missing from
        /// the model the box stays empty until Read values queries it; for major 2 and minor 1 the
        /// text becomes '2.1'.
        /// </summary>
        private void ControlGearDeviceType07_Load(object sender, EventArgs e)
        {
            if (this.ControlGearDT7Model.ExtendedVersionMinor == null) { return; }
            if (this.ControlGearDT7Model.ExtendedVersionMajor == null) { return; }

            try
            {
                textBoxVersion.Text = string.Format("{0}.{1}", this.ControlGearDT7Model.ExtendedVersionMajor, this.ControlGearDT7Model.ExtendedVersionMinor);
            }
            catch
            {
                textBoxVersion.Text = "error";
            }
        }

        /// <summary>
        /// Index 1 is the Parameters tab. Switching to it redraws all six rows from the model's
        /// current values without any bus traffic, so a model property that is null yields two
        /// empty cells.
        /// </summary>
        private void TabControlControlGearDT7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlControlGearDT7.SelectedIndex == 1) // Parameter
            {
                this.DisplayParameter(this.rowUpSwitchOnThreshold, this.ControlGearDT7Model.UpSwitchOnThreshold);
                this.DisplayParameter(this.rowUpSwitchOffThreshold, this.ControlGearDT7Model.UpSwitchOffThreshold);
                this.DisplayParameter(this.rowDownSwitchOnThreshold, this.ControlGearDT7Model.DownSwitchOnThreshold);
                this.DisplayParameter(this.rowDownSwitchOffThreshold, this.ControlGearDT7Model.DownSwitchOffThreshold);
                this.DisplayParameter(this.rowGearType, this.ControlGearDT7Model.GearType);
                this.DisplayParameter(this.rowFeatures, this.ControlGearDT7Model.Features);
            }
        }

        /// <summary>
        /// Shows a balloon tooltip for 3000 ms, 15 pixels right of and below the top-left corner of
        /// the given cell's displayed rectangle. A new ToolTip object is created on each call.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            // disable standard tool tips to prevent tool tip from being displayed twice
            dataGrid.ShowCellToolTips = false;

            // show error bubble in special tool tip
            ToolTip toolTip = new ToolTip();
            toolTip.ToolTipTitle = AldeLio.Properties.Resources.InputError;
            toolTip.IsBalloon = true;
            toolTip.UseFading = true;
            toolTip.ToolTipIcon = ToolTipIcon.Error;
            toolTip.UseAnimation = true;
            // With cutOverflow true the rectangle covers only the visible part of the cell; its
            // location is relative to the grid, which is the control passed to Show.
            Rectangle cellRect = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
            Point loc = cellRect.Location;
            toolTip.Show(error, dataGrid, loc.X + 15, loc.Y + 15, 3000);

            // re-enable standard tooltips
            dataGrid.ShowCellToolTips = true;
        }

        /// <summary>
        /// Runs synchronously on the UI thread between DisableControls and EnableControls. It
        /// switches quiescent mode on by broadcast, queries the extended version if it is not
        /// cached yet, then the switch status, and switches quiescent mode off. Each step has its
        /// own try, so one failure does not stop the next, and EnableControls is reached after
        /// every step.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            this.DisableControls();

            // read command
            try
            {
                // Failures here are ignored so the queries below still run.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = true // true = quiescent mode on
                }.Execute();
            }
            catch { }

            // read values
            try
            {
                // The version is queried only when the model lacks it, so repeated clicks reuse
                // the cached value instead of querying the gear again.
                if (this.ControlGearDT7Model.ExtendedVersionMajor == null || this.ControlGearDT7Model.ExtendedVersionMajor == null)
                {
                    // EnableDeviceType with the model's device type is sent directly before the
                    // extended version query, which is addressed to the gear's short address.
                    new EnableDeviceType(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        DeviceType = this.ControlGearDT7Model.DeviceType
                    }.Execute();

                    QueryExtendedVersionNumber qexvers = new QueryExtendedVersionNumber(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };
                    qexvers.Execute();

                    // The text box and the model are updated only after Execute returns. If it
                    // throws, the catch writes 'error' and clears both model parts, so the next
                    // click queries the version again.
                    textBoxVersion.Text = string.Format("{0}.{1}", qexvers.Major, qexvers.Minor);

                    this.ControlGearDT7Model.ExtendedVersionMajor = qexvers.Major;
                    this.ControlGearDT7Model.ExtendedVersionMinor = qexvers.Minor;
                }
            }
            catch
            {
                textBoxVersion.Text = "error";
                this.ControlGearDT7Model.ExtendedVersionMajor = null;
                this.ControlGearDT7Model.ExtendedVersionMinor = null;
            }

            try
            {
                QuerySwitchStatus querySwitchStatus = new QuerySwitchStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };
                querySwitchStatus.Execute();

                // Bits 2 and 3 of the status select the last threshold acted upon. The mask keeps
                // them and the shift moves them to the range 0 to 3: for a status of 0x09, 0x09 &
                // 0x0C is 0x08, and shifted right by 2 that gives 2, shown as 'Down Switch-On'.
                switch ((querySwitchStatus.SwitchStatus & 0x0C) >> 2)
                {
                    case 0x00: // Up Switch-On
                        textBoxLastThresholdActedUpon.Text = "Up Switch-On";
                        break;
                    case 0x01: // Up Switch-Off
                        textBoxLastThresholdActedUpon.Text = "Up Switch-Off";
                        break;
                    case 0x02: // Down Switch-On
                        textBoxLastThresholdActedUpon.Text = "Down Switch-On";
                        break;
                    case 0x03: // Down Switch-Off
                        textBoxLastThresholdActedUpon.Text = "Down Switch-Off";
                        break;
                    default: // unknown
                        textBoxLastThresholdActedUpon.Text = "error";
                        break;
                }
            }
            catch
            {
                // A failed query leaves 'error' in the box instead of the previous reading.
                textBoxLastThresholdActedUpon.Text = "error";
            }

            try
            {
                // Quiescent mode is switched off even when the queries above failed, because each
                // earlier step catches its own exceptions.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = false // false = quiescent mode off
                }.Execute();
            }
            catch { }


            // enable elements
            this.EnableControls();
        }

        /// <summary>
        /// Checks a finished edit in the Value column. Up thresholds must parse as a byte, and
        /// since b &lt;= 255 holds for any byte, only 0 is rejected; down thresholds accept any
        /// byte. Accepted values are redrawn through DisplayParameter, which also refreshes the
        /// Info cell. Rejected input shows a balloon and restores the value that CellBeginEdit
        /// saved in the cell's Tag. The model is not changed here, because the writes read the grid
        /// cells.
        /// </summary>
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((sender as DataGridView) == null) { return; }
            if (e.ColumnIndex != 1) { return; }


            if (e.RowIndex == this.rowUpSwitchOnThreshold)
            {
                byte b;
                // The cell holds the text the user typed. ColValue accepts at most three
                // characters, so '300' fails TryParse, as do '-1' and an empty value; a null value
                // becomes a null string, which TryParse also rejects.
                if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out b))
                {
                    if (b >= 1 && b <= 255)
                    {
                        this.DisplayParameter(this.rowUpSwitchOnThreshold, b);
                    }
                    else
                    {
                        ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError1_255, e.ColumnIndex, e.RowIndex);
                        // Restores the pre-edit value saved in Tag; the Info cell keeps whatever
                        // it showed before the edit.
                        this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError1_255, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowUpSwitchOffThreshold)
            {
                byte b;
                if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out b))
                {
                    if (b >= 1 && b <= 255)
                    {
                        this.DisplayParameter(this.rowUpSwitchOffThreshold, b);
                    }
                    else
                    {
                        ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError1_255, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError1_255, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowDownSwitchOnThreshold)
            {
                // Down thresholds also accept 0, so any text that parses as a byte is kept, and
                // the error text names the 0 to 255 range.
                byte b;
                if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out b))
                {
                    this.DisplayParameter(this.rowDownSwitchOnThreshold, b);
                }
                else
                {
                    ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowDownSwitchOffThreshold)
            {
                byte b;
                if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out b))
                {
                    this.DisplayParameter(this.rowDownSwitchOffThreshold, b);
                }
                else
                {
                    ShowGridErrorToolTip(this.dataGridViewParameters, AldeLio.Properties.Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value = this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
        }

        /// <summary>
        /// Cancels editing outside the Value column and stores the cell's current value in Tag,
        /// which CellEndEdit uses to undo invalid input.
        /// </summary>
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if ((sender as DataGridView) == null) { return; }
            if (e.ColumnIndex != 1) { e.Cancel = true; return; }

            // saving the old value for later reference 
            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((sender as DataGridView) == null) { return; }
            // Header clicks report -1 for the row or the column and are ignored. The handler runs
            // for any mouse button, so a right-click moves the current cell before the context
            // menu opens, and the menu handlers act on the row of CurrentCell.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) { return; }

            // force the selection of cursor when a selection is made, this ensures the proper working of
            // the 'place at cursor' mode of the context menu strip.
            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }
        #endregion

        #region METHODS - PARAMETERS

        /// <summary>
        /// Starts a bulk read unless one is already running. Moving CurrentCell to the Value cell
        /// of row 0 ends any edit in progress before the cells are cleared. Every row's Value and
        /// Info cells are then emptied, so old values are not mixed with new ones while the results
        /// arrive one by one.
        /// </summary>
        private void ReadParameters()
        {
            this.dataGridViewParameters.Focus();
            this.dataGridViewParameters.ClearSelection();
            this.dataGridViewParameters.CurrentCell = this.dataGridViewParameters.Rows[0].Cells[1];

            try
            {
                if (!this.backgroundWorkerReadParameters.IsBusy)
                {
                    this.progressBarParameters.Visible = true;
                    this.progressBarParameters.Value = 0;
                    // The control stays disabled until
                    // BackgroundWorkerReadParameters_RunWorkerCompleted enables it again.
                    this.DisableControls();
                    for (int i = 0; i <= this.dataGridViewParameters.Rows.Count - 1; i++)
                    {
                        this.dataGridViewParameters.Rows[i].Cells[1].Value = string.Empty;
                        this.dataGridViewParameters.Rows[i].Cells[2].Value = string.Empty;
                    }

                    this.backgroundWorkerReadParameters.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders one row from a value. A null value without error gives two empty cells; error
        /// gives 'error' in the Value cell and an empty Info cell; otherwise the value is cast to
        /// byte and shown. The cast is an unboxing, so a value boxed as any type other than byte
        /// throws and is caught as 'error'. A row index that matches none of the six rows changes
        /// nothing.
        /// </summary>
        private void DisplayParameter(int row, object value, bool error = false)
        {
            try
            {
                if (row == this.rowUpSwitchOnThreshold)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Up thresholds show 'error' for 0. For any other level the Info cell
                            // gets the result of Helper.ToLightLevelPercent for the value.
                            byte b = (byte)value;
                            if (b >= 1 && b <= 255)
                            {
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value = b;
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[2].Value = Helper.ToLightLevelPercent(b);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowUpSwitchOffThreshold)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            byte b = (byte)value;
                            if (b >= 1 && b <= 255)
                            {
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value = b;
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[2].Value = Helper.ToLightLevelPercent(b);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowDownSwitchOnThreshold)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Down thresholds have no lower limit, so 0 is shown like any other
                            // level.
                            byte b = (byte)value;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value = b;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[2].Value = Helper.ToLightLevelPercent(b);
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowDownSwitchOffThreshold)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            byte b = (byte)value;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value = b;
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[2].Value = Helper.ToLightLevelPercent(b);
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowGearType)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // The Value cell shows the byte as eight binary digits: 5 becomes
                            // '101', padded to '00000101'. Each set bit appends '; ' plus a
                            // description to tempTip.
                            byte b = (byte)value;
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[1].Value = Convert.ToString(b, 2).PadLeft(8, '0');
                            string tempTip = string.Empty;
                            if ((b & 0x80) == 0x80) { tempTip = tempTip + "; Bit 7"; }
                            if ((b & 0x40) == 0x40) { tempTip = tempTip + "; Bit 6"; }
                            if ((b & 0x20) == 0x20) { tempTip = tempTip + "; Bit 5"; }
                            if ((b & 0x10) == 0x10) { tempTip = tempTip + "; Load inrush current limitation is integrated"; }
                            if ((b & 0x08) == 0x08) { tempTip = tempTip + "; Output has a transient suppressor"; }
                            // Bits 1 and 2 are read as a pair. When both are set only the latching
                            // text is added; otherwise each relay text is added for its own bit.
                            // For 0x06 the tip is the latching sentence alone, and for 0x05 it is
                            // the default-closed relay text followed by the electronic switch
                            // text.
                            if ((b & 0x06) == 0x06) { tempTip = tempTip + "; Output is of the latching type. The latched state does not change when power is removed."; }
                            else
                            {
                                if ((b & 0x04) == 0x04) { tempTip = tempTip + "; Output is a relay with default closed contacts"; }
                                if ((b & 0x02) == 0x02) { tempTip = tempTip + "; Output is a relay with default open contacts"; }
                            }
                            if ((b & 0x01) == 0x01) { tempTip = tempTip + "; Output is an electronic switch"; }
                            // Every set bit adds text, so for any b above 0 tempTip starts with ';
                            // '. Substring(1) drops the ';' and Trim removes the space, so '; A;
                            // B' becomes 'A; B'. A value of 0 gets an empty tip, and the Info cell
                            // then shows the same text as its tooltip.
                            if (b > 0x00) { this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].ToolTipText = tempTip.Substring(1).Trim(); } else { this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].ToolTipText = string.Empty; }
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].Value = this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].ToolTipText;
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowGearType].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowGearType].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowFeatures)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            byte b = (byte)value;
                            // Rendered like the gear type row; only bits 7 and 3 have descriptive
                            // text and the others are listed by bit number. For 0x88 the Info cell
                            // reads 'Physical selection supported; Adjustable thresholds'.
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[1].Value = Convert.ToString(b, 2).PadLeft(8, '0');
                            string tempTip = string.Empty;
                            if ((b & 0x80) == 0x80) { tempTip = tempTip + "; Physical selection supported"; }
                            if ((b & 0x40) == 0x40) { tempTip = tempTip + "; Bit 6"; }
                            if ((b & 0x20) == 0x20) { tempTip = tempTip + "; Bit 5"; }
                            if ((b & 0x10) == 0x10) { tempTip = tempTip + "; Bit 4"; }
                            if ((b & 0x08) == 0x08) { tempTip = tempTip + "; Adjustable thresholds"; }
                            if ((b & 0x04) == 0x04) { tempTip = tempTip + "; Bit 2"; }
                            if ((b & 0x02) == 0x02) { tempTip = tempTip + "; Bit 1"; }
                            if ((b & 0x01) == 0x01) { tempTip = tempTip + "; Bit 0"; }
                            if (b > 0x00) { this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].ToolTipText = tempTip.Substring(1).Trim(); } else { this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].ToolTipText = string.Empty; }
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].Value = this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].ToolTipText;
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowFeatures].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowFeatures].Cells[2].Value = string.Empty;
                    }
                }
            }
            catch
            {
            }
        }

        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            this.ReadParameters();
        }

        /// <summary>
        /// Reads only the row under CurrentCell. It runs synchronously on the UI thread without
        /// disabling controls, between broadcasting quiescent mode on and off.
        /// </summary>
        private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
        {
            // read command
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = true // true = quiescent mode on
                }.Execute();
            }
            catch { }

            // The six ifs are independent, but at most one matches because the row indexes are
            // distinct.
            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowUpSwitchOnThreshold)
            {
                try
                {
                    QueryUpSwitchOnThreshold queryUpSwitchOnThreshold = new QueryUpSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    // The handler is attached before Execute, and the row is then filled from the
                    // model property rather than from the command object.
                    queryUpSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryUpSwitchOnThreshold;
                    queryUpSwitchOnThreshold.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.UpSwitchOnThreshold = null;
                }
                finally
                {
                    // DisplayParameter is called without the error flag, so a query that threw and
                    // cleared the property shows as empty cells rather than 'error'.
                    this.DisplayParameter(this.rowUpSwitchOnThreshold, this.ControlGearDT7Model.UpSwitchOnThreshold);
                }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowUpSwitchOffThreshold)
            {
                try
                {
                    QueryUpSwitchOffThreshold queryUpSwitchOffThreshold = new QueryUpSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    queryUpSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryUpSwitchOffThreshold;
                    queryUpSwitchOffThreshold.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.UpSwitchOffThreshold = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowUpSwitchOffThreshold, this.ControlGearDT7Model.UpSwitchOffThreshold);
                }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowDownSwitchOnThreshold)
            {
                try
                {
                    QueryDownSwitchOnThreshold queryDownSwitchOnThreshold = new QueryDownSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    queryDownSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryDownSwitchOnThreshold;
                    queryDownSwitchOnThreshold.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.DownSwitchOnThreshold = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowDownSwitchOnThreshold, this.ControlGearDT7Model.DownSwitchOnThreshold);
                }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowDownSwitchOffThreshold)
            {
                try
                {
                    QueryDownSwitchOffThreshold queryDownSwitchOffThreshold = new QueryDownSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    queryDownSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryDownSwitchOffThreshold;
                    queryDownSwitchOffThreshold.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.DownSwitchOffThreshold = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowDownSwitchOffThreshold, this.ControlGearDT7Model.DownSwitchOffThreshold);
                }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowGearType)
            {
                try
                {
                    QueryGearType queryGearType = new QueryGearType(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    queryGearType.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryGearType;
                    queryGearType.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.GearType = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowGearType, this.ControlGearDT7Model.GearType);
                }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowFeatures)
            {
                try
                {
                    QueryFeatures queryFeatures = new QueryFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short // short address
                    };

                    queryFeatures.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryFeatures;
                    queryFeatures.Execute();
                }
                catch
                {
                    this.ControlGearDT7Model.Features = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowFeatures, this.ControlGearDT7Model.Features);
                }
            }

            // Quiescent mode is switched off whatever the query outcome, because the query blocks
            // catch their own exceptions.
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = false // false = quiescent mode off
                }.Execute();
            }
            catch { }
        }

        /// <summary>
        /// Writes only the row under CurrentCell, synchronously on the UI thread. EndEdit commits a
        /// pending edit so that Value holds the typed text before it is parsed.
        /// </summary>
        private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
        {
            // fix: clears the 'dirty' flag on a cell for proper validation & parsing of the cell's value as an object type 
            this.dataGridViewParameters.EndEdit();

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowUpSwitchOnThreshold)
            {
                try
                {
                    byte b;
                    // The Value may be a byte placed by DisplayParameter or text from an edit, and
                    // ToString covers both. 'error' or an empty string fails TryParse and nothing
                    // is sent; a null Value throws inside the try and is swallowed without a
                    // message.
                    if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value.ToString(), out b))
                    {
                        SetUpSwitchOnThreshold setUpSwitchOnThreshold = new SetUpSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = this.ControlGearDT7Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short, // short address
                            UpSwitchOnThreshold = b
                        };
                        // As for the queries, the handler from the model class is attached before
                        // Execute.
                        setUpSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetUpSwitchOnThreshold;
                        setUpSwitchOnThreshold.Execute();
                    }
                }
                catch { }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowUpSwitchOffThreshold)
            {
                try
                {
                    byte b;
                    if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value.ToString(), out b))
                    {
                        SetUpSwitchOffThreshold setUpSwitchOffThreshold = new SetUpSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = this.ControlGearDT7Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short, // short address
                            UpSwitchOffThreshold = b
                        };
                        setUpSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetUpSwitchOffThreshold;
                        setUpSwitchOffThreshold.Execute();
                    }
                }
                catch { }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowDownSwitchOnThreshold)
            {
                try
                {
                    byte b;
                    if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value.ToString(), out b))
                    {
                        SetDownSwitchOnThreshold setDownSwitchOnThreshold = new SetDownSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = this.ControlGearDT7Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short, // short address
                            DownSwitchOnThreshold = b
                        };
                        setDownSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetDownSwitchOnThreshold;
                        setDownSwitchOnThreshold.Execute();
                    }
                }
                catch { }
            }

            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowDownSwitchOffThreshold)
            {
                try
                {
                    byte b;
                    if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value.ToString(), out b))
                    {
                        SetDownSwitchOffThreshold setDownSwitchOffThreshold = new SetDownSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = this.ControlGearDT7Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short, // short address
                            DownSwitchOffThreshold = b
                        };
                        setDownSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetDownSwitchOffThreshold;
                        setDownSwitchOffThreshold.Execute();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs each time the menu opens. Texts are refreshed from resources and both items are
        /// enabled, then the write item is disabled for a read-only Value cell, an empty or null
        /// value, or a value reading 'error'. Read stays enabled in every case.
        /// toolStripMenuItemWriteParameter is Items[1] of this strip, so each pair of lines below
        /// sets the same item.
        /// </summary>
        private void ContextMenuStripParameters_Opening(object sender, CancelEventArgs e)
        {
            if (sender as ContextMenuStrip == null) { return; }

            ContextMenuStrip contextMenuStrip = ((ContextMenuStrip)sender);
            contextMenuStrip.Items[0].Text = AldeLio.Properties.Resources.ReadParameter;
            contextMenuStrip.Items[1].Text = AldeLio.Properties.Resources.WriteParameter;
            contextMenuStrip.Items[0].Enabled = true;
            contextMenuStrip.Items[1].Enabled = true;

            // CurrentRow follows the right-clicked cell, because CellMouseDown sets CurrentCell
            // before the menu opens.
            if (this.dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }

            // An empty cell, as left by ReadParameters or by a null model value, has nothing to
            // write.
            if (string.IsNullOrEmpty(this.dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }

            // DisplayParameter writes a lowercase 'error'; ToUpper makes the comparison ignore
            // letter case.
            if (this.dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }
        }
        #endregion

        #region METHODS - BACKGROUND WORKERS (PARAMETERS)

        #region Background Worker | Read Parameters

        /// <summary>
        /// Runs on a worker thread. After switching quiescent mode on, it queries the six
        /// parameters in ParameterId order, each in its own try so that one failure does not stop
        /// the rest. Each result is reported with a rising percentage (16, 33, 50, 67, 84, 100),
        /// about one sixth per item. A failed query marks the item as an error and clears the model
        /// property. The grid is only updated in ProgressChanged.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                // If setting the culture fails, the worker thread keeps its default UI culture and
                // the queries still run.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo; // set thread culture for background to prevent error
            }
            catch { }

            // read command
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = true // true = quiescent mode on
                }.Execute();
            }
            catch { }


            // A fresh ParameterItem is built before each query. As a struct passed as UserState it
            // is boxed at ReportProgress, so assigning the variable again later does not change a
            // copy that was already reported.
            ParameterItem item = new ParameterItem() { id = ParameterId.UpSwitchOnThreshold, error = false };

            try
            {
                QueryUpSwitchOnThreshold queryUpSwitchOnThreshold = new QueryUpSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryUpSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryUpSwitchOnThreshold;
                queryUpSwitchOnThreshold.Execute();
                // Set only when Execute returns; it is whatever the model holds at that point,
                // possibly null, which DisplayParameter shows as empty cells.
                item.value = this.ControlGearDT7Model.UpSwitchOnThreshold;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.UpSwitchOnThreshold = null;
            }
            finally
            {
                // The finally block reports even when the query failed, so the progress bar
                // advances for every item and each row is redrawn.
                worker.ReportProgress(16, item);
            }

            item = new ParameterItem() { id = ParameterId.UpSwitchOffThreshold, error = false };
            try
            {
                QueryUpSwitchOffThreshold queryUpSwitchOffThreshold = new QueryUpSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryUpSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryUpSwitchOffThreshold;
                queryUpSwitchOffThreshold.Execute();
                item.value = this.ControlGearDT7Model.UpSwitchOffThreshold;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.UpSwitchOffThreshold = null;
            }
            finally
            {
                worker.ReportProgress(33, item);
            }

            item = new ParameterItem() { id = ParameterId.DownSwitchOnThreshold, error = false };
            try
            {
                QueryDownSwitchOnThreshold queryDownSwitchOnThreshold = new QueryDownSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryDownSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryDownSwitchOnThreshold;
                queryDownSwitchOnThreshold.Execute();
                item.value = this.ControlGearDT7Model.DownSwitchOnThreshold;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.DownSwitchOnThreshold = null;
            }
            finally
            {
                worker.ReportProgress(50, item);
            }

            item = new ParameterItem() { id = ParameterId.DownSwitchOffThreshold, error = false };
            try
            {
                QueryDownSwitchOffThreshold queryDownSwitchOffThreshold = new QueryDownSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryDownSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryDownSwitchOffThreshold;
                queryDownSwitchOffThreshold.Execute();
                item.value = this.ControlGearDT7Model.DownSwitchOffThreshold;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.DownSwitchOffThreshold = null;
            }
            finally
            {
                worker.ReportProgress(67, item);
            }

            item = new ParameterItem() { id = ParameterId.GearType, error = false };
            try
            {
                QueryGearType queryGearType = new QueryGearType(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryGearType.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryGearType;
                queryGearType.Execute();
                item.value = this.ControlGearDT7Model.GearType;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.GearType = null;
            }
            finally
            {
                worker.ReportProgress(84, item);
            }

            item = new ParameterItem() { id = ParameterId.Features, error = false };
            try
            {
                QueryFeatures queryFeatures = new QueryFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                queryFeatures.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnQueryFeatures;
                queryFeatures.Execute();
                item.value = this.ControlGearDT7Model.Features;
            }
            catch
            {
                item.error = true;
                this.ControlGearDT7Model.Features = null;
            }
            finally
            {
                worker.ReportProgress(100, item);
            }

            // Quiescent mode is switched off after all six queries, whatever their results.
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast, // broadcast
                    QuiescentMode = false // false = quiescent mode off
                }.Execute();
            }
            catch { }
        }
        /// <summary>
        /// Routes a read result to its row on the UI thread. The as-cast to ParameterItem? gives
        /// null when UserState is missing or of another type, and such reports are ignored
        /// entirely, including their percentage.
        /// </summary>
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ((e.UserState as ParameterItem?) == null) { return; }

            ParameterItem item = (ParameterItem)e.UserState;

            switch (item.id)
            {
                case ParameterId.UpSwitchOnThreshold:
                    this.DisplayParameter(this.rowUpSwitchOnThreshold, item.value, item.error);
                    break;
                case ParameterId.UpSwitchOffThreshold:
                    this.DisplayParameter(this.rowUpSwitchOffThreshold, item.value, item.error);
                    break;
                case ParameterId.DownSwitchOnThreshold:
                    this.DisplayParameter(this.rowDownSwitchOnThreshold, item.value, item.error);
                    break;
                case ParameterId.DownSwitchOffThreshold:
                    this.DisplayParameter(this.rowDownSwitchOffThreshold, item.value, item.error);
                    break;
                case ParameterId.GearType:
                    this.DisplayParameter(this.rowGearType, item.value, item.error);
                    break;
                case ParameterId.Features:
                    this.DisplayParameter(this.rowFeatures, item.value, item.error);
                    break;
            }

            // The reported values from 16 to 100 stay within the progress bar's default range of 0
            // to 100.
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Raised once DoWork returns, even if it threw, so the bar is hidden and the control is
        /// enabled again after every bulk read.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;
            this.EnableControls();
        }

        /// <summary>
        /// Starts a bulk write unless one is already running. EndEdit commits an edit in progress
        /// first, so the worker reads committed cell values.
        /// </summary>
        private void ButtonWriteParameters_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerWriteParameters.IsBusy)
                {
                    // fix: clears the 'dirty' flag on a cell for proper validation & parsing of the cell's value as an object type 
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
        #endregion

        #region Background Worker | Write Parameters

        /// <summary>
        /// Runs on a worker thread. It writes the four thresholds from the grid's Value cells and
        /// then sends SavePersistentVariables to the gear, reporting 20, 40, 60, 80 and 100
        /// percent. The read-only gear type and features rows are never written. Each step has its
        /// own try and finally, so a failed or skipped write still advances the bar and the next
        /// step runs.
        /// </summary>
        private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo; // set thread culture for background to prevent error
            }
            catch { }


            // upSwitchOnThreshold
            try
            {
                byte b;
                // A value that fails to parse, such as an empty cell or 'error', sends nothing,
                // and a null Value throws and is swallowed. The parsed byte is sent as is; the up
                // thresholds' 1 to 255 rule is applied when a cell is edited, not here.
                if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowUpSwitchOnThreshold].Cells[1].Value.ToString(), out b))
                {
                    SetUpSwitchOnThreshold setUpSwitchOnThreshold = new SetUpSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short, // short address
                        UpSwitchOnThreshold = b
                    };
                    setUpSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetUpSwitchOnThreshold;
                    setUpSwitchOnThreshold.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(20);
            }

            // upSwitchOffThreshold
            try
            {
                byte b;
                if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowUpSwitchOffThreshold].Cells[1].Value.ToString(), out b))
                {
                    SetUpSwitchOffThreshold setUpSwitchOffThreshold = new SetUpSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short, // short address
                        UpSwitchOffThreshold = b
                    };
                    setUpSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetUpSwitchOffThreshold;
                    setUpSwitchOffThreshold.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(40);
            }

            // downSwitchOnThreshold
            try
            {
                byte b;
                if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowDownSwitchOnThreshold].Cells[1].Value.ToString(), out b))
                {
                    SetDownSwitchOnThreshold setDownSwitchOnThreshold = new SetDownSwitchOnThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short, // short address
                        DownSwitchOnThreshold = b
                    };
                    setDownSwitchOnThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetDownSwitchOnThreshold;
                    setDownSwitchOnThreshold.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(60);
            }

            // downSwitchOffThreshold
            try
            {
                byte b;
                if (byte.TryParse(this.dataGridViewParameters.Rows[this.rowDownSwitchOffThreshold].Cells[1].Value.ToString(), out b))
                {
                    SetDownSwitchOffThreshold setDownSwitchOffThreshold = new SetDownSwitchOffThreshold(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = this.ControlGearDT7Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short, // short address
                        DownSwitchOffThreshold = b
                    };
                    setDownSwitchOffThreshold.CommandExecuted += AldeLio.Model.ControlGearDeviceType07.OnSetDownSwitchOffThreshold;
                    setDownSwitchOffThreshold.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(80);
            }

            // save to memory
            try
            {
                // Sent after all four writes, whether or not they succeeded. Its handler comes
                // from the ControlGear model class rather than from the device type model.
                SavePersistentVariables savePersistentVariables = new SavePersistentVariables(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = this.ControlGearDT7Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short // short address
                };

                savePersistentVariables.CommandExecuted += AldeLio.Model.ControlGear.OnSavePersistentVariables;
                savePersistentVariables.Execute();
            }
            catch { }
            finally
            {
                worker.ReportProgress(100);
            }
        }
        /// <summary>
        /// Write reports carry no UserState, so only the progress bar is updated.
        /// </summary>
        private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Like the read completion: hides the bar and re-enables the control, which also raises
        /// LongProcessChanged with false.
        /// </summary>
        private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;
            this.EnableControls();
        }
        #endregion

        #endregion
    }
}
