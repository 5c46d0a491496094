/*
 * Shows 39 diagnostic and maintenance values of one control gear in a three-column grid (Name,
 * Value, Info), taken from memory banks 205, 206 and 207 of the device. The Read parameters button
 * starts a BackgroundWorker that switches broadcast quiescent mode on, queries the extended
 * version, and reads each bank byte by byte into the model's MemoryBanks. After the last byte of
 * each parameter it reports a ParameterItem, which the UI thread routes through
 * ProcessParameterItem to DisplayParameter for formatting. A context menu re-reads the single
 * value in the clicked row synchronously, and for the two editable resettable counters it writes
 * the validated value back, most significant byte first. The row index fields recorded in
 * InitializeLanguage tie the grid, the dispatch code and the formatters together, and every device
 * operation brackets itself with DisableControls and EnableControls, which raise
 * LongProcessChanged.
 */
#pragma warning disable CA2018 // Fehlende übergebene Bytes-Anzahl

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldeLio.Controls;

public partial class ControlGearDeviceType52 : UserControl
{
    /// <summary>
    /// The constructor takes three objects: the model that holds the gear's memory-bank bytes and
    /// derived values, the COM device object, and the terminal info. The last two are handed to
    /// every command. No device traffic happens here; the grid is filled later on Load from
    /// whatever the model already holds.
    /// </summary>
    internal ControlGearDeviceType52(Model.ControlGearDeviceType52 controlGearDT52Model, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
    {
        // The designer-created grid, labels and worker must exist before InitializeLanguage adds
        // rows and sets texts, so this call has to stay first.
        InitializeComponent();
        // Both this interface and TerminalInfo are passed unchanged to every Commands.* object
        // built in this class: reads, writes, quiescent mode, device-type enable and the version
        // query alike.
        DeviceCommunicationInterface = deviceCommunicationInterface;
        TerminalInfo = terminalInfo;
        // The model is shared between the UI thread and the background worker. The worker writes
        // MemoryBanks and the version fields, while the UI-thread handlers read the named
        // properties and, for the on-time row, also set one.
        ControlGearDT52Model = controlGearDT52Model;
        // Builds the grid rows and records their indexes; every later lookup through a row field
        // depends on this having run.
        InitializeLanguage();
    }

    #region Ereignishandler

    /// <summary>
    /// Signals the start (true) and end (false) of a device operation; it is raised only from
    /// DisableControls and EnableControls.
    /// </summary>
    public event EventHandler<LongProcessChangedEventArgs>? LongProcessChanged;

    /// <summary>
    /// The null-conditional invoke makes raising the event with no subscriber a no-op; an override
    /// in a derived control can act before or instead of the invocation.
    /// </summary>
    protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
    {
        LongProcessChanged?.Invoke(this, e);
    }

    #endregion

    #region Eigenschaften und Methoden

    /// <summary>
    /// Read-only after construction. Its ControlGear.MemoryBanks, indexed [bank][offset], receives
    /// every byte read here, and its named properties are what the grid shows.
    /// </summary>
    private Model.ControlGearDeviceType52 ControlGearDT52Model { get; }
    /// <summary>
    /// Only handed to command constructors; this class never calls it directly.
    /// </summary>
    private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }
    private Terminal.TerminalInfo TerminalInfo { get; }
    /// <summary>
    /// Evaluated once when the control is created, normally on the UI thread. DoWork applies it to
    /// the worker thread, so the worker runs under the same UI culture as the thread that built the
    /// control.
    /// </summary>
    private System.Globalization.CultureInfo CurrentCultureInfo { get; } = System.Threading.Thread.CurrentThread.CurrentUICulture;

