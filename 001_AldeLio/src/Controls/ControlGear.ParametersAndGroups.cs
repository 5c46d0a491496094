/*
 * Reads, edits and writes the settings and group memberships of one addressed DALI control gear
 * for the ControlGear user control. Reading and writing parameters each run on a BackgroundWorker.
 * The DoWork method sends one command at a time to ControlGearModel.Address and reports a
 * percentage after each step. The ProgressChanged and RunWorkerCompleted handlers then update the
 * grid, the progress bar and which controls are enabled. Query results reach the model through
 * Model.ControlGear handlers attached to each command's CommandExecuted event, while failed values
 * are nulled in ControlGearModel and flagged in the grid. Group reading runs directly on the
 * calling thread, and both read paths wrap their queries in a broadcast quiescent mode on and off
 * pair.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using BKDCCOMLib;

using AldeLio.Terminal;
using AldeLio.Model;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Commands.Part209;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        #region Read ControlGear Parameters
        /// <summary>
        /// Runs on the worker thread and queries each parameter in a fixed order. Each block builds
        /// a ParameterItem and subscribes the matching model handler before Execute, so the model
        /// receives the reply. It then copies the command's result into the item and reports it
        /// from finally, so the grid row is refreshed whether the query succeeded or threw. A
        /// failed query flags the item as error and clears the model field, so an earlier reading
        /// is not kept.
        /// </summary>
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast relies on the event being raised by a BackgroundWorker, since
            // ReportProgress is later called on it without a null check.
            var worker = sender as System.ComponentModel.BackgroundWorker;

            #region Enter Quiescent Mode
            // Applies CurrentCultureInfo to this worker thread so culture-dependent text created
            // here matches the UI; a failure is ignored and the read goes on.
            try { Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; } catch { }
            try
            {
                // Broadcast addressing reaches every device on the bus, not only this gear; a
                // failure is ignored, so reading proceeds even if quiescent mode was not entered.
                var item = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true };
                item.Execute();
            }
            catch { }
            #endregion
            #region Actual Arc Power
            var readItem = new ParameterItem { id = ParameterId.ActualLevel, error = false };
            try
            {
                // Short addressing with ControlGearModel.Address aims each query at this single
                // gear.
                var item = new QueryActualLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryActualLevel;
                item.Execute();
                readItem.value = item.ActualLevel;
            }
            catch
            {
                // Any exception, including one thrown inside Execute, ends here; clearing the
                // model value keeps it from holding a reading that could not be confirmed.
                readItem.error = true;
                ControlGearModel.ActualLevel = null;
            }
            finally
            {
                // First report; the percentages rise 7, 14, 21 and so on up to 100, and each one
                // moves progressBarParameters through ProgressChanged.
                worker.ReportProgress(7, readItem);
            }
            #endregion
            #region Max Arc Power
            readItem = new ParameterItem { id = ParameterId.MaxLevel, error = false };
            try
            {
                var item = new QueryMaxLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryMaxLevel;
                item.Execute();
                readItem.value = item.MaxLevel;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.MaxLevel = null;
            }
            finally
            {
                worker.ReportProgress(14, readItem);
            }
            #endregion
            #region Min Arc Power
            // Min level follows the same query, copy and report pattern as max level, at 21
            // percent.
            readItem = new ParameterItem { id = ParameterId.MinLevel, error = false };
            try
            {
                var item = new QueryMinLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryMinLevel;
                item.Execute();
                readItem.value = item.MinLevel;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.MinLevel = null;
            }
            finally
            {
                worker.ReportProgress(21, readItem);
            }
            #endregion
            #region Fade Rate, Fade Time
            // One query returns both fade values, so two items are built and they share its
            // outcome: on failure both are flagged and both model fields are cleared.
            readItem = new ParameterItem { id = ParameterId.FadeRate, error = false };
            var readItem1 = new ParameterItem { id = ParameterId.FadeTime, error = false };
            try
            {
                var item = new QueryFadeTimeFadeRate(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryFadeTimeFadeRate;
                item.Execute();
                readItem.value = item.FadeRate;
                readItem1.value = item.FadeTime;
            }
            catch
            {
                readItem.error = true;
                readItem1.error = true;
                ControlGearModel.FadeRate = null;
                ControlGearModel.FadeTime = null;
            }
            finally
            {
                // Two reports, 28 then 35, one per grid row; both are sent even when the query
                // failed.
                worker.ReportProgress(28, readItem);
                worker.ReportProgress(35, readItem1);
            }
            #endregion
            #region Extended Fade Time
            // Base and multiplier come from one query, as with fade rate and time, and are
            // reported at 42 and 49. Fresh items are created instead of reusing the old ones, so
            // items already handed to ReportProgress are not changed while the UI thread may still
            // be reading them.
            readItem = new ParameterItem { id = ParameterId.ExtendedFadeTimeBase, error = false };
            readItem1 = new ParameterItem { id = ParameterId.ExtendedFadeTimeMultiplier, error = false };
            try
            {
                var item = new QueryExtendedFadeTime(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryExtendedFadeTime;
                item.Execute();
                readItem.value = item.ExtendedFadeTimeBase;
                readItem1.value = item.ExtendedFadeTimeMultiplier;
            }
            catch
            {
                readItem.error = true;
                readItem1.error = true;
                ControlGearModel.ExtendedFadeTimeBase = null;
                ControlGearModel.ExtendedFadeTimeMultiplier = null;
            }
            finally
            {
                worker.ReportProgress(42, readItem);
                worker.ReportProgress(49, readItem1);
            }
            #endregion
            #region Initial Arc Power
            readItem = new ParameterItem { id = ParameterId.PowerOnLevel, error = false };
            try
            {
                var item = new QueryPowerOnLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                item.Execute();
                readItem.value = item.PowerOnLevel;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.PowerOnLevel = null;
            }
            finally
            {
                worker.ReportProgress(56, readItem);
            }
            #endregion
            #region Failure Arc Power
            // Reported at 63; its model field is cleared on failure like the others.
            readItem = new ParameterItem { id = ParameterId.SystemFailureLevel, error = false };
            try
            {
                var item = new QuerySystemFailureLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                item.Execute();
                readItem.value = item.SystemFailureLevel;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.SystemFailureLevel = null;
            }
            finally
            {
                worker.ReportProgress(63, readItem);
            }
            #endregion
            #region DTR0
            // DTR0, DTR1 and DTR2 are read as parameters of their own and reported at 70, 77 and
            // 80.
            readItem = new ParameterItem { id = ParameterId.DTR0, error = false };
            try
            {
                var item = new QueryContentDTR0(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryContentDTR0;
                item.Execute();
                readItem.value = item.ContentDTR0;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.DTR0 = null;
            }
            finally
            {
                worker.ReportProgress(70, readItem);
            }
            #endregion
            #region DTR1
            readItem = new ParameterItem { id = ParameterId.DTR1, error = false };
            try
            {
                var item = new QueryContentDTR1(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryContentDTR1;
                item.Execute();
                readItem.value = item.ContentDTR1;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.DTR1 = null;
            }
            finally
            {
                worker.ReportProgress(77, readItem);
            }
            #endregion
            #region DTR2
            readItem = new ParameterItem { id = ParameterId.DTR2, error = false };
            try
            {
                var item = new QueryContentDTR2(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryContentDTR2;
                item.Execute();
                readItem.value = item.ContentDTR2;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.DTR2 = null;
            }
            finally
            {
                worker.ReportProgress(80, readItem);
            }
            #endregion
            #region Physical min
            // Reported at 85, the step after DTR2 at 80.
            readItem = new ParameterItem { id = ParameterId.PhysicalMinimum, error = false };
            try
            {
                var item = new QueryPhysicalMinimum(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryPhysicalMinimum;
                item.Execute();
                readItem.value = item.PhysicalMinimum;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.PhysicalMinimum = null;
            }
            finally
            {
                worker.ReportProgress(85, readItem);
            }
            #endregion
            #region Status
            // Status is reported at 92, the last step before the light source types.
            readItem = new ParameterItem { id = ParameterId.Status, error = false };
            try
            {
                var item = new QueryStatus(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryStatus;
                item.Execute();
                readItem.value = item.Status;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.Status = null;
            }
            finally
            {
                worker.ReportProgress(92, readItem);
            }
            #endregion
            #region Light Source Type
            // Last parameter, reported at 100. No CommandExecuted handler is attached to this
            // query, so the model is assigned directly at the end of the try.
            readItem = new ParameterItem { id = ParameterId.LightSourceTypes, error = false };
            try
            {
                var item = new QueryLightSourceType(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.Execute();
                byte?[] values = new byte?[3];
                // For a reply of 0b1111_1111 the three types are read from DTR0, DTR1 and DTR2 in
                // that order, and those reads also update the model's DTR fields through their
                // handlers. If any of the three throws, the whole item is flagged as error and the
                // model's light source types are cleared.
                if (item.LightSourceType == 0b1111_1111)
                {
                    // multiple light source types
                    var getDTR0 = new QueryContentDTR0(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    getDTR0.CommandExecuted += Model.ControlGear.OnQueryContentDTR0;
                    getDTR0.Execute();
                    var getDTR1 = new QueryContentDTR1(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    getDTR1.CommandExecuted += Model.ControlGear.OnQueryContentDTR1;
                    getDTR1.Execute();
                    var getDTR2 = new QueryContentDTR2(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    getDTR2.CommandExecuted += Model.ControlGear.OnQueryContentDTR2;
                    getDTR2.Execute();
                    values[0] = getDTR0.ContentDTR0;
                    values[1] = getDTR1.ContentDTR1;
                    values[2] = getDTR2.ContentDTR2;
                }
                else
                {
                    // A single type goes in slot 0 and the other two slots get 254, so the array
                    // always has three entries; a reply of 6 gives {6, 254, 254}.
                    values[0] = item.LightSourceType;
                    values[1] = 254;
                    values[2] = 254;
                }
                // The same array object is placed in the report and in the model.
                readItem.value = values;
                ControlGearModel.LightSourceTypes = values;
            }
            catch
            {
                readItem.error = true;
                ControlGearModel.LightSourceTypes = null;
            }
            finally
            {
                worker.ReportProgress(100, readItem);
            }
            #endregion
            #region Leave Quiescent Mode
            // Sent after all reads whether or not they succeeded, to take the broadcast devices
            // out of quiescent mode; a failure here is ignored.
            try
            {
                var item = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false };
                item.Execute();
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Runs on the thread that started the worker and sends each reported ParameterItem to its
        /// grid row through DisplayParameter, passing the value and the error flag.
        /// </summary>
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The early return also skips the progress bar update, so a report without a
            // ParameterItem does not move the bar.
            if (!(e.UserState is ParameterItem))
                return;
            var readItem = (ParameterItem)e.UserState;
            switch (readItem.id)
            {
                case ParameterId.ActualLevel: DisplayParameter(rowActualLevel, readItem.value, readItem.error); break;
                case ParameterId.MaxLevel: DisplayParameter(rowMaxLevel, readItem.value, readItem.error); break;
                case ParameterId.MinLevel: DisplayParameter(rowMinLevel, readItem.value, readItem.error); break;
                case ParameterId.FadeRate: DisplayParameter(rowFadeRate, readItem.value, readItem.error); break;
                case ParameterId.FadeTime: DisplayParameter(rowFadeTime, readItem.value, readItem.error); break;
                case ParameterId.ExtendedFadeTimeBase: DisplayParameter(rowExtendedFadeTimeBase, readItem.value, readItem.error); break;
                case ParameterId.ExtendedFadeTimeMultiplier: DisplayParameter(rowExtendedFadeTimeMultiplier, readItem.value, readItem.error); break;
                case ParameterId.PowerOnLevel: DisplayParameter(rowPowerOnLevel, readItem.value, readItem.error); break;
                case ParameterId.SystemFailureLevel: DisplayParameter(rowSystemFailureLevel, readItem.value, readItem.error); break;
                case ParameterId.DTR0: DisplayParameter(rowDTR0, readItem.value, readItem.error); break;
                case ParameterId.DTR1: DisplayParameter(rowDTR1, readItem.value, readItem.error); break;
                case ParameterId.DTR2: DisplayParameter(rowDTR2, readItem.value, readItem.error); break;
                case ParameterId.PhysicalMinimum: DisplayParameter(rowPhysicalMinLevel, readItem.value, readItem.error); break;
                case ParameterId.Status: DisplayParameter(rowStatus, readItem.value, readItem.error); break;
                case ParameterId.LightSourceTypes: DisplayParameter(rowLightSourceTypes, readItem.value, readItem.error); break;
                default: break;
            }
            // The bar shows the last reported percentage; for example, it reads 63 after the
            // system failure level arrives.
            progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs once DoWork returns, whatever the individual steps returned, and re-enables the
        /// controls that were disabled for the run.
        /// </summary>
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarParameters.Visible = false;
            EnableControls();
        }
        #endregion

        /// <summary>
        /// Starts writing the edited grid values. The IsBusy check keeps a second click from
        /// starting the worker while a write is still running. Errors while starting are caught and
        /// not shown.
        /// </summary>
        private void ButtonWriteValues_Click(object sender, EventArgs e)
        {
            try
            {
                if (!backgroundWorkerWriteParameters.IsBusy)
                {
                    // Commits any cell still being edited so DoWork reads the newly typed value.
                    dataGridViewParameters.EndEdit();
                    // Controls stay disabled until RunWorkerCompleted calls EnableControls.
                    DisableControls();
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;
                    backgroundWorkerWriteParameters.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sends each parameter from column 1 of the grid to the gear, in the same row order as the
        /// read, then saves persistent variables. Each step stands alone: if a cell does not parse,
        /// is empty, or its command throws, that step is skipped. The finally block still reports
        /// progress, so one bad row does not stop the rest.
        /// </summary>
        private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            try { Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; } catch { }
            #region Actual Level
            try
            {
                // Numeric rows are sent only when the cell text parses as a byte from 0 to 255, so
                // text such as "256" or "error" skips the command. A null cell value makes
                // ToString throw, and the catch below turns that into a skip as well.
                if (byte.TryParse(dataGridViewParameters.Rows[rowActualLevel].Cells[1].Value.ToString(), out byte actualLevel))
                {
                    // The actual level is sent as a direct arc power command carrying the parsed
                    // byte.
                    var command = new DirectArcPowerControl(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, ArcPowerLevel = actualLevel };
                    command.CommandExecuted += Model.ControlGear.OnDirectArcPowerControl;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(10);
            }
            #endregion
            #region Max Level
            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowMaxLevel].Cells[1].Value.ToString(), out byte maxLevel))
                {
                    var command = new SetMaxLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, MaxLevel = maxLevel };
                    command.CommandExecuted += Model.ControlGear.OnSetMaxLevel;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(20);
            }
            #endregion
            #region Min Level
            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowMinLevel].Cells[1].Value.ToString(), out byte minLevel))
                {
                    var command = new SetMinLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, MinLevel = minLevel };
                    command.CommandExecuted += Model.ControlGear.OnSetMinLevel;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(30);
            }
            #endregion
            #region Fade Rate
            try
            {
                // Fade rate and fade time rows hold text that the GetValue extension methods turn
                // into a value. A null or empty cell is skipped, and if GetValue throws on the
                // text, the catch skips the step.
                if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFadeRate].Cells[1].Value?.ToString()))
                {
                    var command = new SetFadeRate(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, FadeRate = DALIFadeRateExtensions.GetValue(dataGridViewParameters.Rows[rowFadeRate].Cells[1].Value.ToString()) };
                    command.CommandExecuted += Model.ControlGear.OnSetFadeRate;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(40);
            }
            #endregion
            #region Fade Time
            try
            {
                if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFadeTime].Cells[1].Value?.ToString()))
                {
                    var command = new SetFadeTime(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, FadeTime = DALIFadeTimeExtensions.GetValue(dataGridViewParameters.Rows[rowFadeTime].Cells[1].Value.ToString()) };
                    command.CommandExecuted += Model.ControlGear.OnSetFadeTime;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(50);
            }
            #endregion
            #region Extended Fade Time
            try
            {
                // Both cells must hold text, because base and multiplier go out together in one
                // command; if either is empty, nothing is sent.
                if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowExtendedFadeTimeBase].Cells[1].Value?.ToString()))
                {
                    if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowExtendedFadeTimeMultiplier].Cells[1].Value?.ToString()))
                    {
                        var command = new SetExtendedFadeTime(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, ExtendedFadeTimeBase = DALIExtendedFadeTimeBaseExtensions.GetValue(dataGridViewParameters.Rows[rowExtendedFadeTimeBase].Cells[1].Value.ToString()), ExtendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplierExtensions.GetValue(dataGridViewParameters.Rows[rowExtendedFadeTimeMultiplier].Cells[1].Value.ToString()) };
                        command.CommandExecuted += Model.ControlGear.OnSetExtendedFadeTime;
                        command.Execute();
                    }
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(60);
            }
            #endregion
            #region Power On Level
            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowPowerOnLevel].Cells[1].Value.ToString(), out byte powerOnLevel))
                {
                    // The current power on level is queried first, then CopyReportToTemporary is
                    // sent, and only then SetPowerOnLevel, in that order. If either earlier step
                    // throws, the new level is not sent.
                    var getCommand = new QueryPowerOnLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    getCommand.CommandExecuted += Model.ControlGear.OnQueryPowerOnLevel;
                    getCommand.Execute();
                    // This command gets no CommandExecuted handler, so the model is notified only
                    // of the query and the set.
                    var item1 = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    item1.Execute();
                    var command = new SetPowerOnLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, PowerOnLevel = powerOnLevel };
                    command.CommandExecuted += Model.ControlGear.OnSetPowerOnLevel;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(70);
            }
            #endregion
            #region System Failure Level
            try
            {
                // Follows the same query, copy and set order as the power on level. Both sections
                // report 70, so the bar does not move between them.
                if (byte.TryParse(dataGridViewParameters.Rows[rowSystemFailureLevel].Cells[1].Value.ToString(), out byte systemFailureLevel))
                {
                    var getCommand = new QuerySystemFailureLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    getCommand.CommandExecuted += Model.ControlGear.OnQuerySystemFailureLevel;
                    getCommand.Execute();
                    var item1 = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    item1.Execute();
                    var command = new SetSystemFailureLevel(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, SystemFailureLevel = systemFailureLevel };
                    command.CommandExecuted += Model.ControlGear.OnSetSystemFailureLevel;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(70);
            }
            #endregion
            #region DTR0
            try
            {
                // The DTR writes are built without Address or AddressType, unlike the other
                // commands here; they report 80, 90 and 100.
                if (byte.TryParse(dataGridViewParameters.Rows[rowDTR0].Cells[1].Value.ToString(), out byte DTR0))
                {
                    var command = new SetDTR0(TerminalInfo, DeviceCommunicationInterface) { DTR0 = DTR0 };
                    command.CommandExecuted += Model.ControlGear.OnSetDTR0;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(80);
            }
            #endregion
            #region DTR1
            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowDTR1].Cells[1].Value.ToString(), out byte DTR1))
                {
                    var command = new SetDTR1(TerminalInfo, DeviceCommunicationInterface) { DTR1 = DTR1 };
                    command.CommandExecuted += Model.ControlGear.OnSetDTR1;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(90);
            }
            #endregion
            #region DTR2
            try
            {
                if (byte.TryParse(dataGridViewParameters.Rows[rowDTR2].Cells[1].Value.ToString(), out byte DTR2))
                {
                    var command = new SetDTR2(TerminalInfo, DeviceCommunicationInterface) { DTR2 = DTR2 };
                    command.CommandExecuted += Model.ControlGear.OnSetDTR2;
                    command.Execute();
                }
            }
            catch { }
            finally
            {
                worker.ReportProgress(100);
            }
            #endregion
            #region Save to Non Volatile Memory
            try
            {
                // Runs last, after every set step whether it was sent or skipped, so each write
                // run asks the gear once to save its variables; its report repeats 100.
                var command = new SavePersistentVariables(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                command.CommandExecuted += Model.ControlGear.OnSavePersistentVariables;
                command.Execute();
            }
            catch { }
            finally
            {
                worker.ReportProgress(100);
            }
            #endregion
        }

        /// <summary>
        /// Only moves the bar, since write reports carry no UserState.
        /// </summary>
        private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarParameters.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Same as the read completion: hides the bar and re-enables the controls.
        /// </summary>
        private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarParameters.Visible = false;
            EnableControls();
        }

        #region Read ControlGear Groups
        /// <summary>
        /// Reads all 16 group memberships with one QueryGroups command on the calling thread. It
        /// writes them to column 1 of dataGridViewGroups and clears the message in column 2.
        /// initializingControls is true while the cells are written and is cleared in finally, so
        /// it does not stay set after a failure. Quiescent mode is entered before and left after,
        /// as in the parameter read.
        /// </summary>
        private void ReadGroups()
        {
            initializingControls = true;
            #region Enter Quiescent Mode
            try
            {
                var item = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true };
                item.Execute();
            }
            catch { }
            #endregion

            // Focus and a cleared selection come before the cell writes; CurrentCell is reset to
            // row 0 afterwards.
            dataGridViewGroups.Focus();
            dataGridViewGroups.ClearSelection();

            try
            {
                var item = new QueryGroups(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                item.CommandExecuted += Model.ControlGear.OnQueryGroups;
                item.Execute();
                // Rows 0 to 15 map to groups 0 to 15, so the grid needs at least 16 rows and
                // Groups at least 16 entries. Each value comes from the model filled through
                // OnQueryGroups.
                for (int i = 0; i <= 15; i++)
                {
                    dataGridViewGroups.Rows[i].Cells[1].Value = ControlGearModel.Groups[i];
                    dataGridViewGroups.Rows[i].Cells[2].Value = string.Empty;
                }
            }
            catch
            {
                // On any failure every row is unticked and marked "error", and its model entry is
                // set to null, so all 16 groups read as unknown together.
                for (int i = 0; i <= 15; i++)
                {
                    dataGridViewGroups.Rows[i].Cells[1].Value = false;
                    dataGridViewGroups.Rows[i].Cells[2].Value = "error";
                    ControlGearModel.Groups[i] = null;
                }
            }
            finally
            {
                initializingControls = false;
            }
            // Runs outside the try, after initializingControls is already back to false.
            dataGridViewGroups.CurrentCell = dataGridViewGroups.Rows[0].Cells[1];
            #region Leave Quiescent Mode
            try
            {
                var item = new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false };
                item.Execute();
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Starts the groups write worker with the same IsBusy guard, EndEdit, control disabling
        /// and progress reset as the parameter write.
        /// </summary>
        private void ButtonWriteGroups_Click(object sender, EventArgs e)
        {
            try
            {
                if (!backgroundWorkerWriteGroups.IsBusy)
                {
                    dataGridViewGroups.EndEdit();
                    DisableControls();
                    progressBarGroups.Visible = true;
                    progressBarGroups.Value = 0;
                    backgroundWorkerWriteGroups.RunWorkerAsync();
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// The write button is enabled after a read, even when the read marked every row as error.
        /// </summary>
        private void ButtonReadGroups_Click(object sender, EventArgs e)
        {
            ReadGroups();
            buttonWriteGroups.Enabled = true;
        }

        /// <summary>
        /// Reads all groups again, not just the selected row. Exceptions from ReadGroups are
        /// ignored here, while ButtonReadGroups_Click does not catch them.
        /// </summary>
        private void ToolStripMenuItemReadGroup_Click(object sender, EventArgs e)
        {
            int rowIndex = dataGridViewGroups.CurrentCell.RowIndex;
            // Only rows 0 to 15, the 16 group rows, trigger a read.
            if (rowIndex >= 0 && rowIndex <= 15)
            {
                try
                {
                    ReadGroups();
                    buttonWriteGroups.Enabled = true;
                }
                catch { }
            }
        }
    }
}
