/*
 * Reads and writes the 16 scene levels (ids 0–15) of DALI control gear at short addresses chosen
 * in a dialog, using a grid where the row index is the address and the column index is the scene.
 * Each button starts its BackgroundWorker with an AddressRanger, or cancels it if it is already
 * running. The read worker queries each scene and reports a SceneItem per query; ProgressChanged,
 * on the UI thread, puts it in the grid through DisplayScene. The write worker checks each scene
 * with a query, then sends the grid value with SetScene. RunWorkerCompleted restores the button
 * text and controls in both cases.
 */
namespace AldeLio.Controls
{
    using AldeLio.Model;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using AldeLio.Commands;
    using AldeLio.Terminal;
    using BKDCCOMLib;
    using System.Threading;
    using AldeLio.Commands.Part102;
    using AldeLio.Commands.Part209;
    using AldeLio.Commands.Part103;

    public partial class ControlGears : UserControl
    {
        #region BackgroundWorkerReadScenes
        /// <summary>
        /// One button both starts and cancels a write. Cancellation is only a request: the worker
        /// checks CancellationPending before each address and scene.
        /// </summary>
        private void ButtonWriteScenes_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerWriteScenes.IsBusy)
                {
                    backgroundWorkerWriteScenes.CancelAsync();
                }
                else
                {
                    var dlg = new AddressFilterDialog();
                    if (DialogResult.OK == dlg.ShowDialog(this))
                    {
                        // The addresses come from the static AddressFilterDialog.Addresses, not
                        // from the dialog instance.
                        var ar = new AddressRanger { Addresses = AddressFilterDialog.Addresses };

                        // Commits any cell still being edited, because the write worker reads its
                        // values straight from the grid cells.
                        dataGridViewScenes.EndEdit();
                        progressBarScenes.Visible = true;
                        progressBarScenes.Value = 0;
                        buttonWriteScenes.Text = Properties.Resources.Cancel;
                        DisableControlsScenes();
                        // Re-enabled after DisableControlsScenes so that the button stays usable
                        // as Cancel while the worker runs.
                        buttonWriteScenes.Enabled = true;
                        backgroundWorkerWriteScenes.RunWorkerAsync(ar);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException shows only its message; any other exception shows its full
                // text, stack trace included.
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileWritingScenes, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileWritingScenes, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonReadScenes_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorkerReadScenes.IsBusy)
                {
                    backgroundWorkerReadScenes.CancelAsync();
                }
                else
                {
                    var dlg = new AddressFilterDialog();
                    if (DialogResult.OK == dlg.ShowDialog(this))
                    {
                        var ar = new AddressRanger { Addresses = AddressFilterDialog.Addresses };

                        dataGridViewScenes.Focus();
                        dataGridViewScenes.ClearSelection();
                        // This needs at least one row in the grid. It moves the current cell away
                        // from any cell that is being edited.
                        dataGridViewScenes.CurrentCell = dataGridViewScenes.Rows[0].Cells[0];
                        progressBarScenes.Visible = true;
                        progressBarScenes.Value = 0;
                        buttonReadScenes.Text = Properties.Resources.Cancel;
                        DisableControlsScenes();
                        buttonReadScenes.Enabled = true;
                        // Each of the 16 scenes of every selected address is first set to a null
                        // value with the error flag. Scenes that the read never reaches, for
                        // example after a cancel, keep that state instead of old values.
                        foreach (var a in ar.Addresses)
                        {
                            for (byte id = 0; id <= 15; id++)
                            {
                                DisplayScene(a, id, null, true);
                            }
                        }

                        backgroundWorkerReadScenes.RunWorkerAsync(ar);
                    }
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileReadingScenes, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileReadingScenes, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the scene columns 0–15 are handled. A value that fails Byte.TryParse, such as
        /// "300", "-1" or an empty cell, gets a tooltip and reverts to the value that CellBeginEdit
        /// saved in Tag.
        /// </summary>
        private void DataGridViewScenes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            if (e.ColumnIndex < 0 || e.ColumnIndex > 15)
            {
                return;
            }

            if (Byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out byte b))
            {
                // The row index is passed as the short address and the column index as the scene
                // id.
                DisplayScene(e.RowIndex, e.ColumnIndex, b, false);
            }
            else
            {
                ShowGridErrorToolTip(dataGridViewScenes, Properties.Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
                dataGridViewScenes.CurrentCell.Value = dataGridViewScenes.CurrentCell.Tag;
            }
        }

        /// <summary>
        /// Blocks editing outside columns 0–15, and keeps the old value in Tag so that CellEndEdit
        /// can restore it after bad input.
        /// </summary>
        private void DataGridViewScenes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            if (e.ColumnIndex < 0 || e.ColumnIndex > 15)
            {
                e.Cancel = true;
                return;
            }

            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
        }