    /// <summary>
    /// Sets the resource texts and creates all 39 rows in the order listed, which is also the
    /// display order. Cell 1 of each row is made read-only, except for the two resettable
    /// light-source counters. Any exception pops up a message box; rows after the failing one are
    /// then not added, and their index fields keep the default 0.
    /// </summary>
    private void InitializeLanguage()
    {
        try
        {
            labelDeviceType.Text = Properties.Resources.ControlGearDeviceType52;
            tabPageParameters.Text = Properties.Resources.Parameters;
            // Rows.Add with one string fills the Name column and returns the new row's index, 0
            // for this first row. Storing that index lets every handler find the row without
            // depending on the add order.
            rowControlGearOperatingTime = dataGridViewParameters.Rows.Add("Control Gear Operating Time (read only)");
            // Read-only is set per cell, not per column, because ColValue must stay editable for
            // the two writable rows further down.
            dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].ReadOnly = true;
            rowControlGearStartCounter = dataGridViewParameters.Rows.Add("Control Gear Start Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearStartCounter].Cells[1].ReadOnly = true;
            // Rows from here through Output Current Percent are all filled from memory bank 205,
            // in the same order as the worker reads their offsets.
            rowControlGearExternalSupplyVoltage = dataGridViewParameters.Rows.Add("Control Gear External Supply Voltage (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltage].Cells[1].ReadOnly = true;
            rowControlGearExternalSupplyVoltageFrequency = dataGridViewParameters.Rows.Add("Control Gear External Supply Voltage Frequency (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltageFrequency].Cells[1].ReadOnly = true;
            rowControlGearPowerFactor = dataGridViewParameters.Rows.Add("Control Gear Power Factor (read only)");
            dataGridViewParameters.Rows[rowControlGearPowerFactor].Cells[1].ReadOnly = true;
            // The condition rows (failure, undervoltage, overvoltage, power limitation, derating,
            // shutdown) display only 0 or 1, and the matching counter rows display 0 to 253; see
            // DisplayParameter.
            rowControlGearOverallFailureCondition = dataGridViewParameters.Rows.Add("Control Gear Overall Failure Condition (read only)");
            dataGridViewParameters.Rows[rowControlGearOverallFailureCondition].Cells[1].ReadOnly = true;
            rowControlGearOverallFailureConditionCounter = dataGridViewParameters.Rows.Add("Control Gear Overall Failure Condition Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearOverallFailureConditionCounter].Cells[1].ReadOnly = true;
            rowControlGearExternalSupplyUndervoltage = dataGridViewParameters.Rows.Add("Control Gear External Supply Undervoltage (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[1].ReadOnly = true;
            rowControlGearExternalSupplyUndervoltageCounter = dataGridViewParameters.Rows.Add("Control Gear External Supply Undervoltage Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltageCounter].Cells[1].ReadOnly = true;
            rowControlGearExternalSupplyOvervoltage = dataGridViewParameters.Rows.Add("Control Gear External Supply Overvoltage (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltage].Cells[1].ReadOnly = true;
            rowControlGearExternalSupplyOvervoltageCounter = dataGridViewParameters.Rows.Add("Control Gear External Supply Overvoltage Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltageCounter].Cells[1].ReadOnly = true;
            rowControlGearOutputPowerLimitation = dataGridViewParameters.Rows.Add("Control Gear Output Power Limitation (read only)");
            dataGridViewParameters.Rows[rowControlGearOutputPowerLimitation].Cells[1].ReadOnly = true;
            rowControlGearOutputPowerLimitationCounter = dataGridViewParameters.Rows.Add("Control Gear Output Power Limitation Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearOutputPowerLimitationCounter].Cells[1].ReadOnly = true;
            rowControlGearThermalDerating = dataGridViewParameters.Rows.Add("Control Gear Thermal Derating (read only)");
            dataGridViewParameters.Rows[rowControlGearThermalDerating].Cells[1].ReadOnly = true;
            rowControlGearThermalDeratingCounter = dataGridViewParameters.Rows.Add("Control Gear Thermal Derating Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearThermalDeratingCounter].Cells[1].ReadOnly = true;
            rowControlGearThermalShutdown = dataGridViewParameters.Rows.Add("Control Gear Thermal Shutdown (read only)");
            dataGridViewParameters.Rows[rowControlGearThermalShutdown].Cells[1].ReadOnly = true;
            rowControlGearThermalShutdownCounter = dataGridViewParameters.Rows.Add("Control Gear Thermal Shutdown Counter (read only)");
            dataGridViewParameters.Rows[rowControlGearThermalShutdownCounter].Cells[1].ReadOnly = true;
            rowControlGearTemperature = dataGridViewParameters.Rows.Add("Control Gear Temperature (read only)");
            dataGridViewParameters.Rows[rowControlGearTemperature].Cells[1].ReadOnly = true;
            rowControlGearOutputCurrentPercent = dataGridViewParameters.Rows.Add("Control Gear Output Current Percent (read only)");
            dataGridViewParameters.Rows[rowControlGearOutputCurrentPercent].Cells[1].ReadOnly = true;
            // First of the only two rows left editable. ContextMenuStripMemoryBankOffset_Opening
            // enables Write Value only where the value cell is not read-only, and CellEndEdit
            // validates exactly these two rows. From here to Light Source Temperature the values
            // come from bank 206.
            rowLightSourceStartCounterResettable = dataGridViewParameters.Rows.Add("Light Source Start Counter Resettable");
            dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].ReadOnly = false;
            rowLightSourceStartCounter = dataGridViewParameters.Rows.Add("Light Source Start Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceStartCounter].Cells[1].ReadOnly = true;
            // Second editable row. Its input is a number of seconds, but after validation the cell
            // shows a formatted duration instead (see CellEndEdit).
            rowLightSourceOnTimeResettable = dataGridViewParameters.Rows.Add("Light Source On Time Resettable");
            dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].ReadOnly = false;
            rowLightSourceOnTime = dataGridViewParameters.Rows.Add("Light Source On Time (read only)");
            dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].ReadOnly = true;
            rowLightSourceVoltage = dataGridViewParameters.Rows.Add("Light Source Voltage (read only)");
            dataGridViewParameters.Rows[rowLightSourceVoltage].Cells[1].ReadOnly = true;
            rowLightSourceCurrent = dataGridViewParameters.Rows.Add("Light Source Current (read only)");
            dataGridViewParameters.Rows[rowLightSourceCurrent].Cells[1].ReadOnly = true;
            rowLightSourceOverallFailureCondition = dataGridViewParameters.Rows.Add("Light Source Overall Failure Condition (read only)");
            dataGridViewParameters.Rows[rowLightSourceOverallFailureCondition].Cells[1].ReadOnly = true;
            rowLightSourceOverallFailureConditionCounter = dataGridViewParameters.Rows.Add("Light Source Overall Failure Condition Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceOverallFailureConditionCounter].Cells[1].ReadOnly = true;
            rowLightSourceShortCircuit = dataGridViewParameters.Rows.Add("Light Source Short Circuit (read only)");
            dataGridViewParameters.Rows[rowLightSourceShortCircuit].Cells[1].ReadOnly = true;
            rowLightSourceShortCircuitCounter = dataGridViewParameters.Rows.Add("Light Source Short Circuit Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceShortCircuitCounter].Cells[1].ReadOnly = true;
            rowLightSourceOpenCircuit = dataGridViewParameters.Rows.Add("Light Source Open Circuit (read only)");
            dataGridViewParameters.Rows[rowLightSourceOpenCircuit].Cells[1].ReadOnly = true;
            rowLightSourceOpenCircuitCounter = dataGridViewParameters.Rows.Add("Light Source Open Circuit Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceOpenCircuitCounter].Cells[1].ReadOnly = true;
            rowLightSourceThermalDerating = dataGridViewParameters.Rows.Add("Light Source Thermal Derating (read only)");
            dataGridViewParameters.Rows[rowLightSourceThermalDerating].Cells[1].ReadOnly = true;
            rowLightSourceThermalDeratingCounter = dataGridViewParameters.Rows.Add("Light Source Thermal Derating Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceThermalDeratingCounter].Cells[1].ReadOnly = true;
            rowLightSourceThermalShutdown = dataGridViewParameters.Rows.Add("Light Source Thermal Shutdown (read only)");
            dataGridViewParameters.Rows[rowLightSourceThermalShutdown].Cells[1].ReadOnly = true;
            rowLightSourceThermalShutdownCounter = dataGridViewParameters.Rows.Add("Light Source Thermal Shutdown Counter (read only)");
            dataGridViewParameters.Rows[rowLightSourceThermalShutdownCounter].Cells[1].ReadOnly = true;
            rowLightSourceTemperature = dataGridViewParameters.Rows.Add("Light Source Temperature (read only)");
            dataGridViewParameters.Rows[rowLightSourceTemperature].Cells[1].ReadOnly = true;
            // The last three rows come from memory bank 207; every row above comes from banks 205
            // and 206.
            rowRatedMedianUsefulLifeOfLuminaire = dataGridViewParameters.Rows.Add("Rated Median Useful Life Of Luminaire (read only)");
            dataGridViewParameters.Rows[rowRatedMedianUsefulLifeOfLuminaire].Cells[1].ReadOnly = true;
            rowInternalControlGearReferenceTemperature = dataGridViewParameters.Rows.Add("Internal Control Gear Reference Temperature (read only)");
            dataGridViewParameters.Rows[rowInternalControlGearReferenceTemperature].Cells[1].ReadOnly = true;
            rowRatedMedianUsefulLightSourceStarts = dataGridViewParameters.Rows.Add("Rated Median Useful Light Source Starts (read only)");
            dataGridViewParameters.Rows[rowRatedMedianUsefulLightSourceStarts].Cells[1].ReadOnly = true;
            // The button text and the value column header are localized here, replacing the
            // designer's English texts.
            buttonReadParameters.Text = Properties.Resources.ReadParameters;
            dataGridViewParameters.Columns[1].HeaderText = Properties.Resources.Value;
            // The progress bar stays hidden until ButtonReadParameters_Click starts a read;
            // RunWorkerCompleted hides it again.
            progressBarParameters.Visible = false;
        }
        catch (Exception ex)
        {
            // The message box shows the full exception text, including the stack trace. The
            // discard only drops the DialogResult.
            _ = MessageBox.Show($"{ex}", $"Error {nameof(InitializeLanguage)}()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Disabling the UserControl disables every child control, so no second read, edit or menu
    /// action can start while a device operation runs. The event then tells any listener that the
    /// operation has started.
    /// </summary>
    private void DisableControls()
    {
        this.Enabled = false;
        OnLongProcessChanged(new LongProcessChangedEventArgs(true));
    }

    /// <summary>
    /// Counterpart of DisableControls. It is called from the finally blocks of the menu handlers,
    /// and from RunWorkerCompleted after a background read.
    /// </summary>
    private void EnableControls()
    {
        this.Enabled = true;
        OnLongProcessChanged(new LongProcessChangedEventArgs(false));
    }

    /// <summary>
    /// Shows a balloon with the given message near the top-left corner of the cell at (column, row)
    /// for three seconds. CellEndEdit uses it when input is rejected.
    /// </summary>
    private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
    {
        // Cell tooltips are off while the balloon is created and shown, and are switched back on
        // before the method returns.
        dataGrid.ShowCellToolTips = false;

        // A new ToolTip is created on each call, with the localized InputError title and an error
        // icon.
        ToolTip toolTip = new()
        {
            ToolTipTitle = Properties.Resources.InputError,
            IsBalloon = true,
            UseFading = true,
            ToolTipIcon = ToolTipIcon.Error,
            UseAnimation = true
        };

        // With cutOverflow true, the rectangle is clipped to the visible part of the cell. For a
        // cell that is not displayed, GetCellDisplayRectangle returns an empty rectangle, so the
        // balloon then appears at (15, 15) relative to the grid.
        Rectangle cell = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
        Point p = cell.Location;
        // The balloon is placed 15 pixels right of and below the cell's corner. The duration
        // argument is in milliseconds, so 3 * 1000 keeps it up for three seconds.
        toolTip.Show(error, dataGrid, p.X + 15, p.Y + 15, 3 * 1000);
        dataGrid.ShowCellToolTips = true;
    }

    #endregion

    /// <summary>
    /// Fills the version box and all 39 rows from values the model already holds, without talking
    /// to the device, so anything read earlier shows as soon as the control loads. A row whose
    /// model value is null gets an empty cell.
    /// </summary>
    private void ControlGearDeviceType52_Load(object? sender, EventArgs e)
    {
        // The version is shown only when both minor and major have values; otherwise the text box
        // keeps its designer text, which is empty.
        if (ControlGearDT52Model.ExtendedVersionMinor.HasValue)
        {
            if (ControlGearDT52Model.ExtendedVersionMajor.HasValue)
            {
                try
                {
                    // Interpolates the two nullable parts; for example, major 2 and minor 1 give
                    // "2.1".
                    textBoxVersion.Text = $"{ControlGearDT52Model.ExtendedVersionMajor}.{ControlGearDT52Model.ExtendedVersionMinor}";
                }
                catch
                {
                    // Any exception while formatting leaves the literal "error" in the box, the
                    // same marker ProcessParameterItem uses.
                    textBoxVersion.Text = "error";
                }
            }
        }

        // Each call wraps one model property in a one-element object array. DisplayParameter looks
        // only at index 0 and unboxes it as the type that row expects: a null property blanks the
        // cell, and a value boxed as a different type shows "error".
        DisplayParameter(rowControlGearOperatingTime, [ControlGearDT52Model.ControlGearOperatingTime], false);
        DisplayParameter(rowControlGearStartCounter, [ControlGearDT52Model.ControlGearStartCounter], false);
        DisplayParameter(rowControlGearExternalSupplyVoltage, [ControlGearDT52Model.ControlGearExternalSupplyVoltage], false);
        DisplayParameter(rowControlGearExternalSupplyVoltageFrequency, [ControlGearDT52Model.ControlGearExternalSupplyVoltageFrequency], false);
        DisplayParameter(rowControlGearPowerFactor, [ControlGearDT52Model.ControlGearPowerFactor], false);
        DisplayParameter(rowControlGearOverallFailureCondition, [ControlGearDT52Model.ControlGearOverallFailureCondition], false);
        DisplayParameter(rowControlGearOverallFailureConditionCounter, [ControlGearDT52Model.ControlGearOverallFailureConditionCounter], false);
        DisplayParameter(rowControlGearExternalSupplyUndervoltage, [ControlGearDT52Model.ControlGearExternalSupplyUndervoltage], false);
        DisplayParameter(rowControlGearExternalSupplyUndervoltageCounter, [ControlGearDT52Model.ControlGearExternalSupplyUndervoltageCounter], false);
        DisplayParameter(rowControlGearExternalSupplyOvervoltage, [ControlGearDT52Model.ControlGearExternalSupplyOvervoltage], false);
        DisplayParameter(rowControlGearExternalSupplyOvervoltageCounter, [ControlGearDT52Model.ControlGearExternalSupplyOvervoltageCounter], false);
        DisplayParameter(rowControlGearOutputPowerLimitation, [ControlGearDT52Model.ControlGearOutputPowerLimitation], false);
        DisplayParameter(rowControlGearOutputPowerLimitationCounter, [ControlGearDT52Model.ControlGearOutputPowerLimitationCounter], false);
        DisplayParameter(rowControlGearThermalDerating, [ControlGearDT52Model.ControlGearThermalDerating], false);
        DisplayParameter(rowControlGearThermalDeratingCounter, [ControlGearDT52Model.ControlGearThermalDeratingCounter], false);
        DisplayParameter(rowControlGearThermalShutdown, [ControlGearDT52Model.ControlGearThermalShutdown], false);
        DisplayParameter(rowControlGearThermalShutdownCounter, [ControlGearDT52Model.ControlGearThermalShutdownCounter], false);
        DisplayParameter(rowControlGearTemperature, [ControlGearDT52Model.ControlGearTemperature], false);
        DisplayParameter(rowControlGearOutputCurrentPercent, [ControlGearDT52Model.ControlGearOutputCurrentPercent], false);
        // The two resettable counters are only displayed here too; the user can change them only
        // through CellBeginEdit and CellEndEdit.
        DisplayParameter(rowLightSourceStartCounterResettable, [ControlGearDT52Model.LightSourceStartCounterResettable], false);
        DisplayParameter(rowLightSourceStartCounter, [ControlGearDT52Model.LightSourceStartCounter], false);
        DisplayParameter(rowLightSourceOnTimeResettable, [ControlGearDT52Model.LightSourceOnTimeResettable], false);
        DisplayParameter(rowLightSourceOnTime, [ControlGearDT52Model.LightSourceOnTime], false);
        DisplayParameter(rowLightSourceVoltage, [ControlGearDT52Model.LightSourceVoltage], false);
        DisplayParameter(rowLightSourceCurrent, [ControlGearDT52Model.LightSourceCurrent], false);
        DisplayParameter(rowLightSourceOverallFailureCondition, [ControlGearDT52Model.LightSourceOverallFailureCondition], false);
        DisplayParameter(rowLightSourceOverallFailureConditionCounter, [ControlGearDT52Model.LightSourceOverallFailureConditionCounter], false);
        DisplayParameter(rowLightSourceShortCircuit, [ControlGearDT52Model.LightSourceShortCircuit], false);
        DisplayParameter(rowLightSourceShortCircuitCounter, [ControlGearDT52Model.LightSourceShortCircuitCounter], false);
        DisplayParameter(rowLightSourceOpenCircuit, [ControlGearDT52Model.LightSourceOpenCircuit], false);
        DisplayParameter(rowLightSourceOpenCircuitCounter, [ControlGearDT52Model.LightSourceOpenCircuitCounter], false);
        DisplayParameter(rowLightSourceThermalDerating, [ControlGearDT52Model.LightSourceThermalDerating], false);
        DisplayParameter(rowLightSourceThermalDeratingCounter, [ControlGearDT52Model.LightSourceThermalDeratingCounter], false);
        DisplayParameter(rowLightSourceThermalShutdown, [ControlGearDT52Model.LightSourceThermalShutdown], false);
        DisplayParameter(rowLightSourceThermalShutdownCounter, [ControlGearDT52Model.LightSourceThermalShutdownCounter], false);
        DisplayParameter(rowLightSourceTemperature, [ControlGearDT52Model.LightSourceTemperature], false);
        // The bank 207 rows are loaded last, matching their order in the grid and in DoWork.
        DisplayParameter(rowRatedMedianUsefulLifeOfLuminaire, [ControlGearDT52Model.RatedMedianUsefulLifeOfLuminaire], false);
        DisplayParameter(rowInternalControlGearReferenceTemperature, [ControlGearDT52Model.InternalControlGearReferenceTemperature], false);
        DisplayParameter(rowRatedMedianUsefulLightSourceStarts, [ControlGearDT52Model.RatedMedianUsefulLightSourceStarts], false);
    }

    /// <summary>
    /// Validates the two editable rows when an edit of the value column ends; for every other row
    /// or column nothing happens. Rejected input shows a balloon and restores the value that
    /// CellBeginEdit saved in the cell's Tag.
    /// </summary>
    private void DataGridViewParameters_CellEndEdit(object? sender, DataGridViewCellEventArgs e)
    {
        // These guards protect the cast and the column index below; only column 1 holds values.
        if (sender is not DataGridView) return;
        if (e.ColumnIndex != 1) return;

        if (e.RowIndex == rowLightSourceStartCounterResettable)
        {
            // Accepts 0 to 16777213, which is 2^24 − 3 and so fits into the three bytes the Write
            // handler sends. For example, "16777214", "-1" and "abc" are all rejected. A null cell
            // value turns into a null string, and TryParse fails on it.
            if (uint.TryParse((sender as DataGridView)!.CurrentCell.Value?.ToString(), out uint u32) && u32 >= uint.MinValue && u32 <= 16777213)
            {
                // Rewrites the cell through the formatter also used for device data, so "0042"
                // becomes "42". The Write handler later parses this cell text again.
                DisplayParameter(rowLightSourceStartCounterResettable, [u32], false);
            }
            else
            {
                // The balloon shows the localized 0–16777213 range message at the edited cell.
                ShowGridErrorToolTip(dataGridViewParameters, Properties.Resources.InputError0_16777213, e.ColumnIndex, e.RowIndex);
                // Restores the pre-edit value from Tag, so a rejected entry never stays in the
                // grid.
                dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
            }
        }

        if (e.RowIndex == rowLightSourceOnTimeResettable)
        {
            // Accepts 0 to uint.MaxValue − 2, which is 4294967293. Larger, negative or non-numeric
            // input is rejected.
            if (uint.TryParse((sender as DataGridView)!.CurrentCell.Value?.ToString(), out uint u32) && u32 >= uint.MinValue && u32 <= (uint.MaxValue - 2))
            {
                // After this call the cell holds a formatted duration rather than the typed
                // digits; for example, 3725 becomes the ToReadableString form of 1 hour 2 minutes
                // 5 seconds.
                DisplayParameter(rowLightSourceOnTimeResettable, [u32], false);
                // Because the cell no longer holds parseable digits, the number is stored in the
                // model here. ToolStripMenuItemWriteMemoryBankOffset_Click sends this model value,
                // not the cell text.
                ControlGearDT52Model.LightSourceOnTimeResettable = u32;
            }
            else
            {
                // Same restore pattern as above, with the 0–4294967293 range message.
                ShowGridErrorToolTip(dataGridViewParameters, Properties.Resources.InputError0_4294967293, e.ColumnIndex, e.RowIndex);
                dataGridViewParameters.CurrentCell.Value = dataGridViewParameters.CurrentCell.Tag;
            }
        }
    }

    /// <summary>
    /// Cancels any edit outside the value column. For the value column it saves the cell's current
    /// value in its Tag, which CellEndEdit writes back when input is rejected.
    /// </summary>
    private void DataGridViewParameters_CellBeginEdit(object? sender, DataGridViewCellCancelEventArgs e)
    {
        if (sender is not DataGridView) return;
        // Setting e.Cancel stops the edit before an editing control appears, so the Name and Info
        // columns cannot be typed into.
        if (e.ColumnIndex != 1)
        {
            e.Cancel = true;
            return;
        }

        (sender as DataGridView)!.CurrentCell.Tag = (sender as DataGridView)!.CurrentCell.Value;
    }

    /// <summary>
    /// A right click does not move the grid's current cell by itself, yet the context menu and its
    /// handlers all act on CurrentCell and CurrentRow. This handler first makes the clicked cell
    /// current, for any mouse button.
    /// </summary>
    private void DataGridViewParameters_CellMouseDown(object? sender, DataGridViewCellMouseEventArgs e)
    {
        if (sender is not DataGridView) return;
        // Header clicks report index −1, which would make Rows[e.RowIndex] throw, so they are
        // skipped.
        if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
        (sender as DataGridView)!.CurrentCell = (sender as DataGridView)!.Rows[e.RowIndex].Cells[e.ColumnIndex];
    }

    /// <summary>
    /// Runs each time the menu is about to open. It relabels both items and enables both, then
    /// disables Write Value when the current row is not writable or holds no usable value. Read
    /// Value stays enabled on every row.
    /// </summary>
    private void ContextMenuStripMemoryBankOffset_Opening(object? sender, CancelEventArgs e)
    {
        // The type check guarantees that the direct cast on the next statement succeeds.
        if (sender is not System.Windows.Forms.ContextMenuStrip) return;

        ContextMenuStrip cms = (ContextMenuStrip)sender;

        // Items[0] and Items[1] are the read and write items, in the order the designer added
        // them. So these lines relabel the same objects that the two fields below refer to.
        cms.Items[0].Text = Properties.Resources.ReadParameter;
        cms.Items[1].Text = Properties.Resources.WriteParameter;

        // Both items are re-enabled first, so a disable from an earlier opening does not carry
        // over to a writable row.
        toolStripMenuItemReadMemoryBankOffset.Enabled = true;
        cms.Items[0].Enabled = true;

        toolStripMenuItemWriteMemoryBankOffset.Enabled = true;
        cms.Items[1].Enabled = true;

        // Only the two resettable light-source rows have a writable value cell, so Write Value is
        // disabled for the other 37 rows. CurrentRow is dereferenced with "!", so the menu expects
        // a current row to exist.
        if (dataGridViewParameters.CurrentRow!.Cells[1].ReadOnly)
        {
            toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
            cms.Items[1].Enabled = false;
            return;
        }

        // An empty value, for example right after ButtonReadParameters_Click cleared the grid or
        // after a read returned null bytes, leaves nothing to write.
        if (string.IsNullOrEmpty(dataGridViewParameters.CurrentCell.Value?.ToString()))
        {
            toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
            cms.Items[1].Enabled = false;
            return;
        }

        // DisplayParameter writes "error" when formatting fails, and ToUpper makes this comparison
        // case-insensitive. Value is not null here, because the previous check has already
        // returned on null or empty.
        if (dataGridViewParameters.CurrentCell.Value.ToString()!.ToUpper() == "ERROR")
        {
            toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
            cms.Items[1].Enabled = false;
            return;
        }
    }

    /// <summary>
    /// Re-reads only the parameter in the current row, synchronously on the UI thread, between
    /// broadcast quiescent mode on and off. Each branch follows one pattern: disable controls, read
    /// the parameter's byte range into MemoryBanks with failed bytes set to null, then redraw the
    /// row from the model and re-enable controls in finally.
    /// </summary>
    private void ToolStripMenuItemReadMemoryBankOffset_Click(object? sender, EventArgs e)
    {
        // Quiescent mode is switched on for all devices by broadcast before reading. A failure
        // here is ignored, so the read is still attempted.
        try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); } catch { }


        // Operating time is four bytes at bank 205 offsets 4 to 7, the same range after which
        // DoWork reports it.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOperatingTime)
        {
            DisableControls();
            try
            {
                // One command object is reused for every byte of this field; it targets the
                // model's control gear by short address.
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                // Reads offsets 4, 5, 6 and 7 in ascending order.
                for (byte mb = 4; mb <= 7; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 205;
                        cmdRead.Offset = mb;
                        // ContinueReading is false only for the first offset of the run (4) and
                        // true for 5 to 7; DoWork uses the same pattern for each bank.
                        cmdRead.ContinueReading = mb > 4;
                        cmdRead.Execute();
                        // Stores the raw byte at [205][offset]. If Execute throws, the inner catch
                        // stores null for just that byte and the loop goes on to the next offset.
                        ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = null; }
                }
            }
            catch
            {
                // This outer catch handles failures outside the per-byte try, such as creating the
                // command, and clears all four bytes.
                ControlGearDT52Model.ControlGear.MemoryBanks[205][4] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][5] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][6] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][7] = null;
            }
            finally
            {
                // The finally redraws the row from the model property and re-enables the control
                // even after a failure, so the grid always shows the model's current state.
                DisplayParameter(rowControlGearOperatingTime, [ControlGearDT52Model.ControlGearOperatingTime], false);
                EnableControls();
            }
        }

        // Start counter: three bytes at bank 205 offsets 8 to 10.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearStartCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 8; mb <= 10; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 205;
                        cmdRead.Offset = mb;
                        // False only for offset 8, the first byte of this run.
                        cmdRead.ContinueReading = mb > 8;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = null; }
                }
            }
            catch
            {
                // Clears the whole three-byte range when the command itself could not be used.
                ControlGearDT52Model.ControlGear.MemoryBanks[205][8] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][9] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][10] = null;
            }
            finally
            {
                // Shown as a plain count up to 16777213, otherwise "TMASK/MASK".
                DisplayParameter(rowControlGearStartCounter, [ControlGearDT52Model.ControlGearStartCounter], false);
                EnableControls();
            }
        }

        // External supply voltage: two bytes at bank 205 offsets 11 and 12.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyVoltage)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 11; mb <= 12; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 205;
                        cmdRead.Offset = mb;
                        cmdRead.ContinueReading = mb > 11;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][11] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[205][12] = null;
            }
            finally
            {
                // Redrawn as the raw value × 0.1 with the unit "Vrms".
                DisplayParameter(rowControlGearExternalSupplyVoltage, [ControlGearDT52Model.ControlGearExternalSupplyVoltage], false);
                EnableControls();
            }
        }

