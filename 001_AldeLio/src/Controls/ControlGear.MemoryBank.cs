/*
 * Handles the memory bank tab of the control gear view: editing byte values in a grid, reading or
 * writing one offset from a context menu, reading or writing a whole bank on background workers,
 * and resetting a bank. Reads send a broadcast quiescent-mode start, then short-addressed
 * ReadMemoryLocation commands, then a quiescent-mode stop. Writes send EnableWriteMemory, then
 * WriteMemoryLocation, then QueryStatus. Read values go both into ControlGearModel.MemoryBanks and
 * into the grid, with column 2 holding the decimal value and column 3 its hex form. The handlers
 * call DisableControls before bus traffic and EnableControls afterwards; the workers re-enable
 * controls in their RunWorkerCompleted handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AldeLio.Commands;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        /// <summary>
        /// Validates an edit to the value column. Text that parses as a byte is stored back as a
        /// byte, and its hex form goes into column 3; for example "200" becomes 200 and "0xC8".
        /// Other text triggers an error tooltip, and the cell is set to whatever object its Tag
        /// holds.
        /// </summary>
        private void DataGridViewMemoryBank_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView)) return;

            // Only column 2 is edited as a value; column 3 is derived from it here.
            if (e.ColumnIndex != 2) return;

            byte value;
            // byte.TryParse accepts only 0 to 255, so "256", "-1", "abc" or a null cell value all
            // fall through to the error branch.
            if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out value))
            {
                // Storing the parsed byte rather than the typed text normalises input, so "007"
                // becomes 7.
                dataGridViewMemoryBank.Rows[e.RowIndex].Cells[2].Value = value;
                dataGridViewMemoryBank.Rows[e.RowIndex].Cells[3].Value = string.Format("0x{0:X2}", value);
            }
            else
            {
                ShowGridErrorToolTip(dataGridViewMemoryBank, Properties.Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                dataGridViewMemoryBank.CurrentCell.Value = dataGridViewMemoryBank.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Enables both menu items, then turns Write off in four cases: the row's Tag is not an
        /// AccessRights, the row is ReadOnly, the current cell is empty, or the cell shows "error".
        /// Read stays enabled whenever a row is current.
        /// </summary>
        private void ContextMenuStripMemoryBankOffset_Opening(object sender, CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip)) return;
            // The menu also sits on the grid itself (see the designer), so it can open while the grid has no rows.
            if (dataGridViewMemoryBank.CurrentRow == null) { e.Cancel = true; return; }

            ContextMenuStrip csmal = (ContextMenuStrip)sender;
            // Item texts are reset from resources on every opening.
            csmal.Items[0].Text = Properties.Resources.ReadValue;
            csmal.Items[1].Text = Properties.Resources.WriteValue;

            toolStripMenuItemReadMemoryBankOffset.Enabled = true;
            csmal.Items[0].Enabled = true;

            toolStripMenuItemWriteMemoryBankOffset.Enabled = true;
            csmal.Items[1].Enabled = true;

            ControlGear.AccessRights accessRights;

            object tag = dataGridViewMemoryBank.CurrentRow.Tag;

            // A row without an AccessRights tag is treated as not writable, in the same way as a
            // ReadOnly row.
            if (tag is ControlGear.AccessRights)
            {
                accessRights = (ControlGear.AccessRights)tag;

                if (accessRights == AccessRights.ReadOnly)
                {
                    toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                    csmal.Items[1].Enabled = false;
                    return;
                }
            }
            else
            {
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                csmal.Items[1].Enabled = false;
                return;
            }

            // These checks look at the current cell, which is whichever column was selected, not
            // necessarily column 2.
            if (string.IsNullOrEmpty(dataGridViewMemoryBank.CurrentCell.Value?.ToString()))
            {
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                csmal.Items[1].Enabled = false;
                return;
            }

            // "error" is the text the single-offset read puts in column 2 after a failed read. The
            // ToUpper comparison matches it in any letter case.
            if (dataGridViewMemoryBank.CurrentCell.Value.ToString().ToUpper() == "ERROR")
            {
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                csmal.Items[1].Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Re-reads the selected row from the device. The row index is used as the memory offset,
        /// which relies on row i holding offset i. Each bus step catches its own exceptions, so a
        /// failed command does not stop the later steps from running.
        /// </summary>
        private void ToolStripMenuItemReadMemoryBankOffset_Click(object sender, EventArgs e)
        {
            // The bank number is the combo box index, so the list entries must be ordered by bank
            // number.
            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte offset = (byte)dataGridViewMemoryBank.CurrentCell.RowIndex;

            DisableControls();

            try
            {
                // Part103 - Start quiescent mode (bc)
                new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                }.Execute();
            }
            catch { }

            // A successful read updates the model and both grid columns. A failed read sets the
            // model entry to null and writes "error" to column 2, which then blocks Write in the
            // context menu.
            try
            {
                // Part102 - Read memory location
                Commands.Part102.ReadMemoryLocation rml = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short,
                    MemoryBank = memoryBank,
                    Offset = offset,
                    ContinueReading = false
                };
                rml.Execute();

                ControlGearModel.MemoryBanks[memoryBank][offset] = rml.Value;

                dataGridViewMemoryBank.Rows[offset].Cells[2].Value = rml.Value;
                dataGridViewMemoryBank.Rows[offset].Cells[3].Value = string.Format("0x{0:X2}", rml.Value);
            }
            catch
            {
                ControlGearModel.MemoryBanks[memoryBank][offset] = null;

                dataGridViewMemoryBank.Rows[offset].Cells[2].Value = "error";
                dataGridViewMemoryBank.Rows[offset].Cells[3].Value = string.Empty;
            }

            try
            {
                // Part103 - Stop quiescent mode (bc)
                new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                }.Execute();
            }
            catch { }

            EnableControls();
        }

        /// <summary>
        /// Writes the current row's value to the device. The order is EnableWriteMemory, then
        /// WriteMemoryLocation, then QueryStatus, with each command reporting to its
        /// Model.ControlGear handler through CommandExecuted. Any exception stops the sequence at
        /// that point and is shown in a message box, and the finally block re-enables controls in
        /// every case.
        /// </summary>
        private void ToolStripMenuItemWriteMemoryBankOffset_Click(object sender, EventArgs e)
        {
            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte offset = (byte)dataGridViewMemoryBank.CurrentCell.RowIndex;

            try
            {
                DisableControls();

                // Part102 - Enable write memory for the corresponding device.
                Commands.Part102.EnableWriteMemory ewm = new Commands.Part102.EnableWriteMemory(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                ewm.CommandExecuted += Model.ControlGear.OnEnableWriteMemory;
                ewm.Execute();

                // Part102 - Write memory location
                Commands.Part102.WriteMemoryLocation wml = new Commands.Part102.WriteMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                {
                    MemoryBank = memoryBank,
                    Offset = offset,
                    Value = byte.Parse(dataGridViewMemoryBank.Rows[offset].Cells[2].Value.ToString()),
                    NoReply = false,
                    ContinueWriting = false
                };
                wml.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                wml.Execute();

                // Part102 - Query status
                Commands.Part102.QueryStatus qs = new Commands.Part102.QueryStatus(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                qs.CommandExecuted += Model.ControlGear.OnQueryStatus;
                qs.Execute();
            }
            catch (TimeoutTerminalResponseException)
            {
                MessageBox.Show(Properties.Resources.TimeoutTerminalResponse,
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ShortCircuitDetectedException)
            {
                MessageBox.Show(Properties.Resources.ShortCircuitDetectedOnTheDALIBus,
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (CollisionErrorException)
            {
                MessageBox.Show(Properties.Resources.TheProcessImageWasDisabledByDI1OrDI2,
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (TimeoutSlaveResponseException)
            {
                MessageBox.Show(Properties.Resources.WriteAccessNotPossible,
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ApplicationException aex)
            {
                MessageBox.Show(aex.Message,
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    Properties.Resources.ErrorWhileExecutingDALICommand,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                EnableControls();
            }
        }

        /// <summary>
        /// Starts a whole-bank read unless the worker is already running; clicks made during a read
        /// are ignored.
        /// </summary>
        private void ButtonReadMemoryBank_Click(object sender, EventArgs e)
        {
            try
            {
                if (!backgroundWorkerReadMemoryBank.IsBusy)
                {
                    // Prepare progress bar
                    progressBarMemoryBank.Visible = true;
                    progressBarMemoryBank.Value = 0;

                    dataGridViewMemoryBank.Focus();
                    dataGridViewMemoryBank.ClearSelection();
                    // The rows are cleared because ProgressChanged appends one row per offset.
                    // Without this, new rows would follow the old ones and row index would no
                    // longer equal offset.
                    dataGridViewMemoryBank.Rows.Clear();

                    // Disable all relevant controls
                    DisableControls();

                    // Start asynchronous read operation
                    backgroundWorkerReadMemoryBank.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads offset 0 first and takes its value as the last offset to read, then reads offsets
        /// 1 through that value. For example, if offset 0 returns 5, the loop reads offsets 0 to 5,
        /// six reads in total. If the offset 0 read fails, mbLastOffset stays 0 and only that
        /// single item is reported.
        /// </summary>
        private void BackgroundWorkerReadMemoryBank_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte mbLastOffset = 0, offset = 0;

            try
            {
                // Gives the worker thread the selected UI culture, so resource strings produced on
                // it use the same language as the UI.
                System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch { }

            // Quiescent mode is started before the read and stopped after it, both by broadcast,
            // and failures in either step are ignored.
            try
            {
                // Part103 - Start quiescent mode (bc)
                new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                }.Execute();
            }
            catch { }

            // Part102 - Read memory location
            Commands.Part102.ReadMemoryLocation rml = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
            {
                Address = ControlGearModel.Address,
                AddressType = DALIAddressType.Short,
                MemoryBank = memoryBank
            };

            do
            {
                MemoryBankItem mbItem = new MemoryBankItem() { memoryBank = memoryBank, offset = offset };

                #region Read Memory Bank
                try
                {
                    rml.Offset = offset;
                    // ContinueReading is false only for the first read, at offset 0, and true for
                    // every later offset.
                    rml.ContinueReading = offset != 0;
                    rml.Execute();

                    mbItem.value = rml.Value;
                    ControlGearModel.MemoryBanks[mbItem.memoryBank][mbItem.offset] = rml.Value;

                    // Only the value read at offset 0 sets the loop bound.
                    if (offset == 0)
                    {
                        mbLastOffset = rml.Value;
                    }
                }
                catch
                {
                    // A failed read stores null for that offset and still reports it, so the grid
                    // gets a row for it.
                    mbItem.value = null;
                    ControlGearModel.MemoryBanks[mbItem.memoryBank][mbItem.offset] = null;
                }
                finally
                {
                    // Update progress bar
                    if (mbLastOffset > 0)
                    { bw.ReportProgress(offset * 100 / mbLastOffset, mbItem); }
                    else
                    { bw.ReportProgress(0, mbItem); }
                }
                #endregion
            } while (offset++ < mbLastOffset);

            try
            {
                // Part103 - Stop quiescent mode (bc)
                new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                }.Execute();
            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread for each reported item. The bank and value are appended as a new
        /// row, the grid scrolls to the row index that AddMemoryBankEntryToGridView returns, and
        /// the progress bar is advanced. The offset itself is not passed, so the row's position
        /// comes from the order in which items are reported.
        /// </summary>
        private void BackgroundWorkerReadMemoryBank_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is MemoryBankItem)) return;

            MemoryBankItem mbItem = (MemoryBankItem)e.UserState;
            int displayedRowIndex = AddMemoryBankEntryToGridView(mbItem.memoryBank, mbItem.value);
                dataGridViewMemoryBank.FirstDisplayedScrollingRowIndex = displayedRowIndex;

            progressBarMemoryBank.Value = e.ProgressPercentage;
        }

        private void BackgroundWorkerReadMemoryBank_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Hide progress bar
                progressBarMemoryBank.Visible = false;

                // Enable all relevant controls
                EnableControls();

                // The read loop reports offset 0 before anything else, so row 0 exists when a read
                // has reported at least once. Column 2 is selected so editing starts at the value
                // column.
                dataGridViewMemoryBank.CurrentCell = dataGridViewMemoryBank.Rows[0].Cells[2];

                // e.Error holds any exception that escaped DoWork, and its message is shown after
                // the controls have been re-enabled.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message,
                        Properties.Resources.ErrorWhileExecutingDALICommand,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                   Properties.Resources.ErrorWhileExecutingDALICommand,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonWriteMemoryBank_Click(object sender, EventArgs e)
        {
            try
            {
                if (!backgroundWorkerWriteMemoryBank.IsBusy)
                {
                    // Commits any pending cell edit, so CellEndEdit validates it before the worker
                    // reads the grid.
                    dataGridViewMemoryBank.EndEdit();

                    // Disable all relevant controls
                    DisableControls();

                    // Prepare progress bar
                    progressBarMemoryBank.Visible = true;
                    progressBarMemoryBank.Value = 0;

                    // Start asynchronous write operation
                    backgroundWorkerWriteMemoryBank.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes every grid row whose column 2 parses as a byte and whose row is not ReadOnly. The
        /// bank is enabled for writing once, each write is sent without expecting a reply, and one
        /// QueryStatus follows at the end. An exception from EnableWriteMemory or QueryStatus ends
        /// the worker and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void BackgroundWorkerWriteMemoryBank_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            byte memoryBank = (byte)comboBoxMemoryBank.SelectedIndex;
            byte mbLastOffset = (byte)(dataGridViewMemoryBank.Rows.Count - 1), offset = 0;

            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            }
            catch { }

            // mbLastOffset is computed before this check, but it is not used when the method
            // returns here.
            if (dataGridViewMemoryBank.Rows.Count < 1) return;

            // Part102 - Enable write memory for the corresponding device.
            Commands.Part102.EnableWriteMemory ewm = new Commands.Part102.EnableWriteMemory(TerminalInfo, DeviceCommunicationInterface)
            {
                Address = ControlGearModel.Address,
                AddressType = DALIAddressType.Short
            };
            ewm.CommandExecuted += Model.ControlGear.OnEnableWriteMemory;
            ewm.Execute();

            byte? value;
            ControlGear.AccessRights accessRights;

            foreach (DataGridViewRow row in dataGridViewMemoryBank.Rows)
            {
                offset = (byte)row.Index;

                byte tempValue;
                // Cells holding "error" or other non-byte text give null, and those offsets are
                // skipped.
                if (byte.TryParse(row.Cells[2].Value.ToString(), out tempValue))
                {
                    value = tempValue;
                }
                else
                {
                    value = null;
                }

                object tag = row.Tag;

                // Unlike the context menu, a row whose Tag is not an AccessRights is still
                // written; only an explicit ReadOnly tag blocks the write.
                if (tag is ControlGear.AccessRights)
                {
                    accessRights = (ControlGear.AccessRights)tag;

                    if (accessRights == AccessRights.ReadOnly)
                    {
                        value = null;
                    }
                }

                #region Write memory bank
                if (value != null)
                {
                    try
                    {
                        // Part102 - Write memory location
                        Commands.Part102.WriteMemoryLocation wml = new Commands.Part102.WriteMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                        {
                            MemoryBank = memoryBank,
                            Offset = offset,
                            Value = (byte)value,
                            NoReply = true,
                            ContinueWriting = false
                        };
                        wml.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                        wml.Execute();
                    }
                    catch { }
                }
                #endregion

                // Update progress bar
                if (mbLastOffset > 0)
                { bw.ReportProgress(offset * 100 / mbLastOffset); }
                else
                { bw.ReportProgress(0); }
            }

            // Part102 - Query status
            Commands.Part102.QueryStatus qs = new Commands.Part102.QueryStatus(TerminalInfo, DeviceCommunicationInterface)
            {
                Address = ControlGearModel.Address,
                AddressType = DALIAddressType.Short
            };
            qs.CommandExecuted += Model.ControlGear.OnQueryStatus;
            qs.Execute();
        }

        private void BackgroundWorkerWriteMemoryBank_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarMemoryBank.Value = e.ProgressPercentage;
        }

        private void BackgroundWorkerWriteMemoryBank_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Hide progress bar
                progressBarMemoryBank.Visible = false;

                // Enable all relevant controls
                EnableControls();

                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message,
                        Properties.Resources.ErrorWhileExecutingDALICommand,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                   Properties.Resources.ErrorWhileExecutingDALICommand,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the selected bank on the device, then clears the grid, so the bank must be read
        /// again to see its values. Bank 0 is never reset from here, and any index above 255 is
        /// refused because it would not fit the byte bank number. Exceptions from Execute are not
        /// caught in this handler.
        /// </summary>
        private void ButtonResetMemoryBank_Click(object sender, System.EventArgs e)
        {
            if (comboBoxMemoryBank.SelectedIndex == 0) return;

            if (comboBoxMemoryBank.SelectedIndex > 255) return;

            Commands.Part102.ResetMemoryBank rmb = new Commands.Part102.ResetMemoryBank(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short,
                    MemoryBank = (byte)comboBoxMemoryBank.SelectedIndex
                };

            rmb.CommandExecuted += Model.ControlGear.OnResetMemoryBank;
            rmb.Execute();

            dataGridViewMemoryBank.Rows.Clear();
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
