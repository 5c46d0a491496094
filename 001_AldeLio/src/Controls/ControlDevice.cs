/*
 * User control that shows one control device from a device model and talks to it over the bus
 * through command objects, each built from the shared terminal info and communication interface.
 * The Commands tab reads status bits, version, GTIN, operating mode and power-cycle notification
 * into its fields and back into the model, writes parameters, and drives identify and quiescent
 * mode. The Memory banks tab lists one bank with one grid row per offset, and the grid row index
 * doubles as the memory offset everywhere. Whole-bank reads and writes run on background workers
 * that report to the UI thread, while single-offset reads and writes run on the UI thread. Longer
 * bus operations disable the control and raise LongProcessChanged, and most reads are bracketed by
 * broadcasting quiescent mode on and then off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;
using DataGridView = System.Windows.Forms.DataGridView;

namespace AldeLio.Controls
{
    public partial class ControlDevice : UserControl
    {
        /// <summary>
        /// Raised with true when the control disables itself for a bus operation and with false
        /// when it re-enables, so subscribers can track whether a long operation is in progress.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Keeps the model, bus interface and terminal info from which every command in this class
        /// is built, then localizes the UI.
        /// </summary>
        internal ControlDevice(Model.ControlDevice controlDeviceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            // Must run first so the controls that InitializeLanguage relabels and fills already
            // exist.
            InitializeComponent();

            this.DeviceCommunicationInterface = deviceCommunicationInterface;
            this.TerminalInfo = terminalInfo;
            // The model has to be set before InitializeLanguage, because selecting bank 0 there
            // fires ComboBoxMemoryBank_SelectedIndexChanged, which reads
            // ControlDeviceModel.MemoryBanks.
            this.ControlDeviceModel = controlDeviceModel;

            // Captured on the UI thread so both background workers can copy it onto their own
            // thread and resource strings used there match the language shown here.
            this.CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            this.InitializeLanguage();
        }

        /// <summary>
        /// Device data this control reads from and writes back into: version, GTIN source bytes,
        /// operating mode, power-cycle notification and cached memory bank bytes.
        /// </summary>
        private Model.ControlDevice ControlDeviceModel { get; }

        /// <summary>
        /// Passed, together with TerminalInfo, into the constructor of every command object created
        /// in this class.
        /// </summary>
        private BkDevice DeviceCommunicationInterface { get; }

        private TerminalInfo TerminalInfo { get; }

        private CultureInfo CurrentCultureInfo { get; }

        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            EventHandler<LongProcessChangedEventArgs> handler = LongProcessChanged;

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Replaces designer captions with localized resource strings and fills the bank selector;
        /// any exception is shown in a message box instead of escaping from the constructor.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                this.labelDeviceType.Text = Resources.ControlDeviceType;
                this.tabPageCommands.Text = Resources.Commands;
                this.groupBoxParameters.Text = Resources.Parameters;
                this.groupBoxControl.Text = Resources.Control;
                this.checkBoxIdentifyDevice.Text = Resources.IdentifyDeviceAll8Sec;
                this.buttonWrite.Text = Resources.WriteParameters;
                this.buttonRead.Text = Resources.ReadValues;
                this.tabPageMemoryBanks.Text = Resources.MemoryBanks;
                this.buttonResetMemoryBank.Text = Resources.ResetMemoryBank;
                this.buttonWriteMemoryBank.Text = Resources.WriteMemoryBank;
                this.buttonReadMemoryBank.Text = Resources.ReadMemoryBank;
                this.labelInfoLockableBytes.Text = Resources.InfoLockableBytes;
                // Columns 2 and 3 are the decimal and hex value columns; the offset and name
                // headers keep their designer text.
                this.dataGridViewMemoryBank.Columns[2].HeaderText = Resources.ValueDec;
                this.dataGridViewMemoryBank.Columns[3].HeaderText = Resources.ValueHex;

                // Adds 256 entries for bank numbers 0 to 255, so SelectedIndex equals the bank
                // number that every memory-bank handler casts to a byte; for i = 10 the entry
                // reads "<MemoryBank text> 10 (0x0A)".
                for (int i = 0; i <= 255; i++)
                {
                    this.comboBoxMemoryBank.Items.Add(string.Format("{0} {1} (0x{2:X2})", Resources.MemoryBank, i, i));
                }

                // Fires ComboBoxMemoryBank_SelectedIndexChanged, which disables the reset button
                // for bank 0 and fills the grid from any bank 0 bytes already in the model.
                this.comboBoxMemoryBank.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows only what the model already holds, with no bus traffic; fields whose value is
        /// missing keep their designer state, and the two check boxes fall back to unchecked when
        /// their value is null.
        /// </summary>
        private void ControlDevice_Load(object sender, EventArgs e)
        {
            // The version is shown only when both parts are known, formatted as major.minor, so
            // major 2 and minor 1 give "2.1".
            if (this.ControlDeviceModel.VersionMinor.HasValue)
            {
                if (this.ControlDeviceModel.VersionMajor.HasValue)
                {
                    try
                    {
                        this.textBoxVersion.Text = string.Format("{0}.{1}", this.ControlDeviceModel.VersionMajor, this.ControlDeviceModel.VersionMinor);
                    }
                    catch
                    {
                        this.textBoxVersion.Text = "error";
                    }
                }
            }

            if (this.ControlDeviceModel.GTIN.HasValue)
            {
                try
                {
                    // The link text is the GTIN as stored, while the link target below passes it
                    // through MappGTIN, so the number shown and the number searched can differ.
                    this.linkLabelGTIN.Text = string.Format("{0}", this.ControlDeviceModel.GTIN);
                    this.linkLabelGTIN.Links.Clear();
                    // The link covers the whole label text, from index 0 to its length; Links is
                    // cleared first so repeated calls never stack several links.
                    this.linkLabelGTIN.Links.Add(0, this.linkLabelGTIN.Text.Length, string.Format("https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={0}&family_products[]=&Default-submit=Search", MappGTIN(this.ControlDeviceModel.GTIN)));
                }
                catch
                {
                    this.linkLabelGTIN.Text = "error";
                    this.linkLabelGTIN.Links.Clear();
                }
            }

            if (this.ControlDeviceModel.OperatingMode.HasValue)
            {
                try
                {
                    // Setting the text also fires TextBoxOperationMode_TextChanged, which fills
                    // the hex box.
                    this.textBoxOperationMode.Text = string.Format("{0}", this.ControlDeviceModel.OperatingMode);
                }
                catch
                {
                    this.textBoxOperationMode.Text = "error";
                }
            }

            try
            {
                // GetValueOrDefault turns a null value into false, so an unknown setting shows as
                // unchecked.
                this.checkBoxPowerCycleNotification.Checked = this.ControlDeviceModel.PowerCycleNotification.GetValueOrDefault();
            }
            catch
            {
            }

            try
            {
                this.checkBoxApplicationController.Checked = this.ControlDeviceModel.ApplicationController.GetValueOrDefault();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the GTIN link each time the Commands tab (index 0) becomes visible, from
        /// whatever GTIN the model holds at that moment; with no GTIN the label keeps its previous
        /// text.
        /// </summary>
        private void TabControlControlDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControlControlDevice.SelectedIndex == 0)
            {
                try
                {
                    if (this.ControlDeviceModel.GTIN.HasValue)
                    {
                        this.linkLabelGTIN.Text = string.Format("{0}", this.ControlDeviceModel.GTIN);
                        this.linkLabelGTIN.Links.Clear();
                        this.linkLabelGTIN.Links.Add(0, this.linkLabelGTIN.Text.Length, string.Format("https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={0}&family_products[]=&Default-submit=Search", MappGTIN(this.ControlDeviceModel.GTIN)));
                    }
                }
                catch
                {
                    this.linkLabelGTIN.Text = "error";
                    this.linkLabelGTIN.Links.Clear();
                }
            }
        }

        /// <summary>
        /// DisableControls and EnableControls are called in pairs around bus operations; disabling
        /// the whole UserControl also blocks the tab strip, so the user cannot switch tabs or start
        /// a second operation meanwhile.
        /// </summary>
        private void DisableControls()
        {
            this.Enabled = false;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        private void EnableControls()
        {
            this.Enabled = true;
            this.OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Shows a balloon tooltip for 3000 ms, placed 15 pixels right of and below the cell's
        /// top-left corner; cell tooltips are switched off while it is created and switched on
        /// afterwards.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            ToolTip errorToolTip;
            Rectangle cellRectangle;
            Point cellLocation;

            dataGrid.ShowCellToolTips = false;
            errorToolTip = new ToolTip
            {
                ToolTipTitle = Resources.InputError,
                IsBalloon = true,
                UseFading = true,
                ToolTipIcon = ToolTipIcon.Error,
                UseAnimation = true,
            };

            // The final true asks for the cell's full rectangle even when it is only partly
            // scrolled into view.
            cellRectangle = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
            cellLocation = cellRectangle.Location;

            errorToolTip.Show(error, dataGrid, cellLocation.X + 15, cellLocation.Y + 15, 3000);
            dataGrid.ShowCellToolTips = true;
        }

        /// <summary>
        /// Mirrors the decimal operating mode as hex: "200" shows "0xC8", while text that
        /// byte.TryParse rejects, such as "256", "-1" or "abc", clears the hex box.
        /// </summary>
        private void TextBoxOperationMode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte operationMode;

                if (byte.TryParse(this.textBoxOperationMode.Text, out operationMode))
                {
                    if ((operationMode >= 0x00) && (operationMode <= 0xFF))
                        this.textBoxOperationModeHex.Text = string.Format("0x{0:X2}", operationMode);
                    else
                        this.textBoxOperationModeHex.Text = string.Empty;
                }
                else
                    this.textBoxOperationModeHex.Text = string.Empty;
            }
            catch
            {
                this.textBoxOperationModeHex.Text = string.Empty;
            }
        }

        /// <summary>
        /// Sends four commands in a fixed order: operating mode, power-cycle notification,
        /// application controller, and SavePersistentVariables last. Invalid operating-mode text
        /// shows a warning and returns before anything is sent; an exception from any command skips
        /// all later ones, including the save.
        /// </summary>
        private void ButtonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                byte operatingMode;

                if (byte.TryParse(textBoxOperationMode.Text, out operatingMode))
                {
                    if ((operatingMode >= 0) && (operatingMode <= 255))
                    {
                        // Every command here targets the device's short address taken from the
                        // model.
                        var setOperatingModeCommand = new SetOperatingMode(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, OperatingMode = operatingMode };

                        // Subscribed before Execute, so a CommandExecuted raised during execution
                        // reaches the model's static handler.
                        setOperatingModeCommand.CommandExecuted += Model.ControlDevice.OnSetOperatingMode;
                        setOperatingModeCommand.Execute();
                    }
                    else
                    {
                        MessageBox.Show(Resources.ValueIsOutOfRange + "\n" + Resources.Parameter + ": Operating Mode", Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    // Reached for any text byte.TryParse rejects, such as "300", "x1" or an empty
                    // box.
                    MessageBox.Show(Resources.InputFieldContainsInvalidCharacter + "\n" + Resources.Parameter + ": Operating Mode", Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Both flags come straight from their check boxes, so an unchecked box sends false
                // to the device rather than leaving its setting alone.
                var setPowerCycleNotification = new SetPowerCycleNotification(this.TerminalInfo, this.DeviceCommunicationInterface) {Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, PowerCycleNotification = this.checkBoxPowerCycleNotification.Checked };

                setPowerCycleNotification.CommandExecuted += Model.ControlDevice.OnSetPowerCycleNotification;
                setPowerCycleNotification.Execute();

                var setApplicationController = new SetApplicationController(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, ApplicationController = this.checkBoxApplicationController.Checked };

                setApplicationController.CommandExecuted += Model.ControlDevice.OnSetApplicationController;
                setApplicationController.Execute();

                // Runs only after the three set commands have all executed without throwing.
                var savePersistentVariables = new SavePersistentVariables(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                savePersistentVariables.CommandExecuted += Model.ControlDevice.OnSavePersistentVariables;
                savePersistentVariables.Execute();
            }
            catch (ApplicationException ex)
            {
                // ApplicationException shows only its message, while any other exception shows its
                // full text including the stack trace; the same split is used by the other command
                // handlers.
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaving the Commands tab stops identification: the timer is disabled directly, and
        /// unchecking the box fires CheckedChanged, which disables it again.
        /// </summary>
        private void TabPageCommands_Leave(object sender, EventArgs e)
        {
            this.timerIdentifyDevice.Enabled = false;
            this.checkBoxIdentifyDevice.Checked = false;
        }

        /// <summary>
        /// Ignores calls whose sender is not a check box, so calling it directly with another
        /// sender does nothing.
        /// </summary>
        private void CheckBoxIdentifyDevice_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is CheckBox))
                return;

            if ((sender as CheckBox).Checked)
            {
                // A 1 ms interval sends the first IdentifyDevice almost at once;
                // TimerIdentifyDevice_Tick then switches to the 8000 ms repeat interval.
                this.timerIdentifyDevice.Interval = 1;
                this.timerIdentifyDevice.Enabled = true;
            }
            else
                this.timerIdentifyDevice.Enabled = false;
        }

        /// <summary>
        /// Sends one IdentifyDevice per tick while the box stays checked.
        /// </summary>
        private void TimerIdentifyDevice_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the command runs, so a slow send or an error message
                // box cannot overlap with a further tick.
                this.timerIdentifyDevice.Enabled = false;
                new IdentifyDevice(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short }.Execute();
                // Re-arms at 8000 ms only after a send that did not throw.
                this.timerIdentifyDevice.Interval = 8000;
                this.timerIdentifyDevice.Enabled = true;
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unchecking on failure keeps the box consistent with the timer, which is already
                // stopped, so identification stays off until the user checks it again.
                this.checkBoxIdentifyDevice.Checked = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.checkBoxIdentifyDevice.Checked = false;
            }
        }

        /// <summary>
        /// Turns quiescent mode on for this device's short address only, unlike the broadcast
        /// quiescent commands that bracket the reads.
        /// </summary>
        private void ButtonStartQuiescentMode_Click(object sender, EventArgs e)
        {
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, QuiescentMode = true }.Execute();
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
        /// Turns quiescent mode off for this device's short address only.
        /// </summary>
        private void ButtonStopQuiescentMode_Click(object sender, EventArgs e)
        {
            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, QuiescentMode = false }.Execute();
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
        /// Refreshes the Commands tab from the device in independent steps, each in its own try so
        /// one failed query does not stop the rest: device status first, then with quiescent mode
        /// broadcast on, version, GTIN, operating mode and power-cycle notification, then quiescent
        /// mode broadcast off and the controls re-enabled.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            this.DisableControls();

            try
            {
                var queryDeviceStatus = new QueryDeviceStatus(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };
                
                queryDeviceStatus.Execute();

                // Status bits used: 0x01 input device error, 0x02 quiescent mode, 0x08 application
                // controller, 0x20 power cycle seen, 0x40 reset state. A status of 0x22 gives
                // quiescent ENABLED, power cycle seen TRUE, the other fields FALSE and the
                // application-controller box unchecked.
                this.textBoxInputDeviceError.Text = ((queryDeviceStatus.DeviceStatus & 0x01) == 0x01) ? "TRUE" : "FALSE";
                this.textBoxQuiescentMode.Text = ((queryDeviceStatus.DeviceStatus & 0x02) == 0x02) ? "ENABLED" : "DISABLED";
                // This overwrites the check box that ButtonWrite_Click later sends, so a read
                // followed by a write sends the device's own value back.
                this.checkBoxApplicationController.Checked = ((queryDeviceStatus.DeviceStatus & 0x08) == 0x08);
                this.textBoxPowerCycleSeen.Text = ((queryDeviceStatus.DeviceStatus & 0x20) == 0x20) ? "TRUE" : "FALSE";
                this.textBoxResetState.Text = ((queryDeviceStatus.DeviceStatus & 0x40) == 0x40) ? "TRUE" : "FALSE";
            }
            catch
            {
                // Any failure of the status query marks every status field as error and unchecks
                // the application-controller box.
                this.textBoxInputDeviceError.Text = "error";
                this.textBoxQuiescentMode.Text = "error";
                this.checkBoxApplicationController.Checked = false;
                this.textBoxPowerCycleSeen.Text = "error";
                this.textBoxResetState.Text = "error";
            }

            try
            {
                // Sent as broadcast, so every device on the bus is addressed, not only this one;
                // failures are ignored and the queries below still run.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute();
            }
            catch
            {
            }

            try
            {
                // Queried only while the model lacks a version part; once both are stored, later
                // clicks reuse them and leave the text box as it is.
                if ((!this.ControlDeviceModel.VersionMinor.HasValue) || (!this.ControlDeviceModel.VersionMajor.HasValue))
                {
                    var queryVersionNumber = new QueryVersionNumber(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                    queryVersionNumber.Execute();

                    this.textBoxVersion.Text = string.Format("{0}.{1}", queryVersionNumber.Major, queryVersionNumber.Minor);
                    // Stored in the model so that Load shows the version without querying again.
                    this.ControlDeviceModel.VersionMajor = queryVersionNumber.Major;
                    this.ControlDeviceModel.VersionMinor = queryVersionNumber.Minor;
                }
            }
            catch
            {
                this.textBoxVersion.Text = "error";
                // On failure both parts are cleared, so the next click queries the version again.
                this.ControlDeviceModel.VersionMajor = null;
                this.ControlDeviceModel.VersionMinor = null;
            }

            try
            {
                // Read only while the model has no GTIN; the bytes read go into MemoryBanks[0],
                // and the GTIN shown afterwards is the one the model reports at that point.
                if (!this.ControlDeviceModel.GTIN.HasValue)    // only without read of memory bank
                {
                    var readMemoryLocation = new ReadMemoryLocation(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                    // Offsets 3 to 8 of bank 0 are read as one sequence: offset 3 starts it with
                    // ContinueReading false, and each later offset continues it.
                    for (byte i = 3; i <= 8; i++)    // GTIN
                    {
                        try
                        {
                            readMemoryLocation.MemoryBank = 0;
                            readMemoryLocation.Offset = i;
                            readMemoryLocation.ContinueReading = (i > 3) ? true : false;
                            readMemoryLocation.Execute();

                            ControlDeviceModel.MemoryBanks[0][i] = readMemoryLocation.Value;
                        }
                        catch
                        {
                            // A failed byte is stored as null, and the loop still reads the
                            // remaining offsets.
                            ControlDeviceModel.MemoryBanks[0][i] = null;
                        }
                    }

                    // The link is rebuilt from the model after the loop, whatever the individual
                    // reads returned.
                    this.linkLabelGTIN.Text = string.Format("{0}", ControlDeviceModel.GTIN);
                    this.linkLabelGTIN.Links.Clear();
                    this.linkLabelGTIN.Links.Add(0, this.linkLabelGTIN.Text.Length, string.Format("https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={0}&family_products[]=&Default-submit=Search", MappGTIN(this.ControlDeviceModel.GTIN)));
                }
            }
            catch
            {
                this.linkLabelGTIN.Text = "error";
                this.linkLabelGTIN.Links.Clear();
            }

            try
            {
                var queryOperationMode = new QueryOperationMode(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                queryOperationMode.Execute();

                // The model and the text box both get the value; setting the text also updates the
                // hex box through TextChanged.
                this.ControlDeviceModel.OperatingMode = queryOperationMode.OperationMode;
                this.textBoxOperationMode.Text = string.Format("{0}", queryOperationMode.OperationMode);
            }
            catch
            {
                // On failure the model value is cleared, so Load shows nothing until a later read
                // succeeds.
                this.textBoxOperationMode.Text = "error";
                this.ControlDeviceModel.OperatingMode = null;
            }

            try
            {
                var queryPowerCycleNotification = new QueryPowerCycleNotification(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                queryPowerCycleNotification.Execute();

                // The model keeps the device value so that Load can restore the check box without
                // a query.
                this.ControlDeviceModel.PowerCycleNotification = queryPowerCycleNotification.PowerCycleNotification;
                this.checkBoxPowerCycleNotification.Checked = queryPowerCycleNotification.PowerCycleNotification;
            }
            catch
            {
                this.ControlDeviceModel.PowerCycleNotification = null;
                this.checkBoxPowerCycleNotification.Checked = false;
            }

            try
            {
                // Ends the broadcast quiescent mode started above; every step in between catches
                // its own exceptions, so this line is reached even when queries failed.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute();
            }
            catch
            {
            }

            this.EnableControls();
        }

        /// <summary>
        /// LinkData holds the search address built with the mapped GTIN; if it is not a string or
        /// the process cannot be started, the exception is swallowed and nothing happens.
        /// </summary>
        private void LinkLabelGTIN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(e.Link.LinkData as string);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the grid from the model's cached bytes for the chosen bank, with no bus
        /// traffic.
        /// </summary>
        private void ComboBoxMemoryBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reset button is enabled only for banks 1 to 255, matching the bank 0 guard in
            // ButtonResetMemoryBank_Click.
            this.buttonResetMemoryBank.Enabled = comboBoxMemoryBank.SelectedIndex > 0;
            this.dataGridViewMemoryBank.Rows.Clear();
            // SelectedIndex is always 0 to 255 after InitializeLanguage, so it indexes one of the
            // model's banks.
            var memoryBank = this.ControlDeviceModel.MemoryBanks[comboBoxMemoryBank.SelectedIndex];

            // A bank the model has never filled leaves the grid empty.
            if (memoryBank == null)
                return;

            // Offset 0 holds the last accessible location, so memoryBank[0] = 26 gives 27 rows for
            // offsets 0 to 26; a null at offset 0 makes the lifted comparison false and no rows
            // appear. Rows are appended in offset order, which keeps row index equal to offset.
            for (int i = 0; i <= memoryBank[0]; i++)
            {
                this.AddMemoryBankEntryToGridView(this.comboBoxMemoryBank.SelectedIndex, memoryBank[i]);
            }
        }

        /// <summary>
        /// Access class of one offset. ReadOnly rows cannot be edited, written singly or included
        /// in a bank write; Writeable and Lockable are treated the same by this class, and Lockable
        /// only adds a caption suffix.
        /// </summary>
        private enum AccessRights
        {
            Writeable,
            ReadOnly,
            Lockable,
        }

        /// <summary>
        /// One read result passed from the read worker to the UI thread as ReportProgress user
        /// state; value is null when the read failed.
        /// </summary>
        private struct MemoryBankItem
        {
            public byte memoryBank;
            public byte offset;
            public byte? value;
        }

        /// <summary>
        /// Returns the caption and access class of an offset from three layouts: one for bank 0,
        /// one for bank 1, and one shared by banks 2 to 255. ReadOnly and Lockable captions get a
        /// suffix, so bank 0 offset 9 gives "Firmware version (major) (read only)" and bank 1
        /// offset 5 gives "OEM GTIN byte 2 (lockable)".
        /// </summary>
        private string GetMemoryBankOffsetCaption(int memoryBank, int offset, out AccessRights accessRights)
        {
            string caption;

            switch (memoryBank)
            {
                case 0:
                    switch (offset)
                    {
                        // In bank 0 every listed offset is read only except 1, which is writeable.
                        case 0:
                            caption = "Address of last accessible memory location";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 1:
                            caption = "Reserved – not implemented";
                            accessRights = AccessRights.Writeable;
                            break;

                        case 2:
                            caption = "Number of last accessible memory bank";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 3:
                            caption = "GTIN byte 0 (MSB)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 4:
                            caption = "GTIN byte 1";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 5:
                            caption = "GTIN byte 2";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 6:
                            caption = "GTIN byte 3";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 7:
                            caption = "GTIN byte 4";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 8:
                            caption = "GTIN byte 5 (LSB)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 9:
                            caption = "Firmware version (major)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 10:
                            caption = "Firmware version (minor)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 11:
                            caption = "Identification number byte 0 (MSB)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 12:
                            caption = "Identification number byte 1";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 13:
                            caption = "Identification number byte 2";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 14:
                            caption = "Identification number byte 3";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 15:
                            caption = "Identification number byte 4";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 16:
                            caption = "Identification number byte 5";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 17:
                            caption = "Identification number byte 6";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 18:
                            caption = "Identification number byte 7 (LSB)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 19:
                            caption = "Hardware version (major)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 20:
                            caption = "Hardware version (minor)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 21:
                            caption = "Version number (Part 101)";
                            accessRights = AccessRights.ReadOnly;
                            break;            
                            
                        case 22:
                            caption = "Version number of all integrated control gear (Part 102)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 23:
                            caption = "Version number of all integrated control devices (Part 103)";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 24:
                            caption = "Number of logical control device units in the bus unit";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 25:
                            caption = "Number of logical control gear units in the bus unit";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 26:
                            caption = "Index number of this logical control device unit";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        // Bank 0 offsets 27 to 127 and 255 are reserved, and 128 to 254 are
                        // additional information; all of them are writeable.
                        default:
                            if ((offset >= 27) && (offset <= 127))
                            {
                                caption = "Reserved – not implemented";
                                accessRights = AccessRights.Writeable;
                            }
                            else if ((offset >= 128) && (offset <= 254))
                            {
                                caption = "Additional information";
                                accessRights = AccessRights.Writeable;
                            }
                            else
                            {
                                caption = "Reserved – not implemented";
                                accessRights = AccessRights.Writeable;
                            }
                            break;
                    }
                    break;

                // Bank 1 has a writeable indicator byte and lock byte at offsets 1 and 2, followed
                // by the lockable OEM GTIN and identification bytes at offsets 3 to 16.
                case 1:
                    switch (offset)
                    {
                        case 0:
                            caption = "Address of last accessible memory location";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 1:
                            caption = "Indicator byte";
                            accessRights = AccessRights.Writeable;
                            break;

                        case 2:
                            caption = "Memory bank lock byte";
                            accessRights = AccessRights.Writeable;
                            break;

                        case 3:
                            caption = "OEM GTIN byte 0 (MSB)";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 4:
                            caption = "OEM GTIN byte 1";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 5:
                            caption = "OEM GTIN byte 2";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 6:
                            caption = "OEM GTIN byte 3";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 7:
                            caption = "OEM GTIN byte 4";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 8:
                            caption = "OEM GTIN byte 5 (LSB)";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 9:
                            caption = "OEM Identification number byte 0 (MSB)";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 10:
                            caption = "OEM Identification number byte 1";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 11:
                            caption = "OEM Identification number byte 2";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 12:
                            caption = "OEM Identification number byte 3";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 13:
                            caption = "OEM Identification number byte 4";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 14:
                            caption = "OEM Identification number byte 5";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 15:
                            caption = "OEM Identification number byte 6";
                            accessRights = AccessRights.Lockable;
                            break;

                        case 16:
                            caption = "OEM Identification number byte 7 (LSB)";
                            accessRights = AccessRights.Lockable;
                            break;

                        // Bank 1 offsets 17 to 254 are additional information and 255 is reserved;
                        // all of them are writeable.
                        default:
                            if ((offset >= 17) && (offset <= 254))
                            {
                                caption = "Additional information";
                                accessRights = AccessRights.Writeable;
                            }
                            else
                            {
                                caption = "Reserved – not implemented";
                                accessRights = AccessRights.Writeable;
                            }
                            break;
                    }
                    break;

                // Banks 2 to 255 share offsets 0 to 2 with bank 1; since those three are handled
                // by their own cases, the inner default covers offsets 3 to 254 as additional
                // information and 255 as reserved.
                default:
                    switch (offset)
                    {
                        case 0:
                            caption = "Address of last accessible memory location";
                            accessRights = AccessRights.ReadOnly;
                            break;

                        case 1:
                            caption = "Indicator byte";
                            accessRights = AccessRights.Writeable;
                            break;

                        case 2:
                            caption = "Memory bank lock byte";
                            accessRights = AccessRights.Writeable;
                            break;

                        default:
                            if ((offset >= 2) && (offset <= 254))
                            {
                                caption = "Additional information";
                                accessRights = AccessRights.Writeable;
                            }
                            else
                            {
                                caption = "Reserved – not implemented";
                                accessRights = AccessRights.Writeable;
                            }
                            break;
                    }
                    break;
            }

            // Writeable captions get no suffix.
            switch (accessRights)
            {
                case AccessRights.ReadOnly:
                    caption += " (read only)";
                    break;

                case AccessRights.Lockable:
                    caption += " (lockable)";
                    break;
            }

            return caption;
        }

        /// <summary>
        /// Appends one row and uses its new index as the offset, so callers must add rows in offset
        /// order, starting from an empty grid. Returns the row index, which the read worker's
        /// progress handler uses to scroll to the new row.
        /// </summary>
        private int AddMemoryBankEntryToGridView(int memoryBank, object value)
        {
            AccessRights accessRights;
            int dataGridViewRow = dataGridViewMemoryBank.Rows.Add();

            // Shows the offset in decimal and hex, so row 26 reads "26 (0x1A)".
            this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[0].Value = string.Format("{0} (0x{1:X2})", dataGridViewRow, dataGridViewRow);
            this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[1].Value = GetMemoryBankOffsetCaption(memoryBank, dataGridViewRow, out accessRights);
            // Read-only rows cannot enter edit mode, so CellBeginEdit is never reached for them.
            this.dataGridViewMemoryBank.Rows[dataGridViewRow].ReadOnly = (accessRights == AccessRights.ReadOnly) ? true : false;
            // The tag keeps the access class for the context menu and for the bank write worker,
            // which both read it back from the row.
            this.dataGridViewMemoryBank.Rows[dataGridViewRow].Tag = accessRights;

            try
            {
                if (value != null)
                {
                    // The value arrives boxed; a byte? that has a value boxes as a plain byte, so
                    // this unboxing succeeds, while any other type throws and lands in the catch.
                    byte valueData = (byte)value;

                    this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[2].Value = valueData;
                    this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[3].Value = string.Format("0x{0:X2}", valueData);
                }
                else
                {
                    // A failed read shows "error", which the context menu and the bank write treat
                    // as nothing to write.
                    this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[2].Value = "error";
                    this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[3].Value = string.Empty;
                }
            }
            catch
            {
                this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[2].Value = "error";
                this.dataGridViewMemoryBank.Rows[dataGridViewRow].Cells[3].Value = string.Empty;
            }

            return dataGridViewRow;
        }

        /// <summary>
        /// Makes a click with any mouse button, including a right-click, move the current cell to
        /// the clicked cell, so the context menu and its handlers act on the row under the pointer.
        /// </summary>
        private void DataGridViewMemoryBank_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView))
                return;

            // Header clicks report index -1 and are ignored.
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;

            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Lets only the decimal value column enter edit mode, and keeps the previous value in the
        /// cell's Tag so CellEndEdit can restore it after bad input.
        /// </summary>
        private void DataGridViewMemoryBank_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView))
                return;

            if (e.ColumnIndex != 2)  // Value (decimal)
            {
                e.Cancel = true;
                return;
            }

            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        /// <summary>
        /// Accepts text that byte.TryParse takes and stores it back as a byte with a matching hex
        /// cell, so "007" becomes 7 and "0x07". Anything else, such as "256", letters or an empty
        /// cell, shows the error tooltip and restores the value saved in CellBeginEdit.
        /// </summary>
        private void DataGridViewMemoryBank_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView))
                return;

            if (e.ColumnIndex != 2)  // Value (decimal)
                return;

            byte value;

            // A null cell value is passed on as null, which TryParse rejects without throwing.
            if (byte.TryParse((sender as DataGridView).CurrentCell.Value == null ? null : (sender as DataGridView).CurrentCell.Value.ToString(), out value))
            {
                // Storing the parsed byte rather than the typed text keeps later byte.Parse and
                // TryParse calls on this cell working.
                this.dataGridViewMemoryBank.Rows[e.RowIndex].Cells[2].Value = value;
                this.dataGridViewMemoryBank.Rows[e.RowIndex].Cells[3].Value = string.Format("0x{0:X2}", value);
            }
            else
            {
                ShowGridErrorToolTip(this.dataGridViewMemoryBank, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                this.dataGridViewMemoryBank.CurrentCell.Value = this.dataGridViewMemoryBank.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Runs before the menu shows: it resets the localized captions, enables both items, then
        /// disables Write for a read-only row, a row without an AccessRights tag, or a current cell
        /// that is empty or reads "error" in any letter case. Read stays enabled in every case that
        /// gets this far.
        /// </summary>
        private void ContextMenuStripMemoryBankOffset_Opening(object sender, CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip))
                return;
            // The menu also sits on the grid itself (see the designer), so it can open while the grid has no rows.
            if (dataGridViewMemoryBank.CurrentRow == null) { e.Cancel = true; return; }

            ContextMenuStrip contextMenuStrip = sender as ContextMenuStrip;

            // Items[0] and Items[1] are the read and write items, in the order the designer added
            // them.
            contextMenuStrip.Items[0].Text = Resources.ReadValue;
            contextMenuStrip.Items[1].Text = Resources.WriteValue;

            this.toolStripMenuItemReadMemoryBankOffset.Enabled = true;
            contextMenuStrip.Items[0].Enabled = true;
            this.toolStripMenuItemWriteMemoryBankOffset.Enabled = true;
            contextMenuStrip.Items[1].Enabled = true;

            var tagResult = dataGridViewMemoryBank.CurrentRow.Tag;
            AccessRights accessRight;

            if (tagResult is AccessRights)
            {
                accessRight = (AccessRights)tagResult;

                if (accessRight == AccessRights.ReadOnly)
                {
                    this.toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                    contextMenuStrip.Items[1].Enabled = false;
                    return;
                }
            }
            else
            {
                this.toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }

            // The null check comes first because ToString below would throw on a null cell value.
            if (string.IsNullOrEmpty(dataGridViewMemoryBank.CurrentCell.Value == null ? null : dataGridViewMemoryBank.CurrentCell.Value.ToString()))
            {
                this.toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }

            if (dataGridViewMemoryBank.CurrentCell.Value.ToString().ToUpper() == "ERROR")
            {
                this.toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Reads one offset of the selected bank on the UI thread. The offset is the current row
        /// index, ContinueReading is false so the read stands alone, and the result goes into both
        /// the model and the grid, or null and "error" on failure.
        /// </summary>
        private void ToolStripMenuItemReadMemoryBankOffset_Click(object sender, EventArgs e)
        {
            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte memoryOffset = (byte)this.dataGridViewMemoryBank.CurrentCell.RowIndex;

            this.DisableControls();

            try
            {
                // Broadcast quiescent mode brackets the read, as in the other read paths; failures
                // of the bracket are ignored.
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute();
            }
            catch
            {
            }

            try
            {
                var memoryBankReadCommand = new ReadMemoryLocation(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, MemoryBank = memoryBank, Offset = memoryOffset, ContinueReading = false };

                memoryBankReadCommand.Execute();

                // The model cache is updated too, so reselecting the bank later shows this value.
                this.ControlDeviceModel.MemoryBanks[memoryBank][memoryOffset] = memoryBankReadCommand.Value;
                this.dataGridViewMemoryBank.Rows[memoryOffset].Cells[2].Value = memoryBankReadCommand.Value;
                this.dataGridViewMemoryBank.Rows[memoryOffset].Cells[3].Value = string.Format("0x{0:X2}", memoryBankReadCommand.Value);
            }
            catch
            {
                this.ControlDeviceModel.MemoryBanks[memoryBank][memoryOffset] = null;
                this.dataGridViewMemoryBank.Rows[memoryOffset].Cells[2].Value = "error";
                this.dataGridViewMemoryBank.Rows[memoryOffset].Cells[3].Value = string.Empty;
            }

            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute();
            }
            catch
            {
            }

            this.EnableControls();
        }

        /// <summary>
        /// Writes the current row's decimal value to the selected bank in three steps:
        /// EnableWriteMemory, the write with NoReply false, then QueryDeviceStatus. Known bus
        /// exceptions get their own messages, and the finally re-enables the UI on every path,
        /// including a failure inside DisableControls or while parsing the cell.
        /// </summary>
        private void ToolStripMenuItemWriteMemoryBankOffset_Click(object sender, EventArgs e)
        {
            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte memoryOffset = (byte)this.dataGridViewMemoryBank.CurrentCell.RowIndex;

            try
            {
                this.DisableControls();

                var enableWriteMemoryCommand = new EnableWriteMemory(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                enableWriteMemoryCommand.CommandExecuted += Model.ControlDevice.OnEnableWriteMemory;
                enableWriteMemoryCommand.Execute();

                // The menu disables Write for empty or "error" cells, and CellEndEdit stores only
                // bytes, so an edited cell holds a byte here.
                var memoryBankWriteCommand = new WriteMemoryLocation(this.TerminalInfo, this.DeviceCommunicationInterface) { MemoryBank = memoryBank, Offset = memoryOffset, Value = byte.Parse(this.dataGridViewMemoryBank.Rows[memoryOffset].Cells[2].Value.ToString()), NoReply = false, ContinueWriting = false };

                memoryBankWriteCommand.CommandExecuted += Model.ControlDevice.OnWriteMemoryLocation;
                memoryBankWriteCommand.Execute();

                // Run only after the write returned without throwing; its result goes to the
                // model's handler, not to the status fields on the Commands tab.
                var queryDeviceStatusCommand = new QueryDeviceStatus(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

                queryDeviceStatusCommand.CommandExecuted += Model.ControlDevice.OnQueryDeviceStatus;
                queryDeviceStatusCommand.Execute();
            }
            catch (TimeoutTerminalResponseException)
            {
                MessageBox.Show(Resources.TimeoutTerminalResponse, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ShortCircuitDetectedException)
            {
                MessageBox.Show(Resources.ShortCircuitDetectedOnTheDALIBus, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (CollisionErrorException)
            {
                MessageBox.Show(Resources.TheProcessImageWasDisabledByDI1OrDI2, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (TimeoutSlaveResponseException)
            {
                // A missing reply from the device to the write is reported as write access not
                // possible.
                MessageBox.Show(Resources.WriteAccessNotPossible, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.EnableControls();
            }
        }

        /// <summary>
        /// Starts a whole-bank read unless one is already running. The grid is cleared first
        /// because the progress handler appends one row per offset and the row index must equal the
        /// offset; the UI stays disabled until RunWorkerCompleted.
        /// </summary>
        private void ButtonReadMemoryBank_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerReadMemoryBank.IsBusy)
                {
                    this.progressBarMemoryBank.Visible = true;
                    this.progressBarMemoryBank.Value = 0;
                    this.dataGridViewMemoryBank.Focus();
                    this.dataGridViewMemoryBank.ClearSelection();
                    this.dataGridViewMemoryBank.Rows.Clear();
                    this.DisableControls();
                    // The worker takes the bank number from the combo box when it starts; the
                    // control is disabled, so the selection cannot change during the read.
                    this.backgroundWorkerReadMemoryBank.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads offset 0 first, whose value becomes the last offset to
        /// read, then continues through the bank as one read sequence, storing each byte in the
        /// model and reporting it as a MemoryBankItem.
        /// </summary>
        private void BackgroundWorkerReadMemoryBank_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte memoryBank = (byte)this.comboBoxMemoryBank.SelectedIndex;
            byte lastMemoryLocation = 0;

            try
            {
                // Applies the UI thread's culture so resource strings used on this thread match
                // the interface language; a failure here is ignored.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }

            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute();
            }
            catch
            {
            }

            var readMemoryLocation = new ReadMemoryLocation(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, MemoryBank = memoryBank };

            // lastMemoryLocation is 0 on entry, so only offset 0 is certain to be read, and the
            // value read there widens the loop; if that read fails, the value stays 0 and the loop
            // ends after one row.
            for (byte memoryOffset = 0; memoryOffset <= lastMemoryLocation; memoryOffset++)
            {
                MemoryBankItem memoryBankItem = new MemoryBankItem { memoryBank = memoryBank, offset = memoryOffset, value = null };

                try
                {
                    readMemoryLocation.Offset = memoryOffset;
                    // Offset 0 starts a new read sequence; every later offset continues it.
                    readMemoryLocation.ContinueReading = (memoryOffset > 0) ? true : false;
                    readMemoryLocation.Execute();

                    memoryBankItem.value = readMemoryLocation.Value;
                    // Failed offsets are cached as null, so a later reselection of the bank shows
                    // them as "error".
                    ControlDeviceModel.MemoryBanks[memoryBankItem.memoryBank][memoryBankItem.offset] = readMemoryLocation.Value;

                    if (memoryOffset == 0)
                        lastMemoryLocation = readMemoryLocation.Value;
                }
                catch
                {
                    memoryBankItem.value = null;
                    ControlDeviceModel.MemoryBanks[memoryBankItem.memoryBank][memoryBankItem.offset] = null;
                }
                finally
                {
                    // The percentage is offset over last offset, so offset 13 of 26 gives
                    // 13*100/26 = 50; with a last offset of 0 it reports 0 instead of dividing by
                    // zero. Being in finally, failed reads still produce a row.
                    if (lastMemoryLocation > 0)
                        worker.ReportProgress(memoryOffset * 100 / lastMemoryLocation, memoryBankItem);
                    else
                        worker.ReportProgress(0, memoryBankItem);
                }

                // This explicit exit is what ends the loop at a last offset of 255: the byte
                // counter would wrap from 255 to 0, and the loop condition would never turn false.
                if (memoryOffset == lastMemoryLocation)
                    break;
            }

            try
            {
                new SetQuiescentMode(this.TerminalInfo, this.DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread for each reported offset: appends the row, scrolls it into view
        /// and moves the progress bar. Reports arrive in offset order, which keeps row index equal
        /// to offset.
        /// </summary>
        private void BackgroundWorkerReadMemoryBank_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is MemoryBankItem))
                return;

            var memoryBankItem = (MemoryBankItem)e.UserState;
            int dataGridViewRow = AddMemoryBankEntryToGridView(memoryBankItem.memoryBank, memoryBankItem.value);

            this.dataGridViewMemoryBank.FirstDisplayedScrollingRowIndex = dataGridViewRow;
            this.progressBarMemoryBank.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Hides the progress bar, re-enables the UI and selects the decimal value of offset 0; an
        /// exception from DoWork arrives as e.Error and is shown by its message only.
        /// </summary>
        private void BackgroundWorkerReadMemoryBank_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBarMemoryBank.Visible = false;
                this.EnableControls();
                // Row 0 exists whenever the worker reported offset 0; if it does not, the
                // exception is caught below and shown.
                this.dataGridViewMemoryBank.CurrentCell = this.dataGridViewMemoryBank.Rows[0].Cells[2];

                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a whole-bank write unless one is already running.
        /// </summary>
        private void ButtonWriteMemoryBank_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.backgroundWorkerWriteMemoryBank.IsBusy)
                {
                    // Commits a cell that is still in edit mode, running CellEndEdit's validation,
                    // before the worker reads the grid.
                    this.dataGridViewMemoryBank.EndEdit();
                    this.DisableControls();
                    this.progressBarMemoryBank.Visible = true;
                    this.progressBarMemoryBank.Value = 0;
                    this.backgroundWorkerWriteMemoryBank.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread. It sends EnableWriteMemory once, then a WriteMemoryLocation for
        /// every row whose decimal cell parses as a byte and whose row is not ReadOnly, and ends
        /// with QueryDeviceStatus. Individual write failures are ignored, while failures of the
        /// first or last command end the work and reach RunWorkerCompleted as e.Error.
        /// </summary>
        private void BackgroundWorkerWriteMemoryBank_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            // The last row index is used as the progress denominator: 27 rows give 26, so offset
            // 13 reports 13*100/26 = 50.
            byte rowCount = (byte)(this.dataGridViewMemoryBank.Rows.Count - 1);
            byte memoryOffset = 0;
            
            try
            {
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }

            // With no rows nothing is sent, not even EnableWriteMemory.
            if (this.dataGridViewMemoryBank.Rows.Count < 1)
                return;

            var enableWriteMemoryCommand = new EnableWriteMemory(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

            enableWriteMemoryCommand.CommandExecuted += Model.ControlDevice.OnEnableWriteMemory;
            enableWriteMemoryCommand.Execute();

            foreach (DataGridViewRow memoryBankRow in this.dataGridViewMemoryBank.Rows)
            {
                byte parsedValue;
                byte? value;

                // The row index is the offset, as kept by every path that fills the grid.
                memoryOffset = (byte)memoryBankRow.Index;

                // Cells showing "error" fail to parse and are skipped, so offsets that could not
                // be read are not written.
                if (byte.TryParse(memoryBankRow.Cells[2].Value.ToString(), out parsedValue))
                    value = parsedValue;
                else
                    value = null;

                var accessRightsResult = memoryBankRow.Tag;
                AccessRights accessRight;

                // Only a ReadOnly tag removes the value; a row without an AccessRights tag is
                // written like a writeable one.
                if (accessRightsResult is AccessRights)
                {
                    accessRight = (AccessRights)accessRightsResult;

                    if (accessRight == AccessRights.ReadOnly)
                        value = null;
                }

                if (value != null)
                {
                    try
                    {
                        // NoReply is true here, while the single-offset write from the context
                        // menu sets it false.
                        var memoryBankWriteCommand = new WriteMemoryLocation(this.TerminalInfo, this.DeviceCommunicationInterface) { MemoryBank = memoryBank, Offset = memoryOffset, Value = value.Value, NoReply = true, ContinueWriting = false };

                        memoryBankWriteCommand.CommandExecuted += Model.ControlDevice.OnWriteMemoryLocation;
                        memoryBankWriteCommand.Execute();
                    }
                    catch
                    {
                    }
                }

                // With a single row, rowCount is 0, so progress is reported as 0 instead of
                // dividing by zero.
                if (rowCount > 0)
                    worker.ReportProgress(memoryOffset * 100 / rowCount);
                else
                    worker.ReportProgress(0);
            }

            var queryDeviceStatusCommand = new QueryDeviceStatus(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short };

            queryDeviceStatusCommand.CommandExecuted += Model.ControlDevice.OnQueryDeviceStatus;
            queryDeviceStatusCommand.Execute();
        }

        private void BackgroundWorkerWriteMemoryBank_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only moves the bar; the write worker reports no user state and adds no rows.
            this.progressBarMemoryBank.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Same cleanup as the read completion, but without moving the current cell.
        /// </summary>
        private void BackgroundWorkerWriteMemoryBank_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBarMemoryBank.Visible = false;
                this.EnableControls();

                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the selected bank on the device; bank 0 and any index above 255 are refused
        /// before anything is sent.
        /// </summary>
        private void ButtonResetMemoryBank_Click(object sender, EventArgs e)
        {
            if (this.comboBoxMemoryBank.SelectedIndex == 0)
                return;

            if (this.comboBoxMemoryBank.SelectedIndex > 255)
                return;

            try
            {
                // The index is known to be 1 to 255 at this point, so the cast to byte keeps it
                // unchanged.
                var resetMemoryBankCommand = new ResetMemoryBank(this.TerminalInfo, this.DeviceCommunicationInterface) { Address = this.ControlDeviceModel.Address, AddressType = DALIAddressType.Short, MemoryBank = (byte)this.comboBoxMemoryBank.SelectedIndex };

                resetMemoryBankCommand.CommandExecuted += Model.ControlDevice.OnResetMemoryBank;
                resetMemoryBankCommand.Execute();

                // The grid is cleared only after a reset that did not throw, and shows the bank
                // again after a new read or a reselection.
                this.dataGridViewMemoryBank.Rows.Clear();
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
        /// Returns the number used in the GTIN search link: a null GTIN stays null, each GTIN
        /// listed in the switch is replaced by its paired value, with several inputs sharing one
        /// target, and any other GTIN is returned unchanged. It only feeds the link target; it
        /// never changes the GTIN shown or stored.
        /// </summary>
        private ulong? MappGTIN(ulong? gtin)
        {
            if (!gtin.HasValue)
                return null;

            // The switch on a ulong? compares against the constant cases; the HasValue check above
            // has already handled null.
            switch (gtin)
            {
                case 4007841010591:
                    return 4007841066529;

                case 4007841011703:
                    return 4007841066598;

                case 4007841010560:
                    return 4007841066475;

                case 4007841033507:
                    return 4007841066475;

                case 4007841033606:
                    return 4007841066499;

                case 4007841033514:
                    return 4007841066505;

                case 4007841033521:
                    return 4007841066505;

                case 4007841033866:
                    return 4007841066536;

                case 4007841033873:
                    return 4007841066536;

                case 4007841033934:
                    return 4007841066581;

                case 4007841055738:
                    return 4007841066574;

                case 4007841033743:
                    return 4007841066550;

                case 4007841033750:
                    return 4007841066550;

                case 4007841010577:
                    return 4007841066482;

                case 4007841010584:
                    return 4007841066512;

                case 4007841033859:
                    return 4007841066512;

                case 4007841010553:
                    return 4007841066567;

                case 4007841011604:
                    return 4007841066543;

                case 4007841033736:
                    return 4007841066543;

                case 4007841057237:
                    return 4007841066239;

                case 4007841057251:
                    return 4007841066239;

                case 4007841057244:
                    return 4007841066307;

                case 4007841057268:
                    return 4007841066307;

                case 4007841057374:
                    return 4007841066246;

                case 4007841057381:
                    return 4007841066314;

                case 4007841057275:
                    return 4007841066253;

                case 4007841057299:
                    return 4007841066253;

                case 4007841057282:
                    return 4007841066321;

                case 4007841057305:
                    return 4007841066321;

                case 4007841057398:
                    return 4007841066260;

                case 4007841057404:
                    return 4007841066338;

                case 4007841057350:
                    return 4007841066277;

                case 4007841057367:
                    return 4007841066345;

                case 4007841057312:
                    return 4007841066284;

                case 4007841057329:
                    return 4007841066284;

                case 4007841057336:
                    return 4007841066352;

                case 4007841057343:
                    return 4007841066352;

                case 4007841057411:
                    return 4007841066291;

                case 4007841057428:
                    return 4007841066291;

                case 4007841057435:
                    return 4007841066369;

                case 4007841057442:
                    return 4007841066369;

                case 4007841057510:
                    return 4007841065034;

                case 4007841057527:
                    return 4007841065034;
            }

            // GTINs without a case fall through to here and are used in the link as they are.
            return gtin;
        }
    }
}
