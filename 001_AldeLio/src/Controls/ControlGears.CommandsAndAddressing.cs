/*
 * Runs DALI commands and random addressing from the UI without blocking it. Each command button
 * builds one command object, pairs it in a CommandSequence with the target list read from the
 * addressing radio buttons and text boxes, and hands it to backgroundWorkerExecuteCommands. That
 * worker retargets the single command at each address in turn, executes it and reports progress;
 * its completed handler re-enables the controls. Random addressing follows the same pattern on
 * backgroundWorkerAddressing, passing its settings as an object array and returning an
 * AddressingInfo whose error code picks the message shown. Clicking a button while its worker is
 * busy requests cancellation instead of starting new work, and DisableControls/EnableControls
 * bracket every run.
 */
using BKDCCOMLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using AldeLio.Model;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    public partial class ControlGears : UserControl
    {
        /// <summary>
        /// Sends RecallMaxLevel to every selected address. The click toggles: while
        /// backgroundWorkerExecuteCommands is busy it only requests cancellation, so one button
        /// both starts and stops a run. A fresh command object is created on each start, so the
        /// CommandExecuted subscription never accumulates across clicks.
        /// </summary>
        private void ButtonRecallMaxLevel_Click(object sender, EventArgs e)
        {
            try
            {
                // IsBusy is the only guard against overlapping runs; RunWorkerAsync throws
                // InvalidOperationException when called on a busy BackgroundWorker.
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    // The command is built without an address. The worker writes Address and
                    // AddressType for each target before every Execute.
                    RecallMaxLevel recallMaxLevel = new RecallMaxLevel(this.TerminalInfo, this.DeviceCommunicationInterface);
                    // Model.ControlGear.OnRecallMaxLevel is a static handler. It is raised by
                    // whatever Execute raises, once per address the worker sends to.
                    recallMaxLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnRecallMaxLevel);
                    // CommandSequence is a struct: both fields are assigned before use, so no
                    // constructor call is needed, and it is boxed when passed to RunWorkerAsync.
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)recallMaxLevel;
                    // A null list means a checked group or short-address field did not parse to
                    // any address. An empty list, where no option is checked, passes this check;
                    // the run then only reports 0 progress.
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // The progress bar is shown and the controls are disabled before the
                        // worker starts. BackgroundWorkerExecuteCommands_RunWorkerCompleted undoes
                        // both when the run ends.
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException messages are shown as plain text. Other exceptions below
                // are shown through ToString, which includes the stack trace.
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same start-or-cancel flow as the max-level button, with RecallMinLevel and the static
        /// OnRecallMinLevel model handler.
        /// </summary>
        private void ButtonRecallMinLevel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    // As with the other commands, the constructor gets only the terminal and
                    // interface; the targets come later from the worker.
                    RecallMinLevel recallMinLevel = new RecallMinLevel(this.TerminalInfo, this.DeviceCommunicationInterface);
                    recallMinLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnRecallMinLevel);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)recallMinLevel;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as the other command buttons, sending Off through the worker to each selected
        /// address and reporting to Model.ControlGear.OnOff.
        /// </summary>
        private void ButtonOff_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    Off off = new Off(this.TerminalInfo, this.DeviceCommunicationInterface);
                    off.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnOff);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)off;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow, sending Up to each target in list order; each address gets its own Execute
        /// call.
        /// </summary>
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    Up up = new Up(this.TerminalInfo, this.DeviceCommunicationInterface);
                    up.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnUp);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)up;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow, sending Down and reporting each execution to Model.ControlGear.OnDown.
        /// </summary>
        private void ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    Down down = new Down(this.TerminalInfo, this.DeviceCommunicationInterface);
                    down.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnDown);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)down;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow for StepUp; the address list is rebuilt from the current UI state on every
        /// click.
        /// </summary>
        private void ButtonStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    StepUp stepUp = new StepUp(this.TerminalInfo, this.DeviceCommunicationInterface);
                    stepUp.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnStepUp);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)stepUp;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow for StepDown, with the same null check for unparseable address text.
        /// </summary>
        private void ButtonStepDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    StepDown stepDown = new StepDown(this.TerminalInfo, this.DeviceCommunicationInterface);
                    stepDown.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnStepDown);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)stepDown;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow for OnAndStepUp, reporting to Model.ControlGear.OnOnAndStepUp.
        /// </summary>
        private void ButtonOnAndStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    OnAndStepUp onAndStepUp = new OnAndStepUp(this.TerminalInfo, this.DeviceCommunicationInterface);
                    onAndStepUp.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnOnAndStepUp);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)onAndStepUp;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow for StepDownAndOff, reporting to Model.ControlGear.OnStepDownAndOff.
        /// </summary>
        private void ButtonStepDownAndOff_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    StepDownAndOff stepDownAndOff = new StepDownAndOff(this.TerminalInfo, this.DeviceCommunicationInterface);
                    stepDownAndOff.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnStepDownAndOff);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)stepDownAndOff;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow for GoToLastActiveLevel, reporting to Model.ControlGear.OnGoToLastActiveLevel.
        /// </summary>
        private void ButtonGoToLastActiveLevel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    GoToLastActiveLevel goToLastActiveLevel = new GoToLastActiveLevel(this.TerminalInfo, this.DeviceCommunicationInterface);
                    goToLastActiveLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnGoToLastActiveLevel);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)goToLastActiveLevel;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same flow as the other buttons, except that the scene number is read from comboBoxScene
        /// before the command is queued.
        /// </summary>
        private void ButtonGoToScene_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.backgroundWorkerExecuteCommands.IsBusy)
                {
                    this.backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    GoToScene goToScene = new GoToScene(this.TerminalInfo, this.DeviceCommunicationInterface);
                    // The scene number is the combo box SelectedIndex, so the combo items must be
                    // listed in scene order from 0. With nothing selected, the index -1 becomes
                    // 255 in C#'s default unchecked conversion.
                    goToScene.Scene = (byte)this.comboBoxScene.SelectedIndex;
                    goToScene.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnGoToScene);
                    CommandSequence commandSequence;
                    commandSequence.command = (ICommand)goToScene;
                    commandSequence.addressList = this.CreateDeviceAddressList();
                    if (commandSequence.addressList == null)
                    {
                        MessageBox.Show(Resources.InputFieldContainsInvalidCharacter, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        this.progressBar.Visible = true;
                        this.DisableControls();
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It retargets the one command in the CommandSequence at each
        /// address in order and executes it, so targets are served strictly one after another. The
        /// command object itself becomes e.Result, which lets RunWorkerCompleted branch on its
        /// type. An exception from Execute ends the loop, leaves later addresses unsent and reaches
        /// the completed handler as e.Error.
        /// </summary>
        private void BackgroundWorkerExecuteCommands_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            // Any other argument yields a null result and sends nothing.
            if (!(e.Argument is CommandSequence))
            {
                e.Result = null;
            }
            else
            {
                try
                {
                    // Copies the control's CurrentCultureInfo onto this worker thread so that
                    // localized text produced during the run follows it. A failure is swallowed
                    // and the thread keeps its existing UI culture.
                    Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
                }
                catch
                {
                }
                int num = 0;
                // Resets the bar to 0 before the first address. ReportProgress throws unless
                // WorkerReportsProgress is enabled on this worker.
                backgroundWorker.ReportProgress(0);
                CommandSequence argument = (CommandSequence)e.Argument;
                foreach (IDeviceAddress address in argument.addressList)
                {
                    // Progress is reported before each Execute, as the share of targets started.
                    // With 3 addresses the values are 33, 66 and 100 by integer division, so the
                    // bar reads 100 while the last command is still running. The division only
                    // happens inside the loop, so an empty list never divides by zero.
                    backgroundWorker.ReportProgress(++num * 100 / argument.addressList.Count);
                    // A command that does not implement IDeviceAddress is never executed, although
                    // progress still advances for each address.
                    if (argument.command is IDeviceAddress)
                    {
                        (argument.command as IDeviceAddress).Address = address.Address;
                        (argument.command as IDeviceAddress).AddressType = address.AddressType;
                        argument.command.Execute();
                    }
                }
                // The same command object is returned even when the list was empty.
                e.Result = argument.command;
            }
        }

        /// <summary>
        /// Raised on the UI thread, so the bar can be set directly. DoWork only reports values from
        /// 0 to 100.
        /// </summary>
        private void BackgroundWorkerExecuteCommands_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Restores the UI first, so the controls come back whether the run failed, succeeded or
        /// needs no follow-up. e.Error is checked before e.Result, because reading Result after a
        /// failed run throws.
        /// </summary>
        private void BackgroundWorkerExecuteCommands_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBar.Visible = false;
                this.EnableControls();
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Only a SetShortAddress result raises AddressChanged, carrying byte.MaxValue
                    // (255) in both arguments; every other command ends here without further
                    // action.
                    if (!(e.Result is SetShortAddress))
                        return;
                    this.OnAddressChanged(new AddressChangedEventArgs((byte)byte.MaxValue, (byte)byte.MaxValue));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Turns the addressing selection into the list of targets. Broadcast and unaddressed each
        /// add one entry with only AddressType set; the group and short options parse their text
        /// box and add one entry per number. The four checks are independent, so entries from every
        /// checked option are appended in this order. Returns null as soon as a checked group or
        /// short field parses to null or to nothing, which callers treat as invalid input.
        /// </summary>
        private List<IDeviceAddress> CreateDeviceAddressList()
        {
            List<IDeviceAddress> deviceAddressList = new List<IDeviceAddress>();
            if (this.radioButtonBroadcast.Checked)
            {
                DeviceAddress deviceAddress = new DeviceAddress();
                deviceAddress.AddressType = DALIAddressType.Broadcast;
                deviceAddressList.Add((IDeviceAddress)deviceAddress);
            }
            if (this.radioButtonUnaddressed.Checked)
            {
                DeviceAddress deviceAddress = new DeviceAddress();
                deviceAddress.AddressType = DALIAddressType.BroadcastUnaddr;
                deviceAddressList.Add((IDeviceAddress)deviceAddress);
            }
            if (this.radioButtonGroupAddresses.Checked)
            {
                // 15 and 63 are the highest group and short address numbers in DALI, which has 16
                // groups and 64 short addresses.
                List<byte> addressList = Helper.CreateAddressList(this.textBoxGroupAddresses.Text, (byte)15);
                // An empty parse is rejected the same way as an unparseable one, so a blank field
                // shows the input error instead of starting a run that sends nothing.
                if (addressList == null || addressList.Count == 0)
                    return null;
                // Each number becomes its own Group entry. For example, two groups mean two
                // Execute calls, one per group.
                addressList.ForEach(addr =>
                {
                    DeviceAddress deviceAddress = new DeviceAddress();
                    deviceAddress.AddressType = DALIAddressType.Group;
                    deviceAddress.Address = addr;
                    deviceAddressList.Add((IDeviceAddress)deviceAddress);
                });
            }
            if (this.radioButtonShortAddresses.Checked)
            {
                // Short addresses are parsed the same way, up to 63.
                List<byte> addressList = Helper.CreateAddressList(this.textBoxShortAddresses.Text, (byte)63);
                if (addressList == null || addressList.Count == 0)
                    return null;
                // Each parsed number becomes a Short entry in parse order, which is the order in
                // which the worker sends to them.
                addressList.ForEach(addr =>
                {
                    DeviceAddress deviceAddress = new DeviceAddress();
                    deviceAddress.AddressType = DALIAddressType.Short;
                    deviceAddress.Address = addr;
                    deviceAddressList.Add((IDeviceAddress)deviceAddress);
                });
            }
            return deviceAddressList;
        }

        /// <summary>
        /// Rebuilds the change-address grid each time the tab at index 1 is selected, so it shows
        /// the current Line.Instance list; selecting any other tab does nothing.
        /// </summary>
        private void TabControlAddressing_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControlAddressing.SelectedIndex != 1)
                return;
            this.BuildDataGridViewChangeAddress();
        }

        /// <summary>
        /// Starts random addressing with the start address and options chosen on the addressing
        /// tab.
        /// </summary>
        private void ButtonStartRandomAddressing_Click(object sender, EventArgs e)
        {
            try
            {
                // A click during addressing asks the worker to stop. The completed handler
                // re-enables the controls once the worker has finished.
                if (this.backgroundWorkerAddressing.IsBusy)
                {
                    this.backgroundWorkerAddressing.CancelAsync();
                }
                else
                {
                    // The label and bar are reset. MarqueeAnimationSpeed 1 animates a
                    // marquee-style bar, because no percentage is reported while addressing runs.
                    this.labelProgressAddressing.Text = Resources.AddressingControlGears;
                    this.progressBarAddressing.Visible = true;
                    this.progressBarAddressing.Value = 0;
                    this.progressBarAddressing.MarqueeAnimationSpeed = 1;
                    this.DisableControls();
                    // The settings travel as an object array whose order and element types must
                    // match the casts in BackgroundWorkerAddressing_DoWork: a boxed byte start
                    // address, then the optical-feedback flag, then the new-installation flag. The
                    // byte cast matters because unboxing a boxed int to byte throws. An unselected
                    // combo box (-1) arrives as 255.
                    this.backgroundWorkerAddressing.RunWorkerAsync(new object[] { (byte)this.comboBoxStartWithAddress.SelectedIndex, this.checkBoxOpticalFeedback.Checked, this.checkBoxCompleteNewInstallation.Checked });
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException text is shown as is; other exceptions show their full
                // ToString.
                MessageBox.Show(ex.Message, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs the whole addressing procedure synchronously on the worker thread and packs its
        /// ErrorCode and AddressedDevices into an AddressingInfo result. An exception from Execute
        /// surfaces as e.Error in the completed handler.
        /// </summary>
        private void BackgroundWorkerAddressing_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Same culture copy as in the command worker, with failures ignored.
                Thread.CurrentThread.CurrentUICulture = this.CurrentCultureInfo;
            }
            catch
            {
            }
            RandomAddressing randomAddressing = new RandomAddressing(this.TerminalInfo, this.DeviceCommunicationInterface);
            object[] settings = (object[])e.Argument;
            randomAddressing.StartWithShortAddress = (byte)settings[0];
            randomAddressing.OpticalFeedback = (bool)settings[1];
            randomAddressing.CompleteNewInstallation = (bool)settings[2];
            // The frame type is fixed to DALI16Bit for this run; no UI setting changes it.
            randomAddressing.DataFrameType = DALIDataFrameType.DALI16Bit;
            randomAddressing.Execute();
            // AddressingInfo is a struct filled field by field and boxed into e.Result.
            AddressingInfo addressingInfo;
            addressingInfo.errorCode = randomAddressing.ErrorCode;
            addressingInfo.addressedDevices = randomAddressing.AddressedDevices;
            e.Result = addressingInfo;
        }

        /// <summary>
        /// Restores the UI and then reports the outcome. dialogResult starts as No, so worker
        /// errors, failure codes and a zero device count never raise DeviceAddressingFinished; only
        /// a Yes answer to one of the scan questions does.
        /// </summary>
        private void BackgroundWorkerAddressing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.EnableControls();
                this.labelProgressAddressing.Text = string.Empty;
                this.progressBarAddressing.MarqueeAnimationSpeed = 0;
                this.progressBarAddressing.Visible = false;
                DialogResult dialogResult = DialogResult.No;
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // errorCode 0 means success. Each other listed code has its own resource
                    // message, and any unlisted code gets the generic one. e.Result is read only
                    // here, after e.Error is known to be null.
                    switch (((AddressingInfo)e.Result).errorCode)
                    {
                        case 0:
                            // On success the message depends on the count. Exactly 1 uses the
                            // singular text and more than 1 the plural, both with a Yes/No scan
                            // question. 0 or any lower value only shows an OK box, for example "0"
                            // followed by the plural text.
                            if (((AddressingInfo)e.Result).addressedDevices == 1)
                            {
                                dialogResult = MessageBox.Show(string.Format("{0} {1}", ((AddressingInfo)e.Result).addressedDevices, Resources.AddressedDevice) + Environment.NewLine + Resources.ScanAddressedDevice, Resources.Addressing, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                break;
                            }
                            if (((AddressingInfo)e.Result).addressedDevices > 1)
                            {
                                dialogResult = MessageBox.Show(string.Format("{0} {1}", ((AddressingInfo)e.Result).addressedDevices, Resources.AddressedDevices) + Environment.NewLine + Resources.ScanAddressedDevices, Resources.Addressing, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                break;
                            }
                            MessageBox.Show(string.Format("{0} {1}", ((AddressingInfo)e.Result).addressedDevices, Resources.AddressedDevices), Resources.Addressing, MessageBoxButtons.OK, MessageBoxIcon.Question);
                            break;
                        case 220:
                            MessageBox.Show(Resources.ShortCircuitOnTheBus, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case 224:
                            MessageBox.Show(Resources.NoFreeShortAddressAvailable, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case 240:
                            MessageBox.Show(Resources.MultipleDevicesWithTheSameLongAddress, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case 254:
                            MessageBox.Show(Resources.ProgrammingShortAddressFailedThreeTimes, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        default:
                            MessageBox.Show(Resources.UnknownErrorOccurredWhileAddressing, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                    }
                }
                // The only way to get Yes here is from the two scan questions above.
                if (dialogResult == DialogResult.Yes)
                    this.OnDeviceAddressingFinished(new EventArgs());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refills the grid with one row per control gear in address order, with both cells set to
        /// the gear's current address as text. The rows are cleared first, so repeated tab switches
        /// do not duplicate them.
        /// </summary>
        private void BuildDataGridViewChangeAddress()
        {
            this.dataGridViewChangeAddress.Rows.Clear();
            // Sorts the shared Line.Instance.ControlGears list in place, so the ascending address
            // order persists for every other user of that list. List.Sort is not stable, so gears
            // with equal addresses may change places.
            Line.Instance.ControlGears.Sort((d1, d2) => d1.Address.CompareTo(d2.Address));
            foreach (Model.ControlGear controlGear in Line.Instance.ControlGears)
                this.dataGridViewChangeAddress.Rows.Add(new object[2]
                {
                    controlGear.Address.ToString(),
                    controlGear.Address.ToString()
                });
        }
    }
}
