using BKDCCOMLib;
using AldeLio.Commands.Part102;
using AldeLio.Commands.Part103;
using AldeLio.Model;
using AldeLio.Properties;
using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        private void ButtonOff_Click(object sender, EventArgs e)
        {
            try
            {
                // All manual commands are sent to this unit's short address only, never as a
                // broadcast.
                Off command = new Off(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                // The model handler is attached before Execute, so the model can be updated when
                // the command reports completion. IdentifyDevice attaches no handler because it
                // changes no modelled state.
                command.CommandExecuted += Model.ControlGear.OnOff;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                // ApplicationException shows only its message. Any other exception shows the full
                // text, including the stack trace. The same pattern is used in every command
                // handler here.
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonGoToScene_Click(object sender, EventArgs e)
        {
            try
            {
                GoToScene command = new GoToScene(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short,
                    Scene = (byte)comboBoxScene.SelectedIndex
                };
                command.CommandExecuted += Model.ControlGear.OnGoToScene;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonGoToLastActiveLevel_Click(object sender, EventArgs e)
        {
            try
            {
                GoToLastActiveLevel command = new GoToLastActiveLevel(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnGoToLastActiveLevel;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonIdentifyDevice_Click(object sender, EventArgs e)
        {
            try
            {
                IdentifyDevice command = new IdentifyDevice(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                Up command = new Up(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnUp;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                StepUp command = new StepUp(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnStepUp;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonOnAndStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                OnAndStepUp command = new OnAndStepUp(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnOnAndStepUp;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonStepDownAndOff_Click(object sender, EventArgs e)
        {
            try
            {
                StepDownAndOff command = new StepDownAndOff(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnStepDownAndOff;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                Down command = new Down(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnDown;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonStepDown_Click(object sender, EventArgs e)
        {
            try
            {
                StepDown command = new StepDown(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnStepDown;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads everything shown in the upper part of the panel in one pass. Each query has its
        /// own try/catch, so a failed query writes "error" into its own fields and the later
        /// queries still run. Controls stay disabled from the start until the end, so no other
        /// command can interleave with the query sequence.
        /// </summary>
        private void ButtonRead_Click(object sender, EventArgs e)
        {
            DisableControls();

            try
            {
                // Quiescent mode is enabled as a broadcast to every unit on the bus before
                // querying, and it is switched off again at the end of this method. A failure here
                // is swallowed so that the queries are still attempted.
                SetQuiescentMode enableCommand = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true
                };
                enableCommand.Execute();
            }
            catch
            {
                // ignore
            }

            // read version number of device if not yet read
            if (!(ControlGearModel.VersionMinor.HasValue && ControlGearModel.VersionMajor.HasValue))
            {
                try
                {
                    QueryVersionNumber command = new QueryVersionNumber(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearModel.Address,
                        AddressType = DALIAddressType.Short
                    };
                    command.Execute();
                    textBoxVersion.Text = $"{command.Major}.{command.Minor}";
                    ControlGearModel.VersionMajor = command.Major;
                    ControlGearModel.VersionMinor = command.Minor;
                }
                catch
                {
                    textBoxVersion.Text = "error";
                    ControlGearModel.VersionMajor = null;
                    ControlGearModel.VersionMinor = null;
                }
            }

            // read GTIN of device if not yet read
            try
            {
                // GTIN is read only once, while the model has no value for it. After a successful
                // read, later clicks leave the label and its link untouched.
                if (!ControlGearModel.GTIN.HasValue)
                {
                    ReadMemoryLocation command = new ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearModel.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // (see 9.8.7 ReadMemoryLocation of 102:2009)
                    for (byte offset = 0x03; offset <= 0x08; ++offset)
                    {
                        try
                        {
                            command.MemoryBank = 0x00;
                            command.Offset = offset;
                            // The first read (offset 0x03) is sent as a fresh request. Each later
                            // offset sets ContinueReading so it follows on from the previous
                            // location in the same bank. If the order or the start offset changes,
                            // this flag must change with it.
                            command.ContinueReading = offset > 0x03;
                            command.Execute();
                            // Bytes 0x03 to 0x08 of bank 0 are stored into the model, which is
                            // where GTIN is taken from. A failed byte is stored as null and the
                            // loop goes on, so GTIN may remain without a value and be read again
                            // on the next click.
                            ControlGearModel.MemoryBanks[0][offset] = command.Value;
                        }
                        catch
                        {
                            // ignore and continue with reading the next memory bank offset
                            ControlGearModel.MemoryBanks[0][offset] = null;
                        }
                    }

                    // The link covers the whole label text, from 0 to its length. The GTIN is also
                    // inserted into the query string of the public product search.
                    linkLabelGTIN.Text = $"{ControlGearModel.GTIN}";
                    linkLabelGTIN.Links.Clear();
                    linkLabelGTIN.Links.Add(new LinkLabel.Link
                    {
                        LinkData = $"https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={ControlGearModel.GTIN}&family_products[]=&Default-submit=Search",
                        Length = linkLabelGTIN.Text.Length,
                        Start = 0
                    });
                }
            }
            catch
            {
                linkLabelGTIN.Text = "error";
                linkLabelGTIN.Links.Clear();
            }

            // read control gear status
            try
            {
                QueryStatus command = new QueryStatus(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnQueryStatus;
                command.Execute();

                // The status byte is decoded bit by bit: 0x01 is control gear failure, 0x02 is
                // lamp failure, 0x10 is fade running and 0x20 is reset state. For example, a
                // status of 0x21 shows TRUE for control gear failure and reset state and FALSE for
                // the other two.
                textBoxControlGearFailure.Text = (command.Status & 0x01) == 0x01 ? "TRUE" : "FALSE";
                textBoxLampFailure.Text = (command.Status & 0x02) == 0x02 ? "TRUE" : "FALSE";
                textBoxResetState.Text = (command.Status & 0x20) == 0x20 ? "TRUE" : "FALSE";
                textBoxFadeRunning.Text = (command.Status & 0x10) == 0x10 ? "TRUE" : "FALSE";
            }
            catch
            {
                textBoxControlGearFailure.Text = "error";
                textBoxLampFailure.Text = "error";
                textBoxResetState.Text = "error";
                textBoxFadeRunning.Text = "error";
            }

            // read actual level for gear
            try
            {
                QueryActualLevel command = new QueryActualLevel(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnQueryActualLevel;
                command.Execute();
                // The level is shown in decimal with a two-digit hex form, for example 128 becomes
                // "128 (0x80)".
                textBoxActualLevel.Text = $"{command.ActualLevel} (0x{command.ActualLevel:X2})";
                textBoxActualLevelPercent.Text = Helper.ToLightLevelPercent(command.ActualLevel);
            }
            catch
            {
                textBoxActualLevel.Text = "error";
                textBoxActualLevelPercent.Text = "error";
            }

            // This must run on every path that enabled quiescent mode. The queries above catch
            // their own exceptions, so control always reaches this step. An exception thrown here
            // is ignored, so EnableControls below still runs.
            try
            {
                SetQuiescentMode disableCommand = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false
                };
                disableCommand.Execute();
            }
            catch
            {
                // ignore
            }

            EnableControls();
        }

        private void LinkLabelGTIN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // This opens the link through the shell with the system's default handler. Any
                // failure to start it is ignored.
                System.Diagnostics.Process.Start(e.Link.LinkData as string);
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// This validates a value typed into column 1 against the range for its row. A valid value
        /// goes to DisplayParameter. An invalid one shows a tooltip and restores the value saved in
        /// the cell's Tag by CellBeginEdit. Each row branch returns, so at most one branch runs.
        /// Rows not listed here are left as typed.
        /// </summary>
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // check if we have a valid sender object
            if (!(sender is DataGridView dataGrid))
            {
                return;
            }

            // only handle edit of the value column
            if (e.ColumnIndex != 1)
            {
                return;
            }

            if (e.RowIndex == rowActualLevel)
            {
                // byte.TryParse already rejects anything outside 0 to 255 and rejects a null cell
                // value. So the range check below only has to exclude 255 for this row.
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte actualLevel))
                {
                    if (actualLevel >= 0 && actualLevel <= 254)
                    {
                        DisplayParameter(rowActualLevel, actualLevel, false);
                    }
                    else
                    {
                        // show invalid keyboard input error
                        ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_254, e.ColumnIndex, e.RowIndex);

                        // revert back to original value
                        dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_254, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowMaxLevel)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte maxLevel))
                {
                    // The maximum level accepts 1 to 254 here. It is not compared with the current
                    // minimum level at this point.
                    if (maxLevel >= 1 && maxLevel <= 254)
                    {
                        DisplayParameter(rowMaxLevel, maxLevel, false);
                    }
                    else
                    {
                        // show invalid keyboard input error
                        ShowGridErrorToolTip(dataGridViewParameters, Resources.InputErrorMinLevel_254, e.ColumnIndex, e.RowIndex);

                        // revert back to original value
                        dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputErrorMinLevel_254, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowMinLevel)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte minLevel))
                {
                    // The minimum level accepts 1 to 254 here. It is not compared with the current
                    // maximum level at this point.
                    if (minLevel >= 1 && minLevel <= 254)
                    {
                        DisplayParameter(rowMinLevel, minLevel, false);
                    }
                    else
                    {
                        // show invalid keyboard input error
                        ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError1_MaxLevel, e.ColumnIndex, e.RowIndex);

                        // revert back to original value
                        dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                    }
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError1_MaxLevel, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            // Edits on the fade and extended fade rows get no check or redisplay in this handler;
            // the typed value stays in the cell.
            if (e.RowIndex == rowFadeRate || e.RowIndex == rowFadeTime || e.RowIndex == rowExtendedFadeTimeBase || e.RowIndex == rowExtendedFadeTimeMultiplier)
            {
                return;
            }
            if (e.RowIndex == rowPowerOnLevel)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte powerOnLevel))
                {
                    // Power-on level accepts any byte value from 0 to 255. Only text that does not
                    // parse as a byte is reverted.
                    DisplayParameter(rowPowerOnLevel, powerOnLevel, false);
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowSystemFailureLevel)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte systemFailureLevel))
                {
                    DisplayParameter(rowSystemFailureLevel, systemFailureLevel, false);
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowDTR0)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte dtr0Data))
                {
                    DisplayParameter(rowDTR0, dtr0Data, false);
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowDTR1)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte dtr1Data))
                {
                    DisplayParameter(rowDTR1, dtr1Data, false);
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
            if (e.RowIndex == rowDTR2)
            {
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte dtr2Data))
                {
                    DisplayParameter(rowDTR2, dtr2Data, false);
                }
                else
                {
                    // show invalid keyboard input error
                    ShowGridErrorToolTip(dataGridViewParameters, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);

                    // revert back to original value
                    dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
                }
                return;
            }
        }

        /// <summary>
        /// The original value is saved in the cell's Tag before editing starts. CellEndEdit
        /// restores it from there when input is rejected. Cells outside the value column cannot be
        /// edited at all.
        /// </summary>
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // check if we have a valid sender object
            if (!(sender is DataGridView dataGrid))
            {
                return;
            }

            // cancel editing and reset original value if not value column (1)
            if (e.ColumnIndex != 1)
            {
                e.Cancel = true;
                return;
            }

            // support to restore an invalid entered value
            dataGrid.CurrentCell.Tag = dataGrid.CurrentCell.Value;
        }

        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // check if we have a valid sender object
            if (!(sender is DataGridView dataGrid))
            {
                return;
            }

            // sanity check for valid cell selected with left mouse button
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // set current cell to selected one to make sure check 
            // before edit is performed edits the correct value
            dataGrid.CurrentCell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        private void ButtonReadValues_Click(object sender, EventArgs e)
        {
            ReadParameters();
        }

        /// <summary>
        /// The grid is cleared and a background read is started only when none is running. A second
        /// click during a read only moves the current cell.
        /// </summary>
        private void ReadParameters()
        {
            dataGridViewParameters.Focus();
            dataGridViewParameters.ClearSelection();
            // Setting the current cell to row 0, column 1 moves it away from any cell being edited
            // before the values are cleared. This assumes the grid has at least one row.
            dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];

            if (!backgroundWorkerReadParameters.IsBusy)
            {
                try
                {
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;

                    DisableControls();

                    // clear values
                    for (int row = 0; row <= dataGridViewParameters.Rows.Count - 1; ++row)
                    {
                        // Both the value column and column 2 are emptied, so no value from the
                        // previous read is left showing while the new read fills them in.
                        dataGridViewParameters.Rows[row].Cells[1].Value = string.Empty;
                        dataGridViewParameters.Rows[row].Cells[2].Value = string.Empty;
                    }

                    // Controls are disabled and the progress bar is reset before the worker
                    // starts. Re-enabling them is left to the worker's completion.
                    backgroundWorkerReadParameters.RunWorkerAsync();
                }
                catch
                {
                    // ignore
                }
            }
        }
    }
}