        /// <summary>
        /// Makes the clicked cell current for any mouse button. Header clicks, where an index is
        /// -1, are ignored.
        /// </summary>
        private void DataGridViewScenes_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView))
            {
                return;
            }

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        private void BackgroundWorkerReadScenes_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            var ar = e.Argument as AddressRanger;

            // The worker thread gets the control's UI culture so that its resource strings are
            // localized. Any failure is ignored.
            try { Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; } catch { }

            // Quiescent mode is switched on by broadcast before the loop and off again at the end.
            // The loops only break, so the off command is sent even after a cancel.
            try { new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); } catch { }

            var querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
            querySceneLevel.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;
            // A null or empty address list skips all querying but still sends both quiescent mode
            // commands.
            if (ar.Addresses?.Count > 0)
            {
                foreach (var a in ar.Addresses)
                {
                    if (bw.CancellationPending)
                    {
                        break;
                    }

                    querySceneLevel.Address = a;
                    for (byte id = 0; id <= 15; id++)
                    {
                        if (bw.CancellationPending)
                        {
                            // This leaves only the scene loop. The check at the top of the next
                            // address then ends the outer loop.
                            break;
                        }

                        var item = new SceneItem
                        {
                            shortAddress = a,
                            id = id,
                            error = false
                        };

                        try
                        {
                            querySceneLevel.Scene = id;
                            querySceneLevel.Execute();
                            item.value = querySceneLevel.SceneLevel;
                        }
                        catch
                        {
                            // If scene 0 fails, the address is treated as having no gear, and its
                            // other 15 scenes are not queried. A failure on any other scene marks
                            // only that scene.
                            item.error = true;
                            if (id == 0)
                            {
                                break;
                            }
                        }
                        finally
                        {
                            // Runs in finally, so every query, failed or not, is reported. 1023 is
                            // the index of the last pair, 63 × 16 + 15, so address 63 scene 15
                            // gives 100. Address 10 scene 5 gives 165 × 100 / 1023 = 16.
                            bw.ReportProgress((a * 16 + id) * 100 / 1023, item);
                        }
                    }
                }
            }

            try { new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); } catch { }

            return;
        }

        private void BackgroundWorkerReadScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is SceneItem))
            {
                return;
            }

            SceneItem si = (SceneItem)e.UserState;
            // Items outside address 0–63 or scene 0–15 are dropped before they reach the grid.
            if (si.id > 15 || si.shortAddress > 63)
            {
                return;
            }

            try
            {
                // A failed scene 0 marks all 16 scenes of the address, because the worker skipped
                // the rest after it.
                if (si.id == 0 && si.error)
                {
                    for (byte id = 0; id <= 15; id++)
                    {
                        DisplayScene(si.shortAddress, id, si.value, si.error);
                    }
                }
                else
                {
                    DisplayScene(si.shortAddress, si.id, si.value, si.error);
                }

                var s = $"{Properties.Resources.ReadingScenesFromDALIControlGear}: A{si.shortAddress} ";
                // Adds one dot for each scene id, so scene 3 of address 12 shows "…: A12 ..." as
                // the query advances.
                labelProgressScenes.Text = s.PadRight(s.Length + si.id, '.');
                progressBarScenes.Value = e.ProgressPercentage;
            }
            catch { }
        }
 
        /// <summary>
        /// Runs after both a normal finish and a cancel, and puts the read UI back in its idle
        /// state.
        /// </summary>
        private void BackgroundWorkerReadScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelProgressScenes.Text = string.Empty;
            progressBarScenes.Visible = false;
            buttonReadScenes.Text = Properties.Resources.ReadScenes;
            EnableControlsScenes();
        }
        #endregion


        #region BackgroundWorkerWriteScenes

        /// <summary>
        /// This sends no quiescent mode commands. A cancel seen between addresses returns at once,
        /// and one seen between scenes breaks to the next address check.
        /// </summary>
        private void BackgroundWorkerWriteScenes_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            var ar = e.Argument as AddressRanger;

            try { Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; } catch { }

            var querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
            querySceneLevel.CommandExecuted += Model.ControlGear.OnQuerySceneLevel;
            var copyReportToTemporary = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
            var setScene = new SetScene(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Short };
            setScene.CommandExecuted += Model.ControlGear.OnSetScene;
            if (ar.Addresses?.Count > 0)
            {
                foreach (var a in ar.Addresses)
                {
                    if (bw.CancellationPending)
                    {
                        return;
                    }

                    querySceneLevel.Address = a;
                    copyReportToTemporary.Address = a;
                    setScene.Address = a;
                    for (byte id = 0; id <= 15; id++)
                    {
                        if (bw.CancellationPending)
                        {
                            break;
                        }

                        var item = new SceneItem
                        {
                            shortAddress = a,
                            id = id,
                            error = false
                        };

                        // Progress is reported before the query, so the label names the scene that
                        // is about to be written.
                        bw.ReportProgress((a * 16 + id) * 100 / 1023, item);

                        try
                        {
                            querySceneLevel.Scene = id;
                            querySceneLevel.Execute();
                        }
                        catch
                        {
                            // Any failed query ends the loop for this address, not just a failure
                            // on scene 0. Later scenes of that gear are not written.
                            break;
                        } // skip non-existing scenes

                        try
                        {
                            // For the same address, this is sent after a successful query and
                            // before SetScene.
                            copyReportToTemporary.Execute();
                            setScene.Scene = id;
                            // This reads a grid cell from the worker thread, with the address as
                            // row and the scene id as column. A null or non-numeric value throws,
                            // and the empty catch skips that scene without any message.
                            setScene.SceneLevel = byte.Parse(dataGridViewScenes.Rows[a].Cells[id].Value.ToString());
                            setScene.Execute();
                        }
                        catch { }                      
                    }
                }
            }
        }

        /// <summary>
        /// Only the label and progress bar change here; the grid keeps the values that were written
        /// from it.
        /// </summary>
        private void BackgroundWorkerWriteScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!(e.UserState is SceneItem))
            {
                return;
            }

            SceneItem si = (SceneItem)e.UserState;
            if (si.id > 15 || si.shortAddress > 63)
            {
                return;
            }

            try
            {
                var s = $"{Properties.Resources.WritingScenesToDALIControlGear}: A{si.shortAddress} ";
                labelProgressScenes.Text = s.PadRight(s.Length + si.id, '.');
                progressBarScenes.Value = e.ProgressPercentage;
            }
            catch { }
        }
        /// <summary>
        /// Puts the write button and scene controls back after the worker ends or is cancelled.
        /// </summary>
        private void BackgroundWorkerWriteScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelProgressScenes.Text = string.Empty;
            progressBarScenes.Visible = false;
            buttonWriteScenes.Text = Properties.Resources.WriteScenes;
            EnableControlsScenes();
        }
        #endregion


        #region Main UI logic
        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
