/*
 * Reads and writes single parameters of one DALI control gear through the parameter grid's context
 * menu. The menu's opening handler decides whether writing is offered, based on the selected row's
 * value cell. The read handler brackets one query, or a small group of queries, with broadcast
 * quiescent mode on and off. The write handler parses the edited cell and sends the matching
 * command. In both directions each command's CommandExecuted event is wired to a handler on the
 * gear model, and the row index of the grid's current cell alone picks the command.
 */
using BKDCCOMLib;
using AldeLio.Commands;
using AldeLio.Commands.Part102;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Commands.Part205;
using AldeLio.Commands.Part207;
using AldeLio.Commands.Part209;
using AldeLio.Model;
using AldeLio.Terminal;
using System;
using System.Data;
using System.Windows.Forms;
using ControlGearModel = AldeLio.Model.ControlGear;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        /// <summary>
        /// Context-menu read action for the selected row. Every branch uses the same pattern:
        /// create the query addressed to the gear's short address, subscribe the model handler, and
        /// execute it. If anything throws, the matching model property is set to null. The finally
        /// block then shows that model property in the grid, so a failed read leaves the row
        /// showing null rather than a stale value. Each branch catches its own exceptions, so the
        /// quiescent-off command at the end is reached for every row, including rows that match no
        /// branch.
        /// </summary>
        private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
        {
            // Quiescent mode on
            try
            {
                // Broadcast addressing sends this to every device on the bus rather than to this
                // gear. A failure is swallowed, so the read below is still attempted.
                new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = true,
                }.Execute();
            }
            catch
            {
            }

            // The branches form an else-if chain, so at most one read runs per click. The selected
            // row's index is compared with the row fields of this partial class.
            if (dataGridViewParameters.CurrentCell.RowIndex == rowActualLevel)
            {
                try
                {
                    // Short addressing with the model's Address targets this one gear. The same
                    // address pair is used by every query in this handler.
                    var queryActualLevel = new QueryActualLevel(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    // The reply reaches the grid only through the model: this subscription lets
                    // the model handler take the result, and the finally block reads it back from
                    // ControlGearModel.ActualLevel, never from the command object.
                    queryActualLevel.CommandExecuted += ControlGearModel.OnQueryActualLevel;
                    queryActualLevel.Execute();
                }
                catch
                {
                    // Clearing the property makes the display below show an empty value for a
                    // failed query. Without this, the grid would show whatever value the model
                    // held before.
                    ControlGearModel.ActualLevel = null;
                }
                finally
                {
                    // Runs on success and failure alike, so the row is always refreshed after a
                    // read attempt.
                    DisplayParameter(rowActualLevel, ControlGearModel.ActualLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowMaxLevel)
            {
                try
                {
                    var queryMaxLevel = new QueryMaxLevel(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryMaxLevel.CommandExecuted += ControlGearModel.OnQueryMaxLevel;
                    queryMaxLevel.Execute();
                }
                catch
                {
                    ControlGearModel.MaxLevel = null;
                }
                finally
                {
                    DisplayParameter(rowMaxLevel, ControlGearModel.MaxLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowMinLevel)
            {
                try
                {
                    var queryMinLevel = new QueryMinLevel(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryMinLevel.CommandExecuted += ControlGearModel.OnQueryMinLevel;
                    queryMinLevel.Execute();
                }
                catch
                {
                    ControlGearModel.MinLevel = null;
                }
                finally
                {
                    DisplayParameter(rowMinLevel, ControlGearModel.MinLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFadeRate || dataGridViewParameters.CurrentCell.RowIndex == rowFadeTime)
            {
                // Fade rate and fade time come from one combined query. Selecting either row
                // therefore runs the same command, and both rows are refreshed afterwards.
                try
                {
                    var queryFadeTimeFadeRate = new QueryFadeTimeFadeRate(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryFadeTimeFadeRate.CommandExecuted += ControlGearModel.OnQueryFadeTimeFadeRate;
                    queryFadeTimeFadeRate.Execute();
                }
                catch
                {
                    // Both halves of the combined reply are cleared together, because one
                    // exception means neither value can be trusted.
                    ControlGearModel.FadeRate = null;
                    ControlGearModel.FadeTime = null;
                }
                finally
                {
                    // Both rows are redrawn even though only one was selected, keeping them
                    // consistent with the single reply.
                    DisplayParameter(rowFadeRate, ControlGearModel.FadeRate, false);
                    DisplayParameter(rowFadeTime, ControlGearModel.FadeTime, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowExtendedFadeTimeBase || dataGridViewParameters.CurrentCell.RowIndex == rowExtendedFadeTimeMultiplier)
            {
                // Same pairing as fade rate and fade time: base and multiplier share one query,
                // and both rows are cleared and redrawn together.
                try
                {
                    var queryExtendedFadeTime = new QueryExtendedFadeTime(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryExtendedFadeTime.CommandExecuted += ControlGearModel.OnQueryExtendedFadeTime;
                    queryExtendedFadeTime.Execute();
                }
                catch
                {
                    ControlGearModel.ExtendedFadeTimeBase = null;
                    ControlGearModel.ExtendedFadeTimeMultiplier = null;
                }
                finally
                {
                    DisplayParameter(rowExtendedFadeTimeBase, ControlGearModel.ExtendedFadeTimeBase, false);
                    DisplayParameter(rowExtendedFadeTimeMultiplier, ControlGearModel.ExtendedFadeTimeMultiplier, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowPowerOnLevel)
            {
                try
                {
                    // Power-on level and system failure level follow the single-value pattern of
                    // actual level.
                    var queryPowerOnLevel = new QueryPowerOnLevel(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryPowerOnLevel.CommandExecuted += ControlGearModel.OnQueryPowerOnLevel;
                    queryPowerOnLevel.Execute();
                }
                catch
                {
                    ControlGearModel.PowerOnLevel = null;
                }
                finally
                {
                    DisplayParameter(rowPowerOnLevel, ControlGearModel.PowerOnLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowSystemFailureLevel)
            {
                try
                {
                    var querySystemFailureLevel = new QuerySystemFailureLevel(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    querySystemFailureLevel.CommandExecuted += ControlGearModel.OnQuerySystemFailureLevel;
                    querySystemFailureLevel.Execute();
                }
                catch
                {
                    ControlGearModel.SystemFailureLevel = null;
                }
                finally
                {
                    DisplayParameter(rowSystemFailureLevel, ControlGearModel.SystemFailureLevel, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR0)
            {
                // The three DTR rows each read one data transfer register of the gear with its own
                // query. Each row is cleared and redrawn independently.
                try
                {
                    var queryContentDTR0 = new QueryContentDTR0(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryContentDTR0.CommandExecuted += ControlGearModel.OnQueryContentDTR0;
                    queryContentDTR0.Execute();
                }
                catch
                {
                    ControlGearModel.DTR0 = null;
                }
                finally
                {
                    DisplayParameter(rowDTR0, ControlGearModel.DTR0, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR1)
            {
                try
                {
                    var queryContentDTR1 = new QueryContentDTR1(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryContentDTR1.CommandExecuted += ControlGearModel.OnQueryContentDTR1;
                    queryContentDTR1.Execute();
                }
                catch
                {
                    ControlGearModel.DTR1 = null;
                }
                finally
                {
                    DisplayParameter(rowDTR1, ControlGearModel.DTR1, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR2)
            {
                try
                {
                    var queryContentDTR2 = new QueryContentDTR2(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryContentDTR2.CommandExecuted += ControlGearModel.OnQueryContentDTR2;
                    queryContentDTR2.Execute();
                }
                catch
                {
                    ControlGearModel.DTR2 = null;
                }
                finally
                {
                    DisplayParameter(rowDTR2, ControlGearModel.DTR2, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowPhysicalMinLevel)
            {
                try
                {
                    var queryPhysicalMinimum = new QueryPhysicalMinimum(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryPhysicalMinimum.CommandExecuted += ControlGearModel.OnQueryPhysicalMinimum;
                    queryPhysicalMinimum.Execute();
                }
                catch
                {
                    ControlGearModel.PhysicalMinimum = null;
                }
                finally
                {
                    DisplayParameter(rowPhysicalMinLevel, ControlGearModel.PhysicalMinimum, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowStatus)
            {
                try
                {
                    var queryStatus = new QueryStatus(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryStatus.CommandExecuted += ControlGearModel.OnQueryStatus;
                    queryStatus.Execute();
                }
                catch
                {
                    ControlGearModel.Status = null;
                }
                finally
                {
                    DisplayParameter(rowStatus, ControlGearModel.Status, false);
                }
            }
            else
            if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceTypes)
            {
                try
                {
                    // The first query gives a single light source type. No model handler is
                    // subscribed here; the model receives the result only through the array
                    // assembled below.
                    var queryLightSourceType = new QueryLightSourceType(TerminalInfo, DeviceCommunicationInterface)
                    { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                    queryLightSourceType.Execute();
                    // Three slots always exist, whichever branch fills them, so the display gets
                    // an array of fixed length.
                    byte?[] lightSourceTypes = new byte?[3];
                    // A reply of 0xFF sends the read to the three DTR queries, which supply all
                    // three slots. Any other reply is used directly as the only type.
                    if (queryLightSourceType.LightSourceType == 0xFF)
                    {
                        // These three queries also run the model's DTR handlers, so the DTR0–DTR2
                        // model properties are updated as a side effect. Their rows in the grid
                        // are not redrawn here.
                        var queryContentDTR0 = new QueryContentDTR0(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        queryContentDTR0.CommandExecuted += ControlGearModel.OnQueryContentDTR0;
                        queryContentDTR0.Execute();
                        var queryContentDTR1 = new QueryContentDTR1(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        queryContentDTR1.CommandExecuted += ControlGearModel.OnQueryContentDTR1;
                        queryContentDTR1.Execute();
                        var queryContentDTR2 = new QueryContentDTR2(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        queryContentDTR2.CommandExecuted += ControlGearModel.OnQueryContentDTR2;
                        queryContentDTR2.Execute();
                        // Slot order follows register order: DTR0 to index 0, DTR1 to 1, DTR2 to
                        // 2.
                        lightSourceTypes[0] = queryContentDTR0.ContentDTR0;
                        lightSourceTypes[1] = queryContentDTR1.ContentDTR1;
                        lightSourceTypes[2] = queryContentDTR2.ContentDTR2;
                    }
                    else
                    {
                        // Example: a reply of 3 gives {3, 0xFE, 0xFE}. The two unused slots get
                        // the fixed filler 0xFE.
                        lightSourceTypes[0] = queryLightSourceType.LightSourceType;
                        lightSourceTypes[1] = 0xFE;
                        lightSourceTypes[2] = 0xFE;
                    }
                    // The array is assigned only after every needed query has succeeded. If any
                    // DTR query throws, control skips to the catch, and the whole property becomes
                    // null instead of a half-filled array.
                    ControlGearModel.LightSourceTypes = lightSourceTypes;
                }
                catch
                {
                    ControlGearModel.LightSourceTypes = null;
                }
                finally
                {
                    DisplayParameter(rowLightSourceTypes, ControlGearModel.LightSourceTypes, false);
                }
            }
            // Quiescent mode off
            try
            {
                // Clears the broadcast quiescent mode set at the start. Like the opening command,
                // a failure is ignored.
                new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
                {
                    AddressType = DALIAddressType.Broadcast,
                    QuiescentMode = false,
                }.Execute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Context-menu write action for the selected row. Each branch checks the cell, builds the
        /// matching command with the parsed value, and executes it. Every branch has its own try
        /// with an empty catch, so a failed parse, a null cell value or a communication error sends
        /// nothing and shows no message. Unlike the read handler, no quiescent mode is set, and the
        /// grid is not redrawn here.
        /// </summary>
        private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
        {
            // Commits any edit still open in the grid, so the Value read below holds what the user
            // typed rather than the value from before editing.
            dataGridViewParameters.EndEdit();
            if (dataGridViewParameters.CurrentCell.RowIndex == rowActualLevel)
            {
                try
                {
                    // Only text that parses as a byte is sent. For example, "254" sends 254, while
                    // "256" or "abc" fail TryParse and the command is skipped. A null Value makes
                    // ToString throw, and the empty catch swallows it.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowActualLevel].Cells[1].Value.ToString(), out byte ActualLevel))
                    {
                        // Writing the actual level is done as a direct arc power command with the
                        // parsed level.
                        var directArcPowerControl = new DirectArcPowerControl(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, ArcPowerLevel = ActualLevel };
                        directArcPowerControl.CommandExecuted += ControlGearModel.OnDirectArcPowerControl;
                        directArcPowerControl.Execute();
                    }
                }
                catch
                {
                }
            }
            // These are independent ifs rather than an else-if chain. Each one compares against
            // the current row, so normally only the branch for that row runs.
            if (dataGridViewParameters.CurrentCell.RowIndex == rowMaxLevel)
            {
                try
                {
                    if (byte.TryParse(dataGridViewParameters.Rows[rowMaxLevel].Cells[1].Value.ToString(), out byte MaxLevel))
                    {
                        var setMaxLevel = new SetMaxLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, MaxLevel = MaxLevel };
                        setMaxLevel.CommandExecuted += ControlGearModel.OnSetMaxLevel;
                        setMaxLevel.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowMinLevel)
            {
                try
                {
                    if (byte.TryParse(dataGridViewParameters.Rows[rowMinLevel].Cells[1].Value.ToString(), out byte MinLevel))
                    {
                        var setMinLevel = new SetMinLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, MinLevel = MinLevel };
                        setMinLevel.CommandExecuted += ControlGearModel.OnSetMinLevel;
                        setMinLevel.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFadeRate)
            {
                try
                {
                    // Fade rate is not parsed as a byte. The null-safe check skips empty or null
                    // cells, and the text itself is converted by DALIFadeRateExtensions.GetValue.
                    // An exception from that conversion lands in the catch, and nothing is sent.
                    if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFadeRate].Cells[1].Value?.ToString()))
                    {
                        var setFadeRate = new SetFadeRate(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, FadeRate = DALIFadeRateExtensions.GetValue(dataGridViewParameters.Rows[rowFadeRate].Cells[1].Value.ToString()) };
                        setFadeRate.CommandExecuted += ControlGearModel.OnSetFadeRate;
                        setFadeRate.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowFadeTime)
            {
                try
                {
                    // Same handling as fade rate, with the text converted by
                    // DALIFadeTimeExtensions.GetValue.
                    if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFadeTime].Cells[1].Value?.ToString()))
                    {
                        var setFadeTime = new SetFadeTime(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, FadeTime = DALIFadeTimeExtensions.GetValue(dataGridViewParameters.Rows[rowFadeTime].Cells[1].Value.ToString()) };
                        setFadeTime.CommandExecuted += ControlGearModel.OnSetFadeTime;
                        setFadeTime.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowExtendedFadeTimeBase || dataGridViewParameters.CurrentCell.RowIndex == rowExtendedFadeTimeMultiplier)
            {
                try
                {
                    // Both base and multiplier cells must hold text, because one command carries
                    // both values. Editing either row therefore writes the pair as currently shown
                    // in the grid.
                    if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowExtendedFadeTimeBase].Cells[1].Value?.ToString()) &&
                        !string.IsNullOrEmpty(dataGridViewParameters.Rows[rowExtendedFadeTimeMultiplier].Cells[1].Value?.ToString()))
                    {
                        var setExtendedFadeTime = new SetExtendedFadeTime(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, ExtendedFadeTimeBase = DALIExtendedFadeTimeBaseExtensions.GetValue(dataGridViewParameters.Rows[rowExtendedFadeTimeBase].Cells[1].Value.ToString()), ExtendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplierExtensions.GetValue(dataGridViewParameters.Rows[rowExtendedFadeTimeMultiplier].Cells[1].Value.ToString()) };
                        setExtendedFadeTime.CommandExecuted += ControlGearModel.OnSetExtendedFadeTime;
                        setExtendedFadeTime.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowPowerOnLevel)
            {
                try
                {
                    // The level is parsed first. A value that does not parse stops the whole
                    // three-command sequence before anything is sent.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowPowerOnLevel].Cells[1].Value.ToString(), out byte PowerOnLevel))
                    {
                        // The sequence is query, then copy the report to temporary, then set. The
                        // set command is sent last with the parsed level, and the query result
                        // also goes to the model through its handler.
                        var queryPowerOnLevel = new QueryPowerOnLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        queryPowerOnLevel.CommandExecuted += ControlGearModel.OnQueryPowerOnLevel;
                        queryPowerOnLevel.Execute();
                        // This command is executed without a model handler, so it leaves no trace
                        // in the model.
                        var copyReportToTemporary = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        copyReportToTemporary.Execute();
                        var setPowerOnLevel = new SetPowerOnLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, PowerOnLevel = PowerOnLevel };
                        setPowerOnLevel.CommandExecuted += ControlGearModel.OnSetPowerOnLevel;
                        setPowerOnLevel.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowSystemFailureLevel)
            {
                try
                {
                    // Same three-step sequence as the power-on level: query, copy the report to
                    // temporary, then set with the parsed value.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowSystemFailureLevel].Cells[1].Value.ToString(), out byte SystemFailureLevel))
                    {
                        var querySystemFailureLevel = new QuerySystemFailureLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        querySystemFailureLevel.CommandExecuted += ControlGearModel.OnQuerySystemFailureLevel;
                        querySystemFailureLevel.Execute();
                        var copyReportToTemporary = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short };
                        copyReportToTemporary.Execute();
                        var setSystemFailureLevel = new SetSystemFailureLevel(TerminalInfo, DeviceCommunicationInterface)
                        { Address = ControlGearModel.Address, AddressType = DALIAddressType.Short, SystemFailureLevel = SystemFailureLevel };
                        setSystemFailureLevel.CommandExecuted += ControlGearModel.OnSetSystemFailureLevel;
                        setSystemFailureLevel.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR0)
            {
                try
                {
                    // The DTR branches follow the parse-then-send rule of the level rows. For
                    // example, "0" through "255" are sent, and anything else is skipped.
                    if (byte.TryParse(dataGridViewParameters.Rows[rowDTR0].Cells[1].Value.ToString(), out byte DTR0))
                    {
                        // Only the register value is set on this command; no Address or
                        // AddressType is assigned here, unlike the other commands in this handler.
                        var setDTR0 = new SetDTR0(TerminalInfo, DeviceCommunicationInterface)
                        { DTR0 = DTR0 };
                        setDTR0.CommandExecuted += ControlGearModel.OnSetDTR0;
                        setDTR0.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR1)
            {
                try
                {
                    if (byte.TryParse(dataGridViewParameters.Rows[rowDTR1].Cells[1].Value.ToString(), out byte DTR1))
                    {
                        var setDTR1 = new SetDTR1(TerminalInfo, DeviceCommunicationInterface)
                        { DTR1 = DTR1 };
                        setDTR1.CommandExecuted += ControlGearModel.OnSetDTR1;
                        setDTR1.Execute();
                    }
                }
                catch
                {
                }
            }
            if (dataGridViewParameters.CurrentCell.RowIndex == rowDTR2)
            {
                try
                {
                    if (byte.TryParse(dataGridViewParameters.Rows[rowDTR2].Cells[1].Value.ToString(), out byte DTR2))
                    {
                        var setDTR2 = new SetDTR2(TerminalInfo, DeviceCommunicationInterface)
                        { DTR2 = DTR2 };
                        setDTR2.CommandExecuted += ControlGearModel.OnSetDTR2;
                        setDTR2.Execute();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs each time the context menu opens. It resets both items to their text and enabled
        /// state, then disables writing when the selected value cell is read-only, empty or shows
        /// an error.
        /// </summary>
        private void ContextMenuStripParameters_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a ContextMenuStrip sender is handled. Any other sender leaves the items
            // untouched.
            if (!(sender is ContextMenuStrip contextMenuStrip))
            {
                return;
            }
            // The texts come from resources on every opening, so they always match
            // Properties.Resources.
            contextMenuStrip.Items[0].Text = Properties.Resources.ReadParameter;
            contextMenuStrip.Items[1].Text = Properties.Resources.WriteParameter;
            // Both items start enabled each time, so a write item disabled on an earlier opening
            // is turned back on when a writable row is selected.
            contextMenuStrip.Items[0].Enabled = true;
            contextMenuStrip.Items[1].Enabled = true;
            // The checks run in order and return at the first match. Reading stays enabled in
            // every case; only the write item is disabled.
            if (dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }
            // A null or empty value leaves nothing to write, so writing is disabled for an unread
            // or cleared row.
            if (string.IsNullOrEmpty(dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }
            // The comparison upper-cases the cell text, so "Error", "error" and "ERROR" all
            // disable writing.
            if (dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
            {
                toolStripMenuItemWriteParameter.Enabled = false;
                contextMenuStrip.Items[1].Enabled = false;
                return;
            }
        }
    }
}
