/*
 * Shows and edits one DALI Device Type 8 control gear, reached by its short address, in a
 * three-tab WinForms control: a command tab with a status read-out, a parameter grid, and a
 * sixteen-row scene grid. Button and menu handlers build command objects from the shared
 * TerminalInfo and BkDevice, set the address, attach the model's static result handlers and call
 * Execute; failures mostly become "error" text or are silently ignored. Bulk reads and writes run
 * on four BackgroundWorkers, and their DoWork methods hand each result to ProgressChanged through
 * ReportProgress, which fills the grids and progress bars on the UI side. The two read workers
 * switch broadcast quiescent mode on before their queries and off afterwards. Handlers find grid
 * rows through row-index fields that InitializeLanguage fills, so it must run after
 * InitializeComponent and before any grid event. While a long operation runs, the whole control is
 * disabled and LongProcessChanged tells the host.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using BKDCCOMLib;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using AldeLio.Commands.Part209;
using AldeLio.Model;
using AldeLio.Properties;
using AldeLio.Terminal;

using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;

namespace AldeLio.Controls
{
    /// <summary>
    /// Creates no device connection of its own: every command it sends uses the BkDevice and
    /// TerminalInfo passed to the constructor. Values read earlier are kept on the model instance,
    /// which the tab-change handler redisplays without new bus traffic.
    /// </summary>
    public class ControlGearDeviceType08 : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlGearDeviceType08"/> class.
        /// </summary>
        /// <param name="controlGearDT8Model">
        /// The control gear dT 8 model.
        /// </param>
        /// <param name="deviceCommunicationInterface">
        /// The device communication interface.
        /// </param>
        /// <param name="terminalInfo">
        /// The terminal Info.
        /// </param>
        internal ControlGearDeviceType08(
            Model.ControlGearDeviceType08 controlGearDT8Model, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            // Must come first, because it creates the tabs, grids, menus and workers that
            // InitializeLanguage then fills with rows and text; swapping the two calls would
            // dereference controls that don't exist yet.
            this.InitializeComponent();

            // Kept in get-only properties, so the same interface and terminal info are passed to
            // every command this control builds for its whole lifetime.
            this.DeviceCommunicationInterface = deviceCommunicationInterface;
            this.TerminalInfo = terminalInfo;

            // The model is the cache that tab switches redisplay; some handlers below also write
            // it directly, and others rely on the static CommandExecuted handlers attached to each
            // command.
            this.ControlGearDT8Model = controlGearDT8Model;

            // Captured on the constructing thread so each worker's DoWork can apply the same UI
            // culture to its pool thread before it builds and runs commands.
            this.CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            // Adds the grid rows and records their indices; every handler that compares a row
            // index against a row field depends on this having run to completion.
            this.InitializeLanguage();
        }

        #region Fields

        /// <summary>
        /// Names the row each ParameterItem belongs to, so the read worker doesn't need the row
        /// indices and ProgressChanged can map each id to its row field; the thirteen members match
        /// the thirteen row fields one to one.
        /// </summary>
        private enum ParameterId
        {
            ColourTemperature,
            TemporaryColourTemperature,
            PowerOnColourTemperature,
            SystemFailureColourTemperature,
            AutomaticActivation,
            ColourTemperaturePhysicalCoolest,
            ColourTemperaturePhysicalWarmest,
            ColourTemperatureCoolest,
            ColourTemperatureWarmest,
            ColourTemperatureCapable,
            XYCoordinateCapable,
            NumbersOfPrimaryColours,
            NumbersOfRGBWAFChannels
        }

        /// <summary>
        /// ReportProgress payload for the parameter read: id picks the row, value holds the query
        /// result boxed as object, and error marks a failed query so DisplayParameter shows
        /// "error". DisplayParameter unboxes value with a cast that must match the row's type. The
        /// struct is boxed into UserState when reported, so changing the local afterwards doesn't
        /// change what was sent.
        /// </summary>
        private struct ParameterItem
        {
            public ParameterId id;
            public object value;
            public bool error;
        }

        /// <summary>
        /// Indices returned by Rows.Add in InitializeLanguage. The designer adds no rows and user
        /// row adding is off, so they come out as 0 to 12 in the order below, colour temperature
        /// first, which is why ReadParameters can select Rows[0] as the colour temperature row. If
        /// InitializeLanguage throws partway, the fields not yet assigned stay 0 and so match row
        /// 0.
        /// </summary>
        private int rowColourTemperature;
        private int rowTemporaryColourTemperature;
        private int rowPowerOnColourTemperature;
        private int rowSystemFailureColourTemperature;
        private int rowAutomaticActivation;
        private int rowColourTemperaturePhysicalCoolest;
        private int rowColourTemperaturePhysicalWarmest;
        private int rowColourTemperatureCoolest;
        private int rowColourTemperatureWarmest;
        private int rowColourTemperatureCapable;
        private int rowXYCoordinateCapable;
        private int rowNumbersOfPrimaryColours;
        private int rowNumbersOfRGBWAFChannels;

        /// <summary>
        /// Scene read payload: id is the scene number 0 to 15 and doubles as the scene grid's row
        /// index, value is the colour value read for that scene, and error marks a failed query.
        /// </summary>
        private struct SceneItem
        {
            public byte id;
            public ushort value;
            public bool error;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the control gear DT 8 model.
        /// </summary>
        /// <value>The control gear DT 8 model.</value>
        private Model.ControlGearDeviceType08 ControlGearDT8Model { get; }

        /// <summary>
        /// Gets the device communication interface.
        /// </summary>
        /// <value>The device communication interface.</value>
        private BkDevice DeviceCommunicationInterface { get; }

        /// <summary>
        /// Gets the terminal Info.
        /// </summary>
        /// <value>The terminal Info.</value>
        private TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Gets the current culture info.
        /// </summary>
        /// <value>The current culture info.</value>
        private CultureInfo CurrentCultureInfo { get; }

        #endregion

        #region Events

        /// <summary>
        /// Raised with true by DisableControls and with false by EnableControls, so the host can
        /// tell whether a long device operation is running.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Raises the <see cref="LongProcessChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="LongProcessChangedEventArgs"/> instance containing
        /// the event data.
        /// </param>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // The null-conditional call does nothing when no handler is subscribed.
            this.LongProcessChanged?.Invoke(this, e);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Sets localized captions and builds the parameter grid's thirteen rows and the scene
        /// grid's sixteen rows. Any exception is shown in a message box and the rest of the setup
        /// is skipped, which leaves later captions at their designer text and later row fields at
        /// 0.
        /// </summary>
        private void InitializeLanguage()

        {
           try
            {
                // Replaces the designer's fixed label text with the resource string.
                this.labelDeviceType.Text = Resources.ControlGearDeviceType08;

                this.tabPageCommands.Text = Resources.Commands;
                this.groupBoxControl.Text = Resources.Control;
                this.buttonRead.Text = Resources.ReadValues;
                
                
                // Only the captions set in this method are localized; designer text remains on
                // controls that aren't listed here.
                this.tabPageParameters.Text = Resources.Parameters;
                
                // Rows.Add with one value fills column 0 (the name) and returns the new row's
                // index, which is what every handler compares against, so the assignment must
                // stay. The value cell is made read-only because this row is only ever read from
                // the device; the parameter context menu then disables Write for it.
                this.rowColourTemperature = this.dataGridViewParameters.Rows.Add("Colour Temperature (read only)");
                this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].ReadOnly = true;
                
                // Rows 1 to 3 and 5 to 8 keep editable value cells; CellEndEdit checks what is
                // typed into them, and the write paths parse the same cells.
                this.rowTemporaryColourTemperature = this.dataGridViewParameters.Rows.Add("Temporary Colour Temperature");
                
                this.rowPowerOnColourTemperature = this.dataGridViewParameters.Rows.Add("Power On Colour Temperature");
                
                this.rowSystemFailureColourTemperature = this.dataGridViewParameters.Rows.Add("System Failure Colour Temperature");
                
                // The automatic activation row gets a combo box in its value cell instead of a
                // text box, so the user can only pick one of two fixed strings.
                this.rowAutomaticActivation = this.dataGridViewParameters.Rows.Add("Automatic Activation");
                var cbCell = new DataGridViewComboBoxCell();
                this.dataGridViewParameters.Rows[this.rowAutomaticActivation].Cells[1] = cbCell;
                cbCell.Items.Clear();
                // These exact strings matter: DisplayParameter writes "TRUE" or "FALSE" into the
                // cell, and the write paths turn the selection back into a bool with bool.Parse or
                // bool.TryParse, which accept either spelling regardless of case.
                cbCell.Items.Add("FALSE");
                cbCell.Items.Add("TRUE");
                
                this.rowColourTemperaturePhysicalCoolest = this.dataGridViewParameters.Rows.Add("Colour Temperature Physical Coolest");
                
                this.rowColourTemperaturePhysicalWarmest = this.dataGridViewParameters.Rows.Add("Colour Temperature Physical Warmest");
                
                this.rowColourTemperatureCoolest = this.dataGridViewParameters.Rows.Add("Colour Temperature Coolest");
                
                this.rowColourTemperatureWarmest = this.dataGridViewParameters.Rows.Add("Colour Temperature Warmest");
                
                // The four capability rows are all filled by one QueryColourTypeFeatures call, so
                // reading any one of them through the context menu refreshes all four.
                this.rowColourTemperatureCapable = this.dataGridViewParameters.Rows.Add("Colour Temperature Capable (read only)");
                this.dataGridViewParameters.Rows[this.rowColourTemperatureCapable].Cells[1].ReadOnly = true;
                
                this.rowXYCoordinateCapable = this.dataGridViewParameters.Rows.Add("XY Coordinate Capable (read only)");
                this.dataGridViewParameters.Rows[this.rowXYCoordinateCapable].Cells[1].ReadOnly = true;
                
                // The two count rows are shown as bytes by DisplayParameter, which accepts only 0
                // to 6.
                this.rowNumbersOfPrimaryColours =
                    this.dataGridViewParameters.Rows.Add("Numbers Of Primary Colours (read only)");
                this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].ReadOnly = true;

                this.rowNumbersOfRGBWAFChannels =
                    this.dataGridViewParameters.Rows.Add("Numbers Of RGBWAF Channels (read only)");
                this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].ReadOnly = true;

                // The two bulk buttons start the read and write workers; the context menu covers
                // single rows.
                this.buttonWriteParameters.Text = Resources.WriteParameters;
                this.buttonReadParameters.Text = Resources.ReadParameters;
                // Column 1 is the value column in both grids; only its header is localized here,
                // while columns 0 and 2 keep their designer headers.
                this.dataGridViewParameters.Columns[1].HeaderText = Resources.Value;
                // The bar is visible only while a worker runs; ReadParameters and
                // ButtonWriteParameters_Click show it and the RunWorkerCompleted handlers hide it.
                this.progressBarParameters.Visible = false;
                
                this.tabPageScenes.Text = Resources.Scenes;
                // Sixteen rows named S0 to S15, so a scene number equals its row index; the scene
                // handlers rely on this and accept only rows 0 to 15.
                for (var i = 0; i <= 15; i++)
                {
                    this.dataGridViewScenes.Rows.Add($"{Resources.Scene} S{i}");
                }
                
                this.buttonWriteScenes.Text = Resources.WriteScenes;
                this.buttonReadScenes.Text = Resources.ReadScenes;
                this.dataGridViewScenes.Columns[1].HeaderText = Resources.Value;
                // Hidden until ReadScenes or ButtonWriteScenes_Click starts a worker.
                this.progressBarScenes.Visible = false;
            }
            catch (Exception e)
           {
               // Shows the whole exception text, including the stack trace, instead of only the
               // message.
               MessageBox.Show(e.ToString(), @"Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
           }
        }

        #endregion

        #region Controls

        /// <summary>
        /// Disables the controls.
        /// </summary>
        private void DisableControls()
        {
            // Disabling the UserControl greys out every child control, both grids and all buttons
            // included, until EnableControls runs again.
            this.Enabled = false;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Enables the controls.
        /// </summary>
        private void EnableControls()
        {
            // Called from every RunWorkerCompleted handler and at the end of ButtonRead_Click; a
            // path that returns without reaching it leaves the control disabled.
            this.Enabled = true;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        #endregion

        #region Event methods

        /// <summary>
        /// Shows a version cached from an earlier read only when both parts are non-null; otherwise
        /// the box stays empty until ButtonRead_Click queries the device.
        /// </summary>
        private void ControlGearDeviceType08_Load(object sender, EventArgs e)
        {
            if (ControlGearDT8Model.ExtendedVersionMinor != null)
            {
                if (ControlGearDT8Model.ExtendedVersionMajor != null)
                {
                    try
                    {
                        // Shown as Major.Minor, so a major of 2 and a minor of 0 give "2.0".
                        this.textBoxVersion.Text =
                            $"{ControlGearDT8Model.ExtendedVersionMajor}.{ControlGearDT8Model.ExtendedVersionMinor}";
                    }
                    catch
                    {
                        // Any exception while formatting leaves "error" in the box instead of
                        // propagating out of Load.
                        this.textBoxVersion.Text = "error";
                    }
                }
            }
        }

        /// <summary>
        /// The tab control control gear d t 8_ selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TabControlControlGearDT8_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab 0 needs nothing; tabs 1 and 2 are redrawn from the model's cached values without
            // bus traffic, so a read done earlier reappears after switching tabs.
            switch (this.tabControlControlGearDT8.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    // DisplayParameter decides how to show each value from the row index alone;
                    // error stays false here, so a null cached value clears its cells instead of
                    // showing "error".
                    this.DisplayParameter(this.rowColourTemperature, this.ControlGearDT8Model.ColourTemperature);
                    this.DisplayParameter(this.rowTemporaryColourTemperature, this.ControlGearDT8Model.TemporaryColourTemperature);
                    this.DisplayParameter(this.rowPowerOnColourTemperature, this.ControlGearDT8Model.PowerOnColourTemperature);
                    this.DisplayParameter(this.rowSystemFailureColourTemperature, this.ControlGearDT8Model.SystemFailureColourTemperature);
                    this.DisplayParameter(this.rowAutomaticActivation, this.ControlGearDT8Model.AutomaticActivation);
                    this.DisplayParameter(this.rowColourTemperaturePhysicalCoolest, this.ControlGearDT8Model.ColourTemperaturePhysicalCoolest);
                    this.DisplayParameter(this.rowColourTemperaturePhysicalWarmest, this.ControlGearDT8Model.ColourTemperaturePhysicalWarmest);
                    this.DisplayParameter(this.rowColourTemperatureCoolest, this.ControlGearDT8Model.ColourTemperatureCoolest);
                    this.DisplayParameter(this.rowColourTemperatureWarmest, this.ControlGearDT8Model.ColourTemperatureWarmest);
                    this.DisplayParameter(this.rowColourTemperatureCapable, this.ControlGearDT8Model.ColourTemperatureCapable);
                    this.DisplayParameter(this.rowXYCoordinateCapable, this.ControlGearDT8Model.XYCoordinateCapable);
                    this.DisplayParameter(this.rowNumbersOfPrimaryColours, this.ControlGearDT8Model.NumbersOfPrimaryColours);
                    this.DisplayParameter(this.rowNumbersOfRGBWAFChannels, this.ControlGearDT8Model.NumbersOfRGBWAFChannels);
                    break;
                case 2:
                    // Indexes Scenes with 0 to 15, so the model's scene collection must hold at
                    // least sixteen entries.
                    for (var i = 0; i <= 15; i++)
                    {
                        this.DisplayScene(i, this.ControlGearDT8Model.Scenes[i]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows a three-second error balloon next to a grid cell; a new ToolTip object is created
        /// on each call.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            // The grid's own cell tooltips are turned off while the balloon is shown and turned
            // back on immediately after Show returns.
            dataGrid.ShowCellToolTips = false;
            var toolTip = new ToolTip();
            toolTip.ToolTipTitle = Resources.InputError;
            toolTip.IsBalloon = true;
            toolTip.UseFading = true;
            toolTip.ToolTipIcon = ToolTipIcon.Error;
            toolTip.UseAnimation = true;
            // The true argument limits the rectangle to the visible part of the cell, in grid
            // coordinates.
            var rectangle = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
            var cellLocation = rectangle.Location;
            // The balloon is offset 15 pixels right and down from the cell's top-left; a cell at
            // (400, 60) puts it at (415, 75), visible for 3000 ms.
            toolTip.Show(error, dataGrid, cellLocation.X + 15, cellLocation.Y + 15, 3000);
            dataGrid.ShowCellToolTips = true;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Sends Activate to this gear's short address; an ApplicationException shows only its
        /// message, and any other exception shows its full text.
        /// </summary>
        private void ButtonActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // A new command object per click means handlers are never attached twice to the
                // same object.
                var command = new Activate(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                // The model's static handler is attached before Execute, so it receives any
                // CommandExecuted this call raises.
                command.CommandExecuted += Model.ControlGearDeviceType08.OnActivate;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as Activate with the warmer step; nothing is read back, so the status boxes
        /// keep their old values until Read values is pressed.
        /// </summary>
        private void ButtonColourTemperatureStepWarmer_Click(object sender, EventArgs e)
        {
            try
            {
                var command = new ColourTemperatureStepWarmer(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGearDeviceType08.OnColourTemperatureStepWarmer;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern with the cooler step, again without reading anything back.
        /// </summary>
        private void ButtonColourTemperatureStepCooler_Click(object sender, EventArgs e)
        {
            try
            {
                var command = new ColourTemperatureStepCooler(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGearDeviceType08.OnColourTemperatureStepCooler;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the command tab's status on the UI thread: quiescent mode on, the extended version
        /// if not cached, the current colour value, the colour status bits, then quiescent mode
        /// off. Each step has its own try, so a failure marks only its own boxes "error" and the
        /// remaining steps still run, which is also why EnableControls at the end is always
        /// reached.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            this.DisableControls();
            try
            {
                // Broadcast addressing puts every device into quiescent mode, not only this gear;
                // a failure is ignored so the reads still go ahead.
                var commandSetQuiescentMode = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                };
                commandSetQuiescentMode.Execute();
            }
            catch
            {
                // ignored
            }
            try
            {
                // The version is queried only when the cached major part is null, so repeated
                // reads after a successful one send no version traffic.
                if (this.ControlGearDT8Model.ExtendedVersionMajor == null || this.ControlGearDT8Model.ExtendedVersionMajor == null)
                {
                    // EnableDeviceType with the model's device type is sent directly before the
                    // version query, with nothing sent in between.
                    var command = new EnableDeviceType(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {DeviceType = ControlGearDT8Model.DeviceType};
                    command.Execute();
                    var commandQueryExtendedVersionNumber =
                        new QueryExtendedVersionNumber(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short
                        };
                    commandQueryExtendedVersionNumber.Execute();
                    // Shown and cached as two parts; Load uses the cached parts to show the
                    // version the next time the control loads.
                    this.textBoxVersion.Text =
                        $"{commandQueryExtendedVersionNumber.Major}.{(commandQueryExtendedVersionNumber.Minor)}";
                    this.ControlGearDT8Model.ExtendedVersionMajor = commandQueryExtendedVersionNumber.Major;
                    this.ControlGearDT8Model.ExtendedVersionMinor = commandQueryExtendedVersionNumber.Minor;
                }
            }
            catch
            {
                // Both cached parts are cleared on failure, so the next read tries the query
                // again.
                this.textBoxVersion.Text = "error";
                this.ControlGearDT8Model.ExtendedVersionMajor = null;
                this.ControlGearDT8Model.ExtendedVersionMinor = null;
            }
            try
            {
                // Parameter 2 is the same selector this class uses for the colour temperature row
                // in the parameter grid, so this box and that row show the same reading.
                var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 2
                };
                // The model handler is attached so the read also updates the model's cached value,
                // as the parameter tab does.
                command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                command.Execute();
                // The raw value goes through Helper.ToKelvinString for one box and is shown in
                // decimal and as four hex digits in the other; 370 gives "370 Mirek (0x0172)".
                this.textBoxColourTemperatureKelvin.Text = Helper.ToKelvinString(command.Value);
                this.textBoxColourTemperatureMirek.Text = $"{command.Value} Mirek (0x{command.Value:X4})";
            }
            catch
            {
                // Clearing the cached value keeps the parameter tab from showing a stale colour
                // temperature after a failed read.
                this.ControlGearDT8Model.ColourTemperature = null;
                this.textBoxColourTemperatureKelvin.Text = "error";
                this.textBoxColourTemperatureMirek.Text = "error";
            }
            try
            {
                var command = new QueryColourStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();
                // Each bit of ColourStatus drives one box, from 0x01 for XY out of range up to
                // 0x80 for RGBWAF active. A status of 0x21, for example, shows TRUE for XY out of
                // range (0x01) and for colour temperature active (0x20), and FALSE in the other
                // six boxes.
                this.textBoxXYCoordinateOutOfRange.Text = ((command.ColourStatus & 0x01) == 0x01) ? "TRUE" : "FALSE";
                this.textBoxColourTemperatureOutOfRange.Text = ((command.ColourStatus & 0x02) == 0x02) ? "TRUE" : "FALSE";
                this.textBoxAutomaticCalibrationInProgress.Text = ((command.ColourStatus & 0x04) == 0x04) ? "TRUE" : "FALSE";
                this.textBoxAutomaticCalibrationSuccessful.Text = ((command.ColourStatus & 0x08) == 0x08) ? "TRUE" : "FALSE";
                this.textBoxColourTypeXYCoordinatesActive.Text = ((command.ColourStatus & 0x10) == 0x10) ? "TRUE" : "FALSE";
                this.textBoxColourTypeColourTemperatureActive.Text = ((command.ColourStatus & 0x20) == 0x20) ? "TRUE" : "FALSE";
                this.textBoxColourTypePrimaryNActive.Text = ((command.ColourStatus & 0x40) == 0x40) ? "TRUE" : "FALSE";
                this.textBoxColourTypeRGBWAFActive.Text  = ((command.ColourStatus& 0x80) == 0x80) ? "TRUE" : "FALSE";
            }
            catch
            {
                // When the status query throws, all eight boxes show "error", since none of the
                // bits can be read.
                this.textBoxXYCoordinateOutOfRange.Text = "error";
                this.textBoxColourTemperatureOutOfRange.Text = "error";
                this.textBoxAutomaticCalibrationInProgress.Text = "error";
                this.textBoxAutomaticCalibrationSuccessful.Text = "error";
                this.textBoxColourTypeXYCoordinatesActive.Text = "error";
                this.textBoxColourTypeColourTemperatureActive.Text = "error";
                this.textBoxColourTypePrimaryNActive.Text = "error";
                this.textBoxColourTypeRGBWAFActive.Text = "error";
            }
            try
            {
                // Quiescent mode is switched off again by broadcast even when earlier steps
                // failed, because each step above catches its own exceptions.
                var commandSetQuiescentMode = new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                };
                commandSetQuiescentMode.Execute();
            }
            catch
            {
                // ignored
            }
            // Re-enables the control and raises LongProcessChanged with false.
            this.EnableControls();
        }

        /// <summary>
        /// Validates what was typed into the value column when an edit ends. Each editable number
        /// row uses ushort.TryParse, which accepts only 0 to 65535: "4000" is kept and shown with
        /// its Kelvin text, while "70000", "-5", "abc" or an empty cell show an error balloon and
        /// restore the value that CellBeginEdit saved in the cell's Tag. Nothing is sent to the
        /// device here.
        /// </summary>
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;
            // Ignores events from anything but a grid, and from every column except the value
            // column.
            if (dataGrid == null) return;
            if (e.ColumnIndex != 1) return;

            if (e.RowIndex == this.rowTemporaryColourTemperature)
            {
                // Value may be null after clearing the cell; the ?. passes null to TryParse, which
                // then returns false.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value<=65535)
                    {
                        // DisplayParameter rewrites the cell as a ushort and fills the Info cell,
                        // so the Kelvin text follows the typed value.
                        this.DisplayParameter(this.rowTemporaryColourTemperature, value);
                    }
                    else
                    {
                        // This handler is wired only to dataGridViewParameters, so the grid named
                        // here is the same one as sender.
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        // Restores the value from before the edit, as saved by CellBeginEdit in
                        // the cell's Tag.
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowPowerOnColourTemperature)
            {
                // Same parse-or-restore handling for the power-on row; the value is sent only by
                // the write paths.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowPowerOnColourTemperature, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowSystemFailureColourTemperature)
            {
                // Same handling for the system failure row.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowSystemFailureColourTemperature, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowAutomaticActivation)
            {
            }
            else if (e.RowIndex == this.rowColourTemperaturePhysicalCoolest)
            {
                // The four limit rows are checked the same way; a typed limit stays local until
                // Write Parameter or Write parameters sends it.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowColourTemperaturePhysicalCoolest, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowColourTemperaturePhysicalWarmest)
            {
                // Same check for the physical warmest row.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowColourTemperaturePhysicalWarmest, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowColourTemperatureCoolest)
            {
                // Same check for the coolest row.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowColourTemperatureCoolest, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
            else if (e.RowIndex == this.rowColourTemperatureWarmest)
            {
                // Same check for the warmest row.
                if (ushort.TryParse(((DataGridView)sender).CurrentCell.Value?.ToString(), out var value))
                {
                    if (value >= 0 && value <= 65535)
                    {
                        this.DisplayParameter(this.rowColourTemperatureWarmest, value);
                    }
                    else
                    {
                        this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                        this.dataGridViewParameters.CurrentCell.Value =
                            this.dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    this.ShowGridErrorToolTip(this.dataGridViewParameters, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                    this.dataGridViewParameters.CurrentCell.Value =
                        this.dataGridViewParameters.CurrentCell.Tag;
                }
            }
        }

        /// <summary>
        /// Cancels editing in every column except the value column. For the value column, it saves
        /// the current value in the cell's Tag so CellEndEdit can restore it when the new text
        /// fails to parse.
        /// </summary>
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;
            if (dataGrid == null) return;
            if (e.ColumnIndex != 1)
            {
                e.Cancel = true;
                return;
            }
            ((DataGridView)sender).CurrentCell.Tag = ((DataGridView)sender).CurrentCell.Value;
        }

        /// <summary>
        /// Makes the clicked cell current for any mouse button, so a right-click's context menu
        /// acts on the clicked row; the menu handlers work from CurrentCell and CurrentRow. Clicks
        /// on headers give -1 indices and are skipped.
        /// </summary>
        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGrid = sender as DataGridView;
            if (dataGrid == null) return;
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0)) return;
            ((DataGridView)sender).CurrentCell =
                ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Same entry point as the grid's bulk read.
        /// </summary>
        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            this.ReadParameters();
        }

        /// <summary>
        /// Starts the read-parameters worker unless it is already running. Before starting, it
        /// focuses the grid, makes row 0's value cell current, and blanks every value and info cell
        /// so results fill in row by row as ProgressChanged receives them.
        /// </summary>
        private void ReadParameters()

        {
            this.dataGridViewParameters.Focus();
            this.dataGridViewParameters.ClearSelection();
            this.dataGridViewParameters.CurrentCell =
                this.dataGridViewParameters.Rows[0].Cells[1];
            try
            {
                // IsBusy stops a second RunWorkerAsync, which would otherwise throw while the
                // worker is running.
                if (!this.backgroundWorkerReadParameters.IsBusy)
                {
                    this.progressBarParameters.Visible = true;
                    this.progressBarParameters.Value = 0;
                    // Disables the control before the worker starts;
                    // BackgroundWorkerReadParameters_RunWorkerCompleted re-enables it.
                    this.DisableControls();
                    // Counts down the rows actually present, so it covers all thirteen rows.
                    for (var i = 0; i <= this.dataGridViewParameters.Rows.Count - 1; i++)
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
        /// Writes one parameter into its row from a boxed value and an error flag. In every branch,
        /// null without error clears the row, error set (with or without a value) shows "error",
        /// and otherwise the value is unboxed with a cast that must match the row: ushort for the
        /// seven colour temperature rows, bool for automatic activation and the two capability
        /// rows, byte for the two count rows. A cast of the wrong type throws and the branch's own
        /// catch shows "error"; the outer catch swallows anything else and leaves the row as it
        /// was.
        /// </summary>
        private void DisplayParameter(int row, object value, bool error = false)
        {
            try
            {
                // Row fields hold distinct indices, so at most one branch runs; a row matching
                // none of them changes nothing.
                if (row == this.rowColourTemperature)
                {
                    try
                    {
                        // Cases run in this order: null without error clears both cells, a value
                        // without error is shown, and everything else (including null with error)
                        // shows "error".
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Unboxing needs a boxed ushort exactly; a boxed int of 4000, for
                            // example, would throw here and the catch below would show "error".
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                // Column 1 keeps the number itself, so CellEndEdit and the write
                                // paths can parse it back with ushort.TryParse; column 2 gets
                                // Helper.ToKelvinString's text for it.
                                this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            // Reached when error is set, so a failed read shows "error" with an
                            // empty Info cell.
                            this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        // Also covers a value boxed as another type, as described above.
                        this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowColourTemperature].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowTemporaryColourTemperature)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same ushort handling; this row gets values from device reads and
                            // from CellEndEdit after the user types one.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowPowerOnColourTemperature)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // On the read paths this value comes from the colour query that
                            // follows QueryPowerOnLevel.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowSystemFailureColourTemperature)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // On the read paths this value comes from the colour query that
                            // follows QuerySystemFailureLevel.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowAutomaticActivation)
                {
                    try
                    {
                        // The cast relies on InitializeLanguage having placed a combo cell here;
                        // any other cell type throws and the catch marks column 2 "error".
                        var cb = (DataGridViewComboBoxCell) this.dataGridViewParameters.Rows[this.rowAutomaticActivation]
                            .Cells[1];
                        
                        if (value == null && !error)
                        {
                            // Clears the combo when no value is known.
                            cb.Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Writes the same strings the combo offers, so the write paths can
                            // parse the selection back into a bool.
                            cb.Value = (bool)value ? "TRUE" : "FALSE";
                        }
                        else
                        {
                            // On error this combo cell is cleared, and "error" goes into the info
                            // column, column 2.
                            cb.Value = null;
                            this.dataGridViewParameters.Rows[this.rowAutomaticActivation].Cells[2].Value = "error";
                        }
                    }
                    catch
                    {
                        // Only the Info cell is marked; the combo keeps whatever it held.
                        this.dataGridViewParameters.Rows[this.rowAutomaticActivation].Cells[2].Value = "error";
                    }
                }
                else if (row == this.rowColourTemperaturePhysicalCoolest)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Limit rows are shown like the colour temperature row: the raw number
                            // in column 1 and its Kelvin text in column 2.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowColourTemperaturePhysicalWarmest)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same handling for the physical warmest row.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowColourTemperatureCoolest)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same handling for the coolest row.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowColourTemperatureWarmest)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value = string.Empty;
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[2].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same handling for the warmest row.
                            var id = (ushort)value;
                            if (id >= 0 && id <= 65535)
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value = id;
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[2].Value = Helper.ToKelvinString(id);
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value = "error";
                                this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[2].Value = string.Empty;
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value = "error";
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[2].Value = string.Empty;
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value = "error";
                        this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[2].Value = string.Empty;
                    }
                }
                else if (row == this.rowColourTemperatureCapable)
                {
                    try
                    {
                        // Capability rows write only column 1; their Info cell is cleared only by
                        // ReadParameters' blanking.
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCapable].Cells[1].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // A boxed bool is shown as "TRUE" or "FALSE"; any other boxed type
                            // throws into the catch and shows "error".
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCapable].Cells[1].Value = (bool)value ? "TRUE" : "FALSE";
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowColourTemperatureCapable].Cells[1].Value = "error";
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowColourTemperatureCapable].Cells[1].Value = "error";
                    }
                }
                else if (row == this.rowXYCoordinateCapable)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowXYCoordinateCapable].Cells[1].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same bool display for the XY capability row.
                            this.dataGridViewParameters.Rows[this.rowXYCoordinateCapable].Cells[1].Value = (bool)value ? "TRUE" : "FALSE";
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowXYCoordinateCapable].Cells[1].Value = "error";
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowXYCoordinateCapable].Cells[1].Value = "error";
                    }
                }
                else if (row == this.rowNumbersOfPrimaryColours)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Counts are unboxed as byte and only 0 to 6 are shown: 3 appears as
                            // 3, while 7 or 255 shows "error".
                            var id = (byte)value;
                            if (id >= 0 && id <= 6)
                            {
                                this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].Value = id;
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].Value = "error";
                            }
                        }
                        else
                        {
                            // Reached when the capability query failed; all four capability rows
                            // are marked together.
                            this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].Value = "error";
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowNumbersOfPrimaryColours].Cells[1].Value = "error";
                    }
                }
                else if (row == this.rowNumbersOfRGBWAFChannels)
                {
                    try
                    {
                        if (value == null && !error)
                        {
                            this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].Value = string.Empty;
                        }
                        else if (value != null && !error)
                        {
                            // Same 0 to 6 range as the primary colour count.
                            var id = (byte)value;
                            if (id >= 0 && id <= 6)
                            {
                                this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].Value = id;
                            }
                            else
                            {
                                this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].Value = "error";
                            }
                        }
                        else
                        {
                            this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].Value = "error";
                        }
                    }
                    catch
                    {
                        this.dataGridViewParameters.Rows[this.rowNumbersOfRGBWAFChannels].Cells[1].Value = "error";
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Reads only the row under the current cell, on the UI thread, between broadcast quiescent
        /// on and off. Each branch updates the model, either through the attached handler or by
        /// assigning it here, and its finally redraws the row from the model. Because the catch
        /// clears the model value and the finally passes error as false, a failed read shows an
        /// empty cell rather than "error".
        /// </summary>
        private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
        {
            try
            {
                // Failure to set quiescent mode is ignored; the read goes ahead anyway.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {               
                        AddressType = DALIAddressType.Broadcast,
                        QuiescentMode = true
                    }.Execute();
            }
            catch
            {
            }

            // Rows are matched through the row fields, the same way as in CellEndEdit and the
            // write menu.
            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperature)
            {
                try
                {
                    // Same selector as the status box read and the background read of this row.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 2
                    };
                    // The model's handler attached here is what updates the cached value that the
                    // finally then displays.
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    // Clearing the cached value makes the finally show an empty cell instead of a
                    // stale value.
                    this.ControlGearDT8Model.ColourTemperature = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowColourTemperature, this.ControlGearDT8Model.ColourTemperature);
                }
            }            
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowTemporaryColourTemperature)
            {
                try
                {
                    // 0xC2 is the selector the background read also uses for the temporary row;
                    // the two should stay the same.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0xC2
                    };
                    // Same handler as the colour temperature read, with this command's selector.
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.TemporaryColourTemperature = null;
                }
                finally
                {
                    // Redraws from the model whether the query succeeded or failed.
                    this.DisplayParameter(this.rowTemporaryColourTemperature, this.ControlGearDT8Model.TemporaryColourTemperature);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowPowerOnColourTemperature)
            {
                try
                {
                    // Queries the power-on level first, with the general ControlGear handler
                    // attached, and then sends the colour query.
                    var commandQueryPowerOnLevel =
                        new QueryPowerOnLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short
                        };
                    // The level result goes through the ControlGear model's handler, not the DT8
                    // one.
                    commandQueryPowerOnLevel.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                    commandQueryPowerOnLevel.Execute();
                    // The same 0xE2 selector serves the power-on, system failure and scene reads;
                    // what differs is the level query sent just before it and the handler attached
                    // to it.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0xE2
                    };
                    // This handler is specific to the power-on read, unlike the generic
                    // OnQueryColourValue used for most rows.
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryPowerOnColourTemperature;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.PowerOnColourTemperature = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowPowerOnColourTemperature, this.ControlGearDT8Model.PowerOnColourTemperature);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowSystemFailureColourTemperature)
            {
                try
                {
                    // Same two-step read as the power-on row: QuerySystemFailureLevel first, then
                    // the 0xE2 colour query.
                    var commandQuerySystemFailureLevel =
                        new QuerySystemFailureLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short
                        };
                    commandQuerySystemFailureLevel.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                    commandQuerySystemFailureLevel.Execute();
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0xE2
                    };
                    // Handler specific to the system failure read.
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQuerySystemFailureColourTemperature;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.SystemFailureColourTemperature = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowSystemFailureColourTemperature, this.ControlGearDT8Model.SystemFailureColourTemperature);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowAutomaticActivation)
            {
                try
                {
                    // No handler is attached to this query; its result is copied into the model by
                    // hand below.
                    var commandQueryGearFeaturesStatus = new QueryGearFeaturesStatus(this.TerminalInfo,
                        this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                    commandQueryGearFeaturesStatus.Execute();
                    // Assigned before the finally, so the redraw shows the new value.
                    this.ControlGearDT8Model.AutomaticActivation = commandQueryGearFeaturesStatus.AutomaticActivation;
                }
                catch
                {
                    this.ControlGearDT8Model.AutomaticActivation = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowAutomaticActivation, this.ControlGearDT8Model.AutomaticActivation);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperaturePhysicalCoolest)
            {
                try
                {
                    // The four limit rows use selectors 0x80 to 0x83 in the same pairing as the
                    // background read, and they share OnQueryColourValue with the colour
                    // temperature and temporary rows.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0x81
                    };
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    // A failed limit read clears only that limit's cached value.
                    this.ControlGearDT8Model.ColourTemperaturePhysicalCoolest = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowColourTemperaturePhysicalCoolest, this.ControlGearDT8Model.ColourTemperaturePhysicalCoolest);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex ==
                     this.rowColourTemperaturePhysicalWarmest)
            {
                try
                {
                    // 0x83 pairs with the physical warmest row here and in the worker.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0x83
                    };
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.ColourTemperaturePhysicalWarmest = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowColourTemperaturePhysicalWarmest, this.ControlGearDT8Model.ColourTemperaturePhysicalWarmest);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperatureCoolest)
            {
                try
                {
                    // 0x80 pairs with the coolest row here and in the worker.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0x80
                    };
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.ColourTemperatureCoolest = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowColourTemperatureCoolest, this.ControlGearDT8Model.ColourTemperatureCoolest);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperatureWarmest)
            {
                try
                {
                    // 0x82 pairs with the warmest row here and in the worker.
                    var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Parameter = 0x82
                    };
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                    command.Execute();
                }
                catch
                {
                    this.ControlGearDT8Model.ColourTemperatureWarmest = null;
                }
                finally
                {
                    this.DisplayParameter(this.rowColourTemperatureWarmest, this.ControlGearDT8Model.ColourTemperatureWarmest);
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperatureCapable || 
                this.dataGridViewParameters.CurrentCell.RowIndex == this.rowXYCoordinateCapable || 
                this.dataGridViewParameters.CurrentCell.RowIndex == this.rowNumbersOfPrimaryColours || 
                this.dataGridViewParameters.CurrentCell.RowIndex == this.rowNumbersOfRGBWAFChannels)
            {
                // Built before the try, which covers only Execute and the copies into the model;
                // one Execute fills all four capability values.
                var command = new QueryColourTypeFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                try
                {
                    command.Execute();
                    // No handler is attached, so the results are copied into the model here.
                    this.ControlGearDT8Model.ColourTemperatureCapable = command.SupportsColourTemperatureTc;
                    this.ControlGearDT8Model.XYCoordinateCapable = command.SupportsXyCoordinate;
                    this.ControlGearDT8Model.NumbersOfPrimaryColours = command.NumberOfPrimaryColours;
                    this.ControlGearDT8Model.NumbersOfRGBWAFChannels = command.NumberOfRGBWAFChannels;
                }
                catch
                {
                    // A failed query clears all four cached capabilities together.
                    this.ControlGearDT8Model.ColourTemperatureCapable = null;
                    this.ControlGearDT8Model.XYCoordinateCapable = null;
                    this.ControlGearDT8Model.NumbersOfPrimaryColours = null;
                    this.ControlGearDT8Model.NumbersOfRGBWAFChannels = null;
                }
                finally
                {
                    // All four rows are redrawn whichever of them was clicked.
                    this.DisplayParameter(this.rowColourTemperatureCapable, this.ControlGearDT8Model.ColourTemperatureCapable);
                    this.DisplayParameter(this.rowXYCoordinateCapable, this.ControlGearDT8Model.XYCoordinateCapable);
                    this.DisplayParameter(this.rowNumbersOfPrimaryColours, this.ControlGearDT8Model.NumbersOfPrimaryColours);
                    this.DisplayParameter(this.rowNumbersOfRGBWAFChannels, this.ControlGearDT8Model.NumbersOfRGBWAFChannels);
                }
            }
            try
            {
                // Sent whichever branch ran; a failure is ignored.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {               
                        AddressType = DALIAddressType.Broadcast,
                        QuiescentMode = false
                    }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes only the parameter of the current row to the gear. Each branch swallows its
        /// exceptions, so a failed or unparsable write gives no message, and nothing is read back
        /// afterwards. Rows without a branch here, the read-only ones, do nothing; the context menu
        /// disables Write for them anyway.
        /// </summary>
        private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
        {
            // EndEdit first commits any open edit, so text still in the editor is what gets parsed
            // below.
            this.dataGridViewParameters.EndEdit();
            if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowTemporaryColourTemperature)
            {
                try
                {
                    // An unparsable value sends nothing; a null cell makes ToString throw, and the
                    // catch swallows that too.
                    if (ushort.TryParse(
                        this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value.ToString(),
                        out var n))
                    {
                        var command = new SetTemporaryColourTemperature(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            TemporaryColourTemperature = n
                        };
                        // Attached before Execute so the model handler sees the result of the
                        // write.
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                        command.Execute();
                    }
                }
                catch
                {
                    // ignored
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowPowerOnColourTemperature)
            {
                try
                {
                    if (ushort.TryParse(
                        this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value.ToString(),
                        out var n))
                    {
                        // Looks up this gear in the shared Line list by the same short address,
                        // because the power-on level used below is read from that list entry. If
                        // the lookup gives null, the property access throws and the catch ends
                        // this branch.
                        var pd = AldeLio.Model.Line.Instance.ControlGears.Find(a =>
                            a.Address == this.ControlGearDT8Model.ControlGear.Address);
                        // When the level isn't known yet, it is queried first with
                        // OnQueryPowerOnLevel attached, and pd.PowerOnLevel is read again when the
                        // level command is built below.
                        if (pd.PowerOnLevel == null)
                        {
                            var command = new QueryPowerOnLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                            {
                                Address = ControlGearDT8Model.ControlGear.Address,
                                AddressType = DALIAddressType.Short
                            };
                            command.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                            command.Execute();
                        }
                        // The typed colour temperature is sent as a temporary colour temperature
                        // first, then SetPowerOnLevel sends the gear's power-on level; this code
                        // never sends the colour value alone for this row.
                        var commandA = new SetTemporaryColourTemperature(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            TemporaryColourTemperature = n
                        };
                        commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                        // A failure here stops the branch before the level command is sent.
                        commandA.Execute();
                        // If the level is still null after the query, 0xFE is sent in its place.
                        var command1 = new SetPowerOnLevel(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            PowerOnLevel = pd.PowerOnLevel ?? 0xFE
                        };
                        command1.CommandExecuted += Model.ControlGear.OnSetPowerOnLevel;
                        // Handler from the general ControlGear model, as for the level query.
                        command1.Execute();
                    }
                }
                catch
                {
                    // ignored
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowSystemFailureColourTemperature)
            {
                try
                {
                    if (ushort.TryParse(
                        this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value.ToString(),
                        out var n))
                    {
                        // Same lookup and sequence as the power-on row, using the system failure
                        // level and its commands.
                        var eb = AldeLio.Model.Line.Instance.ControlGears.Find(a =>
                            a.Address == this.ControlGearDT8Model.ControlGear.Address);
                        if (eb.SystemFailureLevel == null)
                        {
                            var command = new QuerySystemFailureLevel(this.TerminalInfo,
                                this.DeviceCommunicationInterface)
                            {
                                Address = ControlGearDT8Model.ControlGear.Address,
                                AddressType = DALIAddressType.Short
                            };
                            // Queried only when the Line entry has no system failure level yet.
                            command.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                            command.Execute();
                        }
                        var commandA = new SetTemporaryColourTemperature(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            TemporaryColourTemperature = n
                        };
                        commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                        commandA.Execute();
                        // Again 0xFE is sent when the level is still null after the query.
                        var command1 = new SetSystemFailureLevel(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SystemFailureLevel = eb.SystemFailureLevel ?? 0xFE
                        };
                        // The level result goes through the ControlGear model's handler.
                        command1.CommandExecuted += Model.ControlGear.OnSetSystemFailureLevel;
                        command1.Execute();
                    }
                }
                catch
                {
                    // ignored
                }
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowAutomaticActivation)
            {
                try
                {
                    // bool.Parse ignores case, so the combo's "TRUE" and "FALSE" parse to true and
                    // false. An empty combo makes Parse throw (or ToString, when the value is
                    // null), and the swallowed exception means nothing is sent.
                    var commandSetFactorsSettingsFeatures =
                        new StoreGearFeaturesStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            AutomaticActivation =
                                bool.Parse(
                                    this.dataGridViewParameters.Rows[this.rowAutomaticActivation].Cells[1].Value
                                        .ToString())
                        };
                    // The model's store handler is attached before Execute.
                    commandSetFactorsSettingsFeatures.CommandExecuted +=
                        Model.ControlGearDeviceType08.OnStoreGearFeaturesStatus;
                    commandSetFactorsSettingsFeatures.Execute();
                }
                catch
                {
                    // ignored
                }
            } 
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperaturePhysicalCoolest)
            {
                try
                {
                        // SelectLimitValue pairs with the rows as 0 coolest, 1 warmest, 2 physical
                        // coolest, 3 physical warmest, the same as in the background write.
                        // ushort.Parse throws on bad text, and the empty catch swallows it.
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 2,
                            Value = ushort.Parse(this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value.ToString())
                        };
                        // Each limit write attaches the same store handler.
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }
                catch
                {
                    // ignored
                }            
            } 
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperaturePhysicalWarmest)
            {
                try
                {
                        // 3 selects the physical warmest limit in this pairing.
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 3,
                            Value = ushort.Parse(this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value.ToString())
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }
                catch
                {
                    // ignored
                }            
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperatureCoolest)
            {
                try
                {
                        // 0 selects the coolest limit in this pairing.
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 0,
                            Value = ushort.Parse(this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value.ToString())
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }
                catch
                {
                    // ignored
                }           
            }
            else if (this.dataGridViewParameters.CurrentCell.RowIndex == this.rowColourTemperatureWarmest)
            {
                try
                {
                        // 1 selects the warmest limit in this pairing.
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 1,
                            Value = ushort.Parse(this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value.ToString())
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }
                catch
                {
                    // ignored
                }  
            }
        }

        /// <summary>
        /// Resets both items to enabled with localized text, then disables Write for read-only
        /// rows, empty values, and values reading "error" in any letter case.
        /// toolStripMenuItemWriteParameter and cm.Items[1] are the same item, because the designer
        /// adds Read first and Write second, so both lines turn off the same entry.
        /// </summary>
        private void ContextMenuStripParameters_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cm = sender as ContextMenuStrip;
            if (cm == null) return;
            // Items[0] is the read item and Items[1] the write item, in the designer's AddRange
            // order.
            cm.Items[0].Text = Resources.ReadParameter;
            cm.Items[1].Text = Resources.WriteParameter;
            cm.Items[0].Enabled = true;
            cm.Items[1].Enabled = true;
            // CurrentRow follows the current cell, which CellMouseDown moves to the clicked cell
            // before the menu opens.
            if (this.dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                this.toolStripMenuItemWriteParameter.Enabled = false;
                cm.Items[1].Enabled = false;
            }
            else if (string.IsNullOrEmpty(this.dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
            {
                // An empty value has nothing to write; this also covers rows blanked by
                // ReadParameters before the results arrive.
                this.toolStripMenuItemWriteParameter.Enabled = false;
                cm.Items[1].Enabled = false;
            }
            else if (this.dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
            {
                // ToUpper makes "Error" or "error" match as well, so a value shown after a failed
                // read can't be written back.
                this.toolStripMenuItemWriteParameter.Enabled = false;
                cm.Items[1].Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread: quiescent mode on, then one block per parameter in grid order,
        /// then quiescent mode off. Each block reports a ParameterItem with a rising percentage
        /// (10, 15, 20, 30, 40, 50, 60, 70, 80, then 85 to 100 for the four capabilities).
        /// ReportProgress sits in each finally, so every row is reported even when its query
        /// throws, and a throw in one block never skips the next.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            var bgw = sender as BackgroundWorker;
            try
            {
                // Applies the UI culture captured in the constructor to this worker thread before
                // any command is built; a failure is ignored.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }
            try
            {
                // Quiescent mode is set by broadcast from the worker, so it stays on for the whole
                // read.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                }.Execute();
            }
            catch
            {
            }
            // Starts with no value and error false; success fills value, failure sets error and
            // clears the cached model value, and the finally sends it either way.
            var parameterItemColourTemperature = new ParameterItem() { id = ParameterId.ColourTemperature, error = false };
            try
            {
                var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 2
                };
                command.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                command.Execute();
                // The value reaches DisplayParameter boxed in the item, where it is unboxed as
                // ushort.
                parameterItemColourTemperature.value = command.Value;
            }
            catch
            {
                parameterItemColourTemperature.error = true;
                this.ControlGearDT8Model.ColourTemperature = null;
            }
            finally
            {
                // The percentage moves the bar; ProgressChanged also routes the item to its row.
                bgw.ReportProgress(10, parameterItemColourTemperature);
            }

            var parameterItemTemporaryColourTemperature = new ParameterItem() { id = ParameterId.TemporaryColourTemperature, error = false };
            try
            {
                var commandA = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0xC2
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                commandA.Execute();
                // Same selector as the single-row read of this row.
                parameterItemTemporaryColourTemperature.value = commandA.Value;
            }
            catch
            {
                parameterItemTemporaryColourTemperature.error = true;
                this.ControlGearDT8Model.TemporaryColourTemperature = null;
            }
            finally
            {
                bgw.ReportProgress(15, parameterItemTemporaryColourTemperature);
            }

            // Same level-then-colour pair as the menu read; if either query throws, the whole row
            // is reported as an error.
            var parameterItemPowerOnColourTemperature = new ParameterItem() { id = ParameterId.PowerOnColourTemperature, error = false };
            try
            {
                var commandPowerOnLevel =
                    new QueryPowerOnLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                // The level result goes through the ControlGear model's handler.
                commandPowerOnLevel.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                commandPowerOnLevel.Execute();
                var commandT = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0xE2
                };
                commandT.CommandExecuted += Model.ControlGearDeviceType08.OnQueryPowerOnColourTemperature;
                commandT.Execute();
                // Only the colour value is reported; the level read before it isn't shown in this
                // grid.
                parameterItemPowerOnColourTemperature.value = commandT.Value;
            }
            catch
            {
                parameterItemPowerOnColourTemperature.error = true;
                this.ControlGearDT8Model.PowerOnColourTemperature = null;
            }
            finally
            {
                bgw.ReportProgress(20, parameterItemPowerOnColourTemperature);
            }

            // Same pairing with the system failure level query ahead of the 0xE2 colour query.
            var parameterItemSystemFailureColourTemperature = new ParameterItem() { id = ParameterId.SystemFailureColourTemperature, error = false };
            try
            {
                var commandSystemFailureLevel =
                    new QuerySystemFailureLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                // ControlGear model handler for the level result.
                commandSystemFailureLevel.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                commandSystemFailureLevel.Execute();
                var commandT = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0xE2
                };
                commandT.CommandExecuted += Model.ControlGearDeviceType08.OnQuerySystemFailureColourTemperature;
                commandT.Execute();
                parameterItemSystemFailureColourTemperature.value = commandT.Value;
            }
            catch
            {
                parameterItemSystemFailureColourTemperature.error = true;
                this.ControlGearDT8Model.SystemFailureColourTemperature = null;
            }
            finally
            {
                bgw.ReportProgress(30, parameterItemSystemFailureColourTemperature);
            }

            // No handler is attached to this query, so the model is updated here as well as the
            // item.
            var parameterItemAutomaticActivation = new ParameterItem() { id = ParameterId.AutomaticActivation, error = false };
            try
            {
                var commandQueryGearFeaturesStatus = new QueryGearFeaturesStatus(this.TerminalInfo,
                    this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                commandQueryGearFeaturesStatus.Execute();
                // The bool is boxed into the item; DisplayParameter unboxes it as bool for this
                // row.
                parameterItemAutomaticActivation.value = commandQueryGearFeaturesStatus.AutomaticActivation;
                this.ControlGearDT8Model.AutomaticActivation = commandQueryGearFeaturesStatus.AutomaticActivation;
            }
            catch
            {
                parameterItemAutomaticActivation.error = true;
                this.ControlGearDT8Model.AutomaticActivation = null;
            }
            finally
            {
                bgw.ReportProgress(40, parameterItemAutomaticActivation);
            }

            // The four limit blocks use the selectors 0x81, 0x83, 0x80 and 0x82 in grid order,
            // each reported on its own.
            var parameterItemColourTemperaturePhysicalCoolest = new ParameterItem() { id = ParameterId.ColourTemperaturePhysicalCoolest, error = false };
            try
            {
                var commandA = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0x81
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                commandA.Execute();
                // A failed limit query marks only this row.
                parameterItemColourTemperaturePhysicalCoolest.value = commandA.Value;
            }
            catch
            {
                parameterItemColourTemperaturePhysicalCoolest.error = true;
                this.ControlGearDT8Model.ColourTemperaturePhysicalCoolest = null;
            }
            finally
            {
                bgw.ReportProgress(50, parameterItemColourTemperaturePhysicalCoolest);
            }

            var parameterItemColourTemperaturePhysicalWarmest = new ParameterItem() { id = ParameterId.ColourTemperaturePhysicalWarmest, error = false };
            try
            {
                var commandA = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0x83
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                commandA.Execute();
                parameterItemColourTemperaturePhysicalWarmest.value = commandA.Value;
            }
            catch
            {
                parameterItemColourTemperaturePhysicalWarmest.error = true;
                this.ControlGearDT8Model.ColourTemperaturePhysicalWarmest = null;
            }
            finally
            {
                bgw.ReportProgress(60, parameterItemColourTemperaturePhysicalWarmest);
            }

            var parameterItemColourTemperatureCoolest = new ParameterItem() { id = ParameterId.ColourTemperatureCoolest, error = false };
            try
            {
                var commandA = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0x80
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                commandA.Execute();
                parameterItemColourTemperatureCoolest.value = commandA.Value;
            }
            catch
            {
                parameterItemColourTemperatureCoolest.error = true;
                this.ControlGearDT8Model.ColourTemperatureCoolest = null;
            }
            finally
            {
                bgw.ReportProgress(70, parameterItemColourTemperatureCoolest);
            }

            var parameterItemColourTemperatureWarmest = new ParameterItem() { id = ParameterId.ColourTemperatureWarmest, error = false };
            try
            {
                var commandA = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0x82
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnQueryColourValue;
                commandA.Execute();
                parameterItemColourTemperatureWarmest.value = commandA.Value;
            }
            catch
            {
                parameterItemColourTemperatureWarmest.error = true;
                this.ControlGearDT8Model.ColourTemperatureWarmest = null;
            }
            finally
            {
                bgw.ReportProgress(80, parameterItemColourTemperatureWarmest);
            }

            // The four capability items share one query, so they succeed or fail together.
            var parameterItemColourTemperatureCapable = new ParameterItem() { id = ParameterId.ColourTemperatureCapable, error = false };
            var parameterItemXYCoordinateCapable = new ParameterItem() { id = ParameterId.XYCoordinateCapable, error = false };
            var parameterItemNumbersOfPrimaryColours = new ParameterItem() { id = ParameterId.NumbersOfPrimaryColours, error = false };
            var parameterItemNumbersOfRGBWAFChannels = new ParameterItem() { id = ParameterId.NumbersOfRGBWAFChannels, error = false };
            try
            {
                // Executed once for all four capability rows.
                var commandPart209 = new QueryColourTypeFeatures(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                commandPart209.Execute();
                parameterItemColourTemperatureCapable.value = commandPart209.SupportsColourTemperatureTc;
                parameterItemXYCoordinateCapable.value = commandPart209.SupportsXyCoordinate;
                parameterItemNumbersOfPrimaryColours.value = commandPart209.NumberOfPrimaryColours;
                parameterItemNumbersOfRGBWAFChannels.value = commandPart209.NumberOfRGBWAFChannels;
                this.ControlGearDT8Model.ColourTemperatureCapable = commandPart209.SupportsColourTemperatureTc;
                this.ControlGearDT8Model.XYCoordinateCapable = commandPart209.SupportsXyCoordinate;
                this.ControlGearDT8Model.NumbersOfPrimaryColours = commandPart209.NumberOfPrimaryColours;
                this.ControlGearDT8Model.NumbersOfRGBWAFChannels = commandPart209.NumberOfRGBWAFChannels;
            }
            catch
            {
                // Marked together, so a failed query shows "error" in all four rows.
                parameterItemColourTemperatureCapable.error = true;
                parameterItemXYCoordinateCapable.error = true;
                parameterItemNumbersOfPrimaryColours.error = true;
                parameterItemNumbersOfRGBWAFChannels.error = true;
                this.ControlGearDT8Model.ColourTemperatureCapable = null;
                this.ControlGearDT8Model.XYCoordinateCapable = null;
                this.ControlGearDT8Model.NumbersOfPrimaryColours = null;
                this.ControlGearDT8Model.NumbersOfRGBWAFChannels = null;
            }
            finally
            {
                // Reported back to back at 85, 90, 95 and 100; the last report brings the bar to
                // full.
                bgw.ReportProgress(85, parameterItemColourTemperatureCapable);
                bgw.ReportProgress(90, parameterItemXYCoordinateCapable);
                bgw.ReportProgress(95, parameterItemNumbersOfPrimaryColours);
                bgw.ReportProgress(100, parameterItemNumbersOfRGBWAFChannels);
            }
            
            try
            {
                // Quiescent mode is switched off at the end whatever happened above.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raised on the thread that called RunWorkerAsync, so it can touch the grid. It maps the
        /// item's id to its row, shows the value, then moves the bar. A report without a
        /// ParameterItem returns early and leaves the bar as it was.
        /// </summary>
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The read worker always passes a ParameterItem, so this check only filters reports of
            // any other kind.
            if (!(e.UserState is ParameterItem)) return;
            // Unboxing gives a copy of the reported struct.
            var item = (ParameterItem) e.UserState;
            switch (item.id)
            {
                case ParameterId.ColourTemperature:
                    this.DisplayParameter(this.rowColourTemperature, item.value, item.error);
                    break;
                case ParameterId.TemporaryColourTemperature:
                    this.DisplayParameter(this.rowTemporaryColourTemperature, item.value, item.error);
                    break;
                case ParameterId.PowerOnColourTemperature:
                    this.DisplayParameter(this.rowPowerOnColourTemperature, item.value, item.error);
                    break;
                case ParameterId.SystemFailureColourTemperature:
                    this.DisplayParameter(this.rowSystemFailureColourTemperature, item.value, item.error);
                    break;
                case ParameterId.AutomaticActivation:
                    this.DisplayParameter(this.rowAutomaticActivation, item.value, item.error);
                    break;
                case ParameterId.ColourTemperaturePhysicalCoolest:
                    this.DisplayParameter(this.rowColourTemperaturePhysicalCoolest, item.value, item.error);
                    break;
                case ParameterId.ColourTemperaturePhysicalWarmest:
                    this.DisplayParameter(this.rowColourTemperaturePhysicalWarmest, item.value, item.error);
                    break;
                case ParameterId.ColourTemperatureCoolest:
                    this.DisplayParameter(this.rowColourTemperatureCoolest, item.value, item.error);
                    break;
                case ParameterId.ColourTemperatureWarmest:
                    this.DisplayParameter(this.rowColourTemperatureWarmest, item.value, item.error);
                    break;
                case ParameterId.ColourTemperatureCapable:
                    this.DisplayParameter(this.rowColourTemperatureCapable, item.value, item.error);
                    break;
                case ParameterId.XYCoordinateCapable:
                    this.DisplayParameter(this.rowXYCoordinateCapable, item.value, item.error);
                    break;
                case ParameterId.NumbersOfPrimaryColours:
                    this.DisplayParameter(this.rowNumbersOfPrimaryColours, item.value, item.error);
                    break;
                case ParameterId.NumbersOfRGBWAFChannels:
                    this.DisplayParameter(this.rowNumbersOfRGBWAFChannels, item.value, item.error);
                    break;
               }
            // Percentages from DoWork stay within 0 to 100, the ProgressBar's default range.
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Raised whether DoWork finished normally or threw, so the bar is hidden and controls
        /// re-enabled either way.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;
            // Also raises LongProcessChanged with false.
            this.EnableControls();
        }

        /// <summary>
        /// Starts the write worker unless it is already running.
        /// </summary>
        private void ButtonWriteParameters_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerWriteParameters.IsBusy)
                {
                    // Commits an open cell edit before the worker reads the cells, so text still
                    // being typed is written too.
                    this.dataGridViewParameters.EndEdit();
                    this.DisableControls();
                    this.progressBarParameters.Visible = true;
                    this.progressBarParameters.Value = 0;
                    // The progress bar starts from 0 for this run.
                    this.backgroundWorkerWriteParameters.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes every editable parameter in grid order, skipping any row whose cell doesn't
        /// parse, then sends SavePersistentVariables. Each row has its own try and reports progress
        /// in its finally (12, 24, 36, 48, 60, 73, 86, 95, 100), so one failed row leaves the
        /// others and the save unaffected. No quiescent mode commands are sent on this path.
        /// </summary>
        private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            var bgw = sender as BackgroundWorker;
            try
            {
                // Same culture step as the read worker.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }
            try
            {
                // A null cell makes ToString throw, which the catch swallows just like an
                // unparsable value.
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowTemporaryColourTemperature].Cells[1].Value.ToString(), out var n))
                {
                    var command = new SetTemporaryColourTemperature(this.TerminalInfo, this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        TemporaryColourTemperature = n
                    };
                    // Attached before Execute, as in the single-row write.
                    command.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                    command.Execute();
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Reported even when the row was skipped or failed.
                bgw.ReportProgress(12);
            }

            try
            {
                // Same two-step write as the menu's power-on branch.
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowPowerOnColourTemperature].Cells[1].Value.ToString(), out var n))
                {
                    // Looks up this gear in the shared Line list by address to get its cached
                    // power-on level.
                    var pd = AldeLio.Model.Line.Instance.ControlGears.Find(a => a.Address == this.ControlGearDT8Model.ControlGear.Address);
                    if (pd.PowerOnLevel == null)
                    {
                        var commandQueryPowerOnLevel =
                            new QueryPowerOnLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                            {
                                Address = ControlGearDT8Model.ControlGear.Address,
                                AddressType = DALIAddressType.Short
                            };
                        // Queried only when the cached level is null.
                        commandQueryPowerOnLevel.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                        commandQueryPowerOnLevel.Execute();
                    }
                    var commandA = new SetTemporaryColourTemperature(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            TemporaryColourTemperature = n
                        };
                        // The temporary value is sent before the level command.
                        commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                        commandA.Execute();
                        // Here the level is taken with .Value, so a level still null after the
                        // query throws into the catch, after the temporary value has already been
                        // sent.
                        var command1 = new SetPowerOnLevel(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            PowerOnLevel = pd.PowerOnLevel.Value
                        };
                        // ControlGear model handler for the level write.
                        command1.CommandExecuted += Model.ControlGear.OnSetPowerOnLevel;
                        command1.Execute();
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Progress moves on whether or not the power-on write succeeded.
                bgw.ReportProgress(24);
            }

            try
            {
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowSystemFailureColourTemperature].Cells[1].Value.ToString(), out var n))
                {
                    // Same lookup and two-step write for the system failure level.
                    var eb = AldeLio.Model.Line.Instance.ControlGears.Find(a => a.Address == this.ControlGearDT8Model.ControlGear.Address);
                    if (eb.SystemFailureLevel == null)
                    {
                        var commandSystemFailureLevel =
                            new QuerySystemFailureLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                            {
                                Address = ControlGearDT8Model.ControlGear.Address,
                                AddressType = DALIAddressType.Short
                            };
                        commandSystemFailureLevel.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                        commandSystemFailureLevel.Execute();
                    }
                    var commandA = new SetTemporaryColourTemperature(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            TemporaryColourTemperature = n
                        };
                        commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                        commandA.Execute();
                        // As above, .Value throws into the catch when the level is still unknown.
                        var command1 = new SetSystemFailureLevel(this.TerminalInfo,
                            this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SystemFailureLevel = eb.SystemFailureLevel.Value
                        };
                        // ControlGear model handler for the level write.
                        command1.CommandExecuted += Model.ControlGear.OnSetSystemFailureLevel;
                        command1.Execute();
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                bgw.ReportProgress(36);
            }

            try
            {
                // bool.TryParse accepts "TRUE" and "FALSE" in any case; an empty combo string
                // fails the parse and nothing is sent for this row.
                if (bool.TryParse(
                    this.dataGridViewParameters.Rows[this.rowAutomaticActivation].Cells[1].Value.ToString(),
                    out var n))
                {
                    var commandSetFactorsSettingsFeatures =
                        new StoreGearFeaturesStatus(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            AutomaticActivation = n
                        };
                    commandSetFactorsSettingsFeatures.CommandExecuted +=
                        Model.ControlGearDeviceType08.OnStoreGearFeaturesStatus;
                    // The model's store handler sees the result.
                    commandSetFactorsSettingsFeatures.Execute();
                }
            }
            catch
            {
                // ignored
            }
            finally
            {
                // Reported even when the row was skipped or failed.
                bgw.ReportProgress(48);
            }

            try
            {
                // The limits go out in grid order, which is SelectLimitValue 2, 3, 0, 1.
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalCoolest].Cells[1].Value.ToString(), out var n))
                {
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 2,
                            Value = n
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }   
            }
            catch
            {
                // ignored
            }     
            finally
            {
                // Progress continues after each limit whether it was written or not.
                bgw.ReportProgress(60);
            }

            try
            {
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowColourTemperaturePhysicalWarmest].Cells[1].Value.ToString(), out var n))
                {
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 3,
                            Value = n
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }   
            }
            catch
            {
                // ignored
            }     
            finally
            {
                bgw.ReportProgress(73);
            }

            try
            {
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowColourTemperatureCoolest].Cells[1].Value.ToString(), out var n))
                {
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 0,
                            Value = n
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }  
            }
            catch
            {
                // ignored
            }      
            finally
            {
                bgw.ReportProgress(86);
            }

            try
            {
                if (ushort.TryParse(this.dataGridViewParameters.Rows[this.rowColourTemperatureWarmest].Cells[1].Value.ToString(), out var n))
                {
                        var command = new StoreColourTemperatureTcLimit(this.TerminalInfo, this.DeviceCommunicationInterface)
                        {
                            Address = ControlGearDT8Model.ControlGear.Address,
                            AddressType = DALIAddressType.Short,
                            SelectLimitValue = 1,
                            Value = n
                        };
                        command.CommandExecuted += Model.ControlGearDeviceType08.OnStoreColourTemperatureTcLimit;
                        command.Execute();
                }     
            }
            catch
            {
                // ignored
            }     
           finally
            {
                // Reported even when the last limit was skipped.
                bgw.ReportProgress(95);
            }

            try
            {
                // Sent last and always, even when every row above was skipped or failed.
                var command = new SavePersistentVariables(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnSavePersistentVariables;
                // Handler from the general ControlGear model.
                command.Execute();
            }
            catch
            {
                // ignored
            }
            finally
            {
                // The final report brings the bar to full before RunWorkerCompleted hides it.
                bgw.ReportProgress(100);
            }
        }

        /// <summary>
        /// The write worker reports no user state, only a percentage.
        /// </summary>
        private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Hides the bar and re-enables the control once the write worker has finished.
        /// </summary>
        private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarParameters.Visible = false;
            this.EnableControls();
        }

        /// <summary>
        /// Starts the scene read worker unless it is already running.
        /// </summary>
        private void ReadScenes()

        {
            // Focuses the scene grid and makes S0's value cell current before the rows are
            // blanked.
            this.dataGridViewScenes.Focus();
            this.dataGridViewScenes.ClearSelection();
            this.dataGridViewScenes.CurrentCell =
                this.dataGridViewScenes.Rows[0].Cells[1];
            try
            {
                // IsBusy prevents a second RunWorkerAsync while a read is running.
                if (!this.backgroundWorkerReadScenes.IsBusy)
                {
                    this.progressBarScenes.Visible = true;
                    this.progressBarScenes.Value = 0;
                    this.DisableControls();
                    // Blanks the value and info cells of scenes 0 to 15 before the worker fills
                    // them.
                    for (var i = 0; i <= 15; i++)
                    {
                        this.dataGridViewScenes.Rows[i].Cells[1].Value = string.Empty;
                        this.dataGridViewScenes.Rows[i].Cells[2].Value = string.Empty;
                    }

                    // Results arrive through BackgroundWorkerReadScenes_ProgressChanged.
                    this.backgroundWorkerReadScenes.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same three cases as DisplayParameter, for any scene row: null without error clears the
        /// row, a value is shown with its Kelvin text, and error shows "error". Here a wrong boxed
        /// type or a bad row index falls into the silent catch and leaves the row unchanged instead
        /// of showing "error".
        /// </summary>
        private void DisplayScene(int row, object value, bool error = false)
        {
            try
            {
                // A null without error clears both cells.
                if (value == null && !error)
                {
                    this.dataGridViewScenes.Rows[row].Cells[1].Value = string.Empty;
                    this.dataGridViewScenes.Rows[row].Cells[2].Value = string.Empty;
                }
                else if (value != null && !error)
                {
                    // The value must be a boxed ushort; anything else throws into the catch below.
                    var sd = (ushort) value;
                    this.dataGridViewScenes.Rows[row].Cells[1].Value = sd;
                    this.dataGridViewScenes.Rows[row].Cells[2].Value = Helper.ToKelvinString(sd);
                }
                else
                {
                    // Reached only when error is set.
                    this.dataGridViewScenes.Rows[row].Cells[1].Value = "error";
                    this.dataGridViewScenes.Rows[row].Cells[2].Value = string.Empty;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Starts the scene write worker unless it is already running, after committing any open
        /// edit.
        /// </summary>
        private void ButtonWriteScenes_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerWriteScenes.IsBusy)
                {
                    this.dataGridViewScenes.EndEdit();
                    this.DisableControls();
                    this.progressBarScenes.Visible = true;
                    this.progressBarScenes.Value = 0;
                    this.backgroundWorkerWriteScenes.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same entry point as the grid's bulk scene read.
        /// </summary>
        private void ButtonReadScenes_Click(object sender, EventArgs e)
        {
            this.ReadScenes();
        }

        /// <summary>
        /// Reads one scene on the UI thread between broadcast quiescent on and off. It queries the
        /// scene level first, then sends the 0xE2 colour query tagged with the scene number. On
        /// success the row is shown straight from command.Value; on failure the cached scene is
        /// cleared and the row shown empty.
        /// </summary>
        private void ToolStripMenuItemReadScene_Click(object sender, EventArgs e)
        {
            var row = this.dataGridViewScenes.CurrentCell.RowIndex;
            // Only rows 0 to 15 are scenes; anything else returns before any traffic.
            if (row < 0 || row > 15) return;
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                }.Execute();
            }
            catch
            {
            }
            try
            {
                // The scene level goes through the ControlGear model's scene handler.
                var commandQuerySceneLevel = new QuerySceneLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Scene = (byte) row
                };
                commandQuerySceneLevel.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;
                commandQuerySceneLevel.Execute();
                // Tag carries the scene number on the colour query, as in the bulk scene read.
                var command = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Parameter = 0xE2,
                    Tag = (byte) row
                };
                // Handler specific to scene colour values.
                command.CommandExecuted += Model.ControlGearDeviceType08.OnQuerySceneColourValueNew;
                command.Execute();
                // On success the row is shown from the command's result, not from the model.
                this.DisplayScene(row, command.Value);
            }
            catch
            {
                // A failure shows an empty row rather than "error", because DisplayScene gets null
                // with error false.
                this.ControlGearDT8Model.Scenes[row] = null;
                this.DisplayScene(row, null);
            }

            try
            {
                // Sent whether the read succeeded or not.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes one scene. The typed value is sent as a temporary colour temperature, then
        /// SetScene stores the gear's known level for that scene; the level is queried first when
        /// the Line entry has none. ushort.Parse throws on bad text, and a level still null after
        /// the query makes .Value throw; both end silently in the catch.
        /// </summary>
        private void ToolStripMenuItemWriteScene_Click(object sender, EventArgs e)
        {
            var row = this.dataGridViewScenes.CurrentCell.RowIndex;
            // Only rows 0 to 15 are scenes; anything else returns before any traffic.
            if (row < 0 || row > 15) return;
            // Commits an open edit before the value cell is parsed.
            this.dataGridViewScenes.EndEdit();
            try
            {
                // The scene levels are read from the Line list entry with this address, while the
                // colour shown in the grid comes from this control's model.
                var pd = AldeLio.Model.Line.Instance.ControlGears.Find(a =>
                    a.Address == this.ControlGearDT8Model.ControlGear.Address);
                // Indexed by the scene number as a byte; a null entry triggers the level query
                // below.
                if (pd.Scenes[(byte) row] == null)
                {
                    var commandQuerySceneLevel = new QuerySceneLevel(this.TerminalInfo,
                        this.DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT8Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        Scene = (byte) row
                    };
                    commandQuerySceneLevel.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;
                    commandQuerySceneLevel.Execute();
                }
                // The temporary colour temperature is sent before SetScene, the same order as the
                // parameter writes.
                var commandA = new SetTemporaryColourTemperature(
                    this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    TemporaryColourTemperature =
                        ushort.Parse(this.dataGridViewScenes.Rows[(byte) row].Cells[1].Value.ToString())
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                commandA.Execute();
                // SetScene sends the scene number together with its stored level.
                var command = new SetScene(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                    Scene = (byte) row,
                    SceneLevel = pd.Scenes[(byte) row].Value
                };
                // Handler from the general ControlGear model.
                command.CommandExecuted += Model.ControlGear.OnSetScene;
                command.Execute();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Like the parameter menu, except it checks the current cell's own text instead of column
        /// 1 of the row, and there is no read-only check.
        /// </summary>
        private void ContextMenuStripScenes_Opening(object sender, CancelEventArgs e)
        {
            var cm = sender as ContextMenuStrip;
            if (cm == null) return;
            cm.Items[0].Text = Resources.ReadScene;
            cm.Items[1].Text = Resources.WriteScene;
            cm.Items[0].Enabled = true;
            cm.Items[1].Enabled = true;

            // Disables Write for an empty cell, e.g. after ReadScenes has blanked it.
            if (string.IsNullOrEmpty(this.dataGridViewScenes.CurrentCell.Value?.ToString()))
            {
                this.toolStripMenuItemWriteScene.Enabled = false;
                cm.Items[1].Enabled = false;
            }

            else if (this.dataGridViewScenes.CurrentCell.Value.ToString().ToUpper() == "ERROR")
            {
                // Disables Write for a value that reads "error" in any letter case.
                this.toolStripMenuItemWriteScene.Enabled = false;
                cm.Items[1].Enabled = false;
            }
        }

        /// <summary>
        /// Keeps any value ushort.TryParse accepts, shown through DisplayScene with its Kelvin
        /// text. The value column allows at most five characters, so "99999" can still be typed; it
        /// fails the parse and the value is restored from the cell's Tag.
        /// </summary>
        private void DataGridViewScenes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var dataGrid = sender as DataGridView;
            if (dataGrid == null) return;
            if (e.ColumnIndex != 1) return;
            // A null value gives TryParse a null string, which fails and restores the old value.
            if (ushort.TryParse(((DataGridView) sender).CurrentCell.Value?.ToString(), out var value))
            {
                this.DisplayScene(e.RowIndex, value);
            }
            else
            {
                // Same balloon and resource text as the parameter grid.
                this.ShowGridErrorToolTip(this.dataGridViewScenes, Resources.InputError0_65535, e.ColumnIndex, e.RowIndex);
                this.dataGridViewScenes.CurrentCell.Value =
                    this.dataGridViewScenes.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Same edit guard as in the parameter grid, for the scene grid.
        /// </summary>
        private void DataGridViewScenes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var dataGrid = sender as DataGridView;
            if (dataGrid == null) return;
            // Only the value column is editable; edits anywhere else are cancelled.
            if (e.ColumnIndex != 1)
            {
                e.Cancel = true;
                return;
            }
            ((DataGridView) sender).CurrentCell.Tag = ((DataGridView) sender).CurrentCell.Value;
        }

        /// <summary>
        /// Makes the clicked scene cell current for any mouse button, so the scene menu acts on the
        /// clicked row.
        /// </summary>
        private void DataGridViewScenes_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dataGrid = sender as DataGridView;
            if (dataGrid == null) return;
            // Header clicks have negative indices and are skipped.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            ((DataGridView) sender).CurrentCell =
                ((DataGridView) sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Runs on a worker thread: quiescent mode on, a first report at 4% without state, then for
        /// each scene 0 to 15 a level query and an 0xE2 colour query, then quiescent mode off. Each
        /// scene reports (i + 1) * 100 / 16 percent with integer division, so 6 after scene 0, 50
        /// after scene 7 and 100 after scene 15. A failure marks only its own scene.
        /// </summary>
        private void BackgroundWorkerReadScenes_DoWork(object sender, DoWorkEventArgs e)
        {
            var bgw = sender as BackgroundWorker;
            try
            {
                // Same culture step as the other workers.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                }.Execute();
            }
            catch
            {
            }
            // Reported without state, so ProgressChanged only moves the bar.
            bgw.ReportProgress(4);
            // Both commands are built, and their handlers attached, once outside the loop; only
            // Scene and Tag change on each pass, so each handler is attached exactly once.
            var commandA = new QuerySceneLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
            {
                Address = ControlGearDT8Model.ControlGear.Address,
                AddressType = DALIAddressType.Short
            };
            commandA.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;

            // The same 0xE2 selector as the single-scene read.
            var commandB = new QueryColourValue(this.TerminalInfo, this.DeviceCommunicationInterface)
            {
                Address = ControlGearDT8Model.ControlGear.Address,
                AddressType = DALIAddressType.Short,
                Parameter = 0xE2
            };
            commandB.CommandExecuted += Model.ControlGearDeviceType08.OnQuerySceneColourValueNew;
            // Uses a byte counter, so the value goes straight into Scene, Tag and SceneItem.id.
            for (byte i = 0; i <= 15; i++)
            {
                var item = new SceneItem() {id = i, error = false};
                try
                {
                    // The level query for scene i runs before the colour query for the same scene.
                    commandA.Scene = i;
                    commandA.Execute();
                   
                    // Tag is set to the scene number before each colour query.
                    commandB.Tag = i;
                    commandB.Execute();
                    item.value = commandB.Value;
                }
                catch
                {
                    // Clears the cached scene so tab switches don't show a stale value.
                    item.error = true;
                    this.ControlGearDT8Model.Scenes[i] = null;
                }
                finally
                {
                    // Reported in finally, so every scene is reported, failed or not.
                    bgw.ReportProgress((i + 1) * 100 / 16,
                        item);
                }
            }

            try
            {
                // Quiescent mode is switched off after all sixteen scenes.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows scene items for ids 0 to 15 and moves the bar for every report, including the
        /// stateless 4% one.
        /// </summary>
        private void BackgroundWorkerReadScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is SceneItem)
            {
                var item = (SceneItem) e.UserState;
                // Guards the row index; ids above 15 are not shown.
                if (item.id <= 15)
                {
                    this.DisplayScene(item.id, item.value, item.error);
                }
            }
            // Percentages from the read worker range from 4 to 100.
            this.progressBarScenes.Value = e.ProgressPercentage;
        }

        private void BackgroundWorkerReadScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hides the bar and re-enables the control after the read worker finishes.
            this.progressBarScenes.Visible = false;
            this.EnableControls();
        }

        /// <summary>
        /// Writes every scene row whose value cell parses as a ushort and skips the rest, reusing
        /// three command objects across the loop. One try wraps the whole loop, so the first
        /// exception stops the remaining scenes; no quiescent mode or SavePersistentVariables
        /// command is sent. Each written scene reports i * 100 / 15 percent: 0 for scene 0, 46 for
        /// scene 7, 100 for scene 15.
        /// </summary>
        private void BackgroundWorkerWriteScenes_DoWork(object sender, DoWorkEventArgs e)
        {
            var bgw = sender as BackgroundWorker;
            try
            {
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }
            try
            {
                // Built once; Scene is set just before each level query inside the loop.
                var commandQuerySceneLevel = new QuerySceneLevel(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                commandQuerySceneLevel.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;
                // Built once; TemporaryColourTemperature is set per scene inside the loop.
                var commandA = new SetTemporaryColourTemperature(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short,
                };
                commandA.CommandExecuted += Model.ControlGearDeviceType08.OnSetTemporaryColourTemperature;
                // Built once; Scene and SceneLevel are set per scene inside the loop.
                var commandSetScene = new SetScene(this.TerminalInfo, this.DeviceCommunicationInterface)
                {
                    Address = ControlGearDT8Model.ControlGear.Address,
                    AddressType = DALIAddressType.Short
                };
                commandSetScene.CommandExecuted += Model.ControlGear.OnSetScene;
                // The Line entry is looked up once; levels queried in the loop are read back from
                // it through pd.Scenes[i].
                var pd = AldeLio.Model.Line.Instance.ControlGears.Find(a =>
                    a.Address == this.ControlGearDT8Model.ControlGear.Address);
                for (byte i = 0; i <= 15; i++)
                {
                    // Rows with a null or unparsable value are skipped without a progress report.
                    if (this.dataGridViewScenes.Rows[i].Cells[1].Value != null &&
                        ushort.TryParse(this.dataGridViewScenes.Rows[i].Cells[1].Value.ToString(), out var n))
                    {
                        // Queries the level only for scenes whose level isn't cached yet.
                        if (pd.Scenes[i] == null)
                        {
                            commandQuerySceneLevel.Scene = i;
                            commandQuerySceneLevel.Execute();
                            
                        }

                        // Temporary colour temperature first, then SetScene, the same order as the
                        // single-scene write.
                        commandA.TemporaryColourTemperature = n;
                        commandA.Execute();
                        commandSetScene.Scene = i;
                        // A level still null after the query makes .Value throw, which ends the
                        // whole loop.
                        commandSetScene.SceneLevel = pd.Scenes[i].Value;
                        commandSetScene.Execute();
                        // Sent only for scenes actually written, so skipped rows leave gaps in the
                        // progress.
                        bgw.ReportProgress(i * 100 / 15);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The scene write worker reports no user state, only a percentage.
        /// </summary>
        private void BackgroundWorkerWriteScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBarScenes.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Hides the bar and re-enables the control after the write worker finishes, including when
        /// the loop stopped early.
        /// </summary>
        private void BackgroundWorkerWriteScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBarScenes.Visible = false;
            this.EnableControls();
        }
        #endregion

        #region Designer

        /// <summary>
        /// Container for components created with it, such as the two context menus; Dispose
        /// disposes it.
        /// </summary>
        private IContainer components;
        private TabControl tabControlControlGearDT8;
        private TabPage tabPageCommands;
        private Label labelDeviceType;
        private Button buttonRead;
        private GroupBox groupBoxControl;
        private Button buttonColourTemperatureStepWarmer;
        private Button buttonColourTemperatureStepCooler;
        private Button buttonActivate;
        private GroupBox groupBoxStatus;
        private TextBox textBoxColourTypeRGBWAFActive;
        private Label label3;
        private TextBox textBoxColourTypePrimaryNActive;
        private Label label4;
        private TextBox textBoxAutomaticCalibrationSuccessful;
        private Label label2;
        private TextBox textBoxAutomaticCalibrationInProgress;
        private Label label1;
        private TabPage tabPageParameters;
        private ProgressBar progressBarParameters;
        private Button buttonWriteParameters;
        private Button buttonReadParameters;
        /// <summary>
        /// Three columns: ColName, ColValue, ColInfo. Only ColValue is editable, and it takes at
        /// most five characters.
        /// </summary>
        private DataGridView dataGridViewParameters;
        private TextBox textBoxColourTypeColourTemperatureActive;
        private Label label5;
        private TextBox textBoxColourTypeXYCoordinatesActive;
        private Label label6;
        private TextBox textBoxColourTemperatureOutOfRange;
        private Label label7;
        private TextBox textBoxXYCoordinateOutOfRange;
        private Label label8;
        private TextBox textBoxColourTemperatureKelvin;
        private Label label13;
        private ContextMenuStrip contextMenuStripParameters;
        private ToolStripMenuItem toolStripMenuItemReadParameter;
        private ToolStripMenuItem toolStripMenuItemWriteParameter;
        /// <summary>
        /// All four workers have WorkerReportsProgress set in InitializeComponent; ReportProgress
        /// would throw without it.
        /// </summary>
        private BackgroundWorker backgroundWorkerWriteParameters;
        private BackgroundWorker backgroundWorkerReadParameters;
        private TextBox textBoxColourTemperatureMirek;
        private TabPage tabPageScenes;
        private ProgressBar progressBarScenes;
        private Button buttonWriteScenes;
        private Button buttonReadScenes;
        /// <summary>
        /// Same three-column layout as the parameter grid, using the numbered text box columns.
        /// </summary>
        private DataGridView dataGridViewScenes;
        private ContextMenuStrip contextMenuStripScenes;
        private ToolStripMenuItem toolStripMenuItemReadScene;
        private ToolStripMenuItem toolStripMenuItemWriteScene;
        private BackgroundWorker backgroundWorkerWriteScenes;
        private BackgroundWorker backgroundWorkerReadScenes;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Label labelVersion;
        private TextBox textBoxVersion;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColValue;
        private DataGridViewTextBoxColumn ColInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called with disposing true; base.Dispose
            // then releases the control itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and wiring. It creates the three tab pages, both grids with name, value
        /// and info columns (only the value column editable, five-character input), and the two
        /// context menus attached to each grid and its row template. It also sets up the four
        /// workers with progress reporting on and hooks every event handler in this class,
        /// including Load and the tab change, so a handler not hooked up here never runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var dataGridViewCellStyleParameters = new DataGridViewCellStyle();
            var dataGridViewCellStyleScenes = new DataGridViewCellStyle();
            this.tabControlControlGearDT8 = new TabControl();
            this.tabPageCommands = new TabPage();
            this.textBoxVersion = new TextBox();
            this.labelVersion = new Label();
            this.labelDeviceType = new Label();
            this.buttonRead = new Button();
            this.groupBoxControl = new GroupBox();
            this.buttonColourTemperatureStepWarmer = new Button();
            this.buttonColourTemperatureStepCooler = new Button();
            this.buttonActivate = new Button();
            this.groupBoxStatus = new GroupBox();
            this.textBoxColourTemperatureMirek = new TextBox();
            this.textBoxColourTypeColourTemperatureActive = new TextBox();
            this.label5 = new Label();
            this.textBoxColourTypeXYCoordinatesActive = new TextBox();
            this.label6 = new Label();
            this.textBoxColourTemperatureOutOfRange = new TextBox();
            this.label7 = new Label();
            this.textBoxXYCoordinateOutOfRange = new TextBox();
            this.label8 = new Label();
            this.textBoxColourTemperatureKelvin = new TextBox();
            this.label13 = new Label();
            this.textBoxColourTypeRGBWAFActive = new TextBox();
            this.label3 = new Label();
            this.textBoxColourTypePrimaryNActive = new TextBox();
            this.label4 = new Label();
            this.textBoxAutomaticCalibrationSuccessful = new TextBox();
            this.label2 = new Label();
            this.textBoxAutomaticCalibrationInProgress = new TextBox();
            this.label1 = new Label();
            this.tabPageParameters = new TabPage();
            this.progressBarParameters = new ProgressBar();
            this.buttonWriteParameters = new Button();
            this.buttonReadParameters = new Button();
            this.dataGridViewParameters = new DataGridView();
            this.contextMenuStripParameters = new ContextMenuStrip(this.components);
            this.toolStripMenuItemReadParameter = new ToolStripMenuItem();
            this.toolStripMenuItemWriteParameter = new ToolStripMenuItem();
            this.tabPageScenes = new TabPage();
            this.progressBarScenes = new ProgressBar();
            this.buttonWriteScenes = new Button();
            this.buttonReadScenes = new Button();
            this.dataGridViewScenes = new DataGridView();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.contextMenuStripScenes = new ContextMenuStrip(this.components);
            this.toolStripMenuItemReadScene = new ToolStripMenuItem();
            this.toolStripMenuItemWriteScene = new ToolStripMenuItem();
            this.backgroundWorkerWriteParameters = new BackgroundWorker();
            this.backgroundWorkerReadParameters = new BackgroundWorker();
            this.backgroundWorkerWriteScenes = new BackgroundWorker();
            this.backgroundWorkerReadScenes = new BackgroundWorker();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColValue = new DataGridViewTextBoxColumn();
            this.ColInfo = new DataGridViewTextBoxColumn();
            this.tabControlControlGearDT8.SuspendLayout();
            this.tabPageCommands.SuspendLayout();
            this.groupBoxControl.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewParameters).BeginInit();
            this.contextMenuStripParameters.SuspendLayout();
            this.tabPageScenes.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewScenes).BeginInit();
            this.contextMenuStripScenes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlControlGearDT8
            // 
            this.tabControlControlGearDT8.Controls.Add(this.tabPageCommands);
            this.tabControlControlGearDT8.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT8.Controls.Add(this.tabPageScenes);
            this.tabControlControlGearDT8.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT8.Margin = new Padding(5, 6, 5, 6);
            this.tabControlControlGearDT8.Name = "tabControlControlGearDT8";
            this.tabControlControlGearDT8.SelectedIndex = 0;
            this.tabControlControlGearDT8.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT8.TabIndex = 1;
            this.tabControlControlGearDT8.SelectedIndexChanged += this.TabControlControlGearDT8_SelectedIndexChanged;
            // 
            // tabPageCommands
            // 
            this.tabPageCommands.Controls.Add(this.textBoxVersion);
            this.tabPageCommands.Controls.Add(this.labelVersion);
            this.tabPageCommands.Controls.Add(this.labelDeviceType);
            this.tabPageCommands.Controls.Add(this.buttonRead);
            this.tabPageCommands.Controls.Add(this.groupBoxControl);
            this.tabPageCommands.Controls.Add(this.groupBoxStatus);
            this.tabPageCommands.Location = new System.Drawing.Point(4, 33);
            this.tabPageCommands.Margin = new Padding(5, 6, 5, 6);
            this.tabPageCommands.Name = "tabPageCommands";
            this.tabPageCommands.Padding = new Padding(5, 6, 5, 6);
            this.tabPageCommands.Size = new System.Drawing.Size(1187, 817);
            this.tabPageCommands.TabIndex = 0;
            this.tabPageCommands.Text = "Commands";
            this.tabPageCommands.UseVisualStyleBackColor = true;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Margin = new Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TabIndex = 39;
            this.textBoxVersion.TextAlign = HorizontalAlignment.Right;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Margin = new Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 34;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(758, 25);
            this.labelDeviceType.TabIndex = 32;
            this.labelDeviceType.Text = "Device for colour/colour temperature control (Device Type 8 / IEC 62386-209)";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(913, 743);
            this.buttonRead.Margin = new Padding(4, 2, 4, 2);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(257, 55);
            this.buttonRead.TabIndex = 22;
            this.buttonRead.Text = "Read values";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += this.ButtonRead_Click;
            // 
            // groupBoxControl
            // 
            this.groupBoxControl.Controls.Add(this.buttonColourTemperatureStepWarmer);
            this.groupBoxControl.Controls.Add(this.buttonColourTemperatureStepCooler);
            this.groupBoxControl.Controls.Add(this.buttonActivate);
            this.groupBoxControl.Location = new System.Drawing.Point(11, 378);
            this.groupBoxControl.Margin = new Padding(5, 6, 5, 6);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.Padding = new Padding(5, 6, 5, 6);
            this.groupBoxControl.Size = new System.Drawing.Size(1159, 198);
            this.groupBoxControl.TabIndex = 7;
            this.groupBoxControl.TabStop = false;
            this.groupBoxControl.Text = "Control";
            // 
            // buttonColourTemperatureStepWarmer
            // 
            this.buttonColourTemperatureStepWarmer.Location = new System.Drawing.Point(583, 31);
            this.buttonColourTemperatureStepWarmer.Margin = new Padding(4, 2, 4, 2);
            this.buttonColourTemperatureStepWarmer.Name = "buttonColourTemperatureStepWarmer";
            this.buttonColourTemperatureStepWarmer.Size = new System.Drawing.Size(403, 70);
            this.buttonColourTemperatureStepWarmer.TabIndex = 21;
            this.buttonColourTemperatureStepWarmer.Text = "Colour Temperature Step Warmer";
            this.buttonColourTemperatureStepWarmer.UseVisualStyleBackColor = true;
            this.buttonColourTemperatureStepWarmer.Click += this.ButtonColourTemperatureStepWarmer_Click;
            // 
            // buttonColourTemperatureStepCooler
            // 
            this.buttonColourTemperatureStepCooler.Location = new System.Drawing.Point(583, 107);
            this.buttonColourTemperatureStepCooler.Margin = new Padding(4, 2, 4, 2);
            this.buttonColourTemperatureStepCooler.Name = "buttonColourTemperatureStepCooler";
            this.buttonColourTemperatureStepCooler.Size = new System.Drawing.Size(403, 70);
            this.buttonColourTemperatureStepCooler.TabIndex = 20;
            this.buttonColourTemperatureStepCooler.Text = "Colour Temperature Step Cooler";
            this.buttonColourTemperatureStepCooler.UseVisualStyleBackColor = true;
            this.buttonColourTemperatureStepCooler.Click += this.ButtonColourTemperatureStepCooler_Click;
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(263, 31);
            this.buttonActivate.Margin = new Padding(4, 2, 4, 2);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(205, 70);
            this.buttonActivate.TabIndex = 19;
            this.buttonActivate.Text = "Activate";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += this.ButtonActivate_Click;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.textBoxColourTemperatureMirek);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTypeColourTemperatureActive);
            this.groupBoxStatus.Controls.Add(this.label5);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTypeXYCoordinatesActive);
            this.groupBoxStatus.Controls.Add(this.label6);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTemperatureOutOfRange);
            this.groupBoxStatus.Controls.Add(this.label7);
            this.groupBoxStatus.Controls.Add(this.textBoxXYCoordinateOutOfRange);
            this.groupBoxStatus.Controls.Add(this.label8);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTemperatureKelvin);
            this.groupBoxStatus.Controls.Add(this.label13);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTypeRGBWAFActive);
            this.groupBoxStatus.Controls.Add(this.label3);
            this.groupBoxStatus.Controls.Add(this.textBoxColourTypePrimaryNActive);
            this.groupBoxStatus.Controls.Add(this.label4);
            this.groupBoxStatus.Controls.Add(this.textBoxAutomaticCalibrationSuccessful);
            this.groupBoxStatus.Controls.Add(this.label2);
            this.groupBoxStatus.Controls.Add(this.textBoxAutomaticCalibrationInProgress);
            this.groupBoxStatus.Controls.Add(this.label1);
            this.groupBoxStatus.Location = new System.Drawing.Point(11, 55);
            this.groupBoxStatus.Margin = new Padding(5, 6, 5, 6);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new Padding(5, 6, 5, 6);
            this.groupBoxStatus.Size = new System.Drawing.Size(1159, 312);
            this.groupBoxStatus.TabIndex = 6;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // textBoxColourTemperatureMirek
            // 
            this.textBoxColourTemperatureMirek.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxColourTemperatureMirek.Location = new System.Drawing.Point(683, 41);
            this.textBoxColourTemperatureMirek.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTemperatureMirek.Name = "textBoxColourTemperatureMirek";
            this.textBoxColourTemperatureMirek.ReadOnly = true;
            this.textBoxColourTemperatureMirek.Size = new System.Drawing.Size(422, 39);
            this.textBoxColourTemperatureMirek.TabIndex = 47;
            this.textBoxColourTemperatureMirek.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxColourTypeColourTemperatureActive
            // 
            this.textBoxColourTypeColourTemperatureActive.Location = new System.Drawing.Point(990, 155);
            this.textBoxColourTypeColourTemperatureActive.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTypeColourTemperatureActive.Name = "textBoxColourTypeColourTemperatureActive";
            this.textBoxColourTypeColourTemperatureActive.ReadOnly = true;
            this.textBoxColourTypeColourTemperatureActive.Size = new System.Drawing.Size(115, 29);
            this.textBoxColourTypeColourTemperatureActive.TabIndex = 46;
            this.textBoxColourTypeColourTemperatureActive.TextAlign = HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(623, 161);
            this.label5.Margin = new Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(317, 25);
            this.label5.TabIndex = 45;
            this.label5.Text = "Colour Type 'Colour Temp.' Active:";
            // 
            // textBoxColourTypeXYCoordinatesActive
            // 
            this.textBoxColourTypeXYCoordinatesActive.Location = new System.Drawing.Point(990, 107);
            this.textBoxColourTypeXYCoordinatesActive.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTypeXYCoordinatesActive.Name = "textBoxColourTypeXYCoordinatesActive";
            this.textBoxColourTypeXYCoordinatesActive.ReadOnly = true;
            this.textBoxColourTypeXYCoordinatesActive.Size = new System.Drawing.Size(115, 29);
            this.textBoxColourTypeXYCoordinatesActive.TabIndex = 44;
            this.textBoxColourTypeXYCoordinatesActive.TextAlign = HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(623, 113);
            this.label6.Margin = new Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(336, 25);
            this.label6.TabIndex = 43;
            this.label6.Text = "Colour Type 'XY Coordinates' Active:";
            // 
            // textBoxColourTemperatureOutOfRange
            // 
            this.textBoxColourTemperatureOutOfRange.Location = new System.Drawing.Point(403, 155);
            this.textBoxColourTemperatureOutOfRange.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTemperatureOutOfRange.Name = "textBoxColourTemperatureOutOfRange";
            this.textBoxColourTemperatureOutOfRange.ReadOnly = true;
            this.textBoxColourTemperatureOutOfRange.Size = new System.Drawing.Size(115, 29);
            this.textBoxColourTemperatureOutOfRange.TabIndex = 42;
            this.textBoxColourTemperatureOutOfRange.TextAlign = HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 161);
            this.label7.Margin = new Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(318, 25);
            this.label7.TabIndex = 41;
            this.label7.Text = "Colour Temperature Out Of Range:";
            // 
            // textBoxXYCoordinateOutOfRange
            // 
            this.textBoxXYCoordinateOutOfRange.Location = new System.Drawing.Point(403, 107);
            this.textBoxXYCoordinateOutOfRange.Margin = new Padding(5, 6, 5, 6);
            this.textBoxXYCoordinateOutOfRange.Name = "textBoxXYCoordinateOutOfRange";
            this.textBoxXYCoordinateOutOfRange.ReadOnly = true;
            this.textBoxXYCoordinateOutOfRange.Size = new System.Drawing.Size(115, 29);
            this.textBoxXYCoordinateOutOfRange.TabIndex = 40;
            this.textBoxXYCoordinateOutOfRange.TextAlign = HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 113);
            this.label8.Margin = new Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(271, 25);
            this.label8.TabIndex = 39;
            this.label8.Text = "XY Coordinate Out Of Range:";
            // 
            // textBoxColourTemperatureKelvin
            // 
            this.textBoxColourTemperatureKelvin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxColourTemperatureKelvin.Location = new System.Drawing.Point(403, 41);
            this.textBoxColourTemperatureKelvin.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTemperatureKelvin.Name = "textBoxColourTemperatureKelvin";
            this.textBoxColourTemperatureKelvin.ReadOnly = true;
            this.textBoxColourTemperatureKelvin.Size = new System.Drawing.Size(267, 39);
            this.textBoxColourTemperatureKelvin.TabIndex = 38;
            this.textBoxColourTemperatureKelvin.TextAlign = HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(37, 47);
            this.label13.Margin = new Padding(5, 0, 5, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(294, 32);
            this.label13.TabIndex = 37;
            this.label13.Text = "Colour Temperature:";
            // 
            // textBoxColourTypeRGBWAFActive
            // 
            this.textBoxColourTypeRGBWAFActive.Location = new System.Drawing.Point(990, 251);
            this.textBoxColourTypeRGBWAFActive.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTypeRGBWAFActive.Name = "textBoxColourTypeRGBWAFActive";
            this.textBoxColourTypeRGBWAFActive.ReadOnly = true;
            this.textBoxColourTypeRGBWAFActive.Size = new System.Drawing.Size(115, 29);
            this.textBoxColourTypeRGBWAFActive.TabIndex = 36;
            this.textBoxColourTypeRGBWAFActive.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(623, 257);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(285, 25);
            this.label3.TabIndex = 35;
            this.label3.Text = "Colour Type 'RGBWAF' Active:";
            // 
            // textBoxColourTypePrimaryNActive
            // 
            this.textBoxColourTypePrimaryNActive.Location = new System.Drawing.Point(990, 203);
            this.textBoxColourTypePrimaryNActive.Margin = new Padding(5, 6, 5, 6);
            this.textBoxColourTypePrimaryNActive.Name = "textBoxColourTypePrimaryNActive";
            this.textBoxColourTypePrimaryNActive.ReadOnly = true;
            this.textBoxColourTypePrimaryNActive.Size = new System.Drawing.Size(115, 29);
            this.textBoxColourTypePrimaryNActive.TabIndex = 34;
            this.textBoxColourTypePrimaryNActive.TextAlign = HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 209);
            this.label4.Margin = new Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(283, 25);
            this.label4.TabIndex = 33;
            this.label4.Text = "Colour Type 'Primary N' Active:";
            // 
            // textBoxAutomaticCalibrationSuccessful
            // 
            this.textBoxAutomaticCalibrationSuccessful.Location = new System.Drawing.Point(403, 251);
            this.textBoxAutomaticCalibrationSuccessful.Margin = new Padding(5, 6, 5, 6);
            this.textBoxAutomaticCalibrationSuccessful.Name = "textBoxAutomaticCalibrationSuccessful";
            this.textBoxAutomaticCalibrationSuccessful.ReadOnly = true;
            this.textBoxAutomaticCalibrationSuccessful.Size = new System.Drawing.Size(115, 29);
            this.textBoxAutomaticCalibrationSuccessful.TabIndex = 32;
            this.textBoxAutomaticCalibrationSuccessful.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 257);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 25);
            this.label2.TabIndex = 31;
            this.label2.Text = "Automatic Calibration Successful:";
            // 
            // textBoxAutomaticCalibrationInProgress
            // 
            this.textBoxAutomaticCalibrationInProgress.Location = new System.Drawing.Point(403, 203);
            this.textBoxAutomaticCalibrationInProgress.Margin = new Padding(5, 6, 5, 6);
            this.textBoxAutomaticCalibrationInProgress.Name = "textBoxAutomaticCalibrationInProgress";
            this.textBoxAutomaticCalibrationInProgress.ReadOnly = true;
            this.textBoxAutomaticCalibrationInProgress.Size = new System.Drawing.Size(115, 29);
            this.textBoxAutomaticCalibrationInProgress.TabIndex = 30;
            this.textBoxAutomaticCalibrationInProgress.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 209);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(307, 25);
            this.label1.TabIndex = 29;
            this.label1.Text = "Automatic Calibration In Progress:";
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonWriteParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Margin = new Padding(5, 6, 5, 6);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new Padding(5, 6, 5, 6);
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 767);
            this.progressBarParameters.Margin = new Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(633, 31);
            this.progressBarParameters.TabIndex = 28;
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteParameters.Margin = new Padding(4, 2, 4, 2);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteParameters.TabIndex = 27;
            this.buttonWriteParameters.Text = "Write parameters";
            this.buttonWriteParameters.UseVisualStyleBackColor = true;
            this.buttonWriteParameters.Click += this.ButtonWriteParameters_Click;
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Margin = new Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Click += this.ButtonReadParameters_Click;
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyleParameters.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyleParameters;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewParameters.Margin = new Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.ContextMenuStrip = this.contextMenuStripParameters;
            this.dataGridViewParameters.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.CellBeginEdit += this.DataGridViewParameters_CellBeginEdit;
            this.dataGridViewParameters.CellEndEdit += this.DataGridViewParameters_CellEndEdit;
            this.dataGridViewParameters.CellMouseDown += this.DataGridViewParameters_CellMouseDown;
            // 
            // contextMenuStripParameters
            // 
            this.contextMenuStripParameters.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripParameters.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemReadParameter,
            this.toolStripMenuItemWriteParameter});
            this.contextMenuStripParameters.Name = "contextMenuStripParameters";
            this.contextMenuStripParameters.Size = new System.Drawing.Size(237, 76);
            this.contextMenuStripParameters.Opening += this.ContextMenuStripParameters_Opening;
            // 
            // toolStripMenuItemReadParameter
            // 
            this.toolStripMenuItemReadParameter.Name = "toolStripMenuItemReadParameter";
            this.toolStripMenuItemReadParameter.Size = new System.Drawing.Size(236, 36);
            this.toolStripMenuItemReadParameter.Text = "Read Parameter";
            this.toolStripMenuItemReadParameter.Click += this.ToolStripMenuItemReadParameter_Click;
            // 
            // toolStripMenuItemWriteParameter
            // 
            this.toolStripMenuItemWriteParameter.Name = "toolStripMenuItemWriteParameter";
            this.toolStripMenuItemWriteParameter.Size = new System.Drawing.Size(236, 36);
            this.toolStripMenuItemWriteParameter.Text = "Write Parameter";
            this.toolStripMenuItemWriteParameter.Click += this.ToolStripMenuItemWriteParameter_Click;
            // 
            // tabPageScenes
            // 
            this.tabPageScenes.Controls.Add(this.progressBarScenes);
            this.tabPageScenes.Controls.Add(this.buttonWriteScenes);
            this.tabPageScenes.Controls.Add(this.buttonReadScenes);
            this.tabPageScenes.Controls.Add(this.dataGridViewScenes);
            this.tabPageScenes.Location = new System.Drawing.Point(4, 33);
            this.tabPageScenes.Margin = new Padding(5, 6, 5, 6);
            this.tabPageScenes.Name = "tabPageScenes";
            this.tabPageScenes.Size = new System.Drawing.Size(1187, 817);
            this.tabPageScenes.TabIndex = 2;
            this.tabPageScenes.Text = "Scenes";
            this.tabPageScenes.UseVisualStyleBackColor = true;
            // 
            // progressBarScenes
            // 
            this.progressBarScenes.Location = new System.Drawing.Point(11, 767);
            this.progressBarScenes.Margin = new Padding(4, 2, 4, 2);
            this.progressBarScenes.Name = "progressBarScenes";
            this.progressBarScenes.Size = new System.Drawing.Size(633, 31);
            this.progressBarScenes.TabIndex = 32;
            // 
            // buttonWriteScenes
            // 
            this.buttonWriteScenes.Location = new System.Drawing.Point(650, 730);
            this.buttonWriteScenes.Margin = new Padding(4, 2, 4, 2);
            this.buttonWriteScenes.Name = "buttonWriteScenes";
            this.buttonWriteScenes.Size = new System.Drawing.Size(257, 70);
            this.buttonWriteScenes.TabIndex = 31;
            this.buttonWriteScenes.Text = "Write scenes";
            this.buttonWriteScenes.UseVisualStyleBackColor = true;
            this.buttonWriteScenes.Click += this.ButtonWriteScenes_Click;
            // 
            // buttonReadScenes
            // 
            this.buttonReadScenes.Location = new System.Drawing.Point(914, 730);
            this.buttonReadScenes.Margin = new Padding(4, 2, 4, 2);
            this.buttonReadScenes.Name = "buttonReadScenes";
            this.buttonReadScenes.Size = new System.Drawing.Size(257, 70);
            this.buttonReadScenes.TabIndex = 30;
            this.buttonReadScenes.Text = "Read scenes";
            this.buttonReadScenes.UseVisualStyleBackColor = true;
            this.buttonReadScenes.Click += this.ButtonReadScenes_Click;
            // 
            // dataGridViewScenes
            // 
            this.dataGridViewScenes.AllowUserToAddRows = false;
            this.dataGridViewScenes.AllowUserToDeleteRows = false;
            dataGridViewCellStyleScenes.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewScenes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyleScenes;
            this.dataGridViewScenes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewScenes.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.dataGridViewScenes.Location = new System.Drawing.Point(11, 11);
            this.dataGridViewScenes.Margin = new Padding(5, 6, 5, 6);
            this.dataGridViewScenes.MultiSelect = false;
            this.dataGridViewScenes.Name = "dataGridViewScenes";
            this.dataGridViewScenes.RowHeadersWidth = 51;
            this.dataGridViewScenes.ContextMenuStrip = this.contextMenuStripScenes;
            this.dataGridViewScenes.RowTemplate.ContextMenuStrip = this.contextMenuStripScenes;
            this.dataGridViewScenes.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewScenes.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewScenes.ShowCellErrors = false;
            this.dataGridViewScenes.ShowCellToolTips = false;
            this.dataGridViewScenes.ShowRowErrors = false;
            this.dataGridViewScenes.Size = new System.Drawing.Size(1159, 709);
            this.dataGridViewScenes.TabIndex = 29;
            this.dataGridViewScenes.CellBeginEdit += this.DataGridViewScenes_CellBeginEdit;
            this.dataGridViewScenes.CellEndEdit += this.DataGridViewScenes_CellEndEdit;
            this.dataGridViewScenes.CellMouseDown += this.DataGridViewScenes_CellMouseDown;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.FillWeight = 50F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Name";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 20F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Value";
            this.dataGridViewTextBoxColumn5.MaxInputLength = 5;
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.FillWeight = 30F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Info";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // contextMenuStripScenes
            // 
            this.contextMenuStripScenes.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripScenes.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemReadScene,
            this.toolStripMenuItemWriteScene});
            this.contextMenuStripScenes.Name = "contextMenuStripParameters";
            this.contextMenuStripScenes.Size = new System.Drawing.Size(198, 76);
            this.contextMenuStripScenes.Opening += this.ContextMenuStripScenes_Opening;
            // 
            // toolStripMenuItemReadScene
            // 
            this.toolStripMenuItemReadScene.Name = "toolStripMenuItemReadScene";
            this.toolStripMenuItemReadScene.Size = new System.Drawing.Size(197, 36);
            this.toolStripMenuItemReadScene.Text = "Read Scene";
            this.toolStripMenuItemReadScene.Click += this.ToolStripMenuItemReadScene_Click;
            // 
            // toolStripMenuItemWriteScene
            // 
            this.toolStripMenuItemWriteScene.Name = "toolStripMenuItemWriteScene";
            this.toolStripMenuItemWriteScene.Size = new System.Drawing.Size(197, 36);
            this.toolStripMenuItemWriteScene.Text = "Write Scene";
            this.toolStripMenuItemWriteScene.Click += this.ToolStripMenuItemWriteScene_Click;
            // 
            // backgroundWorkerWriteParameters
            // 
            this.backgroundWorkerWriteParameters.WorkerReportsProgress = true;
            this.backgroundWorkerWriteParameters.DoWork += this.BackgroundWorkerWriteParameters_DoWork;
            this.backgroundWorkerWriteParameters.ProgressChanged += this.BackgroundWorkerWriteParameters_ProgressChanged;
            this.backgroundWorkerWriteParameters.RunWorkerCompleted += this.BackgroundWorkerWriteParameters_RunWorkerCompleted;
            // 
            // backgroundWorkerReadParameters
            // 
            this.backgroundWorkerReadParameters.WorkerReportsProgress = true;
            this.backgroundWorkerReadParameters.DoWork += this.BackgroundWorkerReadParameters_DoWork;
            this.backgroundWorkerReadParameters.ProgressChanged += this.BackgroundWorkerReadParameters_ProgressChanged;
            this.backgroundWorkerReadParameters.RunWorkerCompleted += this.BackgroundWorkerReadParameters_RunWorkerCompleted;
            // 
            // backgroundWorkerWriteScenes
            // 
            this.backgroundWorkerWriteScenes.WorkerReportsProgress = true;
            this.backgroundWorkerWriteScenes.DoWork += this.BackgroundWorkerWriteScenes_DoWork;
            this.backgroundWorkerWriteScenes.ProgressChanged += this.BackgroundWorkerWriteScenes_ProgressChanged;
            this.backgroundWorkerWriteScenes.RunWorkerCompleted += this.BackgroundWorkerWriteScenes_RunWorkerCompleted;
            // 
            // backgroundWorkerReadScenes
            // 
            this.backgroundWorkerReadScenes.WorkerReportsProgress = true;
            this.backgroundWorkerReadScenes.DoWork += this.BackgroundWorkerReadScenes_DoWork;
            this.backgroundWorkerReadScenes.ProgressChanged += this.BackgroundWorkerReadScenes_ProgressChanged;
            this.backgroundWorkerReadScenes.RunWorkerCompleted += this.BackgroundWorkerReadScenes_RunWorkerCompleted;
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
            this.ColValue.MaxInputLength = 5;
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
            // ControlGearDeviceType08
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT8);
            this.Margin = new Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType08";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += this.ControlGearDeviceType08_Load;
            this.tabControlControlGearDT8.ResumeLayout(false);
            this.tabPageCommands.ResumeLayout(false);
            this.tabPageCommands.PerformLayout();
            this.groupBoxControl.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tabPageParameters.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewParameters).EndInit();
            this.contextMenuStripParameters.ResumeLayout(false);
            this.tabPageScenes.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewScenes).EndInit();
            this.contextMenuStripScenes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
