/*
 * Shows the memory bank 1 luminaire parameters of one DALI control gear of device type 50 in a
 * read-only grid, and reads them over the bus on request. InitializeLanguage adds one grid row per
 * parameter and keeps each row index in a field; the read handlers, DisplayParameter and the
 * progress handler all pick a row by comparing against those fields. A full read runs on a
 * BackgroundWorker that walks bank 1 from offset 0x13 to 0x77 and hands each finished parameter to
 * the UI thread. A single read runs synchronously for the row under the context menu. Both paths
 * store raw bytes in the model's MemoryBanks[1], switch broadcast quiescent mode on before the
 * traffic and off after it, and let DisplayParameter format the model's parameter property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// One instance serves one control gear. The model passed in is shared state: the worker thread
    /// and the context-menu handler write its bank 1 bytes, and the UI thread reads its derived
    /// properties. Callers can subscribe to LongProcessChanged to learn when the control locks
    /// itself for a bus operation.
    /// </summary>
    public class ControlGearDeviceType50 : System.Windows.Forms.UserControl
    {

        // Konstruktor der Controllklasse
        internal ControlGearDeviceType50(Model.ControlGearDeviceType50 controlGearDT50Model, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            DeviceCommunicationInterface = deviceCommunicationInterface;
            // The terminal info and the BKDCCOMLib device are handed unchanged to every command
            // object this control creates, so all bus traffic goes through this one interface.
            TerminalInfo = terminalInfo;
            // The model is kept by reference, so bytes read here land in the caller's model and
            // stay there after this control is gone.
            ControlGearDT50Model = controlGearDT50Model;

            // Captured on the constructing thread, which is normally the UI thread.
            // BackgroundWorkerReadParameters_DoWork copies this culture onto its own thread,
            // because a worker thread does not inherit the UI thread's CurrentUICulture.
            CurrentCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Must run after InitializeComponent, because it adds rows to dataGridViewParameters,
            // and before Load, because ControlGearDeviceType50_Load writes into the rows whose
            // indices it records.
            InitializeLanguage();
        }


        // erzeuge ein Model des Controlgeräts
        private Model.ControlGearDeviceType50 ControlGearDT50Model { get; }


        // nimm die Schnittstelle entgegen von der BKDCCOMLib
        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }


        // gib die Informationen zurück über das Terminal
        private Terminal.TerminalInfo TerminalInfo { get; }


        // lies die Culture-Info
        private CultureInfo CurrentCultureInfo { get; }


        // lies die Zeile im Parametergrid für das Parameter
        private int rowLuminaireDateOfManufacture;
        /// <summary>
        /// Like rowLuminaireDateOfManufacture, each of these holds the index that Rows.Add returned
        /// for its parameter. Until InitializeLanguage assigns them they are all 0. If
        /// InitializeLanguage stops early on an exception, the fields it did not reach keep
        /// pointing at the first row.
        /// </summary>
        private int rowNominalInputPower;
        private int rowPowerAtMinimumDimLevel;
        private int rowNominalMinimumACMainsVoltage;
        private int rowNominalMaximumACMainsVoltage;
        private int rowNominalLightOutput;
        private int rowCRI;
        private int rowCCT;
        private int rowLightDistributionType;
        private int rowLuminaireColor;
        private int rowLuminaireIdentification;


        // bestimmte das Event das registriert werden soll, um beim lesen/schreiben einer Speicherbank auftretende Fehler anzuzeigen
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;


        // Event aufrufen, wenn eine Speicherbank/Parameter gelesen oder geschrieben werden, um offline dann nicht mehr zu Editieren
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // The null-conditional call makes raising the event a no-op when nobody has
            // subscribed.
            LongProcessChanged?.Invoke(this, e);
        }


        // Einmalige initialisierung der ersten Werte auf der Benuteroberfläche in der gewünschten Sprache
        private void InitializeLanguage()
        {

            // Any exception during setup ends the method at that point and shows its full text in
            // a message box. Rows not yet added are then missing, and their index fields stay 0.
            try
            {
                // DT50 PERFORMANCE OPTIMIZED CONTROL GEAR Controls - Language
                labelDeviceType.Text = Properties.Resources.ControlGearDeviceType50;
                

                //  DT50 PERFORMANCE OPTIMIZED CONTROL GEAR - PARAMETERS
                tabPageParameters.Text = Properties.Resources.Parameters;

                // Rows.Add with a single value fills only column 0, the name column, and returns
                // the new row's index. Column 1 is the value column that every other method in
                // this class writes to.
                rowLuminaireDateOfManufacture = dataGridViewParameters.Rows.Add("Luminaire Date Of Manufacture (read only)"); // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf
                // Every row added here gets a read-only value cell.
                // ContextMenuStripMemoryBankOffset_Opening tests this flag first, so the write
                // menu item is disabled for all of these rows.
                dataGridViewParameters.Rows[rowLuminaireDateOfManufacture].Cells[1].ReadOnly = true;

                // The rows are added in the same order as the bank 1 offsets they show. Because
                // the grid is filled top to bottom, a full read in offset order also updates the
                // rows from top to bottom.
                rowNominalInputPower = dataGridViewParameters.Rows.Add("Nominal Input Power (read only)");
                dataGridViewParameters.Rows[rowNominalInputPower].Cells[1].ReadOnly = true;

                rowPowerAtMinimumDimLevel = dataGridViewParameters.Rows.Add("Power At Minimum Dim Level (read only)");
                dataGridViewParameters.Rows[rowPowerAtMinimumDimLevel].Cells[1].ReadOnly = true;

                rowNominalMinimumACMainsVoltage = dataGridViewParameters.Rows.Add("Nominal Minimum AC Mains Voltage (read only)");
                dataGridViewParameters.Rows[rowNominalMinimumACMainsVoltage].Cells[1].ReadOnly = true;

                rowNominalMaximumACMainsVoltage = dataGridViewParameters.Rows.Add("Nominal Maximum AC Mains Voltage (read only)");
                dataGridViewParameters.Rows[rowNominalMaximumACMainsVoltage].Cells[1].ReadOnly = true;

                // Light output is taken from three bank 1 bytes, 0x1D to 0x1F, where most other
                // numeric rows use two bytes.
                rowNominalLightOutput = dataGridViewParameters.Rows.Add("Nominal Light Output (read only)");
                dataGridViewParameters.Rows[rowNominalLightOutput].Cells[1].ReadOnly = true;

                rowCRI = dataGridViewParameters.Rows.Add("CRI (read only)");
                dataGridViewParameters.Rows[rowCRI].Cells[1].ReadOnly = true;

                rowCCT = dataGridViewParameters.Rows.Add("CCT (read only)");
                dataGridViewParameters.Rows[rowCCT].Cells[1].ReadOnly = true;

                rowLightDistributionType = dataGridViewParameters.Rows.Add("Light Distribution Type (read only)");
                dataGridViewParameters.Rows[rowLightDistributionType].Cells[1].ReadOnly = true;

                rowLuminaireColor = dataGridViewParameters.Rows.Add("Luminaire Color (read only)");
                // The 24 characters match the 24 offsets 0x24 to 0x3B that both read paths fetch
                // for this row.
                dataGridViewParameters.Rows[rowLuminaireColor].Cells[1].ReadOnly = true; // max. Zeichen = 24

                rowLuminaireIdentification = dataGridViewParameters.Rows.Add("Luminaire Identification (read only)");
                // The 60 characters match the 60 offsets 0x3C to 0x77 that both read paths fetch
                // for this row.
                dataGridViewParameters.Rows[rowLuminaireIdentification].Cells[1].ReadOnly = true; // max. Zeichen = 60

                buttonReadParameters.Text = Properties.Resources.ReadParameters;
                // Only the value column header is localized here. The name and info headers keep
                // the text set in InitializeComponent.
                dataGridViewParameters.Columns[1].HeaderText = Properties.Resources.Value;
                
                // The bar is only shown while ButtonReadParameters_Click's background read runs.
                // BackgroundWorkerReadParameters_RunWorkerCompleted hides it again.
                progressBarParameters.Visible = false;   // Fortschrittsbalken nicht sichtbar
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // sperrt die Bedienelemente während eines längeren Vorgangs
        private void DisableControls()
        {
            // Disabling the UserControl itself also disables every child control, including the
            // grid, its context menu and the read button. The event then tells a subscriber that a
            // long operation has begun (true).
            Enabled = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }


        // gibt die Bedienelemente nach einem längeren Vorgang wieder frei
        private void EnableControls()
        {
            // Counterpart of DisableControls. It is called from the finally blocks of the
            // single-read handler and from RunWorkerCompleted, so the control is unlocked again
            // even when a read fails.
            Enabled = true;
            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }


        // Einmalige initialisierung beim Laden der UserControllklasse
        private void ControlGearDeviceType50_Load(object sender, EventArgs e) // Event anlegen, bei Doppelklick auf das User Control auf der Form
        {
          

            // DT50 PERFORMANCE OPTIMIZED CONTROL GEAR - PARAMETERS
            if (ControlGearDT50Model.ExtendedVersionMinor != null && ControlGearDT50Model.ExtendedVersionMajor != null)
                try
                {
                    // The version is shown only when both parts are already in the model, for
                    // example from an earlier full read. Otherwise the box keeps its current text.
                    textBoxVersion.Text = $"{ControlGearDT50Model.ExtendedVersionMajor}.{ControlGearDT50Model.ExtendedVersionMinor}";
                }
                catch { textBoxVersion.Text = "error"; }

            // Load does not touch the bus. It shows whatever bytes the model already holds. When
            // those bytes are missing, DisplayParameter leaves the cell empty instead of writing
            // "error". Date of manufacture is the only row given two values: week and year.
            DisplayParameter(rowLuminaireDateOfManufacture, new object[] { ControlGearDT50Model.LuminaireWeekOfManufacture, ControlGearDT50Model.LuminaireYearOfManufacture });
            DisplayParameter(rowNominalInputPower, new object[] { ControlGearDT50Model.NominalInputPower });
            DisplayParameter(rowPowerAtMinimumDimLevel, new object[] { ControlGearDT50Model.PowerAtMinimumDimLevel });
            DisplayParameter(rowNominalMinimumACMainsVoltage, new object[] { ControlGearDT50Model.NominalMinimumACMainsVoltage });
            DisplayParameter(rowNominalMaximumACMainsVoltage, new object[] { ControlGearDT50Model.NominalMaximumACMainsVoltage });
            DisplayParameter(rowNominalLightOutput, new object[] { ControlGearDT50Model.NominalLightOutput });
            DisplayParameter(rowCRI, new object[] { ControlGearDT50Model.CRI });
            DisplayParameter(rowCCT, new object[] { ControlGearDT50Model.CCT });
            DisplayParameter(rowLightDistributionType, new object[] { ControlGearDT50Model.LightDistributionType });
            DisplayParameter(rowLuminaireColor, new object[] { ControlGearDT50Model.LuminaireColor });
            DisplayParameter(rowLuminaireIdentification, new object[] { ControlGearDT50Model.LuminaireIdentification });

        }


        // Event wenn das gridview (Parameterliste) editiert wird
        private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView dgv))
                return; // Datagridview ist keine Instanz der DataGridViewLiss-Klasse

            if (e.ColumnIndex != 1)
                return; // Column ist nicht die "Adress Parameter"-Spalte
        }


        // Event wenn das gridview (Parameterliste) vor der Editierung steht
        private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(sender is DataGridView dgv))
                return; // Datagridview ist keine Instanz der DataGridViewLiss-Klasse

            // Only the value column may enter edit mode. Edits of the name and info columns are
            // cancelled before they start.
            if (e.ColumnIndex != 1)                             // Column ist nicht die "Adress Parameter"-Spalte 
            {
                e.Cancel = true;
                return;
            }

            (sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;                  // sichern des Wertes, wenn ESC gedrückt wird 
        }


        // Event wenn die gridview (Parameterliste) eine Mouse-Taste bekommt
        private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!(sender is DataGridView dgv))
                return; // Datagridview ist keine Instanz der DataGridViewLiss-Klasse

            // Header clicks give -1 for the row or column index. Without this check, Rows[-1]
            // would throw below.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return; // Anklicken des gesamten datagridview ergibt -1 und würde sonst zweimal im Kontextmenü: read und write aufrufen wenn er nicht abgefangen wird

            (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
        }


        // Event wenn das gridview (Parameterliste) mit einer Mouse-Taste in den Kontext gesteuert wird
        private void ContextMenuStripMemoryBankOffset_Opening(object sender, CancelEventArgs e)
        {
            if (!(sender is ContextMenuStrip cms))
                return; // Contextmenustrip ist keine Instanz der ContextMenuStrip-Klasse

            // The menu texts are set again on every opening, so they follow the current resource
            // culture rather than the designer text.
            cms.Items[0].Text = Properties.Resources.ReadParameter;
            cms.Items[1].Text = Properties.Resources.WriteParameter;

            // The same menu instance is reused, and an earlier opening may have disabled the write
            // item. Both items are therefore reset to enabled before the checks below disable
            // write again.
            toolStripMenuItemReadMemoryBankOffset.Enabled = true;
            cms.Items[0].Enabled = true;
            toolStripMenuItemWriteMemoryBankOffset.Enabled = true;
            cms.Items[1].Enabled = true;

            // Sperre für Read/Write geben, wenn bestimmte Zellen angeklickt werden
            if (dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
            {
                // All rows made by InitializeLanguage are read-only, so opening the menu on any of
                // them ends here with read enabled and write disabled.
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                cms.Items[1].Enabled = false;
                return;
            }

            // Empty cells, such as those just cleared by ButtonReadParameters_Click or by
            // DisplayParameter for missing bytes, also block writing.
            if (String.IsNullOrEmpty(dataGridViewParameters.CurrentCell.Value?.ToString()))
            {
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                cms.Items[1].Enabled = false;
                return;
            }

            // Comparing in upper case catches the lower-case "error" text that DisplayParameter
            // and the version handlers write.
            if (dataGridViewParameters.CurrentCell.Value.ToString().ToUpper() == "ERROR")
            {
                toolStripMenuItemWriteMemoryBankOffset.Enabled = false;
                cms.Items[1].Enabled = false;
                return;
            }

        }


        // Eventroutine Aktion aus dem Context-Menü (Speicherbank/Offset) lesen
        private void ToolStripMenuItemReadMemoryBankOffset_Click(object sender, EventArgs e)
        {

            /// Enable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); }
            catch { }


            // Lese Inhalt der Speicherbank
            if (dataGridViewParameters.CurrentCell.RowIndex == rowLuminaireDateOfManufacture)
            {
                // Each row has its own block following one pattern: lock the control, read that
                // parameter's bytes from bank 1 at the gear's short address into the model, and in
                // finally redisplay the row from the model and unlock. The read runs on the UI
                // thread, so the form is unresponsive until it returns. Broadcast quiescent mode
                // is switched on before the first block and off after the last.
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Date of manufacture is taken from two bytes, 0x13 and 0x14. The command
                    // object is reused, and only offset and continuation change from byte to byte.
                    for (byte offset = 0x13; offset <= 0x14; offset++) // luminaire date of manufacture
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            // The first byte starts a new read with ContinueReading false. Each
                            // later byte of the same parameter is read with ContinueReading true.
                            readMemBnkCmd.ContinueReading = offset > 0x13;
                            readMemBnkCmd.Execute();

                            // The value is stored under the command's MemoryBank, which is always
                            // 1 here. A failed byte is caught by the catch just below and set to
                            // null, so its neighbor is still read.
                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x13] = null;
                    // This outer catch covers failures outside the per-byte try, such as building
                    // the command. It marks both bytes of the parameter as unknown.
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x14] = null;

                }
                finally
                {

                    // Redisplays from the model even after a failure. Null bytes are expected to
                    // reach DisplayParameter as missing values, which leave the cell empty.
                    DisplayParameter(rowLuminaireDateOfManufacture, new object[] { ControlGearDT50Model.LuminaireWeekOfManufacture, ControlGearDT50Model.LuminaireYearOfManufacture });
                    EnableControls();
                }
            }



            // These checks are separate ifs rather than else-ifs. Because the row indices differ,
            // the current cell matches at most one block.
            if (dataGridViewParameters.CurrentCell.RowIndex == rowNominalInputPower)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Nominal input power comes from offsets 0x15 and 0x16.
                    for (byte offset = 0x15; offset <= 0x16; offset++) // NominalInputPower
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x15;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x15] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x16] = null;

                }
                finally
                {

                    DisplayParameter(rowNominalInputPower, new object[] { ControlGearDT50Model.NominalInputPower });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowPowerAtMinimumDimLevel)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Power at minimum dim level comes from offsets 0x17 and 0x18.
                    for (byte offset = 0x17; offset <= 0x18; offset++) // PowerAtMinimumDimLevel
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x17;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x17] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x18] = null;

                }
                finally
                {

                    DisplayParameter(rowPowerAtMinimumDimLevel, new object[] { ControlGearDT50Model.PowerAtMinimumDimLevel });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowNominalMinimumACMainsVoltage)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Nominal minimum mains voltage comes from offsets 0x19 and 0x1A.
                    for (byte offset = 0x19; offset <= 0x1A; offset++) // NominalMinimumACMainsVoltage
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x19;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x19] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1A] = null;

                }
                finally
                {

                    DisplayParameter(rowNominalMinimumACMainsVoltage, new object[] { ControlGearDT50Model.NominalMinimumACMainsVoltage });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowNominalMaximumACMainsVoltage)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Nominal maximum mains voltage comes from offsets 0x1B and 0x1C.
                    for (byte offset = 0x1B; offset <= 0x1C; offset++) // NominalMaximumACMainsVoltage
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x1B;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1B] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1C] = null;

                }
                finally
                {

                    DisplayParameter(rowNominalMaximumACMainsVoltage, new object[] { ControlGearDT50Model.NominalMaximumACMainsVoltage });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowNominalLightOutput)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Nominal light output spans three offsets. Only the first one, 0x1D, starts a
                    // new read; 0x1E and 0x1F continue it.
                    for (byte offset = 0x1D; offset <= 0x1F; offset++) // NominalLightOutput
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x1D;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1D] = null;
                    // Both the middle and the last byte are cleared, so a partly read value cannot
                    // be displayed.
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1E] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x1F] = null;

                }
                finally
                {

                    DisplayParameter(rowNominalLightOutput, new object[] { ControlGearDT50Model.NominalLightOutput });
                    EnableControls();
                }
            }



            // CRI and light distribution type are single bytes. They are read with one command set
            // up in the initializer and no loop.
            if (dataGridViewParameters.CurrentCell.RowIndex == rowCRI)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        MemoryBank = 1,
                        Offset = 0x20,
                        ContinueReading = false
                    };

                    // With ContinueReading false, this single read starts fresh at offset 0x20.
                    readMemBnkCmd.Execute();
                    // Here the bank and offset are taken from the command, which the initializer
                    // set to bank 1, offset 0x20.
                    ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][readMemBnkCmd.Offset] = readMemBnkCmd.Value;
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x20] = null;

                }
                finally
                {

                    DisplayParameter(rowCRI, new object[] { ControlGearDT50Model.CRI });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowCCT)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // CCT comes from offsets 0x21 and 0x22.
                    for (byte offset = 0x21; offset <= 0x22; offset++) // CCT
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x21;
                            readMemBnkCmd.Execute();

                            ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                        }
                        catch { ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null; }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x21] = null;
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x22] = null;

                }
                finally
                {

                    DisplayParameter(rowCCT, new object[] { ControlGearDT50Model.CCT });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowLightDistributionType)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short,
                        MemoryBank = 1,
                        Offset = 0x23,
                        ContinueReading = false
                    };

                    // Light distribution type is the single byte at 0x23.
                    readMemBnkCmd.Execute();
                    ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][readMemBnkCmd.Offset] = readMemBnkCmd.Value;
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][0x23] = null;

                }
                finally
                {

                    DisplayParameter(rowLightDistributionType, new object[] { ControlGearDT50Model.LightDistributionType });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowLuminaireColor)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Luminaire color covers offsets 0x24 to 0x3B, 24 bytes in one continued read.
                    for (byte offset = 0x24; offset <= 0x3B; offset++) // LuminaireColor
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x24;
                            readMemBnkCmd.Execute();

                            // A byte of 0xFF or 0 is stored as null, not as a character. These
                            // bytes count as padding and are left out of the color.
                            if (readMemBnkCmd.Value == 0xFF || readMemBnkCmd.Value == 0)
                            {
                                ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = null;
                            }
                            else
                            {
                                ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                            }
                        }
                        catch 
                        {
                            // After the first failed byte, every remaining color offset through
                            // 0x3B is set to null and the loop stops. A failure at 0x30, for
                            // example, clears 0x30 to 0x3B and sends no further reads. This
                            // differs from the numeric rows, where the next byte is still tried.
                            for (byte i = offset; i <= 0x3B; i++)
                            {
                                ControlGearDT50Model.ControlGear.MemoryBanks[1][i] = null;
                            }

                            break;
                        }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    for (byte i = 0x24; i <= 0x3B; i++)
                    {
                        ControlGearDT50Model.ControlGear.MemoryBanks[1][i] = null;
                    }

                }
                finally
                {

                    DisplayParameter(rowLuminaireColor, new object[] { ControlGearDT50Model.LuminaireColor });
                    EnableControls();
                }
            }



            if (dataGridViewParameters.CurrentCell.RowIndex == rowLuminaireIdentification)
            {
                DisableControls();
                try
                {
                    // http://www.daliag.org/wp-content/uploads/SSCG_AppNote_memory_bank_1_Parameters.pdf

                    var readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };

                    // Luminaire identification covers offsets 0x3C to 0x77, 60 bytes. It has the
                    // same padding and stop-on-failure rules as the color block above.
                    for (byte offset = 0x3C; offset <= 0x77; offset++) // LuminaireIdentification
                    {
                        try
                        {
                            readMemBnkCmd.MemoryBank = 1;
                            readMemBnkCmd.Offset = offset;
                            readMemBnkCmd.ContinueReading = offset > 0x3C;
                            readMemBnkCmd.Execute();

                            // As for the color, 0xFF and 0 bytes are stored as null.
                            if (readMemBnkCmd.Value == 0xFF || readMemBnkCmd.Value == 0)
                            {
                                ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = null;
                            }
                            else
                            {
                                ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][offset] = readMemBnkCmd.Value;
                            }
                        }
                        catch 
                        {
                            // On the first failure, the current and all later identification
                            // offsets up to 0x77 are nulled, and the read ends.
                            for(byte i = offset; i <= 0x77; i++) 
                            { 
                                ControlGearDT50Model.ControlGear.MemoryBanks[1][i] = null;
                            }

                            break;
                        }
                    }
                }
                catch
                {

                    //Speicherbank -Inhalt ungültig
                    for (byte i = 0x3C; i <= 0x77; i++)
                    {
                        ControlGearDT50Model.ControlGear.MemoryBanks[1][i] = null;
                    }

                }
                finally
                {

                    DisplayParameter(rowLuminaireIdentification, new object[] { ControlGearDT50Model.LuminaireIdentification });
                    EnableControls();
                }
            }




            /// Disable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); }
            catch { }
        }


        // Eventroutine Aktion aus dem Context-Menü (Speicherbank/Offset) schreiben
        private void ToolStripMenuItemWriteMemoryBankOffset_Click(object sender, EventArgs e)
        {
            // Ends any edit still in progress in the grid. No bus command is sent from this
            // handler.
            dataGridViewParameters.EndEdit();
        }


        // Eventroutine: alle Parameter lesen
        private void ButtonReadParameters_Click(object sender, EventArgs e)
        {
            // Focus and current cell move to the first value cell, so a cell left in edit mode or
            // a previous selection does not stay active while the grid is refilled. Rows[0] is the
            // date-of-manufacture row added first by InitializeLanguage.
            dataGridViewParameters.Focus();
            dataGridViewParameters.ClearSelection();                                                        // lösche die Anzeige der Zelle
            dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];                   // gehe zur 1. Zelle der 1. Zeile

            try
            {
                // A click while the worker is still running does nothing. In practice the button
                // is already disabled at that point, because DisableControls ran when the worker
                // started.
                if (backgroundWorkerReadParameters.IsBusy != true)
                {
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;

                    // The control stays locked until
                    // BackgroundWorkerReadParameters_RunWorkerCompleted calls EnableControls. It
                    // is therefore unlocked only after the worker has finished.
                    DisableControls();

                    // The value and info cells of every row are blanked before the worker starts.
                    // A cell that stays blank after the read shows that its parameter was not
                    // reported.
                    for (int row = 0; row <= dataGridViewParameters.Rows.Count - 1; row++)
                    {
                        dataGridViewParameters.Rows[row].Cells[1].Value = string.Empty; // Alle Values löschen -> lesbarer Beweis für ein front gesetztes fehlerhaftes Feld
                        dataGridViewParameters.Rows[row].Cells[2].Value = string.Empty; // Alle Infos löschen
                    }

                    // Thread starten 
                    backgroundWorkerReadParameters.RunWorkerAsync();                                    // ab hier im Thread -> siehe DoWork
                }
            }
            catch
            { }
        }


        // Parameteranzeige einzeln, um sie auch einzeln anzuzeigen-> Lade- vs. Modifizierungsanzeige/Editierung
        private void DisplayParameter(int row, object[] values, bool error = false) // bool error[optionale Eingabe]
        {
            // Every parameter branch has its own try that writes "error" into its cell. This outer
            // catch only swallows failures outside those branches. Only the branch whose row field
            // equals row does anything.
            try
            {

// --- LuminaireDateOfManufacture --------------------------------------------------------------------------------------------------------
                if (row == rowLuminaireDateOfManufacture)
                    try
                    {
                        // Missing values with error false clear the cell and return from the whole
                        // method. Missing values with error true fall through, and the expression
                        // below then yields "error".
                        if (values is null || values[0] is null || values[1] is null)
                        { if (!error) { dataGridViewParameters.Rows[rowLuminaireDateOfManufacture].Cells[1].Value = string.Empty; return; } }

                        // The week is shown when it is between 1 and 53, and 2000 is added to a
                        // year up to 100. Values 12 and 21 show "Week 12 of year 2021", and week 0
                        // shows the fallback text. The (byte) casts only succeed when the boxed
                        // values are bytes; any other boxed type throws and is caught as "error".
                        dataGridViewParameters.Rows[rowLuminaireDateOfManufacture].Cells[1].Value =
                                values != null && values[0] != null && values[1] != null && !error
                                ? $"Week {((((byte)values[0] >= 1) && ((byte)values[0] <= 53)) ? string.Format("{0}", (byte)values[0]) : "Unkown")} of year {((((byte)values[1] <= 100)) ? string.Format("{0}", (byte)values[1] + 2000) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowLuminaireDateOfManufacture].Cells[1].Value = "error"; }


// --- NominalInputPower --------------------------------------------------------------------------------------------------------
                if (row == rowNominalInputPower)
                    try
                    {
                        // The as ushort? test is null for any value that is not a boxed ushort.
                        // Such a value is therefore treated like a missing one, and the cell is
                        // cleared instead of throwing.
                        if (values is null || values[0] is null || values[0] as ushort? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowNominalInputPower].Cells[1].Value = string.Empty; return; } }

                        // Values up to 254 are shown in watts, for example 35 gives "35 W".
                        // Anything above 254 shows the fallback text.
                        dataGridViewParameters.Rows[rowNominalInputPower].Cells[1].Value =
                                values != null && values[0] != null && values[0] as ushort? != null && !error
                                ? $"{((((ushort)values[0] <= 254)) ? string.Format("{0} W", (ushort)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowNominalInputPower].Cells[1].Value = "error"; }
                

// --- PowerAtMinimumDimLevel --------------------------------------------------------------------------------------------------------
                if (row == rowPowerAtMinimumDimLevel)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as ushort? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowPowerAtMinimumDimLevel].Cells[1].Value = string.Empty; return; } }

                        // This row uses the same rule as input power: watts up to 254, the
                        // fallback text above.
                        dataGridViewParameters.Rows[rowPowerAtMinimumDimLevel].Cells[1].Value =
                                values != null && values[0] != null && values[0] as ushort? != null && !error
                                ? $"{((((ushort)values[0] <= 254)) ? string.Format("{0} W", (ushort)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowPowerAtMinimumDimLevel].Cells[1].Value = "error"; }
                

// --- NominalMinimumACMainsVoltage --------------------------------------------------------------------------------------------------------
                if (row == rowNominalMinimumACMainsVoltage)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as ushort? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowNominalMinimumACMainsVoltage].Cells[1].Value = string.Empty; return; } }

                        // Voltages from 90 to 480 are shown in volts, for example 230 gives "230
                        // V". 50 or 500 show the fallback text.
                        dataGridViewParameters.Rows[rowNominalMinimumACMainsVoltage].Cells[1].Value =
                                values != null && values[0] != null && values[0] as ushort? != null && !error
                                ? $"{((((ushort)values[0] >= 90) && ((ushort)values[0] <= 480)) ? string.Format("{0} V", (ushort)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowNominalMinimumACMainsVoltage].Cells[1].Value = "error"; }
                

// --- NominalMaximumACMainsVoltage --------------------------------------------------------------------------------------------------------
                if (row == rowNominalMaximumACMainsVoltage)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as ushort? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowNominalMaximumACMainsVoltage].Cells[1].Value = string.Empty; return; } }

                        // The maximum voltage uses the same 90 to 480 window as the minimum.
                        dataGridViewParameters.Rows[rowNominalMaximumACMainsVoltage].Cells[1].Value =
                                values != null && values[0] != null && values[0] as ushort? != null && !error
                                ? $"{((((ushort)values[0] >= 90) && ((ushort)values[0] <= 480)) ? string.Format("{0} V", (ushort)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowNominalMaximumACMainsVoltage].Cells[1].Value = "error"; }


// --- NominalLightOutput --------------------------------------------------------------------------------------------------------
                if (row == rowNominalLightOutput)
                    try
                    {
                        // Light output must be a boxed uint. A ushort or int value is treated as
                        // missing.
                        if (values is null || values[0] is null || values[0] as uint? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowNominalLightOutput].Cells[1].Value = string.Empty; return; } }

                        // Light output has no range check. Any uint is shown with the Lm unit, for
                        // example 1200 gives "1200 Lm".
                        dataGridViewParameters.Rows[rowNominalLightOutput].Cells[1].Value =
                                values != null && values[0] != null && values[0] as uint? != null && !error
                                ? $"{((uint)values[0])} Lm"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowNominalLightOutput].Cells[1].Value = "error"; }
                

// --- CRI --------------------------------------------------------------------------------------------------------
                if (row == rowCRI)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as byte? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowCRI].Cells[1].Value = string.Empty; return; } }

                        // CRI values from 0 to 100 are shown as a plain number. 101 to 255 show
                        // the fallback text.
                        dataGridViewParameters.Rows[rowCRI].Cells[1].Value =
                                values != null && values[0] != null && values[0] as byte? != null && !error
                                ? $"{((((byte)values[0] <= 100)) ? string.Format("{0}", (byte)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowCRI].Cells[1].Value = "error"; }


// --- CCT --------------------------------------------------------------------------------------------------------
                if (row == rowCCT)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as ushort? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowCCT].Cells[1].Value = string.Empty; return; } }

                        // CCT values up to 17000 are shown in kelvin, for example 4000 gives "4000
                        // K". Larger values show the fallback text.
                        dataGridViewParameters.Rows[rowCCT].Cells[1].Value =
                                values != null && values[0] != null && values[0] as ushort? != null && !error
                                ? $"{((((ushort)values[0] <= 17000)) ? string.Format("{0} K", (ushort)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowCCT].Cells[1].Value = "error"; }
                

// --- LightDistributionType --------------------------------------------------------------------------------------------------------
                if (row == rowLightDistributionType)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as byte? is null)
                        { if (!error) { dataGridViewParameters.Rows[rowLightDistributionType].Cells[1].Value = string.Empty; return; } }

                        // Light distribution type values up to 254 are shown as "Type n", so 3
                        // gives "Type 3". Only 255 shows the fallback text.
                        dataGridViewParameters.Rows[rowLightDistributionType].Cells[1].Value =
                                values != null && values[0] != null && values[0] as byte? != null && !error
                                ? $"{((((byte)values[0] <= 254)) ? string.Format("Type {0}", (byte)values[0]) : "Unkown")}"
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowLightDistributionType].Cells[1].Value = "error"; }
                

// --- LuminaireColor --------------------------------------------------------------------------------------------------------
                if (row == rowLuminaireColor)
                    try
                    {
                        // The color must arrive as a string. An empty string is not null, so it
                        // passes and is written as an empty cell.
                        if (values is null || values[0] is null || values[0] as string is null)
                        { if (!error) { dataGridViewParameters.Rows[rowLuminaireColor].Cells[1].Value = string.Empty; return; } }

                        // The string is written exactly as the model produced it, without a length
                        // limit. ColValue's MaxInputLength only affects typing.
                        dataGridViewParameters.Rows[rowLuminaireColor].Cells[1].Value =
                                values != null && values[0] != null && values[0] as string != null && !error
                                ? (string)values[0]
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowLuminaireColor].Cells[1].Value = "error"; }
                

// --- LuminaireIdentification --------------------------------------------------------------------------------------------------------
                if (row == rowLuminaireIdentification)
                    try
                    {
                        if (values is null || values[0] is null || values[0] as string is null)
                        { if (!error) { dataGridViewParameters.Rows[rowLuminaireIdentification].Cells[1].Value = string.Empty; return; } }

                        // The identification text is also passed through unchanged.
                        dataGridViewParameters.Rows[rowLuminaireIdentification].Cells[1].Value =
                                values != null && values[0] != null && values[0] as string != null && !error
                                ? (string)values[0]
                                : "error";
                    }
                    catch { dataGridViewParameters.Rows[rowLuminaireIdentification].Cells[1].Value = "error"; }
            }
            catch
            { }
        }


        // die Daten werden geladen (weil es länger dauert)
        private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. All grid and text box updates go through
            // ReportProgress, whose ProgressChanged handler runs on the thread that started the
            // worker.
            BackgroundWorker _backgroundWorkerReadParameters = sender as BackgroundWorker;

            // This counter tracks padding bytes in a row within the color range 0x24 to 0x3B, for
            // the early exit further down.
            byte countNotInitializedMB1_MB2 = 0;
            // This counter does the same for the identification range 0x3C to 0x76. It is kept
            // separate, so padding at the end of the color range does not count toward the
            // identification exit.
            byte countNotInitializedMB59_MB60 = 0;

            try
            {
                // Applies the UI culture captured in the constructor to this thread. Any failure
                // is ignored, and the thread then keeps its own culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo; // gebe die Kultur wieder an den Thread
            }
            catch
            {}


            /// Enable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = true }.Execute(); }
            catch { }


            {
                // The extended version is queried first, before any memory bank read, and is
                // reported on its own to fill textBoxVersion.
                ParameterItem itemParam = new ParameterItem() { id = ParameterId.ExtendedVersion, error = false };

                Commands.Part102.QueryExtendedVersionNumber queryVersionCmd;

                try
                {
                    // EnableDeviceType with the model's device type is sent directly before the
                    // version query, so the query that follows is addressed as a
                    // device-type-specific command.
                    new Commands.Part102.EnableDeviceType(TerminalInfo, DeviceCommunicationInterface) { DeviceType = ControlGearDT50Model.DeviceType }.Execute();

                    queryVersionCmd = new Commands.Part102.QueryExtendedVersionNumber(TerminalInfo, DeviceCommunicationInterface)
                    {
                        Address = ControlGearDT50Model.ControlGear.Address,
                        AddressType = DALIAddressType.Short
                    };
                    
                    // Major and minor are copied into the model, so ControlGearDeviceType50_Load
                    // can show them when the control is loaded again.
                    queryVersionCmd.Execute();
                    ControlGearDT50Model.ExtendedVersionMajor = queryVersionCmd.Major;
                    ControlGearDT50Model.ExtendedVersionMinor = queryVersionCmd.Minor;

                    // The values array is built from the model at this moment. The UI thread
                    // receives this snapshot rather than reading the model later.
                    itemParam.values = new object[] { ControlGearDT50Model.ExtendedVersionMajor, ControlGearDT50Model.ExtendedVersionMinor };
                }
                catch
                {
                    // On any failure both version parts in the model are reset to null. The item
                    // carries error true with no values, which the progress handler shows as
                    // "error".
                    itemParam.error = true;
                    ControlGearDT50Model.ExtendedVersionMajor = null;
                    ControlGearDT50Model.ExtendedVersionMinor = null;
                }
                finally
                {
                    // The percentage is 0, so reporting this item leaves the progress bar
                    // unchanged and only passes the item to the UI thread.
                    _backgroundWorkerReadParameters.ReportProgress(0, itemParam);
                }
            }

            // One command object is reused for all 101 offsets. Only offset and continuation
            // change between bytes.
            Commands.Part102.ReadMemoryLocation readMemBnkCmd = new Commands.Part102.ReadMemoryLocation(TerminalInfo, DeviceCommunicationInterface)
            {
                Address = ControlGearDT50Model.ControlGear.Address,
                AddressType = DALIAddressType.Short
            };

            // This loop walks all of bank 1 from 0x13 to 0x77, 101 bytes. The offset is
            // byte-typed, and the loop ends when it passes 0x77, at the latest after 0x77.
            for (byte offset = 0x13; offset <= 0x77; offset++)
            {
                try
                {
                    readMemBnkCmd.MemoryBank = 1;
                    readMemBnkCmd.Offset = offset;
                    // Only the first offset, 0x13, and the start of the identification range,
                    // 0x3C, are read without continuation. 0x3C is also where the loop lands after
                    // the color range is cut short below.
                    readMemBnkCmd.ContinueReading = offset > 0x13 && offset != 0x3C;                                           // der Busparameter luminaire id startet mit 0x3C, ohne Continue
                    readMemBnkCmd.Execute();

                    // A failed byte is set to null in the catch below, and the loop moves on to
                    // the next offset. One bad byte does not end the full read.
                    ControlGearDT50Model.ControlGear.MemoryBanks[readMemBnkCmd.MemoryBank][readMemBnkCmd.Offset] = readMemBnkCmd.Value;
                }
                catch
                {
                    //Speicherbank -Inhalt ungültig
                    ControlGearDT50Model.ControlGear.MemoryBanks[1][offset] = null;
                }
                finally
                {
                    // Gives a 1-based position in the range: 0x13 gives 1 and 0x77 gives 101.
                    int localOffset = offset - 0x12;

                    // Worked numbers: offset 0x13 gives 1/101*100 = 0.99, truncated to 0, which
                    // ProgressChanged ignores. 0x14 gives 1, 0x45 gives 50, and 0x77 gives exactly
                    // 100. Passing null as the user state makes the progress handler skip its
                    // parameter switch.
                    _backgroundWorkerReadParameters.ReportProgress((int)(((float)localOffset / (float)101) * 100), null); // 101 Bytes von 0x13 bis 0x77
                }


                // Checked after the byte is stored. GetValueOrDefault turns a failed (null) byte
                // into 0, so read failures count as padding just like 0 and 0xFF.
                if (offset >= 0x24 && offset <= 0x3B) // LuminaireColor
                {
                    if (ControlGearDT50Model.ControlGear.MemoryBanks[1][offset].GetValueOrDefault() == 0xFF || ControlGearDT50Model.ControlGear.MemoryBanks[1][offset].GetValueOrDefault() == 0)
                    {
                        // The post-increment compares the old count, so the exit happens on the
                        // third padding byte in a row. If 0x24, 0x25 and 0x26 are all 0xFF, the
                        // count goes 0→1, 1→2, then 2→3, and the jump fires at 0x26. Setting
                        // offset to 0x3B makes the switch below report the color right away. The
                        // loop increment then continues at 0x3C, and the skipped color offsets are
                        // not read in this pass.
                        if (countNotInitializedMB1_MB2++ >= 2)
                            offset = 0x3B; // MemoryBank_59 review --> go out off Memory Bank
                    }
                    else
                        countNotInitializedMB1_MB2 = 0;
                }

                // The range ends at 0x76 because reaching 0x77 ends the loop and reports the
                // identification anyway.
                if (offset >= 0x3C && offset <= 0x76) // LuminaireIdentification
                {
                    if (ControlGearDT50Model.ControlGear.MemoryBanks[1][offset].GetValueOrDefault() == 0xFF || ControlGearDT50Model.ControlGear.MemoryBanks[1][offset].GetValueOrDefault() == 0)
                    {
                        // Same three-in-a-row rule as for the color. Jumping to 0x77 reports the
                        // identification in the switch below, and the loop then ends because 0x78
                        // is past the limit.
                        if (countNotInitializedMB59_MB60++ >= 2)
                            offset = 0x77; // MemoryBank_59 review --> go out off Memory Bank
                    }
                    else
                        countNotInitializedMB59_MB60 = 0;
                }


                // A parameter is reported only at its last offset, once all of its bytes are in
                // the model. Earlier offsets of a multi-byte parameter hit an empty case and
                // break.
                switch (offset)
                {
                    // ------------------------- luminaire date of manufacture ti be filled ---------------------------
                    case 0x13:
                        break;

                    case 0x14:
                        // Reported at 0x14, after both date bytes 0x13 and 0x14. The values are
                        // wrapped in a new array, so later model changes cannot alter what the UI
                        // thread shows.
                        ParameterItem itemParam20 = new ParameterItem() { id = ParameterId.LuminaireDateOfManufacture, error = false };
                        try
                        {
                            // Reading the model properties is inside the try, so a property that
                            // throws on unusable bytes turns into error true instead of ending the
                            // worker.
                            itemParam20.values = new object[] { ControlGearDT50Model.LuminaireWeekOfManufacture, ControlGearDT50Model.LuminaireYearOfManufacture };
                        }
                        catch { itemParam20.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam20); }
                        break;


                    // ------------------------- nominal input power to be filled ---------------------------
                    case 0x15:
                        break;

                    case 0x16:
                        // Reported at 0x16, once both input power bytes are read.
                        ParameterItem itemParam22 = new ParameterItem() { id = ParameterId.NominalInputPower, error = false };
                        try
                        {
                            itemParam22.values = new object[] { ControlGearDT50Model.NominalInputPower };
                        }
                        catch { itemParam22.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam22); }
                        break;


                    // ------------------------- power at minimum dim level to be filled ---------------------------
                    case 0x17:
                        break;

                    case 0x18:
                        // Reported at 0x18.
                        ParameterItem itemParam24 = new ParameterItem() { id = ParameterId.PowerAtMinimumDimLevel, error = false };
                        try
                        {
                            itemParam24.values = new object[] { ControlGearDT50Model.PowerAtMinimumDimLevel };
                        }
                        catch { itemParam24.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam24); }
                        break;


                    // ------------------------- nominal minimum ac mains voltage to be filled ---------------------------
                    case 0x19:
                        break;

                    case 0x1A:
                        // Reported at 0x1A.
                        ParameterItem itemParam26 = new ParameterItem() { id = ParameterId.NominalMinimumACMainsVoltage, error = false };
                        try
                        {
                            itemParam26.values = new object[] { ControlGearDT50Model.NominalMinimumACMainsVoltage };
                        }
                        catch { itemParam26.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam26); }
                        break;


                    // ------------------------- nominal maximum ac mains voltage to be filled ---------------------------
                    case 0x1B:
                        break;

                    case 0x1C:
                        // Reported at 0x1C.
                        ParameterItem itemParam28 = new ParameterItem() { id = ParameterId.NominalMaximumACMainsVoltage, error = false };
                        try
                        {
                            itemParam28.values = new object[] { ControlGearDT50Model.NominalMaximumACMainsVoltage };
                        }
                        catch { itemParam28.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam28); }
                        break;


                    // ------------------------- nominal light output to be filled ---------------------------
                    case 0x1D:
                        break;

                    case 0x1E:
                        break;

                    case 0x1F:
                        // Reported only at 0x1F, after all three light output bytes. The empty
                        // cases 0x1D and 0x1E above only skip.
                        ParameterItem itemParam31 = new ParameterItem() { id = ParameterId.NominalLightOutput, error = false };
                        try
                        {
                            itemParam31.values = new object[] { ControlGearDT50Model.NominalLightOutput };
                        }
                        catch { itemParam31.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam31); }
                        break;


                    // ------------------------- color rendering index to be filled ---------------------------
                    case 0x20:
                        // CRI is a single byte, so it is reported at the same offset it is read
                        // from.
                        ParameterItem itemParam32 = new ParameterItem() { id = ParameterId.CRI, error = false };
                        try
                        {
                            itemParam32.values = new object[] { ControlGearDT50Model.CRI };
                        }
                        catch { itemParam32.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam32); }
                        break;


                    // ------------------------- correlated color temperature to be filled ---------------------------
                    case 0x21:
                        break;

                    case 0x22:
                        // Reported at 0x22.
                        ParameterItem itemParam34 = new ParameterItem() { id = ParameterId.CCT, error = false };
                        try
                        {
                            itemParam34.values = new object[] { ControlGearDT50Model.CCT };
                        }
                        catch { itemParam34.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam34); }
                        break;


                    // ------------------------- luminaire light distribution type to be filled ---------------------------
                    case 0x23:
                        // Light distribution type is reported at its single offset, 0x23.
                        ParameterItem itemParam35 = new ParameterItem() { id = ParameterId.LightDistributionType, error = false };
                        try
                        {
                            itemParam35.values = new object[] { ControlGearDT50Model.LightDistributionType };
                        }
                        catch { itemParam35.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam35); }
                        break;

                    // ------------------------- luminaire color to be filled ---------------------------
                    case 0x3B:
                        // Reached either after the normal read of 0x3B or right after the padding
                        // exit sets offset to 0x3B. Both ways the color is reported exactly once.
                        ParameterItem itemParam59 = new ParameterItem() { id = ParameterId.LuminaireColor, error = false };
                        try
                        {
                            itemParam59.values = new object[] { ControlGearDT50Model.LuminaireColor };
                        }
                        catch { itemParam59.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam59); }
                        break;


                    // ------------------------- luminaire identification to be filled ---------------------------
                    case 0x77:
                        // Reached either at the end of the loop or after the identification
                        // padding exit jumps to 0x77.
                        ParameterItem itemParam119 = new ParameterItem() { id = ParameterId.LuminaireIdentification, error = false };
                        try
                        {
                            itemParam119.values = new object[] { ControlGearDT50Model.LuminaireIdentification };
                        }
                        catch { itemParam119.error = true; }
                        finally { _backgroundWorkerReadParameters.ReportProgress(0, itemParam119); }
                        break;
                }
            }

            /// Disable Quiescent Mode for master device in moment of configure slave device
            try { new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface) { AddressType = DALIAddressType.Broadcast, QuiescentMode = false }.Execute(); }
            catch { }
        }


        // die Daten werden geladen (weil es länger dauert)
        private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // Only reports that carry a ParameterItem update a display. Byte-progress reports have
            // a null user state and only move the bar. Item reports use 0 percent and do not move
            // the bar.
            if (e.UserState is ParameterItem item)
                switch (item.id)
                {
// --- ExtendedVersion --------------------------------------------------------------------------------------------------------
                    case ParameterId.ExtendedVersion:
                    try
                    {
                        // The break inside this block leaves the whole switch. When values are
                        // missing and error is false, the version box is cleared. When error is
                        // true, execution falls through and "error" is shown.
                        if (item.values is null || item.values[0] is null || item.values[1] is null)
                        { if (!item.error) { textBoxVersion.Text = string.Empty; break; } }

                        // Both parts are unboxed as bytes, so major 2 and minor 0 show "2.0". A
                        // value boxed as another type throws and is caught as "error".
                        textBoxVersion.Text = (
                                item.values != null && item.values[0] != null && item.values[1] != null && !item.error)
                                ? $"{((byte)item.values[0])}.{((byte)item.values[1])}" 
                                : "error";
                    }
                    catch { textBoxVersion.Text = "error"; }
                    break;


// --- luminaire date of manufacture --------------------------------------------------------------------------------------------------------
                    case ParameterId.LuminaireDateOfManufacture:
                        // DisplayParameter is called without the error argument, so a missing
                        // value clears the cell rather than showing "error".
                        DisplayParameter(rowLuminaireDateOfManufacture, item.values);
                        break;


// --- nominal input power --------------------------------------------------------------------------------------------------------
                    case ParameterId.NominalInputPower:
                        DisplayParameter(rowNominalInputPower, item.values);
                        break;


// --- power at minimum dim level --------------------------------------------------------------------------------------------------------
                    case ParameterId.PowerAtMinimumDimLevel:
                        DisplayParameter(rowPowerAtMinimumDimLevel, item.values);
                        break;


// --- nominal minimum ac mains voltage --------------------------------------------------------------------------------------------------------
                    case ParameterId.NominalMinimumACMainsVoltage:
                        DisplayParameter(rowNominalMinimumACMainsVoltage, item.values);
                        break;


// --- nominal maximum ac mains voltage --------------------------------------------------------------------------------------------------------
                    case ParameterId.NominalMaximumACMainsVoltage:
                        DisplayParameter(rowNominalMaximumACMainsVoltage, item.values);
                        break;


// --- nominal light output --------------------------------------------------------------------------------------------------------
                    case ParameterId.NominalLightOutput:
                        DisplayParameter(rowNominalLightOutput, item.values);
                        break;


// --- color rendering index --------------------------------------------------------------------------------------------------------
                    case ParameterId.CRI:
                        DisplayParameter(rowCRI, item.values);
                        break;


// --- correlated color temperature --------------------------------------------------------------------------------------------------------
                    case ParameterId.CCT:
                        DisplayParameter(rowCCT, item.values);
                        break;


// --- luminaire light distribution type --------------------------------------------------------------------------------------------------------
                    case ParameterId.LightDistributionType:
                        DisplayParameter(rowLightDistributionType, item.values);
                        break;


// --- luminaire color --------------------------------------------------------------------------------------------------------
                    case ParameterId.LuminaireColor:
                        DisplayParameter(rowLuminaireColor, item.values);
                        break;


// --- luminaire identification --------------------------------------------------------------------------------------------------------
                    case ParameterId.LuminaireIdentification:
                        DisplayParameter(rowLuminaireIdentification, item.values);
                        break;
                }


            // update progress bar
            if (e.ProgressPercentage >= 1 && e.ProgressPercentage <= 100)
                progressBarParameters.Value = e.ProgressPercentage;
        }


        // der Thread ist nun beendet
        private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork has returned. DoWork ends by switching broadcast
            // quiescent mode off, so the bus traffic is already finished here.
            progressBarParameters.Visible = false;
            // This is the only place that re-enables the control after ButtonReadParameters_Click
            // locked it. The event then reports false to subscribers.
            EnableControls();
        }


        // eine Aufzählung aller Parameter
        private enum ParameterId
        {
            /// <summary>
            /// The ids are only matched by name in the switch of
            /// BackgroundWorkerReadParameters_ProgressChanged, never by number. ExtendedVersion is
            /// shown in textBoxVersion, and the others each map to one grid row.
            /// </summary>
            ExtendedVersion,
            LuminaireDateOfManufacture,
            NominalInputPower,
            PowerAtMinimumDimLevel,
            NominalMinimumACMainsVoltage,
            NominalMaximumACMainsVoltage,
            NominalLightOutput,
            CRI,
            CCT,
            LightDistributionType,
            LuminaireColor,
            LuminaireIdentification
        }


        // Parameter
        private struct ParameterItem
        {
            /// <summary>
            /// Selects the display target in the progress handler.
            /// </summary>
            public ParameterId id;     // id des Parameters
            /// <summary>
            /// Boxed values in the form DisplayParameter expects for that row. For the date these
            /// are week then year; for the version, major then minor.
            /// </summary>
            public object[] values;    // Parameterwerte
            /// <summary>
            /// When true, the version handler shows "error" even without values.
            /// </summary>
            public bool error;         // Parameter auf fehlerhaft setzen
        }


        // gibt die verwendeten Komponenten frei
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, which was created with this container, so
            // disposing the container also disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabPageParameters = new System.Windows.Forms.TabPage();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.progressBarParameters = new System.Windows.Forms.ProgressBar();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.contextMenuStripMemoryBankOffset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemReadMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWriteMemoryBankOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlControlGearDT50 = new System.Windows.Forms.TabControl();
            this.backgroundWorkerReadParameters = new System.ComponentModel.BackgroundWorker();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.contextMenuStripMemoryBankOffset.SuspendLayout();
            this.tabControlControlGearDT50.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageParameters
            // 
            this.tabPageParameters.Controls.Add(this.textBoxVersion);
            this.tabPageParameters.Controls.Add(this.labelVersion);
            this.tabPageParameters.Controls.Add(this.labelDeviceType);
            this.tabPageParameters.Controls.Add(this.progressBarParameters);
            this.tabPageParameters.Controls.Add(this.buttonReadParameters);
            this.tabPageParameters.Controls.Add(this.dataGridViewParameters);
            this.tabPageParameters.Location = new System.Drawing.Point(4, 33);
            this.tabPageParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageParameters.Name = "tabPageParameters";
            this.tabPageParameters.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabPageParameters.Size = new System.Drawing.Size(1187, 817);
            this.tabPageParameters.TabIndex = 1;
            this.tabPageParameters.Text = "Parameters";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            // 
            // textBoxVersion
            // 
            this.textBoxVersion.Location = new System.Drawing.Point(1080, 14);
            this.textBoxVersion.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.textBoxVersion.MaxLength = 10;
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.Size = new System.Drawing.Size(87, 29);
            this.textBoxVersion.TabIndex = 39;
            this.textBoxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(995, 18);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(85, 25);
            this.labelVersion.TabIndex = 34;
            this.labelVersion.Text = "Version:";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.AutoSize = true;
            this.labelDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceType.Location = new System.Drawing.Point(11, 18);
            this.labelDeviceType.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(536, 25);
            this.labelDeviceType.TabIndex = 33;
            this.labelDeviceType.Text = "Memory Bank 1 Extension (Device Type 50 / Part 251)";
            // 
            // progressBarParameters
            // 
            this.progressBarParameters.Location = new System.Drawing.Point(11, 767);
            this.progressBarParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.progressBarParameters.Name = "progressBarParameters";
            this.progressBarParameters.Size = new System.Drawing.Size(633, 31);
            this.progressBarParameters.TabIndex = 28;
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.Location = new System.Drawing.Point(914, 730);
            this.buttonReadParameters.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(257, 70);
            this.buttonReadParameters.TabIndex = 26;
            this.buttonReadParameters.Text = "Read parameters";
            this.buttonReadParameters.UseVisualStyleBackColor = true;
            this.buttonReadParameters.Click += new System.EventHandler(this.ButtonReadParameters_Click);
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewParameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColValue,
            this.ColInfo});
            this.dataGridViewParameters.Location = new System.Drawing.Point(11, 58);
            this.dataGridViewParameters.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.dataGridViewParameters.MultiSelect = false;
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.RowHeadersWidth = 51;
            this.dataGridViewParameters.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewParameters.RowTemplate.ContextMenuStrip = this.contextMenuStripMemoryBankOffset;
            this.dataGridViewParameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParameters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewParameters.ShowCellErrors = false;
            this.dataGridViewParameters.ShowRowErrors = false;
            this.dataGridViewParameters.Size = new System.Drawing.Size(1159, 662);
            this.dataGridViewParameters.TabIndex = 25;
            this.dataGridViewParameters.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewParameters_CellBeginEdit);
            this.dataGridViewParameters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewParameters_CellEndEdit);
            this.dataGridViewParameters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewParameters_CellMouseDown);
            // 
            // contextMenuStripMemoryBankOffset
            // 
            this.contextMenuStripMemoryBankOffset.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripMemoryBankOffset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReadMemoryBankOffset,
            this.toolStripMenuItemWriteMemoryBankOffset});
            this.contextMenuStripMemoryBankOffset.Name = "contextMenuStripParameters";
            this.contextMenuStripMemoryBankOffset.Size = new System.Drawing.Size(193, 76);
            this.contextMenuStripMemoryBankOffset.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripMemoryBankOffset_Opening);
            // 
            // toolStripMenuItemReadMemoryBankOffset
            // 
            this.toolStripMenuItemReadMemoryBankOffset.Name = "toolStripMenuItemReadMemoryBankOffset";
            this.toolStripMenuItemReadMemoryBankOffset.Size = new System.Drawing.Size(192, 36);
            this.toolStripMenuItemReadMemoryBankOffset.Text = "Read Value";
            this.toolStripMenuItemReadMemoryBankOffset.Click += new System.EventHandler(this.ToolStripMenuItemReadMemoryBankOffset_Click);
            // 
            // toolStripMenuItemWriteMemoryBankOffset
            // 
            this.toolStripMenuItemWriteMemoryBankOffset.Name = "toolStripMenuItemWriteMemoryBankOffset";
            this.toolStripMenuItemWriteMemoryBankOffset.Size = new System.Drawing.Size(192, 36);
            this.toolStripMenuItemWriteMemoryBankOffset.Text = "Write Value";
            this.toolStripMenuItemWriteMemoryBankOffset.Click += new System.EventHandler(this.ToolStripMenuItemWriteMemoryBankOffset_Click);
            // 
            // tabControlControlGearDT50
            // 
            this.tabControlControlGearDT50.Controls.Add(this.tabPageParameters);
            this.tabControlControlGearDT50.Location = new System.Drawing.Point(5, 0);
            this.tabControlControlGearDT50.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.tabControlControlGearDT50.Name = "tabControlControlGearDT50";
            this.tabControlControlGearDT50.SelectedIndex = 0;
            this.tabControlControlGearDT50.Size = new System.Drawing.Size(1195, 854);
            this.tabControlControlGearDT50.TabIndex = 1;
            // 
            // backgroundWorkerReadParameters
            // 
            this.backgroundWorkerReadParameters.WorkerReportsProgress = true;
            this.backgroundWorkerReadParameters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerReadParameters_DoWork);
            this.backgroundWorkerReadParameters.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerReadParameters_ProgressChanged);
            this.backgroundWorkerReadParameters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerReadParameters_RunWorkerCompleted);
            // 
            // ColName
            // 
            this.ColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColName.FillWeight = 50F;
            this.ColName.HeaderText = "Name";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColValue
            // 
            this.ColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColValue.FillWeight = 20F;
            this.ColValue.HeaderText = "Value";
            this.ColValue.MaxInputLength = 3;
            this.ColValue.MinimumWidth = 6;
            this.ColValue.Name = "ColValue";
            this.ColValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColInfo
            // 
            this.ColInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColInfo.FillWeight = 30F;
            this.ColInfo.HeaderText = "Info";
            this.ColInfo.MinimumWidth = 6;
            this.ColInfo.Name = "ColInfo";
            this.ColInfo.ReadOnly = true;
            this.ColInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ControlGearDeviceType50
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlControlGearDT50);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "ControlGearDeviceType50";
            this.Size = new System.Drawing.Size(1200, 854);
            this.Load += new System.EventHandler(this.ControlGearDeviceType50_Load);
            this.tabPageParameters.ResumeLayout(false);
            this.tabPageParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.contextMenuStripMemoryBankOffset.ResumeLayout(false);
            this.tabControlControlGearDT50.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion



        /// <summary>
        /// Created in InitializeComponent and owns contextMenuStripMemoryBankOffset. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tabPageParameters;

        private System.Windows.Forms.Label labelDeviceType;

        private System.Windows.Forms.ProgressBar progressBarParameters;

        private System.Windows.Forms.Button buttonReadParameters;

        /// <summary>
        /// Column 0 holds names, column 1 values and column 2 info. Code throughout this class
        /// addresses the columns by these indices, not by their names.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewParameters;
        
        private System.Windows.Forms.TabControl tabControlControlGearDT50;

        /// <summary>
        /// WorkerReportsProgress is set in InitializeComponent. Without it, the ReportProgress
        /// calls in DoWork would throw.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;

        private System.Windows.Forms.Label labelVersion;

        /// <summary>
        /// Attached to both the grid and its row template, so the menu also appears for
        /// right-clicks on rows.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMemoryBankOffset;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReadMemoryBankOffset;

        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWriteMemoryBankOffset;

        private System.Windows.Forms.TextBox textBoxVersion;

        private DataGridViewTextBoxColumn ColName;

        /// <summary>
        /// MaxInputLength 3 limits only what a user types while editing. Longer texts written from
        /// code, such as luminaire color or identification, are shown in full.
        /// </summary>
        private DataGridViewTextBoxColumn ColValue;

        private DataGridViewTextBoxColumn ColInfo;
    }
}