        // Supply frequency is a single byte at bank 205 offset 13. Single-byte branches set bank,
        // offset and ContinueReading false in the initializer and need no loop.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyVoltageFrequency)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 13, ContinueReading = false };
                cmdRead.Execute();
                // On success the byte replaces the stored one; on any exception the catch below
                // stores null instead.
                ControlGearDT52Model.ControlGear.MemoryBanks[205][13] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][13] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearExternalSupplyVoltageFrequency, [ControlGearDT52Model.ControlGearExternalSupplyVoltageFrequency], false);
                EnableControls();
            }
        }

        // Power factor: single byte at bank 205 offset 14.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearPowerFactor)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 14, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][14] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][14] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearPowerFactor, [ControlGearDT52Model.ControlGearPowerFactor], false);
                EnableControls();
            }
        }

        // Overall failure condition: single byte at bank 205 offset 15.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOverallFailureCondition)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 15, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][15] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][15] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearOverallFailureCondition, [ControlGearDT52Model.ControlGearOverallFailureCondition], false);
                EnableControls();
            }
        }

        // Overall failure condition counter: single byte at bank 205 offset 16.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOverallFailureConditionCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 16, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][16] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][16] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearOverallFailureConditionCounter, [ControlGearDT52Model.ControlGearOverallFailureConditionCounter], false);
                EnableControls();
            }
        }

        // External supply undervoltage: single byte at bank 205 offset 17.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyUndervoltage)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 17, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][17] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][17] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearExternalSupplyUndervoltage, [ControlGearDT52Model.ControlGearExternalSupplyUndervoltage], false);
                EnableControls();
            }
        }

        // Undervoltage counter: single byte at bank 205 offset 18.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyUndervoltageCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 18, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][18] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][18] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearExternalSupplyUndervoltageCounter, [ControlGearDT52Model.ControlGearExternalSupplyUndervoltageCounter], false);
                EnableControls();
            }
        }

        // External supply overvoltage: single byte at bank 205 offset 19.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyOvervoltage)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 19, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][19] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][19] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearExternalSupplyOvervoltage, [ControlGearDT52Model.ControlGearExternalSupplyOvervoltage], false);
                EnableControls();
            }
        }

        // Overvoltage counter: single byte at bank 205 offset 20.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearExternalSupplyOvervoltageCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 20, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][20] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][20] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearExternalSupplyOvervoltageCounter, [ControlGearDT52Model.ControlGearExternalSupplyOvervoltageCounter], false);
                EnableControls();
            }
        }

        // Output power limitation: single byte at bank 205 offset 21.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOutputPowerLimitation)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 21, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][21] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][21] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearOutputPowerLimitation, [ControlGearDT52Model.ControlGearOutputPowerLimitation], false);
                EnableControls();
            }
        }

        // Output power limitation counter: single byte at bank 205 offset 22.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOutputPowerLimitationCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 22, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][22] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][22] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearOutputPowerLimitationCounter, [ControlGearDT52Model.ControlGearOutputPowerLimitationCounter], false);
                EnableControls();
            }
        }

        // Control gear thermal derating: single byte at bank 205 offset 23.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearThermalDerating)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 23, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][23] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][23] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearThermalDerating, [ControlGearDT52Model.ControlGearThermalDerating], false);
                EnableControls();
            }
        }

        // Thermal derating counter: single byte at bank 205 offset 24.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearThermalDeratingCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 24, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][24] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][24] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearThermalDeratingCounter, [ControlGearDT52Model.ControlGearThermalDeratingCounter], false);
                EnableControls();
            }
        }

        // Control gear thermal shutdown: single byte at bank 205 offset 25.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearThermalShutdown)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 25, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][25] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][25] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearThermalShutdown, [ControlGearDT52Model.ControlGearThermalShutdown], false);
                EnableControls();
            }
        }

        // Thermal shutdown counter: single byte at bank 205 offset 26.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearThermalShutdownCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 26, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][26] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][26] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearThermalShutdownCounter, [ControlGearDT52Model.ControlGearThermalShutdownCounter], false);
                EnableControls();
            }
        }

        // Control gear temperature: single byte at bank 205 offset 27, shown as the raw value
        // minus 60 °C.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearTemperature)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 27, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][27] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][27] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearTemperature, [ControlGearDT52Model.ControlGearTemperature], false);
                EnableControls();
            }
        }

        // Output current percent: single byte at bank 205 offset 28, the last offset of bank 205
        // that DoWork reads.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearOutputCurrentPercent)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 205, Offset = 28, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[205][28] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[205][28] = null;
            }
            finally
            {
                DisplayParameter(rowControlGearOutputCurrentPercent, [ControlGearDT52Model.ControlGearOutputCurrentPercent], false);
                EnableControls();
            }
        }

        // Resettable light-source start counter: three bytes at bank 206 offsets 4 to 6, the same
        // offsets the Write handler writes for this row.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceStartCounterResettable)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 4; mb <= 6; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        // False only for offset 4, the first byte of this field.
                        cmdRead.ContinueReading = mb > 4;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][4] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][5] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][6] = null;
            }
            finally
            {
                // Redraws from the model, replacing any value the user typed but did not write.
                DisplayParameter(rowLightSourceStartCounterResettable, [ControlGearDT52Model.LightSourceStartCounterResettable], false);
                EnableControls();
            }
        }

        // Light-source start counter: three bytes at bank 206 offsets 7 to 9.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceStartCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 7; mb <= 9; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        cmdRead.ContinueReading = mb > 7;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][7] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][8] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][9] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceStartCounter, [ControlGearDT52Model.LightSourceStartCounter], false);
                EnableControls();
            }
        }

        // Resettable light-source on time: four bytes at bank 206 offsets 10 to 13, the range the
        // Write handler writes for this row.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOnTimeResettable)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 10; mb <= 13; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        // False only for offset 10, the first byte of this field.
                        cmdRead.ContinueReading = mb > 10;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][10] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][11] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][12] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][13] = null;
            }
            finally
            {
                // Redrawn as a duration, like operating time.
                DisplayParameter(rowLightSourceOnTimeResettable, [ControlGearDT52Model.LightSourceOnTimeResettable], false);
                EnableControls();
            }
        }

        // Light-source on time: four bytes at bank 206 offsets 14 to 17.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOnTime)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 14; mb <= 17; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        cmdRead.ContinueReading = mb > 14;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][14] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][15] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][16] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][17] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceOnTime, [ControlGearDT52Model.LightSourceOnTime], false);
                EnableControls();
            }
        }

        // Light-source voltage: two bytes at bank 206 offsets 18 and 19.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceVoltage)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 18; mb <= 19; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        cmdRead.ContinueReading = mb > 18;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][18] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][19] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceVoltage, [ControlGearDT52Model.LightSourceVoltage], false);
                EnableControls();
            }
        }

        // Light-source current: two bytes at bank 206 offsets 20 and 21.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceCurrent)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 20; mb <= 21; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 206;
                        cmdRead.Offset = mb;
                        cmdRead.ContinueReading = mb > 20;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][20] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[206][21] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceCurrent, [ControlGearDT52Model.LightSourceCurrent], false);
                EnableControls();
            }
        }

        // Light-source overall failure condition: single byte at bank 206 offset 22.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOverallFailureCondition)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 22, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][22] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][22] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceOverallFailureCondition, [ControlGearDT52Model.LightSourceOverallFailureCondition], false);
                EnableControls();
            }
        }

        // Light-source overall failure condition counter: single byte at bank 206 offset 23.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOverallFailureConditionCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 23, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][23] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][23] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceOverallFailureConditionCounter, [ControlGearDT52Model.LightSourceOverallFailureConditionCounter], false);
                EnableControls();
            }
        }

        // Light-source short circuit: single byte at bank 206 offset 24.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceShortCircuit)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 24, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][24] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][24] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceShortCircuit, [ControlGearDT52Model.LightSourceShortCircuit], false);
                EnableControls();
            }
        }

        // Short circuit counter: single byte at bank 206 offset 25.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceShortCircuitCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 25, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][25] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][25] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceShortCircuitCounter, [ControlGearDT52Model.LightSourceShortCircuitCounter], false);
                EnableControls();
            }
        }

        // Light-source open circuit: single byte at bank 206 offset 26.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOpenCircuit)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 26, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][26] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][26] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceOpenCircuit, [ControlGearDT52Model.LightSourceOpenCircuit], false);
                EnableControls();
            }
        }

        // Open circuit counter: single byte at bank 206 offset 27.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOpenCircuitCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 27, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][27] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][27] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceOpenCircuitCounter, [ControlGearDT52Model.LightSourceOpenCircuitCounter], false);
                EnableControls();
            }
        }

        // Light-source thermal derating: single byte at bank 206 offset 28.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceThermalDerating)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 28, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][28] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][28] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceThermalDerating, [ControlGearDT52Model.LightSourceThermalDerating], false);
                EnableControls();
            }
        }

        // Light-source thermal derating counter: single byte at bank 206 offset 29.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceThermalDeratingCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 29, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][29] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][29] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceThermalDeratingCounter, [ControlGearDT52Model.LightSourceThermalDeratingCounter], false);
                EnableControls();
            }
        }

        // Light-source thermal shutdown: single byte at bank 206 offset 30.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceThermalShutdown)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 30, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][30] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][30] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceThermalShutdown, [ControlGearDT52Model.LightSourceThermalShutdown], false);
                EnableControls();
            }
        }

        // Light-source thermal shutdown counter: single byte at bank 206 offset 31.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceThermalShutdownCounter)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 31, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][31] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][31] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceThermalShutdownCounter, [ControlGearDT52Model.LightSourceThermalShutdownCounter], false);
                EnableControls();
            }
        }

        // Light-source temperature: single byte at bank 206 offset 32, the last offset of bank 206
        // that DoWork reads.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceTemperature)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 206, Offset = 32, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][32] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[206][32] = null;
            }
            finally
            {
                DisplayParameter(rowLightSourceTemperature, [ControlGearDT52Model.LightSourceTemperature], false);
                EnableControls();
            }
        }

        // Rated median useful life of the luminaire: single byte at bank 207 offset 4.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowRatedMedianUsefulLifeOfLuminaire)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 207, Offset = 4, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[207][4] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[207][4] = null;
            }
            finally
            {
                DisplayParameter(rowRatedMedianUsefulLifeOfLuminaire, [ControlGearDT52Model.RatedMedianUsefulLifeOfLuminaire], false);
                EnableControls();
            }
        }

        // Internal control gear reference temperature: single byte at bank 207 offset 5.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowInternalControlGearReferenceTemperature)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short, MemoryBank = 207, Offset = 5, ContinueReading = false };
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[207][5] = cmdRead.Value;
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[207][5] = null;
            }
            finally
            {
                DisplayParameter(rowInternalControlGearReferenceTemperature, [ControlGearDT52Model.InternalControlGearReferenceTemperature], false);
                EnableControls();
            }
        }

        // Rated median useful light-source starts: two bytes at bank 207 offsets 6 and 7.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowRatedMedianUsefulLightSourceStarts)
        {
            DisableControls();
            try
            {
                Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                for (byte mb = 6; mb <= 7; mb++)
                {
                    try
                    {
                        cmdRead.MemoryBank = 207;
                        cmdRead.Offset = mb;
                        // False only for offset 6, the first byte of this field.
                        cmdRead.ContinueReading = mb > 6;
                        cmdRead.Execute();
                        ControlGearDT52Model.ControlGear.MemoryBanks[207][mb] = cmdRead.Value;
                    }
                    catch { ControlGearDT52Model.ControlGear.MemoryBanks[207][mb] = null; }
                }
            }
            catch
            {
                ControlGearDT52Model.ControlGear.MemoryBanks[207][6] = null;
                ControlGearDT52Model.ControlGear.MemoryBanks[207][7] = null;
            }
            finally
            {
                DisplayParameter(rowRatedMedianUsefulLightSourceStarts, [ControlGearDT52Model.RatedMedianUsefulLightSourceStarts], false);
                EnableControls();
            }
        }


        // Quiescent mode is switched off again by broadcast after whichever branch ran, and also
        // when the current row matched none of them; failures are ignored.
        try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); } catch { }
    }

    /// <summary>
    /// Writes one of the two resettable light-source values into bank 206. For either row the order
    /// is: EnableWriteMemory to the gear's short address, 0x55 to offset 2, the value bytes most
    /// significant first starting at the field's first offset, then 0xFF to offset 2. Any exception
    /// ends the remaining writes without a message.
    /// </summary>
    private void ToolStripMenuItemWriteMemoryBankOffset_Click(object? sender, EventArgs e)
    {
        // Commits an edit still open in the grid, which raises CellEndEdit. Invalid input is
        // rolled back there, and for on time a valid number is stored in the model before the code
        // below reads it.
        dataGridViewParameters.EndEdit();


        // Rows other than the two resettable counters fall through both checks and nothing is
        // sent.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceStartCounterResettable)
        {
            // Controls are disabled before the first command, so no other action can start while
            // the write sequence runs.
            DisableControls();
            try
            {
                // Parses the cell text, which CellEndEdit leaves as plain digits. "error", empty
                // or any other text fails TryParse, and then nothing is sent, although the
                // controls are still disabled and re-enabled. A null cell value makes ToString
                // throw, which the empty catch absorbs.
                if (uint.TryParse(dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].Value.ToString(), out uint u32))
                {
                    // Splits the value into three bytes, least significant in value[0]. For
                    // example, 70000 = 0x011170 gives value[2] = 0x01, value[1] = 0x11 and
                    // value[0] = 0x70. The mask drops bits above 24, which the 16777213 limit in
                    // CellEndEdit already keeps clear.
                    byte[] value = new byte[3];
                    value[0] = (byte)(u32 & 0x000000FF);
                    value[1] = (byte)((u32 & 0x0000FF00) >> 8);
                    value[2] = (byte)((u32 & 0x00FF0000) >> 16);

                    // EnableWriteMemory is the only command in this sequence that carries the
                    // gear's short address; the WriteMemoryLocation commands set no Address or
                    // AddressType. The CommandExecuted handler is attached before Execute, so it
                    // sees this execution.
                    Commands.Part102.EnableWriteMemory cmdEnableWriteMemory = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                    cmdEnableWriteMemory.CommandExecuted += Model.ControlGear.OnEnableWriteMemory;
                    cmdEnableWriteMemory.Execute();

                    // 0x55 goes to bank 206 offset 2 before the value bytes, and 0xFF goes to the
                    // same offset after them. Every write in this sequence sets NoReply.
                    Commands.Part102.WriteMemoryLocation cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 2, Value = 0x55, NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // The most significant byte goes to offset 4 with ContinueWriting false; it is
                    // the only data write that names a bank and an offset.
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 4, Value = value[2], NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // The next two writes name no bank or offset and set ContinueWriting,
                    // following on from the offset-4 write. The read side takes this field from
                    // offsets 4, 5 and 6, most significant first, which matches the order
                    // value[2], value[1], value[0].
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { Value = value[1], NoReply = true, ContinueWriting = true };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { Value = value[0], NoReply = true, ContinueWriting = true };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // The closing 0xFF at offset 2 again names its bank and offset, with
                    // ContinueWriting false.
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 2, Value = 0xFF, NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();
                }
            }
            catch
            {
            }
            finally
            {
                // Runs after success, a failed parse or a swallowed exception alike, and raises
                // LongProcessChanged(false).
                EnableControls();
            }
        }

        // Resettable on time: four bytes written to bank 206 offsets 10 to 13.
        if (dataGridViewParameters.CurrentCell.RowIndex == rowLightSourceOnTimeResettable)
        {
            DisableControls();
            try
            {
                // The cell text only gates the write. After CellEndEdit it holds a formatted
                // duration, so it is checked for being non-empty and is not parsed.
                if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value?.ToString()))
                {
                    // The number to write comes from the model, set either by CellEndEdit or by an
                    // earlier read.
                    var value = ControlGearDT52Model.LightSourceOnTimeResettable;

                    // Splits the 32-bit value into four bytes, least significant in val[0]. For
                    // example, 3600 = 0x00000E10 gives val[3] = 0x00, val[2] = 0x00, val[1] = 0x0E
                    // and val[0] = 0x10.
                    byte[] val = new byte[4];
                    val[0] = (byte)(value & 0x000000FF);
                    val[1] = (byte)((value & 0x0000FF00) >> 8);
                    val[2] = (byte)((value & 0x00FF0000) >> 16);
                    val[3] = (byte)((value & 0xFF000000) >> 24);

                    // Same addressed enable step as in the start-counter branch, with the same
                    // handler attached before Execute.
                    Commands.Part102.EnableWriteMemory cmdEnableWriteMemory = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
                    cmdEnableWriteMemory.CommandExecuted += Model.ControlGear.OnEnableWriteMemory;
                    cmdEnableWriteMemory.Execute();

                    // Same 0x55 write to bank 206 offset 2 that precedes the data bytes.
                    Commands.Part102.WriteMemoryLocation cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 2, Value = 0x55, NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // The most significant byte val[3] goes to offset 10, the first of the four
                    // offsets the read path uses for this row.
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 10, Value = val[3], NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // val[2], then val[1], then val[0] follow with ContinueWriting true and no
                    // bank or offset, mirroring the read of offsets 11 to 13.
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { Value = val[2], NoReply = true, ContinueWriting = true };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { Value = val[1], NoReply = true, ContinueWriting = true };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { Value = val[0], NoReply = true, ContinueWriting = true };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();

                    // 0xFF to offset 2 closes the sequence, as in the start-counter branch.
                    cmddWrite = new(TerminalInfo, DeviceCommunicationInterface) { MemoryBank = 206, Offset = 2, Value = 0xFF, NoReply = true, ContinueWriting = false };
                    cmddWrite.CommandExecuted += Model.ControlGear.OnWriteMemoryLocation;
                    cmddWrite.Execute();
                }
            }
            catch
            {
            }
            finally
            {
                // Re-enables the controls whether the writes finished or an exception cut them
                // short.
                EnableControls();
            }
        }
    }

    /// <summary>
    /// Starts a full background read of every parameter; a click while the worker is still busy is
    /// ignored. Focusing the grid and making row 0's value cell current also ends any edit in
    /// progress before the cells are cleared.
    /// </summary>
    private void ButtonReadParameters_Click(object? sender, EventArgs e)
    {
        dataGridViewParameters.Focus();
        dataGridViewParameters.ClearSelection();
        dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];

        try
        {
            // Calling RunWorkerAsync while the worker runs would throw InvalidOperationException;
            // this check avoids that.
            if (!backgroundWorkerReadParameters.IsBusy)
            {
                // The bar appears reset to 0; ProgressChanged moves it forward as bytes are read.
                progressBarParameters.Visible = true;
                progressBarParameters.Value = 0;
                // The control stays disabled until RunWorkerCompleted calls EnableControls.
                DisableControls();

                // Blanks the Value and Info cells of every row so stale values disappear. Each row
                // is refilled when the worker reports it; a row whose report carries null values
                // stays empty.
                for (int i = 0; i <= dataGridViewParameters.Rows.Count - 1; i++)
                {
                    dataGridViewParameters.Rows[i].Cells[1].Value = string.Empty;
                    dataGridViewParameters.Rows[i].Cells[2].Value = string.Empty;
                }

                // DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted are
                // raised back on the UI thread that called RunWorkerAsync.
                backgroundWorkerReadParameters.RunWorkerAsync();
            }
        }
        catch { }
    }

    /// <summary>
    /// Formats values[0] into the value cell of one row. For every row the rule is: a null array or
    /// null element blanks the cell unless error is set; a value with error unset is range-checked
    /// and formatted, and values beyond the row's limit show "TMASK/MASK"; anything else shows
    /// "error". Each row's block has its own try, so a failed unbox marks only that row "error".
    /// </summary>
    private void DisplayParameter(int row, object[]? values, bool error = false)
    {
        try
        {
            // The blocks are separate ifs that compare against distinct row indexes, so at most
            // one block runs per call; an unknown row leaves the grid unchanged.
            if (row == rowControlGearOperatingTime)
            {
                try
                {
                    // With error false, a null value blanks the cell. With error true, a null
                    // value matches no branch and the cell is left unchanged.
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Unboxing needs a value boxed as exactly uint; a boxed int or ushort
                        // throws InvalidCastException, which the catch turns into "error". Values
                        // above uint.MaxValue − 2 show "TMASK/MASK".
                        if ((uint)values[0] <= uint.MaxValue - 2)
                        {
                            // The value is treated as seconds: minutes = v / 60 and seconds = v %
                            // 60 go into a TimeSpan. For example, 3725 gives 62 minutes 5 seconds,
                            // which TimeSpan normalizes to 1:02:05. The largest accepted value,
                            // 4294967293, gives 71582788 minutes, which still fits in an int.
                            TimeSpan t = new(0, 0, (int)((uint)values[0] / 60), (int)((uint)values[0] % 60), 0);
                            dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].Value = t.ToReadableString();
                        }
                        else dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].Value = "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOperatingTime].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearStartCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearStartCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The limit 16777213 is 2^24 − 3, so raw 16777214 or 16777215 shows
                        // "TMASK/MASK"; raw 1500 shows "1500".
                        dataGridViewParameters.Rows[rowControlGearStartCounter].Cells[1].Value = (uint)values[0] <= 16777213 ? $"{(uint)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearStartCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearStartCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearExternalSupplyVoltage)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltage].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The raw ushort is multiplied by 0.1 as a double; for example, 2300 shows
                        // "230 Vrms". The double is printed with the thread's current culture, so
                        // the decimal separator follows that culture. Raw values up to 65533 are
                        // accepted.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltage].Cells[1].Value = (ushort)values[0] <= ushort.MaxValue - 2 ? $"{(ushort)values[0] * 0.1} Vrms" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltage].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltage].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearExternalSupplyVoltageFrequency)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltageFrequency].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Whole hertz from a single byte; raw values up to 253 are accepted.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltageFrequency].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]} Hz" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltageFrequency].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyVoltageFrequency].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearPowerFactor)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearPowerFactor].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Raw 0 to 100 is scaled by 0.01; for example, 50 shows "0.5" with the
                        // current culture's decimal separator. Raw 101 and above shows
                        // "TMASK/MASK".
                        dataGridViewParameters.Rows[rowControlGearPowerFactor].Cells[1].Value = (byte)values[0] <= 100 ? $"{(byte)values[0] * 0.01}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearPowerFactor].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearPowerFactor].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearOverallFailureCondition)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOverallFailureCondition].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Condition rows accept only 0 or 1; any other byte shows "TMASK/MASK".
                        dataGridViewParameters.Rows[rowControlGearOverallFailureCondition].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOverallFailureCondition].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOverallFailureCondition].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearOverallFailureConditionCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOverallFailureConditionCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Counter rows accept 0 to 253 (byte.MaxValue − 2); 254 and 255 show
                        // "TMASK/MASK".
                        dataGridViewParameters.Rows[rowControlGearOverallFailureConditionCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOverallFailureConditionCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOverallFailureConditionCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearExternalSupplyUndervoltage)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 rule as the other condition rows.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[1].Value = "error"; }
                // This line sits outside the try, so the Info cell of this row is blanked on every
                // call for this row, whichever branch ran above.
                dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltage].Cells[2].Value = string.Empty;
            }

            if (row == rowControlGearExternalSupplyUndervoltageCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltageCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltageCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltageCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyUndervoltageCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearExternalSupplyOvervoltage)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltage].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltage].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltage].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltage].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearExternalSupplyOvervoltageCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltageCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltageCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltageCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearExternalSupplyOvervoltageCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearOutputPowerLimitation)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOutputPowerLimitation].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowControlGearOutputPowerLimitation].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOutputPowerLimitation].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOutputPowerLimitation].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearOutputPowerLimitationCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOutputPowerLimitationCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowControlGearOutputPowerLimitationCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOutputPowerLimitationCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOutputPowerLimitationCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearThermalDerating)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearThermalDerating].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowControlGearThermalDerating].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearThermalDerating].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearThermalDerating].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearThermalDeratingCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearThermalDeratingCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowControlGearThermalDeratingCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearThermalDeratingCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearThermalDeratingCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearThermalShutdown)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearThermalShutdown].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowControlGearThermalShutdown].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearThermalShutdown].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearThermalShutdown].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearThermalShutdownCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearThermalShutdownCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowControlGearThermalShutdownCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearThermalShutdownCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearThermalShutdownCounter].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearTemperature)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearTemperature].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Temperature rows subtract 60 from the raw byte: raw 85 shows "25 °C",
                        // raw 0 shows "-60 °C", and the largest accepted raw value, 253, shows
                        // "193 °C". Byte minus int gives an int, so negative results print with
                        // their sign.
                        dataGridViewParameters.Rows[rowControlGearTemperature].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0] - 60} °C" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearTemperature].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearTemperature].Cells[1].Value = "error"; }
            }

            if (row == rowControlGearOutputCurrentPercent)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowControlGearOutputCurrentPercent].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // A plain percentage from 0 to 100; 101 and above shows "TMASK/MASK".
                        dataGridViewParameters.Rows[rowControlGearOutputCurrentPercent].Cells[1].Value = ((byte)values[0]) <= 100 ? $"{(byte)values[0]} %" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowControlGearOutputCurrentPercent].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowControlGearOutputCurrentPercent].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceStartCounterResettable)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 24-bit limit as the device start counter. This block also runs when
                        // CellEndEdit redisplays a value the user typed.
                        dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].Value = (uint)values[0] <= 16777213 ? $"{(uint)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceStartCounterResettable].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceStartCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceStartCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same uint unbox and 16777213 limit as the resettable counter above.
                        dataGridViewParameters.Rows[rowLightSourceStartCounter].Cells[1].Value = (uint)values[0] <= 16777213 ? $"{(uint)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceStartCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceStartCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOnTimeResettable)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same seconds-to-duration conversion as operating time. It also runs when
                        // CellEndEdit redisplays typed input, which is why that cell stops holding
                        // digits.
                        if ((uint)values[0] <= uint.MaxValue - 2)
                        {
                            TimeSpan t = new(0, 0, (int)((uint)values[0] / 60), (int)((uint)values[0] % 60), 0);
                            dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value = t.ToReadableString();
                        }
                        else dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value = "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOnTimeResettable].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOnTime)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same conversion for the non-resettable on time.
                        if ((uint)values[0] <= uint.MaxValue - 2)
                        {
                            TimeSpan t = new(0, 0, (int)((uint)values[0] / 60), (int)((uint)values[0] % 60), 0);
                            dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].Value = t.ToReadableString();
                        }
                        else dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].Value = "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOnTime].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceVoltage)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceVoltage].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The raw ushort × 0.1 with the unit "V"; for example, 2300 shows "230 V".
                        dataGridViewParameters.Rows[rowLightSourceVoltage].Cells[1].Value = (ushort)values[0] <= ushort.MaxValue - 2 ? $"{(ushort)values[0] * 0.1} V" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceVoltage].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceVoltage].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceCurrent)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceCurrent].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The raw ushort is shown unscaled with the unit "mA".
                        dataGridViewParameters.Rows[rowLightSourceCurrent].Cells[1].Value = (ushort)values[0] <= ushort.MaxValue - 2 ? $"{(ushort)values[0]} mA" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceCurrent].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceCurrent].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOverallFailureCondition)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOverallFailureCondition].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule for the light-source rows.
                        dataGridViewParameters.Rows[rowLightSourceOverallFailureCondition].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOverallFailureCondition].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOverallFailureCondition].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOverallFailureConditionCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOverallFailureConditionCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowLightSourceOverallFailureConditionCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOverallFailureConditionCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOverallFailureConditionCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceShortCircuit)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceShortCircuit].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowLightSourceShortCircuit].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceShortCircuit].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceShortCircuit].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceShortCircuitCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceShortCircuitCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowLightSourceShortCircuitCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceShortCircuitCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceShortCircuitCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOpenCircuit)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOpenCircuit].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowLightSourceOpenCircuit].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOpenCircuit].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOpenCircuit].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceOpenCircuitCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceOpenCircuitCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowLightSourceOpenCircuitCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceOpenCircuitCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceOpenCircuitCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceThermalDerating)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceThermalDerating].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowLightSourceThermalDerating].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceThermalDerating].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceThermalDerating].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceThermalDeratingCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceThermalDeratingCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowLightSourceThermalDeratingCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceThermalDeratingCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceThermalDeratingCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceThermalShutdown)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceThermalShutdown].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0-or-1 condition rule.
                        dataGridViewParameters.Rows[rowLightSourceThermalShutdown].Cells[1].Value = (byte)values[0] <= 1 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceThermalShutdown].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceThermalShutdown].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceThermalShutdownCounter)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceThermalShutdownCounter].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same 0–253 counter rule.
                        dataGridViewParameters.Rows[rowLightSourceThermalShutdownCounter].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0]}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceThermalShutdownCounter].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceThermalShutdownCounter].Cells[1].Value = "error"; }
            }

            if (row == rowLightSourceTemperature)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowLightSourceTemperature].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same minus-60 conversion as the control gear temperature.
                        dataGridViewParameters.Rows[rowLightSourceTemperature].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0] - 60} °C" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowLightSourceTemperature].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowLightSourceTemperature].Cells[1].Value = "error"; }
            }

            if (row == rowRatedMedianUsefulLifeOfLuminaire)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowRatedMedianUsefulLifeOfLuminaire].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The raw byte × 1000 in hours: raw 50 shows "50000 h", and the largest
                        // accepted value, 253, shows "253000 h".
                        dataGridViewParameters.Rows[rowRatedMedianUsefulLifeOfLuminaire].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0] * 1000} h" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowRatedMedianUsefulLifeOfLuminaire].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowRatedMedianUsefulLifeOfLuminaire].Cells[1].Value = "error"; }
            }

            if (row == rowInternalControlGearReferenceTemperature)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowInternalControlGearReferenceTemperature].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // Same minus-60 conversion as the other temperature rows.
                        dataGridViewParameters.Rows[rowInternalControlGearReferenceTemperature].Cells[1].Value = (byte)values[0] <= byte.MaxValue - 2 ? $"{(byte)values[0] - 60} °C" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowInternalControlGearReferenceTemperature].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowInternalControlGearReferenceTemperature].Cells[1].Value = "error"; }
            }

            if (row == rowRatedMedianUsefulLightSourceStarts)
            {
                try
                {
                    if (values == null || values[0] == null) { if (!error) dataGridViewParameters.Rows[rowRatedMedianUsefulLightSourceStarts].Cells[1].Value = string.Empty; }
                    else if (values != null && values[0] != null && !error)
                    {
                        // The raw ushort × 100: raw 200 shows "20000". A ushort times an int gives
                        // an int, so even 65533 × 100 = 6553300 does not overflow.
                        dataGridViewParameters.Rows[rowRatedMedianUsefulLightSourceStarts].Cells[1].Value = (ushort)values[0] <= ushort.MaxValue - 2 ? $"{(ushort)values[0] * 100}" : "TMASK/MASK";
                    }
                    else dataGridViewParameters.Rows[rowRatedMedianUsefulLightSourceStarts].Cells[1].Value = "error";
                }
                catch { dataGridViewParameters.Rows[rowRatedMedianUsefulLightSourceStarts].Cells[1].Value = "error"; }
            }
        }
        catch { }
    }

    #region Hintergrundarbeiten

    /// <summary>
    /// Each field holds the index Rows.Add returned in InitializeLanguage. DisplayParameter,
    /// ProcessParameterItem and the menu handlers compare against these fields, so the row order
    /// can be changed by editing only the add order. Before InitializeLanguage runs, they are all
    /// 0.
    /// </summary>
    private int rowControlGearOperatingTime;
    private int rowControlGearStartCounter;
    private int rowControlGearExternalSupplyVoltage;
    private int rowControlGearExternalSupplyVoltageFrequency;
    private int rowControlGearPowerFactor;
    private int rowControlGearOverallFailureCondition;
    private int rowControlGearOverallFailureConditionCounter;
    private int rowControlGearExternalSupplyUndervoltage;
    private int rowControlGearExternalSupplyUndervoltageCounter;
    private int rowControlGearExternalSupplyOvervoltage;
    private int rowControlGearExternalSupplyOvervoltageCounter;
    private int rowControlGearOutputPowerLimitation;
    private int rowControlGearOutputPowerLimitationCounter;
    private int rowControlGearThermalDerating;
    private int rowControlGearThermalDeratingCounter;
    private int rowControlGearThermalShutdown;
    private int rowControlGearThermalShutdownCounter;
    private int rowControlGearTemperature;
    private int rowControlGearOutputCurrentPercent;
    private int rowLightSourceStartCounterResettable;
    private int rowLightSourceStartCounter;
    private int rowLightSourceOnTimeResettable;
    private int rowLightSourceOnTime;
    private int rowLightSourceVoltage;
    private int rowLightSourceCurrent;
    private int rowLightSourceOverallFailureCondition;
    private int rowLightSourceOverallFailureConditionCounter;
    private int rowLightSourceShortCircuit;
    private int rowLightSourceShortCircuitCounter;
    private int rowLightSourceOpenCircuit;
    private int rowLightSourceOpenCircuitCounter;
    private int rowLightSourceThermalDerating;
    private int rowLightSourceThermalDeratingCounter;
    private int rowLightSourceThermalShutdown;
    private int rowLightSourceThermalShutdownCounter;
    private int rowLightSourceTemperature;
    private int rowRatedMedianUsefulLifeOfLuminaire;
    private int rowInternalControlGearReferenceTemperature;
    private int rowRatedMedianUsefulLightSourceStarts;

    /// <summary>
    /// Identifies what a worker report carries. ExtendedVersion targets the version text box, and
    /// every other member maps one-to-one onto a row field in ProcessParameterItem.
    /// </summary>
    private enum ParameterId
    {
        ExtendedVersion,
        ControlGearOperatingTime,
        ControlGearStartCounter,
        ControlGearExternalSupplyVoltage,
        ControlGearExternalSupplyVoltageFrequency,
        ControlGearPowerFactor,
        ControlGearOverallFailureCondition,
        ControlGearOverallFailureConditionCounter,
        ControlGearExternalSupplyUndervoltage,
        ControlGearExternalSupplyUndervoltageCounter,
        ControlGearExternalSupplyOvervoltage,
        ControlGearExternalSupplyOvervoltageCounter,
        ControlGearOutputPowerLimitation,
        ControlGearOutputPowerLimitationCounter,
        ControlGearThermalDerating,
        ControlGearThermalDeratingCounter,
        ControlGearThermalShutdown,
        ControlGearThermalShutdownCounter,
        ControlGearTemperature,
        ControlGearOutputCurrentPercent,
        LightSourceStartCounterResettable,
        LightSourceStartCounter,
        LightSourceOnTimeResettable,
        LightSourceOnTime,
        LightSourceVoltage,
        LightSourceCurrent,
        LightSourceOverallFailureCondition,
        LightSourceOverallFailureConditionCounter,
        LightSourceShortCircuit,
        LightSourceShortCircuitCounter,
        LightSourceOpenCircuit,
        LightSourceOpenCircuitCounter,
        LightSourceThermalDerating,
        LightSourceThermalDeratingCounter,
        LightSourceThermalShutdown,
        LightSourceThermalShutdownCounter,
        LightSourceTemperature,
        RatedMedianUsefulLifeOfLuminaire,
        InternalControlGearReferenceTemperature,
        RatedMedianUsefulLightSourceStarts
    }

    /// <summary>
    /// The payload passed as UserState to ReportProgress. Because it is a struct, it is boxed as a
    /// copy when it is passed, so later assignments to the worker's local variable do not change a
    /// report already sent.
    /// </summary>
    private struct ParameterItem
    {
        public ParameterId id;
        /// <summary>
        /// Holds the value read from the model: one element for row parameters, and major then
        /// minor for ExtendedVersion. It stays null when reading the model threw.
        /// </summary>
        public object[]? values;
        /// <summary>
        /// Set to true when reading the model property or running the version query threw.
        /// </summary>
        public bool error;
    }

    /// <summary>
    /// Runs on the worker thread and touches no control; results reach the UI only through
    /// ReportProgress. The order is: apply the UI culture, quiescent mode on, version query, bank
    /// 205 offsets 0–28, bank 206 offsets 0–32, bank 207 offsets 0–7, quiescent mode off. Each
    /// command's exceptions are caught, so a failed byte leaves a null and the run continues.
    /// </summary>
    private void BackgroundWorkerReadParameters_DoWork(object? sender, System.ComponentModel.DoWorkEventArgs e)
    {
        // The pattern match also provides the typed worker used for every ReportProgress call
        // below.
        if (sender is not System.ComponentModel.BackgroundWorker worker) return;

        // A failure to set the culture is ignored and the read goes on.
        try { System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; } catch { }

        // The same broadcast quiescent-mode command as in the single-value read; its failure is
        // ignored.
        try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); } catch { }


        // Created before the try, so the finally can report it whether or not the query succeeded.
        ParameterItem parameterItem = new ParameterItem { id = ParameterId.ExtendedVersion, error = false };
        try
        {
            // EnableDeviceType with the model's DeviceType is sent directly before the version
            // query, which is addressed to the gear's short address.
            new Commands.Part102.EnableDeviceType(TerminalInfo, DeviceCommunicationInterface) { DeviceType = ControlGearDT52Model.DeviceType }.Execute();
            Commands.Part102.QueryExtendedVersionNumber cmdVersion = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
            cmdVersion.Execute();
            // Storing the version in the model lets ControlGearDeviceType52_Load show it the next
            // time the control loads.
            ControlGearDT52Model.ExtendedVersionMajor = cmdVersion.Major;
            ControlGearDT52Model.ExtendedVersionMinor = cmdVersion.Minor;
            // Boxes major then minor; ProcessParameterItem unboxes both as byte.
            parameterItem.values = [ControlGearDT52Model.ExtendedVersionMajor, ControlGearDT52Model.ExtendedVersionMinor];
        }
        catch
        {
            // On failure, the model's version parts are cleared, so a version from an earlier read
            // does not show up later in Load.
            parameterItem.error = true;
            ControlGearDT52Model.ExtendedVersionMajor = null;
            ControlGearDT52Model.ExtendedVersionMinor = null;
        }
        finally
        {
            // ProgressChanged ignores percentage 0 for the bar, so this report only delivers the
            // item.
            worker.ReportProgress(0, parameterItem);
        }


        // One command object serves all three banks; the bank, offset and ContinueReading flag are
        // set on each iteration.
        Commands.Part102.ReadMemoryLocation cmdRead = new(TerminalInfo, DeviceCommunicationInterface) { Address = ControlGearDT52Model.ControlGear.Address, AddressType = DALIAddressType.Short };
        // Bank 205 takes 29 reads. After each read the finally reports mb * 100 / 70, where 70 =
        // 28 + 2 + 32 + 8, so this bank moves the bar from 0 to 40 (offset 28 gives 2800 / 70 =
        // 40).
        for (byte mb = 0; mb <= 28; mb++)
        {
            try
            {
                cmdRead.MemoryBank = 205;
                cmdRead.Offset = mb;
                // The first read of each bank has ContinueReading false and the rest true, so a
                // bank change always starts with an explicit bank and offset.
                cmdRead.ContinueReading = mb > 0;
                cmdRead.Execute();
                // The raw byte goes to [205][offset]; the catch stores null for a failed byte and
                // the loop continues.
                ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = cmdRead.Value;
            }
            catch { ControlGearDT52Model.ControlGear.MemoryBanks[205][mb] = null; }
            finally { worker.ReportProgress(mb * 100 / (28 + 2 + 32 + 8), null); }

            // Each parameter is reported right after its last byte is stored; for example,
            // operating time is reported at offset 7, once offsets 4–7 are in. Reading the model
            // property is the step that may throw, which makes the report an error report with
            // null values.
            switch (mb)
            {
                // Operating time: its last byte is at offset 7 (offsets 4–7).
                case 7:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOperatingTime, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOperatingTime]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // Start counter: its last byte is at offset 10 (offsets 8–10).
                case 10:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearStartCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearStartCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // External supply voltage: its last byte is at offset 12 (offsets 11–12).
                case 12:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyVoltage, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyVoltage]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // From here to offset 28, each parameter is a single byte and is reported at its
                // own offset, starting with the frequency at 13.
                case 13:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyVoltageFrequency, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyVoltageFrequency]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 14:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearPowerFactor, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearPowerFactor]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 15:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOverallFailureCondition, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOverallFailureCondition]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 16:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOverallFailureConditionCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOverallFailureConditionCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 17:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyUndervoltage, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyUndervoltage]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 18:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyUndervoltageCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyUndervoltageCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 19:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyOvervoltage, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyOvervoltage]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 20:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearExternalSupplyOvervoltageCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearExternalSupplyOvervoltageCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 21:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOutputPowerLimitation, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOutputPowerLimitation]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 22:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOutputPowerLimitationCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOutputPowerLimitationCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 23:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearThermalDerating, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearThermalDerating]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 24:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearThermalDeratingCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearThermalDeratingCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 25:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearThermalShutdown, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearThermalShutdown]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 26:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearThermalShutdownCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearThermalShutdownCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 27:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearTemperature, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearTemperature]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // Output current percent at offset 28 is the last report from bank 205.
                case 28:
                    parameterItem = new ParameterItem { id = ParameterId.ControlGearOutputCurrentPercent, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.ControlGearOutputCurrentPercent]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;
            }
        }

        // Bank 206 takes 33 reads, reporting (mb + 29) * 100 / 70 after each one, so the bar runs
        // from 41 (2900 / 70) to 87 (6100 / 70).
        for (byte mb = 0; mb <= 32; mb++)
        {
            try
            {
                cmdRead.MemoryBank = 206;
                cmdRead.Offset = mb;
                cmdRead.ContinueReading = mb > 0;
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = cmdRead.Value;
            }
            catch { ControlGearDT52Model.ControlGear.MemoryBanks[206][mb] = null; }
            finally { worker.ReportProgress((mb + 28 + 1) * 100 / (28 + 2 + 32 + 8), null); }

            // Reports come after the last byte of each field: 6 (offsets 4–6), 9 (7–9), 13
            // (10–13), 17 (14–17), 19 (18–19) and 21 (20–21), then one single-byte parameter at
            // each offset from 22 to 32.
            switch (mb)
            {
                // Resettable start counter, complete once offsets 4–6 are read.
                case 6:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceStartCounterResettable, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceStartCounterResettable]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 9:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceStartCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceStartCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // Resettable on time, complete once offsets 10–13 are read.
                case 13:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOnTimeResettable, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOnTimeResettable]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 17:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOnTime, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOnTime]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 19:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceVoltage, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceVoltage]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 21:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceCurrent, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceCurrent]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // From here to offset 32, single-byte parameters are reported at their own
                // offsets.
                case 22:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOverallFailureCondition, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOverallFailureCondition]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 23:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOverallFailureConditionCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOverallFailureConditionCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 24:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceShortCircuit, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceShortCircuit]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 25:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceShortCircuitCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceShortCircuitCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 26:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOpenCircuit, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOpenCircuit]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 27:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceOpenCircuitCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceOpenCircuitCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 28:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceThermalDerating, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceThermalDerating]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 29:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceThermalDeratingCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceThermalDeratingCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 30:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceThermalShutdown, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceThermalShutdown]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 31:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceThermalShutdownCounter, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceThermalShutdownCounter]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                // Light-source temperature at offset 32 is the last report from bank 206.
                case 32:
                    parameterItem = new ParameterItem { id = ParameterId.LightSourceTemperature, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.LightSourceTemperature]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;
            }
        }

        // Bank 207 takes 8 reads, reporting (mb + 62) * 100 / 70 after each one, from 88 (6200 /
        // 70) to 98 (6900 / 70). The bar therefore stops at 98 before RunWorkerCompleted hides it.
        for (byte mb = 0; mb <= 7; mb++)
        {
            try
            {
                cmdRead.MemoryBank = 207;
                cmdRead.Offset = mb;
                cmdRead.ContinueReading = mb > 0;
                cmdRead.Execute();
                ControlGearDT52Model.ControlGear.MemoryBanks[207][mb] = cmdRead.Value;
            }
            catch { ControlGearDT52Model.ControlGear.MemoryBanks[207][mb] = null; }
            finally { worker.ReportProgress((mb + 28 + 2 + 32) * 100 / (28 + 2 + 32 + 8), null); }

            // Offsets 4 and 5 are single bytes; rated starts is reported at 7, once offsets 6–7
            // are in.
            switch (mb)
            {
                case 4:
                    parameterItem = new ParameterItem { id = ParameterId.RatedMedianUsefulLifeOfLuminaire, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.RatedMedianUsefulLifeOfLuminaire]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 5:
                    parameterItem = new ParameterItem { id = ParameterId.InternalControlGearReferenceTemperature, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.InternalControlGearReferenceTemperature]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;

                case 7:
                    parameterItem = new ParameterItem { id = ParameterId.RatedMedianUsefulLightSourceStarts, error = false };
                    try { parameterItem.values = [ControlGearDT52Model.RatedMedianUsefulLightSourceStarts]; }
                    catch { parameterItem.error = true; }
                    finally { worker.ReportProgress(0, parameterItem); }
                    break;
            }
        }

        // Quiescent mode is switched off again by broadcast at the end of the run; a failure is
        // ignored.
        try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); } catch { }
    }

    /// <summary>
    /// Raised on the UI thread for each ReportProgress call. A report carries either a
    /// ParameterItem with percentage 0, or a null state with a real percentage.
    /// </summary>
    private void BackgroundWorkerReadParameters_ProgressChanged(object? sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
        // The type pattern matches the boxed struct; a null UserState fails the test and only the
        // bar is updated.
        if (e.UserState is ParameterItem) ProcessParameterItem((ParameterItem)e.UserState);

        // Accepting only 1–100 keeps the 0-percent item reports from resetting the bar; for
        // example, offset 0 of bank 205 reports 0 and leaves the bar where it is.
        if (e.ProgressPercentage >= 1 && e.ProgressPercentage <= 100)
        {
            progressBarParameters.Value = e.ProgressPercentage;
        }
    }

    /// <summary>
    /// Raised on the UI thread after DoWork returns or throws. It hides the bar and ends the
    /// disabled state that ButtonReadParameters_Click started.
    /// </summary>
    private void BackgroundWorkerReadParameters_RunWorkerCompleted(object? sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        progressBarParameters.Visible = false;
        EnableControls();
    }

    /// <summary>
    /// Routes one worker report to its display: the version text box for ExtendedVersion, otherwise
    /// DisplayParameter with the matching row field.
    /// </summary>
    private void ProcessParameterItem(ParameterItem item)
    {
        switch (item.id)
        {
            case ParameterId.ExtendedVersion:
                try
                {
                    // Shows empty text when values or either part is null and no error is flagged.
                    // If both parts are present and no error is flagged, it shows "major.minor",
                    // with both parts unboxed as byte, so a differently typed box throws and shows
                    // "error". When error is set, it also shows "error".
                    if ((item.values == null || item.values[0] == null || item.values[1] == null) && !item.error) textBoxVersion.Text = string.Empty;
                    else if (item.values != null && item.values[0] != null && item.values[1] != null && !item.error)
                    {
                        // For example, boxed bytes 2 and 1 produce "2.1".
                        textBoxVersion.Text = $"{(byte)item.values[0]}.{(byte)item.values[1]}";
                    }
                    else textBoxVersion.Text = "error";
                }
                catch { textBoxVersion.Text = "error"; }
                break;
            // Row reports are passed on with their values; a report whose model read failed
            // carries null values and so blanks its row.
            case ParameterId.ControlGearOperatingTime: DisplayParameter(rowControlGearOperatingTime, item.values, false); break;
            case ParameterId.ControlGearStartCounter: DisplayParameter(rowControlGearStartCounter, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyVoltage: DisplayParameter(rowControlGearExternalSupplyVoltage, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyVoltageFrequency: DisplayParameter(rowControlGearExternalSupplyVoltageFrequency, item.values, false); break;
            case ParameterId.ControlGearPowerFactor: DisplayParameter(rowControlGearPowerFactor, item.values, false); break;
            case ParameterId.ControlGearOverallFailureCondition: DisplayParameter(rowControlGearOverallFailureCondition, item.values, false); break;
            case ParameterId.ControlGearOverallFailureConditionCounter: DisplayParameter(rowControlGearOverallFailureConditionCounter, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyUndervoltage: DisplayParameter(rowControlGearExternalSupplyUndervoltage, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyUndervoltageCounter: DisplayParameter(rowControlGearExternalSupplyUndervoltageCounter, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyOvervoltage: DisplayParameter(rowControlGearExternalSupplyOvervoltage, item.values, false); break;
            case ParameterId.ControlGearExternalSupplyOvervoltageCounter: DisplayParameter(rowControlGearExternalSupplyOvervoltageCounter, item.values, false); break;
            case ParameterId.ControlGearOutputPowerLimitation: DisplayParameter(rowControlGearOutputPowerLimitation, item.values, false); break;
            case ParameterId.ControlGearOutputPowerLimitationCounter: DisplayParameter(rowControlGearOutputPowerLimitationCounter, item.values, false); break;
            case ParameterId.ControlGearThermalDerating: DisplayParameter(rowControlGearThermalDerating, item.values, false); break;
            case ParameterId.ControlGearThermalDeratingCounter: DisplayParameter(rowControlGearThermalDeratingCounter, item.values, false); break;
            case ParameterId.ControlGearThermalShutdown: DisplayParameter(rowControlGearThermalShutdown, item.values, false); break;
            case ParameterId.ControlGearThermalShutdownCounter: DisplayParameter(rowControlGearThermalShutdownCounter, item.values, false); break;
            case ParameterId.ControlGearTemperature: DisplayParameter(rowControlGearTemperature, item.values, false); break;
            case ParameterId.ControlGearOutputCurrentPercent: DisplayParameter(rowControlGearOutputCurrentPercent, item.values, false); break;
            // The resettable rows are overwritten here too, so a value typed but not yet written
            // is replaced by the device value during a full read.
            case ParameterId.LightSourceStartCounterResettable: DisplayParameter(rowLightSourceStartCounterResettable, item.values, false); break;
            case ParameterId.LightSourceStartCounter: DisplayParameter(rowLightSourceStartCounter, item.values, false); break;
            case ParameterId.LightSourceOnTimeResettable: DisplayParameter(rowLightSourceOnTimeResettable, item.values, false); break;
            case ParameterId.LightSourceOnTime: DisplayParameter(rowLightSourceOnTime, item.values, false); break;
            case ParameterId.LightSourceVoltage: DisplayParameter(rowLightSourceVoltage, item.values, false); break;
            case ParameterId.LightSourceCurrent: DisplayParameter(rowLightSourceCurrent, item.values, false); break;
            case ParameterId.LightSourceOverallFailureCondition: DisplayParameter(rowLightSourceOverallFailureCondition, item.values, false); break;
            case ParameterId.LightSourceOverallFailureConditionCounter: DisplayParameter(rowLightSourceOverallFailureConditionCounter, item.values, false); break;
            case ParameterId.LightSourceShortCircuit: DisplayParameter(rowLightSourceShortCircuit, item.values, false); break;
            case ParameterId.LightSourceShortCircuitCounter: DisplayParameter(rowLightSourceShortCircuitCounter, item.values, false); break;
            case ParameterId.LightSourceOpenCircuit: DisplayParameter(rowLightSourceOpenCircuit, item.values, false); break;
            case ParameterId.LightSourceOpenCircuitCounter: DisplayParameter(rowLightSourceOpenCircuitCounter, item.values, false); break;
            case ParameterId.LightSourceThermalDerating: DisplayParameter(rowLightSourceThermalDerating, item.values, false); break;
            case ParameterId.LightSourceThermalDeratingCounter: DisplayParameter(rowLightSourceThermalDeratingCounter, item.values, false); break;
            case ParameterId.LightSourceThermalShutdown: DisplayParameter(rowLightSourceThermalShutdown, item.values, false); break;
            case ParameterId.LightSourceThermalShutdownCounter: DisplayParameter(rowLightSourceThermalShutdownCounter, item.values, false); break;
            case ParameterId.LightSourceTemperature: DisplayParameter(rowLightSourceTemperature, item.values, false); break;
            // The bank 207 rows are routed last, matching the order in which the worker reports
            // them.
            case ParameterId.RatedMedianUsefulLifeOfLuminaire: DisplayParameter(rowRatedMedianUsefulLifeOfLuminaire, item.values, false); break;
            case ParameterId.InternalControlGearReferenceTemperature: DisplayParameter(rowInternalControlGearReferenceTemperature, item.values, false); break;
            case ParameterId.RatedMedianUsefulLightSourceStarts: DisplayParameter(rowRatedMedianUsefulLightSourceStarts, item.values, false); break;
        }
    }

    #endregion
}
