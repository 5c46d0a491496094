/*
 * Lets the user address a terminal's control devices in two ways, each run on a BackgroundWorker
 * while the control is disabled. Random addressing hands a configured RandomAddressing command to
 * a worker and turns its error code into a message when it completes. Changing addresses validates
 * the edited grid rows and hands the changed ones to a second worker. That worker puts the devices
 * into quiescent mode, gives all of them new random addresses, reads each device's random address
 * by its old short address, and then programs the new short addresses one at a time. Progress
 * reports mark each finished device in the shared Line.Instance model, and the completion handler
 * applies those marks, drops deleted devices, sorts the list and rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AldeLio.Commands;
using AldeLio.Commands.Part103;
using AldeLio.Model;
using AldeLio.Properties;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for the control devices of a terminal: random addressing by the terminal with
    /// 24-bit frames, and change or delete of short addresses with the part 103 commands.
    /// </summary>
    public partial class ControlDevices : UserControl
    {
        internal ControlDevices(BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            // Must run first: InitializeLanguage and the grid build use the designer's controls.
            InitializeComponent();

            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            // The workers take over the UI culture, so their messages use the selected language.
            CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            // Also selects index 0 in the start-address box, which random addressing reads as the
            // start short address.
            InitializeLanguage();
            // The grid starts from the model's current devices, with both cells of each row
            // holding the device's address.
            BuildDataGridViewChangeAddress();
        }

        /// <summary>
        /// Raised with true when the controls are disabled for a worker run, and with false when
        /// they are enabled again.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Raised after every change-address run, including failed ones, once the model and the
        /// grid have been updated.
        /// </summary>
        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        /// <summary>
        /// Raised only after random addressing succeeded and the user chose to scan the devices.
        /// </summary>
        public event EventHandler DeviceAddressingFinished;

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Captured on the UI thread in the constructor; both DoWork handlers apply it to their
        /// pool threads.
        /// </summary>
        private CultureInfo CurrentCultureInfo { get; }

        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e) => LongProcessChanged?.Invoke(this, e);

        protected virtual void OnAddressChanged(AddressChangedEventArgs e) => AddressChanged?.Invoke(this, e);

        protected virtual void OnDeviceAddressingFinished(EventArgs e) => DeviceAddressingFinished?.Invoke(this, e);

        private void InitializeLanguage()
        {
            groupBoxRandomAddressing.Text = Resources.RandomAddressing;
            checkBoxCompleteNewInstallation.Text = Resources.CompleteNewInstallation;
            labelStartWithAddress.Text = Resources.StartWithAddress;
            comboBoxStartWithAddress.SelectedIndex = 0;
            buttonStartRandomAddressing.Text = Resources.Start;
            groupBoxChangeAddresses.Text = Resources.ChangeAddresses;
            dataGridViewChangeAddress.Columns[0].HeaderText = Resources.Address;
            dataGridViewChangeAddress.Columns[1].HeaderText = Resources.NewAddress;
            buttonStartChangeAddresses.Text = Resources.Start;
            labelProgress.Text = string.Empty;
            progressBar.Visible = false;
        }

        private void DisableControls()
        {
            // Disabling the UserControl disables all its child controls. It also raises
            // EnabledChanged, whose handler does nothing while the control is disabled.
            this.Enabled = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        private void EnableControls()
        {
            // Enabling raises ControlDevices_EnabledChanged, which may rebuild the grid if the
            // model no longer matches it.
            this.Enabled = true;
            labelProgress.Text = string.Empty;
            progressBar.Visible = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        #region Random addressing
        private void ButtonStartRandomAddressing_Click(object sender, EventArgs e)
        {
            labelProgress.Text = Resources.AddressingControlDevices;
            // Marquee style, because this worker does not report progress.
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = true;
            DisableControls();

            // The terminal addresses the control devices when the frame type is 24 bit.
            backgroundWorkerAddressing.RunWorkerAsync(new RandomAddressing(TerminalInfo, DeviceCommunicationInterface)
            {
                DataFrameType = DALIDataFrameType.DALI24Bit,
                StartWithShortAddress = (byte)comboBoxStartWithAddress.SelectedIndex,
                CompleteNewInstallation = checkBoxCompleteNewInstallation.Checked
            });
        }

        private void BackgroundWorkerAddressing_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            ((RandomAddressing)e.Argument).Execute();
            // Hands the same command object back, so the completion handler can read the ErrorCode
            // and AddressedDevices that Execute set. An exception from Execute reaches the
            // completion handler as e.Error instead.
            e.Result = e.Argument;
        }

        /// <summary>
        /// After a successful run the user is asked whether to scan the devices; yes raises
        /// DeviceAddressingFinished.
        /// </summary>
        private void BackgroundWorkerAddressing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs first, so the controls are usable again on every path, including the early
            // return on error.
            EnableControls();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RandomAddressing randomAddressing = (RandomAddressing)e.Result;
            // A zero error code means success; the known codes map to their messages, and any
            // other code gets the generic message.
            if (randomAddressing.ErrorCode != 0)
            {
                string error = randomAddressing.ErrorCode switch
                {
                    220 => Resources.ShortCircuitOnTheBus,
                    224 => Resources.NoFreeShortAddressAvailable,
                    240 => Resources.MultipleDevicesWithTheSameLongAddress,
                    254 => Resources.ProgrammingShortAddressFailedThreeTimes,
                    _ => Resources.UnknownErrorOccurredWhileAddressing,
                };
                MessageBox.Show(error, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (MessageBox.Show(string.Format("{0} {1}", randomAddressing.AddressedDevices, randomAddressing.AddressedDevices == 1 ? Resources.AddressedDevice : Resources.AddressedDevices) + Environment.NewLine + Resources.ScanAddressedDevices,
                Resources.Addressing, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OnDeviceAddressingFinished(EventArgs.Empty);
            }
        }
        #endregion Random addressing

        #region Change addresses
        /// <summary>
        /// One row per control device of the model: column 0 its address, column 1 the new address
        /// (255 deletes it).
        /// </summary>
        private void BuildDataGridViewChangeAddress()
        {
            // Clearing first keeps the grid from holding rows twice. Because the new address
            // starts equal to the old one, rows the user leaves alone are skipped when the run
            // starts.
            dataGridViewChangeAddress.Rows.Clear();
            foreach (Model.ControlDevice controlDevice in Line.Instance.ControlDevices)
            {
                dataGridViewChangeAddress.Rows.Add(controlDevice.Address.ToString(), controlDevice.Address.ToString());
            }
        }

        /// <summary>
        /// ConfigKL6821 enables the view again after a scan, which may have changed the model; the
        /// grid is built again only then, so edits survive other changes of Enabled.
        /// </summary>
        private void ControlDevices_EnabledChanged(object sender, EventArgs e)
        {
            // Compares addresses in order. Example: model 1, 2, 5 against grid 1, 2, 5 keeps the
            // grid and its edits; if a scan added device 7, the sequences differ and the grid is
            // rebuilt, which drops any pending edits.
            if (Enabled && !Line.Instance.ControlDevices.Select(cd => cd.Address.ToString()).SequenceEqual(dataGridViewChangeAddress.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value)))
            {
                BuildDataGridViewChangeAddress();
            }
        }

        private void DataGridViewChangeAddress_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only column 1 can be edited, since column 0 is read-only.
            DataGridViewRow row = dataGridViewChangeAddress.Rows[e.RowIndex];

            // Anything but 0..63 or 255 goes back to the device's address.
            if (!byte.TryParse(row.Cells[1].Value?.ToString(), out byte newShortAddress) || (newShortAddress > 63 && newShortAddress < 255))
            {
                MessageBox.Show(Resources.InputError0_63_255, Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                row.Cells[1].Value = row.Cells[0].Value;
            }
        }

        private void ButtonStartChangeAddresses_Click(object sender, EventArgs e)
        {
            List<ChangeAddressListItem> changeAddressList = new List<ChangeAddressListItem>();
            HashSet<byte> newShortAddresses = new HashSet<byte>();

            // Commits a cell that is still being edited, so the loop reads the value the user
            // typed.
            dataGridViewChangeAddress.EndEdit();

            foreach (DataGridViewRow row in dataGridViewChangeAddress.Rows)
            {
                // Both cells hold strings, either from BuildDataGridViewChangeAddress or values
                // that CellEndEdit accepted.
                byte oldShortAddress = byte.Parse(row.Cells[0].Value.ToString());
                byte newShortAddress = byte.Parse(row.Cells[1].Value.ToString());

                // Each address 0..63 may be held by one device only after the change.
                if (newShortAddress <= 63 && !newShortAddresses.Add(newShortAddress))
                {
                    MessageBox.Show(string.Format("{0} (A{1}).", Resources.AddressEnteredSeveralTimes, newShortAddress), Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (newShortAddress != oldShortAddress)
                {
                    changeAddressList.Add(new ChangeAddressListItem { OldShortAddress = oldShortAddress, NewShortAddress = newShortAddress });
                }
            }

            // With no changes, no worker starts and no event is raised.
            if (changeAddressList.Count == 0)
            {
                return;
            }

            // Asks only when a deletion is pending; the second button, No, is the default.
            if (changeAddressList.Exists(item => item.NewShortAddress == 255)
                && MessageBox.Show(this, Resources.DeleteShortAddressesControlDeviceReally, Resources.DeleteShortAddresses, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            labelProgress.Text = string.Format("{0}...", Resources.ChangingAddresses);
            // Blocks style, because this worker reports a percentage.
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = 0;
            progressBar.Visible = true;
            DisableControls();

            backgroundWorkerChangeAddresses.RunWorkerAsync(changeAddressList);
        }

        /// <summary>
        /// Reads the random address of each device by its old short address, then selects it by that
        /// random address and programs the new one, up to three times. Result: null, or the old address
        /// of the device that failed.
        /// </summary>
        private void BackgroundWorkerChangeAddresses_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            List<ChangeAddressListItem> changeAddressList = (List<ChangeAddressListItem>)e.Argument;

            Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;

            // The control devices send no events while they are addressed.
            new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute();

            // The finally block turns quiescent mode off after an exception and after the early
            // return on a failed device.
            try
            {
                // New random addresses for all devices, so each one can be selected alone.
                new Initialise(TerminalInfo, DeviceCommunicationInterface) { Parameter = 0xFF }.Execute();
                new Randomise(TerminalInfo, DeviceCommunicationInterface).Execute();

                // All random addresses are read before any short address changes, so each old
                // short address still names its original device when it is queried.
                foreach (ChangeAddressListItem item in changeAddressList)
                {
                    QueryRandomAddress queryRandomAddress = new QueryRandomAddress(TerminalInfo, DeviceCommunicationInterface) { Address = item.OldShortAddress };
                    queryRandomAddress.Execute();
                    item.RandomAddress = queryRandomAddress.RandomAddress;
                }

                // Ends the broadcast initialisation. Each ChangeShortAddress call then opens and
                // ends its own.
                new Terminate(TerminalInfo, DeviceCommunicationInterface).Execute();

                for (int i = 0; i < changeAddressList.Count; i++)
                {
                    // Example with 3 items: the percentages before and after the items are 0, 33,
                    // 66 and 100, because of integer division.
                    worker.ReportProgress(i * 100 / changeAddressList.Count, changeAddressList[i].OldShortAddress);

                    // ChangeShortAddress is tried at most three times (the counter goes 3 to 2 to
                    // 1 to 0). An exception is not retried and ends the run with e.Error.
                    int retryCount = 3;
                    while (!ChangeShortAddress(changeAddressList[i]))
                    {
                        if (--retryCount == 0)
                        {
                            // The Result is the failed device's old address. Items before it have
                            // already been reported and keep their new addresses.
                            e.Result = changeAddressList[i].OldShortAddress;
                            return;
                        }
                    }

                    // The item is reported only after its change succeeded; ProgressChanged then
                    // marks it in the model.
                    worker.ReportProgress((i + 1) * 100 / changeAddressList.Count, changeAddressList[i]);
                }
            }
            finally
            {
                new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute();
            }
        }

        /// <summary>
        /// Returns true for a deletion, or otherwise the answer of VerifyShortAddress for the new
        /// address. The finally block sends Terminate even when a command throws, so the next
        /// attempt starts fresh.
        /// </summary>
        private bool ChangeShortAddress(ChangeAddressListItem changeAddressListItem)
        {
            try
            {
                // Only the device that still has the old short address takes part.
                new Initialise(TerminalInfo, DeviceCommunicationInterface) { Parameter = changeAddressListItem.OldShortAddress }.Execute();
                // The random address, not the short address, picks the one device that
                // ProgramShortAddress changes.
                new SetSearchAddress(TerminalInfo, DeviceCommunicationInterface) { SearchAddress = changeAddressListItem.RandomAddress }.Execute();
                new ProgramShortAddress(TerminalInfo, DeviceCommunicationInterface) { ShortAddress = changeAddressListItem.NewShortAddress }.Execute();

                // A deleted address cannot be verified.
                if (changeAddressListItem.NewShortAddress == 255)
                {
                    return true;
                }

                VerifyShortAddress verifyShortAddress = new VerifyShortAddress(TerminalInfo, DeviceCommunicationInterface) { ShortAddress = changeAddressListItem.NewShortAddress };
                verifyShortAddress.Execute();
                return verifyShortAddress.Answer;
            }
            finally
            {
                new Terminate(TerminalInfo, DeviceCommunicationInterface).Execute();
            }
        }

        /// <summary>
        /// A byte state names the device being changed; a ChangeAddressListItem state marks its new
        /// address in the model, which takes it when the run is completed.
        /// </summary>
        private void BackgroundWorkerChangeAddresses_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is byte shortAddress)
            {
                labelProgress.Text = string.Format("{0}: A{1}", Resources.ChangingAddress, shortAddress);
            }
            else if (e.UserState is ChangeAddressListItem item)
            {
                // Matches on the old Address, because the model keeps its addresses until the run
                // completes. Example: item 3 to 10 sets NewAddress 10 on the device at address 3.
                Line.Instance.ControlDevices.FindAll(cd => cd.Address == item.OldShortAddress).ForEach(cd => cd.NewAddress = item.NewShortAddress);
            }

            progressBar.Value = e.ProgressPercentage;
        }

        private void BackgroundWorkerChangeAddresses_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs before the model is updated, so the EnabledChanged check still sees the old
            // addresses and does not rebuild the grid.
            EnableControls();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (e.Result != null)
            {
                // The Result is the boxed old short address set by DoWork.
                MessageBox.Show(string.Format("{0} (A{1}).", Resources.ErrorChangeAddress, e.Result), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The addresses changed so far go into the model; devices with a deleted address leave it.
            foreach (Model.ControlDevice controlDevice in Line.Instance.ControlDevices.FindAll(cd => cd.NewAddress != -1))
            {
                // NewAddress is -1 when no change is pending. Otherwise it holds the accepted
                // value, 0 to 63 or 255, so the cast keeps the value.
                controlDevice.Address = (byte)controlDevice.NewAddress;
                // The device's instances take its new address as well.
                controlDevice.Instances.ForEach(instance => instance.DeviceAddress = controlDevice.Address);
                controlDevice.NewAddress = -1;
            }

            Line.Instance.ControlDevices.RemoveAll(cd => cd.Address == 255);
            // Sorting by address puts the grid in the same order that
            // ControlDevices_EnabledChanged compares against.
            Line.Instance.ControlDevices.Sort((cd1, cd2) => cd1.Address.CompareTo(cd2.Address));

            BuildDataGridViewChangeAddress();
            OnAddressChanged(new AddressChangedEventArgs());
        }
        #endregion Change addresses
    }
}
