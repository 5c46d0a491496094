/*
 * Drives three DALI workflows of the ControlGears control. Optical feedback lights a chosen gear.
 * Re-addressing works from a two-column grid of current and new short address. Group membership is
 * read or written for a grid of 64 rows by 16 group columns. Long jobs run on BackgroundWorker
 * instances: DoWork sends commands through TerminalInfo and DeviceCommunicationInterface,
 * ProgressChanged receives per-item data on the UI thread, and RunWorkerCompleted restores the UI.
 * Address changes and group reads wrap their bus traffic in broadcast quiescent mode on and off.
 * Grid edit handlers store a cell's value in its Tag when editing starts, so a rejected entry can
 * be put back when editing ends.
 */
namespace AldeLio.Controls
{
    using AldeLio.Commands.Part102;
    using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
    using AldeLio.Model;
    using AldeLio.Terminal;
    using AldeLio.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ControlGears : UserControl
    {
        /// <summary>
        /// Makes one gear stand out: a broadcast command goes to all gear first, then a
        /// short-address command goes to the gear at address. Mode 1 broadcasts RecallMinLevel,
        /// then sends RecallMaxLevel to the gear. Mode 2 broadcasts Off, then sends RecallMaxLevel.
        /// Mode 3 broadcasts Off, then sends RecallMinLevel. Any other index sends nothing. A null,
        /// non-numeric or above-63 address is ignored. For example, "12" in mode 2 broadcasts Off
        /// and then sends RecallMaxLevel to A12.
        /// </summary>
        private void SetOpticalFeedbackControlGear(object address)
        {
            if (address == null) {
                return;
            }

            if (byte.TryParse(address.ToString(), out byte tempAddress)) {
                if (tempAddress >= 0 && tempAddress <= 63) {
                    try {
                        Off off = new Off(TerminalInfo, DeviceCommunicationInterface);
                        // Each command's CommandExecuted event is wired to the matching
                        // Model.ControlGear handler before anything executes, so those handlers
                        // run for every command sent here.
                        off.CommandExecuted += Model.ControlGear.OnOff;

                        RecallMinLevel recallMinLevel = new RecallMinLevel(TerminalInfo, DeviceCommunicationInterface);
                        recallMinLevel.CommandExecuted += Model.ControlGear.OnRecallMinLevel;

                        RecallMaxLevel recallMaxLevel = new RecallMaxLevel(TerminalInfo, DeviceCommunicationInterface);
                        recallMaxLevel.CommandExecuted += Model.ControlGear.OnRecallMaxLevel;

                        switch (comboBoxOpticalSelectionFeedback.SelectedIndex) {
                            // The broadcast has to go out before the short-address command; in the
                            // other order the broadcast would also reset the chosen gear's level
                            // and hide it.
                            case 1:
                                recallMinLevel.AddressType = DALIAddressType.Broadcast;
                                recallMinLevel.Execute();

                                recallMaxLevel.Address = tempAddress;
                                recallMaxLevel.AddressType = DALIAddressType.Short;
                                recallMaxLevel.Execute();
                            break;

                            // RecallMaxLevel
                            case 2:
                                off.AddressType = DALIAddressType.Broadcast;
                                off.Execute();

                                recallMaxLevel.Address = tempAddress;
                                recallMaxLevel.AddressType = DALIAddressType.Short;
                                recallMaxLevel.Execute();
                                break;

                            // RecallMinLevel
                            case 3:
                                off.AddressType = DALIAddressType.Broadcast;
                                off.Execute();

                                recallMinLevel.Address = tempAddress;
                                recallMinLevel.AddressType = DALIAddressType.Short;
                                recallMinLevel.Execute();
                                break;
                        }
                    }
                    catch (System.ApplicationException appException) {
                        // An ApplicationException shows only its message; any other exception
                        // shows its full ToString text.
                        MessageBox.Show(appException.Message, Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception exception) {
                        MessageBox.Show(exception.ToString(), Resources.ErrorAddressing, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Sends optical feedback for the gear in the row being entered, unless feedback is
        /// switched off (index 0). Column 0 of that row holds the gear's current short address.
        /// </summary>
        private void DataGridViewChangeAddress_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (comboBoxOpticalSelectionFeedback.SelectedIndex == 0) {
                return;
            }

            if (dataGridViewChangeAddress.CurrentCell == null) {
                return;
            }

            if (dataGridViewChangeAddress.CurrentCell.RowIndex < 0) {
                return;
            }

            // During RowEnter the CurrentCell still belongs to the previously current row, so an
            // equal index means the same row was re-entered and no command is sent.
            if (e.RowIndex == dataGridViewChangeAddress.CurrentCell.RowIndex) {
                return;
            }

            SetOpticalFeedbackControlGear(dataGridViewChangeAddress.Rows[e.RowIndex].Cells[0].Value);
        }

        /// <summary>
        /// Only column 1, the new address, may be edited; edits to any other column are cancelled.
        /// The cell's present value goes into its Tag so CellEndEdit can restore it.
        /// </summary>
        private void DataGridViewChangeAddress_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView)) {
                return;
            }

            if (e.ColumnIndex != 1) {
                e.Cancel = true;
                return;
            }

            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        /// <summary>
        /// Accepts a new address of 0–63, or 255, which ChangeShortAddress and the completion
        /// handler treat as deleting the address. A value of 64–254, a non-number or an emptied
        /// cell shows the error tooltip and puts back the value saved in Tag. For example, 70 is
        /// reverted and 255 is kept. Rows with nothing in column 0 are not checked.
        /// </summary>
        private void DataGridViewChangeAddress_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView)) {
                return;
            }

            if (e.ColumnIndex != 1) {
                return;
            }

            if ((sender as DataGridView).CurrentCell == null) {
                return;
            }

            if ((sender as DataGridView).Rows[e.RowIndex].Cells[0].Value == null) {
                return;
            }

            if (((sender as DataGridView).Rows[e.RowIndex].Cells[1].Value != null) &&
                (byte.TryParse((sender as DataGridView).Rows[e.RowIndex].Cells[1].Value.ToString(), out byte newShortAddress))) {
                if ((newShortAddress > 63) && (newShortAddress < 255)) {
                    ShowGridErrorToolTip(dataGridViewChangeAddress, Resources.InputError0_63_255, e.ColumnIndex, e.RowIndex);
                    dataGridViewChangeAddress.CurrentCell.Value = dataGridViewChangeAddress.CurrentCell.Tag;
                }
            }
            else {
                ShowGridErrorToolTip(dataGridViewChangeAddress, Resources.InputError0_63_255, e.ColumnIndex, e.RowIndex);
                dataGridViewChangeAddress.CurrentCell.Value = dataGridViewChangeAddress.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Builds the job list from the grid and starts the background re-addressing. EndEdit
        /// commits any edit in progress first, so the loops below read the typed value instead of
        /// the old one.
        /// </summary>
        private void ButtonStartChangeAddresses_Click(object sender, EventArgs e)
        {
            List<byte> shortAddressList = new List<byte>();

            dataGridViewChangeAddress.EndEdit();

            // Collects every target address in 0–63 for the duplicate check. 255 is left out, so
            // several gear can be deleted in one run.
            foreach (DataGridViewRow row in dataGridViewChangeAddress.Rows) {
                if ((row.Cells[1] != null) && (row.Cells[1].Value != null) &&
                    (byte.TryParse(row.Cells[1].Value.ToString(), out byte shortAddress))) {
                    if ((shortAddress >= 0) && shortAddress <= 63) {
                        shortAddressList.Add(shortAddress);
                    }
                }
            }

            // Any target address entered twice aborts the whole run with a warning that names it.
            // For example, two rows set to 7 give "(A7)" and nothing is sent to the bus.
            for (int i = 0; i <= 63; i++) {
                if (shortAddressList.FindAll(x => x == i).Count > 1) {
                    MessageBox.Show(string.Format("{0} (A{1}).", Resources.AddressEnteredSeveralTimes, i), Resources.InputError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            List<ChangeAddressListItem> changeAddressList = new List<ChangeAddressListItem>();

            // A row becomes a job only if both cells parse, the old address is 0–63, the new
            // address is 0–63 or 255, and the two differ. Unchanged or blank rows are skipped, so
            // a grid without changes returns below without starting anything.
            foreach (DataGridViewRow row in dataGridViewChangeAddress.Rows) {
                if ((row.Cells[0] != null) && (row.Cells[1] != null) && (row.Cells[0].Value != null) && (row.Cells[1].Value != null) &&
                    (byte.TryParse(row.Cells[0].Value.ToString(), out byte oldAddress)) && (byte.TryParse(row.Cells[1].Value.ToString(), out byte newShortAddress)) &&
                    ((((newShortAddress >= 0) && (newShortAddress <= 63)) || (newShortAddress == 255)) && ((oldAddress >= 0) && (oldAddress <= 63) && (newShortAddress != oldAddress)))) {
                    changeAddressList.Add(new ChangeAddressListItem { OldShortAddress = oldAddress, NewShortAddress = newShortAddress });
                }
            }

            if (changeAddressList.Count == 0) {
                return;
            }

            try {
                // A click while the worker is still running does nothing. The job list travels to
                // DoWork as the worker argument.
                if (!backgroundWorkerChangeAddresses.IsBusy) {
                    labelProgressChangeAddresses.Text = string.Format("{0}...", Resources.ChangingAddresses);
                    progressBarChangeAddresses.Visible = true;
                    progressBarChangeAddresses.Value = 0;

                    DisableControls();

                    backgroundWorkerChangeAddresses.RunWorkerAsync(changeAddressList);
                }
            }
            catch (System.ApplicationException appException) {
                MessageBox.Show(appException.Message, Resources.ErrorChangeAddress, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.ToString(), Resources.ErrorChangeAddress, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Re-addresses gear in a fixed order. Quiescent mode goes on, then Initialise and
        /// Randomise run. Each job's random address is read by its old short address, Terminate
        /// ends that phase, and each new address is programmed with up to three tries. The first
        /// job whose three tries all fail stops the run, and its old address becomes e.Result; a
        /// null result means all jobs succeeded. An exception outside the retry loop is held until
        /// quiescent mode is off, then rethrown, and the worker passes it to RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        private void BackgroundWorkerChangeAddresses_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!(e.Argument is List<ChangeAddressListItem>)) {
                return;
            }

            List<ChangeAddressListItem> changeAddressList = e.Argument as List<ChangeAddressListItem>;

            if (changeAddressList == null) {
                return;
            }

            if (changeAddressList.Count == 0) {
                return;
            }

            BackgroundWorker worker = sender as BackgroundWorker;

            try {
                // Gives the worker thread the control's UI culture, so text built here matches the
                // interface. A failure to set it is ignored.
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch { }

            // Declared outside the try because code after it reads them: exitLoops and
            // shortAddress decide e.Result, and addressingError is rethrown at the end.
            int retryCount = 0;
            bool exitLoops = false;
            byte shortAddress = 0;
            Exception addressingError = null;

            try {
                // stop ballasts
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = true;
                setQuiescentMode.Execute();

                // 1. Read OldShortAddress -> SearchAddress (24Bits) of given Control Gears
                Initialise initialise = new Initialise(TerminalInfo, DeviceCommunicationInterface);
                // Parameter 0x00 here, unlike the per-address parameter that ChangeShortAddress
                // builds for each attempt.
                initialise.Parameter = 0x00;
                initialise.Execute();

                Randomise randomise = new Randomise(TerminalInfo, DeviceCommunicationInterface);
                randomise.Execute();

                // Every random address is read while all gear still have their old short
                // addresses. ChangeShortAddress can then pick out each gear by search address,
                // even after earlier jobs have moved other gear.
                changeAddressList.ForEach(item => {
                        QueryRandomAddress queryRandomAddress = new QueryRandomAddress(TerminalInfo, DeviceCommunicationInterface);
                        queryRandomAddress.AddressType = DALIAddressType.Short;
                        queryRandomAddress.Address = (byte)item.OldShortAddress;
                        queryRandomAddress.Execute();
                        item.RandomAddress = queryRandomAddress.RandomAddress;
                    }
                );

                // stop 32 Bit address test and matching mode right now
                Terminate terminate = new Terminate(TerminalInfo, DeviceCommunicationInterface);
                // Ends this first phase before the job loop. Each ChangeShortAddress call begins
                // its own Initialise and ends with its own Terminate.
                terminate.Execute();

                // cycle through the list...
                byte count = 0;

                foreach (var item in changeAddressList) {
                    // Each job gets three attempts, and a false result or an exception each cost
                    // one. Fail, fail, succeed leaves exitLoops false and moves on to the next
                    // job. Three failures bring retryCount to 0 with exitLoops true.
                    retryCount = 3;
                    exitLoops = false;

                    // The first report carries the old address as a byte, so the label shows which
                    // gear is being changed. The percentage uses the 1-based job number: job 2 of
                    // 4 gives 50. The report after a success carries the job itself so
                    // ProgressChanged can update the model.
                    worker.ReportProgress(++count * 100 / changeAddressList.Count, item.OldShortAddress);

                    do {
                        try {
                            // Records the job in progress, so a run that stops can say which old
                            // address it stopped at.
                            shortAddress = (byte)item.OldShortAddress;

                            if (ChangeShortAddress(item)) {
                                // stop
                                retryCount = 0;
                                exitLoops = false;
                                break;
                            }
                            else {
                                retryCount--;
                                exitLoops = true;
                            }
                        }
                        catch {
                            retryCount--;
                            exitLoops = true;
                        }
                    }
                    while (retryCount > 0);

                    // A job that used up its attempts ends the run; later jobs are not tried.
                    if (exitLoops) {
                        break;
                    }

                    worker.ReportProgress(count * 100 / changeAddressList.Count, item);
                }
            }
            catch (Exception ex) {
                addressingError = ex;
            }

            // percentage 100 done to clear in Application
            worker.ReportProgress(100);

            // Quiescent mode is switched off whatever happened above. Errors while doing so are
            // ignored, so they cannot replace addressingError.
            try {
                // wakeup ballasts (without quiscent mode
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = false;
                setQuiescentMode.Execute();
            }
            catch {
            }

            // Rethrown only after the wake-up above, so gear is not left in quiescent mode when
            // addressing fails.
            if (addressingError != null) {
                throw addressingError;
            }

            // A byte result tells RunWorkerCompleted which job failed; null tells it to apply all
            // pending changes to the model.
            if (exitLoops) {
                e.Result = shortAddress;
            }
            else {
                e.Result = null;
            }
        }

        /// <summary>
        /// Programs one job's new short address and reports whether it took effect. Initialise
        /// targets the gear by its old short address, SetSearchAddress selects it by the random
        /// address read earlier, and ProgramShortAddress writes the new value. A new address of 255
        /// counts as success without a check; any other value is confirmed with VerifyShortAddress.
        /// Terminate runs in finally so the addressing state ends even on an exception, which goes
        /// on to the retry loop in DoWork.
        /// </summary>
        private bool ChangeShortAddress(ChangeAddressListItem changeAddressListItem)
        {
            bool isChanged = false;

            try {
                // By broadcast initialise addressing mode
                Initialise initialise = new Initialise(TerminalInfo, DeviceCommunicationInterface);
                // Packs the old address as 0AAAAAA1. Old address 5 gives (5<<1|1)&0x7F = 0x0B, and
                // 63 gives 0x7F. An out-of-range old address would give 0xFF, but the job list
                // only holds 0–63.
                initialise.Parameter = (changeAddressListItem.OldShortAddress >= 0 && changeAddressListItem.OldShortAddress <= 63) ? (byte)((changeAddressListItem.OldShortAddress << 1 | 0x01) & 0x7F) : (byte)0xFF;
                initialise.Execute();

                SetSearchAddress setSearchAddress = new SetSearchAddress(TerminalInfo, DeviceCommunicationInterface);
                setSearchAddress.SearchAddress = changeAddressListItem.RandomAddress;
                setSearchAddress.Execute();

                ProgramShortAddress programShortAddress = new ProgramShortAddress(TerminalInfo, DeviceCommunicationInterface);
                programShortAddress.ShortAddress = (byte)changeAddressListItem.NewShortAddress;
                programShortAddress.Execute();

                // for deleted short address:
                if (changeAddressListItem.NewShortAddress == 255) {
                    isChanged = true;
                }
                else {
                    VerifyShortAddress verifyShortAddress = new VerifyShortAddress(TerminalInfo, DeviceCommunicationInterface);
                    verifyShortAddress.ShortAddress = (byte)changeAddressListItem.NewShortAddress;
                    verifyShortAddress.Execute();
                    isChanged = verifyShortAddress.Answer;
                };
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // stop 32 Bit address test and matching modeequal
                Terminate terminate = new Terminate(TerminalInfo, DeviceCommunicationInterface);
                terminate.Execute();
            }

            return isChanged;
        }

        /// <summary>
        /// Runs on the UI thread. A byte state shows the address being changed in the label. A
        /// ChangeAddressListItem state stores NewShortAddress on each model gear whose Address
        /// equals the job's old address. The bar follows the percentage in all cases, including the
        /// final 100 with no state.
        /// </summary>
        private void BackgroundWorkerChangeAddresses_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is null)) {
                if (e.UserState is byte) {
                    labelProgressChangeAddresses.Text = string.Format("{0}: A{1}", Resources.ChangingAddress, (byte)e.UserState);
                }
                else if (e.UserState is ChangeAddressListItem) {
                    // set result in model
                    Line.Instance.ControlGears.FindAll(a => a.Address == (e.UserState as ChangeAddressListItem).OldShortAddress). ForEach(cg => {
                        cg.NewAddress = (e.UserState as ChangeAddressListItem).NewShortAddress;
                    });
                }
            }

            progressBarChangeAddresses.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Unlocks the UI and then reports the outcome. e.Error shows the command error, and a
        /// non-null byte result names the old address of the failed job. Only a run that fully
        /// succeeded applies the pending NewAddress values, removes gear marked 255, rebuilds the
        /// grid and raises OnAddressChanged with 255, 255.
        /// </summary>
        private void BackgroundWorkerChangeAddresses_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try {
                EnableControls();

                labelProgressChangeAddresses.Text = string.Empty;
                progressBarChangeAddresses.Visible = false;

                if (e.Error != null) {
                    MessageBox.Show(e.Error.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (e.Result != null) {
                    MessageBox.Show(string.Format("{0} (A{1}).", Resources.ErrorChangeAddress, (byte)e.Result), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    // delete removed short addresses
                    List<Model.ControlGear> deletedControlGears = new List<Model.ControlGear>();

                    // A NewAddress of 0–63 becomes the real Address and is reset to -1, which
                    // means no change pending. A NewAddress of 255 puts the gear on the removal
                    // list.
                    Line.Instance.ControlGears.ForEach(cg => {
                        if ((cg.NewAddress >= 0) && (cg.NewAddress <= 63)) {
                            cg.Address = (byte)cg.NewAddress;
                            cg.NewAddress = -1;
                        }

                        if (cg.NewAddress == 255) {
                            deletedControlGears.Add(cg);
                        }
                    });

                    // Removal waits until ForEach has finished, because removing items inside it
                    // would change the list while it is being enumerated.
                    foreach (var item in deletedControlGears) {
                        Line.Instance.ControlGears.Remove(item);
                    }

                    BuildDataGridViewChangeAddress();
                    OnAddressChanged(new AddressChangedEventArgs(255, 255));
                }
            }
            catch (Exception exception) {
                MessageBox.Show(exception.ToString(), Resources.ErrorChangeAddress, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Locks the other tabs, both grids and their buttons for a group job, but leaves the
        /// groups tab itself enabled. Raises the long-process event with true. Callers then
        /// re-enable the one button that serves as Cancel.
        /// </summary>
        private void DisableControlsGroups()
        {
            tabPageCommands.Enabled = false;
            tabPageAddressing.Enabled = false;
            tabPageScenes.Enabled = false;

            dataGridViewGroups.Enabled = false;
            buttonWriteGroups.Enabled = false;
            buttonReadGroups.Enabled = false;

            dataGridViewScenes.Enabled = false;
            buttonWriteScenes.Enabled = false;
            buttonReadScenes.Enabled = false;

            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Reverses DisableControlsGroups and raises the long-process event with false.
        /// </summary>
        private void EnableControlsGroups()
        {
            tabPageCommands.Enabled = true;
            tabPageAddressing.Enabled = true;
            tabPageScenes.Enabled = true;

            dataGridViewGroups.Enabled = true;
            buttonWriteGroups.Enabled = true;
            buttonReadGroups.Enabled = true;

            dataGridViewScenes.Enabled = true;
            buttonWriteScenes.Enabled = true;
            buttonReadScenes.Enabled = true;

            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Shows a whole 16-bit group mask in row shortAddress: bit n sets column n to "1" or "0".
        /// For example, 0x0005 gives "1" in groups 0 and 2 and "0" elsewhere. Null or error fills
        /// the row with "-". value must box a ushort exactly, because unboxing to any other type
        /// throws; that exception, like a bad row index, is swallowed and the row stays unchanged.
        /// </summary>
        private void DisplayGroup(int shortAddress, object value, bool error = false)
        {
            try {
                if (!((value is null) || error)) {
                    ushort groupsTemp = (ushort)value;

                    for (byte group = 0; group <= 15; group++) {
                        dataGridViewGroups.Rows[shortAddress].Cells[group].Value = (((groupsTemp & (0x01 << group)) > 0) ? "1" : "0");
                    }
                }
                else {
                    for (byte group = 0; group <= 15; group++) {
                        dataGridViewGroups.Rows[shortAddress].Cells[group].Value = "-";
                    }
                }
            }
            catch {

            }
        }

        /// <summary>
        /// Single-cell form of DisplayGroup: value must box a bool, and null or error writes "-".
        /// </summary>
        private void DisplayGroup(int shortAddress, int group, object value, bool error = false)
        {
            try {
                if (!((value is null) || error)) {
                    dataGridViewGroups.Rows[shortAddress].Cells[group].Value = (((bool)value) ? "1" : "0");
                }
                else {
                    dataGridViewGroups.Rows[shortAddress].Cells[group].Value = "-";
                }
            }
            catch {

            }
        }

        /// <summary>
        /// The same button starts a write or, while the worker runs, asks it to cancel. Once the
        /// address dialog is confirmed, pending grid edits are committed so the worker reads them.
        /// The button is relabelled Cancel and kept enabled while everything else is locked.
        /// </summary>
        private void ButtonWriteGroups_Click(object sender, EventArgs e)
        {
            try {
                if (backgroundWorkerWriteGroups.IsBusy) {
                    backgroundWorkerWriteGroups.CancelAsync();
                }
                else {
                    AddressFilterDialog addressFilterDialog = new AddressFilterDialog();

                    if (addressFilterDialog.ShowDialog(this) == DialogResult.OK) {
                        AddressRanger addressRanger = new AddressRanger();
                        addressRanger.Addresses = AddressFilterDialog.Addresses;

                        dataGridViewGroups.EndEdit();

                        progressBarGroups.Visible = true;
                        progressBarGroups.Value = 0;

                        buttonWriteGroups.Text = Resources.Cancel;

                        DisableControlsGroups();
                        buttonWriteGroups.Enabled = true;

                        backgroundWorkerWriteGroups.RunWorkerAsync(addressRanger);
                    }
                }
            }
            catch (System.ApplicationException appException) {
                MessageBox.Show(appException.Message, Resources.ErrorWhileWritingGroups, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.ToString(), Resources.ErrorWhileWritingGroups, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Works like the write button, as start or cancel. Every chosen row is set to "-" first,
        /// so rows not yet read, or whose read fails, show no stale values.
        /// </summary>
        private void ButtonReadGroups_Click(object sender, EventArgs e)
        {
            try {
                if (backgroundWorkerReadGroups.IsBusy) {
                    backgroundWorkerReadGroups.CancelAsync();
                }
                else {
                    AddressFilterDialog addressFilterDialog = new AddressFilterDialog();

                    if (addressFilterDialog.ShowDialog(this) == DialogResult.OK) {
                        AddressRanger addressRanger = new AddressRanger();
                        addressRanger.Addresses = AddressFilterDialog.Addresses;

                        progressBarGroups.Visible = true;
                        progressBarGroups.Value = 0;

                        buttonReadGroups.Text = Resources.Cancel;

                        DisableControlsGroups();
                        buttonReadGroups.Enabled = true;

                        foreach (byte shortAddress in addressRanger.Addresses) {
                            for (byte group = 0; group <= 15; group++) {
                                DisplayGroup(shortAddress, null, true);
                            }
                        }

                        backgroundWorkerReadGroups.RunWorkerAsync(addressRanger);
                    }
                }
            }
            catch (System.ApplicationException appException) {
                MessageBox.Show(appException.Message, Resources.ErrorWhileReadingGroups, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception) {
                MessageBox.Show(exception.ToString(), Resources.ErrorWhileReadingGroups, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only group columns 0–15 are checked. "0" or "1" is normalized through DisplayGroup.
        /// Anything else, including an emptied cell, shows the tooltip and restores the Tag value
        /// saved when editing started.
        /// </summary>
        private void DataGridViewGroups_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView)) {
                return;
            }

            if ((e.ColumnIndex < 0) || e.ColumnIndex > 15) {
                return;
            }

            if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out byte newValue)) {
                if (newValue == 0 || newValue == 1) {
                    DisplayGroup(e.RowIndex, e.ColumnIndex, newValue == 1, false);
                }
                else {
                    ShowGridErrorToolTip(dataGridViewGroups, Resources.InputError0_1, e.ColumnIndex, e.RowIndex);
                    dataGridViewGroups.CurrentCell.Value = dataGridViewGroups.CurrentCell.Tag;
                }
            }
            else {
                ShowGridErrorToolTip(dataGridViewGroups, Resources.InputError0_1, e.ColumnIndex, e.RowIndex);
                dataGridViewGroups.CurrentCell.Value = dataGridViewGroups.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Saves the cell value for restoring after a rejected edit, and cancels edits outside
        /// group columns 0–15.
        /// </summary>
        private void DataGridViewGroups_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;

            if (!(sender is DataGridView)) {
                return;
            }

            if ((e.ColumnIndex < 0) || e.ColumnIndex > 15) {
                e.Cancel = true;
                return;
            }

            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        /// <summary>
        /// Makes the clicked cell current on mouse down with any button, so the CurrentCell the
        /// edit handlers use is the cell under the pointer. Header clicks, which have a negative
        /// index, are skipped.
        /// </summary>
        private void DataGridViewGroups_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView)) {
                return;
            }

            if ((e.ColumnIndex < 0) || (e.RowIndex < 0)) {
                return;
            }

            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }
        /// <summary>
        /// Writes group membership for each chosen address from its grid row. A cell that parses to
        /// non-zero sends AddToGroup for that group, and zero sends RemoveFromGroup. One instance
        /// of each command is reused, with its address changed per row. Cells that do not parse,
        /// such as "-", throw inside the try, and nothing is sent for them. Cancellation is checked
        /// before each address and each group; a break from the inner loop reaches the outer check,
        /// which returns.
        /// </summary>
        private void BackgroundWorkerWriteGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            AddressRanger addressRanger = e.Argument as AddressRanger;

            try {
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch { }

            AddToGroup addToGroup = new AddToGroup(TerminalInfo, DeviceCommunicationInterface);
            addToGroup.AddressType = DALIAddressType.Short;
            addToGroup.CommandExecuted += Model.ControlGear.OnAddToGroup;

            RemoveFromGroup removeFromGroup = new RemoveFromGroup(TerminalInfo, DeviceCommunicationInterface);
            removeFromGroup.AddressType = DALIAddressType.Short;
            removeFromGroup.CommandExecuted += Model.ControlGear.OnRemoveFromGroup;

            // A null or empty address list sends no commands.
            if (addressRanger.Addresses?.Count > 0) {
                foreach (byte shortAddress in addressRanger.Addresses) {
                    if (worker.CancellationPending) {
                        return;
                    }

                    addToGroup.Address = shortAddress;
                    removeFromGroup.Address = shortAddress;

                    for (int group = 0; group <= 15; group++) {
                        if (worker.CancellationPending) {
                            break;
                        }

                        GroupItem groupItem = new GroupItem();
                        groupItem.shortAddress = shortAddress;
                        groupItem.error = false;
                        // Progress counts cells across 64 × 16. Address 0, group 0 gives 0, and
                        // address 63, group 15 gives (63·16+15)·100/1023 = 100. It is reported
                        // before the command is sent, so the label names the address being
                        // written.
                        worker.ReportProgress((shortAddress * 16 + group) * 100 / 1023, groupItem);

                        try {
                            if (byte.Parse(dataGridViewGroups.Rows[shortAddress].Cells[group].Value.ToString())!=0) {
                                addToGroup.Group = (byte)group;
                                addToGroup.Execute();
                            }
                            else {
                                removeFromGroup.Group = (byte)group;
                                removeFromGroup.Execute();
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Ignores other states and addresses above 63. An exception from updating the label or bar
        /// is ignored.
        /// </summary>
        private void BackgroundWorkerWriteGroups_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is GroupItem)) {
                return;
            }

            GroupItem groupItem = (GroupItem)e.UserState;

            if (groupItem.shortAddress > 63) {
                return;
            }

            try {
                labelProgressGroups.Text = string.Format("{0}: A{1}", Resources.WritingGroupAssigningToDALIControlGear, groupItem.shortAddress);
                progressBarGroups.Value = e.ProgressPercentage;
            }
            catch { }
        }

        /// <summary>
        /// Runs after completion or cancellation: clears the progress display, restores the button
        /// text and unlocks the controls.
        /// </summary>
        private void BackgroundWorkerWriteGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelProgressGroups.Text = string.Empty;
            progressBarGroups.Visible = false;

            buttonWriteGroups.Text = Resources.WriteGroups;

            EnableControlsGroups();
        }


        /// <summary>
        /// Reads the group mask of each chosen address between a broadcast quiescent-mode on and
        /// off; failures at either end are ignored. Each address is reported from finally, so
        /// ProgressChanged gets either its mask or error=true. Cancelling breaks out of the loop
        /// instead of returning, so quiescent mode is still switched off.
        /// </summary>
        private void BackgroundWorkerReadGroups_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            AddressRanger addressRanger = e.Argument as AddressRanger;

            try {
                Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch { }
            
            // stop ballasts
            try {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = true;
                setQuiescentMode.Execute();
            }
            catch { }

            QueryGroups queryGroups = new QueryGroups(TerminalInfo, DeviceCommunicationInterface);
            queryGroups.AddressType = DALIAddressType.Short;
            queryGroups.CommandExecuted += Model.ControlGear.OnQueryGroups;

            if (addressRanger.Addresses?.Count > 0) {
                foreach (byte shortAddress in addressRanger.Addresses) {
                    if (worker.CancellationPending) {
                        break;
                    }

                    GroupItem groupItem = new GroupItem();
                    groupItem.shortAddress = shortAddress;
                    groupItem.error = false;

                    try {
                        queryGroups.Address = shortAddress;
                        queryGroups.Execute();
                        groupItem.value = queryGroups.Groups;
                    }
                    catch {
                        groupItem.error = true;
                    }
                    finally {
                        // The percentage is the address over 63: A21 gives 33 and A63 gives 100.
                        // It depends on the address, not on how many addresses were chosen.
                        worker.ReportProgress((shortAddress * 100 / 63), groupItem);
                    }
                }
            }

            // wakeup ballasts (without quiscent mode
            try {
                SetQuiescentMode setQuiescentMode = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface);
                setQuiescentMode.AddressType = DALIAddressType.Broadcast;
                setQuiescentMode.QuiescentMode = false;
                setQuiescentMode.Execute();
            }
            catch { }
        }

        /// <summary>
        /// Shows each reported mask, or "-" on error, in its row and updates the label and bar.
        /// Addresses above 63 have no row and are skipped.
        /// </summary>
        private void BackgroundWorkerReadGroups_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is GroupItem)) {
                return;
            }

            GroupItem groupItem = (GroupItem)e.UserState;
                
            if (groupItem.shortAddress > 63) {
                return;
            }

            try {
                DisplayGroup(groupItem.shortAddress, groupItem.value, groupItem.error);
                labelProgressGroups.Text = string.Format("{0}: A{1}", Resources.ReadingGroupAssigningFromDALIControlGear, groupItem.shortAddress);
                progressBarGroups.Value = e.ProgressPercentage;
            }
            catch { }
        }

        private void BackgroundWorkerReadGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelProgressGroups.Text = string.Empty;
            progressBarGroups.Visible = false;

            buttonReadGroups.Text = Resources.ReadGroups;

            EnableControlsGroups();
        }


        /// <summary>
        /// Scene counterpart of DisableControlsGroups: locks the commands, addressing and groups
        /// tabs but leaves the scenes tab enabled, then raises the long-process event with true.
        /// </summary>
        private void DisableControlsScenes()
        {
            tabPageCommands.Enabled = false;
            tabPageAddressing.Enabled = false;
            tabPageGroups.Enabled = false;

            dataGridViewGroups.Enabled = false;
            buttonWriteGroups.Enabled = false;
            buttonReadGroups.Enabled = false;

            dataGridViewScenes.Enabled = false;
            buttonWriteScenes.Enabled = false;
            buttonReadScenes.Enabled = false;

            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        /// <summary>
        /// Reverses DisableControlsScenes and raises the long-process event with false.
        /// </summary>
        private void EnableControlsScenes()
        {
            tabPageCommands.Enabled = true;
            tabPageAddressing.Enabled = true;
            tabPageGroups.Enabled = true;

            dataGridViewGroups.Enabled = true;
            buttonWriteGroups.Enabled = true;
            buttonReadGroups.Enabled = true;

            dataGridViewScenes.Enabled = true;
            buttonWriteScenes.Enabled = true;
            buttonReadScenes.Enabled = true;

            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Writes one scene cell. value must box a byte exactly; any other type throws on unboxing,
        /// and the catch leaves the cell unchanged. Null or error shows "-".
        /// </summary>
        private void DisplayScene(int shortAddress, int scene, object value, bool error = false)
        {
            try {
                if (!((value is null) || error)) {
                    byte sceneTemp = (byte)value;
                    dataGridViewScenes.Rows[shortAddress].Cells[scene].Value = sceneTemp;
                }
                else {
                    dataGridViewScenes.Rows[shortAddress].Cells[scene].Value = "-";
                }
            }
            catch {

            }
        }
    }
}
