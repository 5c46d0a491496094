/*
 * Provides the user control for a single control gear on the bus. The Commands tab sends one
 * command per button click, always to the gear's short address. The Parameters tab shows values
 * cached in the shared model and checks each edit when it ends, falling back to the value saved
 * when the edit began. Grids for groups, scenes and memory banks are also set up here, and grid
 * reads and writes run on background workers. Commands are built fresh on each click from the
 * injected terminal info and device interface, and most hook a static handler of the model type to
 * their executed event so the model can record the outcome. Read values runs its queries one after
 * another on the UI thread, between broadcast quiescent-mode on and off, and caches the version
 * and GTIN bytes so later clicks skip those queries. Long jobs disable the whole control and raise
 * LongProcessChanged around their work.
 */
using BKDCCOMLib;
using AldeLio.Commands.Part102;
using SetQuiescentMode = AldeLio.Commands.Part103.SetQuiescentMode;
using AldeLio.Model;
using AldeLio.Properties;
using AldeLio.Terminal;
using System;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGear : UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls created by InitializeComponent. InitializeLanguage gives them their texts and
        /// rows, and the handlers below read from and write to them.
        /// </summary>
        private TabControl tabControlControlGear;
        private TabPage tabPageCommands;
        private LinkLabel linkLabelGTIN;
        private TextBox textBoxVersion;
        private Label labelGTIN;
        private Label labelVersion;
        private Label labelDeviceType;
        private Button buttonRead;
        private GroupBox groupBoxControl;
        private Button buttonIdentifyDevice;
        private Button buttonGoToLastActiveLevel;
        private ComboBox comboBoxScene;
        private Button buttonGoToScene;
        private Button buttonOnAndStepUp;
        private Button buttonStepDownAndOff;
        private Button buttonRecallMinLevel;
        private Button buttonRecallMaxLevel;
        private Button buttonStepUp;
        private Button buttonStepDown;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonOff;
        private GroupBox groupBoxStatus;
        private TextBox textBoxActualLevelPercent;
        private TextBox textBoxFadeRunning;
        private Label label3;
        private TextBox textBoxResetState;
        private Label label4;
        private TextBox textBoxLampFailure;
        private Label label2;
        private TextBox textBoxControlGearFailure;
        private Label label1;
        private TextBox textBoxActualLevel;
        private Label label13;
        private TabPage tabPageParameters;
        private ProgressBar progressBarParameters;
        private Button buttonWriteParameters;
        private Button buttonReadParameters;
        private DataGridView dataGridViewParameters;
        private ContextMenuStrip contextMenuStripParameters;
        private ToolStripMenuItem toolStripMenuItemReadParameter;
        private ToolStripMenuItem toolStripMenuItemWriteParameter;
        private TabPage tabPageGroups;
        private ProgressBar progressBarGroups;
        private Button buttonWriteGroups;
        private Button buttonReadGroups;
        private DataGridView dataGridViewGroups;
        private ContextMenuStrip contextMenuStripGroups;
        private ToolStripMenuItem toolStripMenuItemReadGroup;
        private ToolStripMenuItem toolStripMenuItemWriteGroup;
        private TabPage tabPageScenes;
        private ProgressBar progressBarScenes;
        private Button buttonWriteScenes;
        private Button buttonReadScenes;
        private DataGridView dataGridViewScenes;
        private ContextMenuStrip contextMenuStripScenes;
        private ToolStripMenuItem toolStripMenuItemReadScene;
        private ToolStripMenuItem toolStripMenuItemWriteScene;
        private TabPage tabPageMemoryBanks;
        private Button buttonResetMemoryBank;
        private Label labelInfoLockableBytes;
        private ComboBox comboBoxMemoryBank;
        private ProgressBar progressBarMemoryBank;
        private Button buttonWriteMemoryBank;
        private Button buttonReadMemoryBank;
        private DataGridView dataGridViewMemoryBank;
        private ContextMenuStrip contextMenuStripMemoryBankOffset;
        private ToolStripMenuItem toolStripMenuItemReadMemoryBankOffset;
        private ToolStripMenuItem toolStripMenuItemWriteMemoryBankOffset;
        /// <summary>
        /// Workers for the long grid jobs. ReadParameters starts the parameter read worker only
        /// when it is not busy, because calling RunWorkerAsync on a busy BackgroundWorker throws.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteParameters;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteGroups;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadScenes;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteScenes;
        private System.ComponentModel.BackgroundWorker backgroundWorkerReadMemoryBank;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWriteMemoryBank;
        /// <summary>
        /// Grid columns. The shown code addresses columns by index instead: 1 is the value column
        /// of the parameter, group and scene grids, and 2 and 3 get the decimal and hex headers of
        /// the memory bank grid.
        /// </summary>
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColValue;
        private DataGridViewTextBoxColumn ColInfo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn ColOffset;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;

        /// <summary>
        /// Row indexes of the parameter grid, stored when InitializeLanguage adds the rows. All
        /// other code addresses the rows only through these fields.
        /// </summary>
        private int rowActualLevel;
        /// <summary>
        /// Each field holds the index returned by Rows.Add. With the add order in
        /// InitializeLanguage and an empty grid, rowActualLevel is 0, rowMaxLevel 1, rowMinLevel 2,
        /// and so on up to rowLightSourceTypes at 14, for fifteen rows in all.
        /// </summary>
        private int rowMaxLevel;
        private int rowMinLevel;
        private int rowFadeRate;
        private int rowFadeTime;
        private int rowExtendedFadeTimeBase;
        private int rowExtendedFadeTimeMultiplier;
        private int rowPowerOnLevel;
        private int rowSystemFailureLevel;
        private int rowDTR0;
        private int rowDTR1;
        private int rowDTR2;
        private int rowPhysicalMinLevel;
        private int rowStatus;
        private int rowLightSourceTypes;

        /// <summary>
        /// Set while the code itself fills a grid, so change handlers can ignore these updates.
        /// </summary>
        private bool initializingControls;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ControlGear class for one control gear of the model.
        /// </summary>
        internal ControlGear(Model.ControlGear controlGearModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            // Creates the designer controls. Every later step, including InitializeLanguage,
            // touches them, so this call must stay first.
            InitializeComponent();

            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            ControlGearModel = controlGearModel;

            // The UI culture is captured here because the background workers run on threads with
            // their own culture.
            CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;

            // Runs after the model is assigned: selecting memory bank 0 fills the grid from it.
            InitializeLanguage();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the model of the control gear shown.
        /// </summary>
        private Model.ControlGear ControlGearModel { get; }

        /// <summary>
        /// Gets the device communication interface.
        /// </summary>
        private BkDevice DeviceCommunicationInterface { get; }

        /// <summary>
        /// Gets the terminal information.
        /// </summary>
        private TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Gets the UI culture of the thread that created the control.
        /// </summary>
        private System.Globalization.CultureInfo CurrentCultureInfo { get; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Occurs when a long process is started or finished.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Raises the event with this control as sender. The null-conditional call lets it run when
        /// nobody has subscribed. DisableControls passes true and EnableControls passes false.
        /// </summary>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            LongProcessChanged?.Invoke(this, e);
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Adds a parameter row whose value cell is a combo box cell listing the given texts.
        /// </summary>
        private int AddComboRow(string name, System.Collections.Generic.IEnumerable<string> texts)
        {
            // Adds the row with only its name cell filled; Rows.Add returns the new row index,
            // which the caller keeps in a row field.
            int row = dataGridViewParameters.Rows.Add(new object[] { name });
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            // Replaces the plain text cell of the value column, so the row's value cell becomes a
            // drop-down while the name cell stays text.
            dataGridViewParameters.Rows[row].Cells[1] = cell;
            // ToArray turns the texts into the object array AddRange takes; the items keep the
            // order in which the sequence produced them.
            cell.Items.AddRange(texts.ToArray());
            return row;
        }

        /// <summary>
        /// Sets the texts and fills the grids and the memory bank list. The order of the Rows.Add
        /// calls sets the row order of the parameter grid.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                tabPageCommands.Text = Resources.Commands;
                groupBoxControl.Text = Resources.Control;
                groupBoxStatus.Text = Resources.Status;
                buttonRead.Text = Resources.ReadValues;
                // Starts the scene list on its first entry, so ButtonGoToScene_Click, which sends
                // the selected index as the scene number, begins with scene 0.
                comboBoxScene.SelectedIndex = 0;

                tabPageParameters.Text = Resources.Parameters;
                // Row names are literal strings, not resources, so they read the same in every UI
                // language while the other texts follow the resources.
                rowActualLevel = dataGridViewParameters.Rows.Add(new object[] { "Actual Level" });
                rowMaxLevel = dataGridViewParameters.Rows.Add(new object[] { "Max Level" });
                rowMinLevel = dataGridViewParameters.Rows.Add(new object[] { "Min Level" });
                // The fade rows hold combo box cells listing the texts of their enum;
                // DisplayParameter and the write paths cast these cells to the combo box type.
                rowFadeRate = AddComboRow("Fade Rate", Enum.GetValues(typeof(DALIFadeRate)).Cast<DALIFadeRate>().Select(v => v.GetString()));
                rowFadeTime = AddComboRow("Fade Time", Enum.GetValues(typeof(DALIFadeTime)).Cast<DALIFadeTime>().Select(v => v.GetString()));
                rowExtendedFadeTimeBase = AddComboRow("Extended Fade Time Base", Enum.GetValues(typeof(DALIExtendedFadeTimeBase)).Cast<DALIExtendedFadeTimeBase>().Select(v => v.GetString()));
                rowExtendedFadeTimeMultiplier = AddComboRow("Extended Fade Time Multiplier", Enum.GetValues(typeof(DALIExtendedFadeTimeMultiplier)).Cast<DALIExtendedFadeTimeMultiplier>().Select(v => v.GetString()));
                rowPowerOnLevel = dataGridViewParameters.Rows.Add(new object[] { "Power On Level" });
                rowSystemFailureLevel = dataGridViewParameters.Rows.Add(new object[] { "System Failure Level" });
                rowDTR0 = dataGridViewParameters.Rows.Add(new object[] { "DTR0" });
                rowDTR1 = dataGridViewParameters.Rows.Add(new object[] { "DTR1" });
                rowDTR2 = dataGridViewParameters.Rows.Add(new object[] { "DTR2" });
                // Read-only cells also get Write Parameter disabled in the context menu.
                rowPhysicalMinLevel = dataGridViewParameters.Rows.Add(new object[] { "Physical Min Level (read only)" });
                // Only the value cell is marked read-only, because CellBeginEdit already cancels
                // edits in every column other than 1.
                dataGridViewParameters.Rows[rowPhysicalMinLevel].Cells[1].ReadOnly = true;
                rowStatus = dataGridViewParameters.Rows.Add(new object[] { "Status (read only)" });
                dataGridViewParameters.Rows[rowStatus].Cells[1].ReadOnly = true;
                rowLightSourceTypes = dataGridViewParameters.Rows.Add(new object[] { "Light Source Type (read only)" });
                dataGridViewParameters.Rows[rowLightSourceTypes].Cells[1].ReadOnly = true;
                // Column 1 holds the values; ReadParameters also clears column 2 of each row,
                // which keeps its designer header.
                dataGridViewParameters.Columns[1].HeaderText = Resources.Value;
                buttonReadParameters.Text = Resources.ReadParameters;
                buttonWriteParameters.Text = Resources.WriteParameters;
                // Hidden until ReadParameters shows it and resets it to 0 for a run.
                progressBarParameters.Visible = false;

                // Rows 0 to 15 are the group and scene numbers.
                tabPageGroups.Text = Resources.Groups;
                tabPageScenes.Text = Resources.Scenes;
                // Builds sixteen rows in each grid, with row i labelled by the resource text and
                // i. For example, i = 5 gives the group text followed by " 5", so a row index
                // equals its group or scene number.
                for (int i = 0; i <= 15; i++)
                {
                    dataGridViewGroups.Rows.Add(new object[] { $"{Resources.Group} {i}" });
                    dataGridViewScenes.Rows.Add(new object[] { $"{Resources.Scene} {i}" });
                }
                dataGridViewGroups.Columns[1].HeaderText = Resources.Value;
                dataGridViewScenes.Columns[1].HeaderText = Resources.Value;
                buttonReadGroups.Text = Resources.ReadGroups;
                buttonWriteGroups.Text = Resources.WriteGroups;
                buttonReadScenes.Text = Resources.ReadScenes;
                buttonWriteScenes.Text = Resources.WriteScenes;
                // Writing is enabled only after a read, so a write always starts from read values.
                buttonWriteGroups.Enabled = false;
                buttonWriteScenes.Enabled = false;
                // The group and scene progress bars stay hidden until a read or write run uses
                // them.
                progressBarGroups.Visible = false;
                progressBarScenes.Visible = false;

                tabPageMemoryBanks.Text = Resources.MemoryBanks;
                buttonResetMemoryBank.Text = Resources.ResetMemoryBank;
                buttonReadMemoryBank.Text = Resources.ReadMemoryBank;
                buttonWriteMemoryBank.Text = Resources.WriteMemoryBank;
                // Column 2 shows a byte in decimal and column 3 shows it in hex, so one memory
                // bank offset fills both.
                dataGridViewMemoryBank.Columns[2].HeaderText = Resources.ValueDec;
                dataGridViewMemoryBank.Columns[3].HeaderText = Resources.ValueHex;
                progressBarMemoryBank.Visible = false;

                // Fills 256 entries, so the list index equals the bank number. For example, i = 10
                // gives the resource text, " 10" and " (0x0A)".
                for (int i = 0; i <= 255; i++)
                {
                    comboBoxMemoryBank.Items.Add($"{Resources.MemoryBank} {i} (0x{i:X2})");
                }

                // Must follow the loop, since index 0 exists only once the items are added, and
                // this selection starts the bank 0 load into the grid.
                comboBoxMemoryBank.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining setup steps, so later texts, rows or the bank
                // selection are left unset. The dialog shows the full exception text with the
                // method name in the title.
                MessageBox.Show(ex.ToString(), $"Error {nameof(InitializeLanguage)}()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the Commands tab from what the model already holds, without sending anything on
        /// the bus.
        /// </summary>
        private void ControlGear_Load(object sender, EventArgs e)
        {
            // The version is shown only when both parts are already cached in the model;
            // otherwise the box stays empty until Read values queries it.
            if (ControlGearModel.VersionMajor.HasValue && ControlGearModel.VersionMinor.HasValue)
            {
                // For example, VersionMajor 2 and VersionMinor 1 show as "2.1".
                textBoxVersion.Text = $"{ControlGearModel.VersionMajor}.{ControlGearModel.VersionMinor}";
            }

            // Shows the GTIN link when the model already has a GTIN cached.
            DisplayGTIN();
        }

        /// <summary>
        /// Index 0 is the Commands tab: the GTIN link is rebuilt, because memory bank reads may
        /// have filled bank 0 offsets 3 to 8 since. Index 1 is the Parameters tab: the rows are
        /// redrawn from the model's cached values, so nothing is sent on the bus.
        /// </summary>
        private void TabControlControlGear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs 2 and 3 (groups and scenes) and tab 4 (memory banks) are not handled here, so
            // switching to them changes nothing.
            if (tabControlControlGear.SelectedIndex == 0)
            {
                DisplayGTIN();
            }
            else if (tabControlControlGear.SelectedIndex == 1)
            {
                // Each call passes the model's cached value for one row, so the grid reflects
                // whatever the last read, edit or command handler left in the model.
                DisplayParameter(rowActualLevel, ControlGearModel.ActualLevel);
                DisplayParameter(rowMaxLevel, ControlGearModel.MaxLevel);
                DisplayParameter(rowMinLevel, ControlGearModel.MinLevel);
                DisplayParameter(rowFadeRate, ControlGearModel.FadeRate);
                DisplayParameter(rowFadeTime, ControlGearModel.FadeTime);
                DisplayParameter(rowExtendedFadeTimeBase, ControlGearModel.ExtendedFadeTimeBase);
                DisplayParameter(rowExtendedFadeTimeMultiplier, ControlGearModel.ExtendedFadeTimeMultiplier);
                DisplayParameter(rowPowerOnLevel, ControlGearModel.PowerOnLevel);
                DisplayParameter(rowSystemFailureLevel, ControlGearModel.SystemFailureLevel);
                DisplayParameter(rowDTR0, ControlGearModel.DTR0);
                DisplayParameter(rowDTR1, ControlGearModel.DTR1);
                DisplayParameter(rowDTR2, ControlGearModel.DTR2);
                DisplayParameter(rowPhysicalMinLevel, ControlGearModel.PhysicalMinimum);
                DisplayParameter(rowStatus, ControlGearModel.Status);
                DisplayParameter(rowLightSourceTypes, ControlGearModel.LightSourceTypes);
            }
        }

        /// <summary>
        /// Shows the GTIN cached in the model as a link to the public product search; without a
        /// cached GTIN the label is left as it is.
        /// </summary>
        private void DisplayGTIN()
        {
            // Leaves any earlier text and link in place, such as the "error" set by
            // ButtonRead_Click.
            if (!ControlGearModel.GTIN.HasValue)
            {
                return;
            }

            // An existing GTIN value formats as its plain number text, and the link below covers
            // that whole text.
            linkLabelGTIN.Text = $"{ControlGearModel.GTIN}";
            // Clearing first keeps a single link; without it, every call would add another link
            // over the same characters.
            linkLabelGTIN.Links.Clear();
            linkLabelGTIN.Links.Add(0, linkLabelGTIN.Text.Length, $"https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={ControlGearModel.GTIN}&family_products[]=&Default-submit=Search");
        }

        private void DisableControls()
        {
            // Disabling the UserControl greys out every child control at once. The event then
            // tells the host that a long process has begun.
            Enabled = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }

        private void EnableControls()
        {
            // Mirrors DisableControls. Each caller has to reach this call after its work, or the
            // control stays disabled.
            Enabled = true;
            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }

        /// <summary>
        /// Shows a balloon with the input error at the cell for 3000 ms. Cell tooltips are off
        /// while it is created so they do not cover it.
        /// </summary>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            // Cell tooltips are turned back on right after Show is called, so a new ToolTip object
            // is built for each error.
            dataGrid.ShowCellToolTips = false;
            ToolTip toolTip = new ToolTip
            {
                ToolTipTitle = Resources.InputError,
                IsBalloon = true,
                UseFading = true,
                ToolTipIcon = ToolTipIcon.Error,
                UseAnimation = true
            };
            // GetCellDisplayRectangle returns an empty rectangle for a cell that is not on screen,
            // and the balloon then appears 15 pixels in from the grid's top-left corner.
            Point point = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true).Location;
            // The balloon is placed 15 pixels right of and below the cell's top-left corner and
            // closes itself after 3000 ms.
            toolTip.Show(error, dataGrid, point.X + 15, point.Y + 15, 3000);
            dataGrid.ShowCellToolTips = true;
        }

        #endregion Methods

        /// <summary>
        /// Each command button handler builds a new command on every click, aimed at this gear's
        /// short address, and runs it on the UI thread. Because the command object is new each
        /// time, subscriptions to CommandExecuted do not pile up across clicks.
        /// </summary>
        private void ButtonRecallMaxLevel_Click(object sender, EventArgs e)
        {
            try
            {
                RecallMaxLevel command = new RecallMaxLevel(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                // Hooks a static handler of the model type before Execute, so the handler is
                // already in place when the command raises the event.
                command.CommandExecuted += Model.ControlGear.OnRecallMaxLevel;
                command.Execute();
            }
            catch (ApplicationException ex)
            {
                // ApplicationException has to be caught before Exception, which C# requires for
                // the narrower type. It shows only its message, while other exceptions show their
                // full text including the stack trace.
                MessageBox.Show(ex.Message, Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString(), Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ButtonRecallMinLevel_Click(object sender, EventArgs e)
        {
            try
            {
                RecallMinLevel command = new RecallMinLevel(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnRecallMinLevel;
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

        private void ButtonOff_Click(object sender, EventArgs e)
        {
            try
            {
                Off command = new Off(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = ControlGearModel.Address,
                    AddressType = DALIAddressType.Short
                };
                command.CommandExecuted += Model.ControlGear.OnOff;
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
                // No CommandExecuted handler is hooked here, unlike the level commands, so this
                // click leaves the model unchanged.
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

        private void ButtonRead_Click(object sender, EventArgs e)
        {
            // The queries below run one after another on the UI thread. Each step has its own
            // catch, so a failing step neither skips the later steps nor the EnableControls call
            // at the end.
            DisableControls();

            try
            {
                // A broadcast sets quiescent mode on every device on the bus, not just this gear,
                // and no Address is set. The matching broadcast at the end turns it off again.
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
                    // For example, Major 2 and Minor 0 show as "2.0", and both parts are cached so
                    // the next click skips this query.
                    textBoxVersion.Text = $"{command.Major}.{command.Minor}";
                    ControlGearModel.VersionMajor = command.Major;
                    ControlGearModel.VersionMinor = command.Minor;
                }
                catch
                {
                    textBoxVersion.Text = "error";
                    // Clearing both parts keeps the cache empty after a failure, so the next Read
                    // values click queries the version again.
                    ControlGearModel.VersionMajor = null;
                    ControlGearModel.VersionMinor = null;
                }
            }

            // read GTIN of device if not yet read
            try
            {
                // The GTIN bytes are read only while the model has no GTIN, so a click after a
                // successful read sends no memory reads.
                if (!ControlGearModel.GTIN.HasValue)
                {
                    // One command object serves all six reads. Bank, offset and ContinueReading
                    // are set again on each pass.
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
                            // False only for the first read at offset 3 and true for offsets 4 to
                            // 8.
                            command.ContinueReading = offset > 0x03;
                            command.Execute();
                            // Stores each byte in the model's bank 0. A failed offset is stored as
                            // null instead, so an older value does not stay behind, and the loop
                            // moves on to the next offset.
                            ControlGearModel.MemoryBanks[0][offset] = command.Value;
                        }
                        catch
                        {
                            // ignore and continue with reading the next memory bank offset
                            ControlGearModel.MemoryBanks[0][offset] = null;
                        }
                    }

                    // Takes the text from the model's GTIN after the six offsets are stored. A
                    // nullable GTIN without a value interpolates to an empty string.
                    linkLabelGTIN.Text = $"{ControlGearModel.GTIN}";
                    linkLabelGTIN.Links.Clear();
                    linkLabelGTIN.Links.Add(0, linkLabelGTIN.Text.Length, $"https://www.dali-alliance.org/products?Default_submitted=1&family_products[]=&registered[]=&obsolete[]=&gtin={ControlGearModel.GTIN}&family_products[]=&Default-submit=Search");
                }
            }
            catch
            {
                // Reached only for failures outside the per-offset catch, for example while
                // building the command or the link.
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
                // The model's static status handler is hooked before Execute, and the boxes below
                // are filled from the returned status byte.
                command.CommandExecuted += Model.ControlGear.OnQueryStatus;
                command.Execute();

                // Each box tests one bit. For example, a status of 0x21 shows TRUE for control
                // gear failure and reset state, and FALSE for lamp failure and fade running.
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
                // For example, an actual level of 254 shows as "254 (0xFE)".
                textBoxActualLevel.Text = $"{command.ActualLevel} (0x{command.ActualLevel:X2})";
                textBoxActualLevelPercent.Text = Helper.ToLightLevelPercent(command.ActualLevel);
            }
            catch
            {
                textBoxActualLevel.Text = "error";
                textBoxActualLevelPercent.Text = "error";
            }

            try
            {
                // Runs even when every query above failed, so quiescent mode is switched off again
                // after each click.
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

            // Reached after every step has either finished or been caught, which lifts the lock
            // set at the top of the method.
            EnableControls();
        }

        private void LinkLabelGTIN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link data is the string added in DisplayGTIN or ButtonRead_Click. Any
                // exception from starting the process is swallowed, so a failed launch shows
                // nothing.
                System.Diagnostics.Process.Start(e.Link.LinkData as string);
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Checks a finished edit of the value column by row. Each row branch returns when done.
        /// Rows with no branch here are the read-only rows, and the fade drop-down rows have no
        /// check.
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
                // Value?.ToString() turns an empty cell into null, which TryParse rejects. The
                // default integer style accepts surrounding spaces, so " 12 " is taken as 12.
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte actualLevel))
                {
                    // For example, "255" parses but falls outside 0 to 254, so the balloon appears
                    // and the cell gets back its saved Tag. "256" or "abc" fails the parse and
                    // ends the same way.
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
                    // Accepts 1 to 254. For example, "0" or "255" shows the balloon and puts back
                    // the saved value.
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
                    // Accepts the same 1 to 254 range as the max level row. Values outside it are
                    // reverted to the saved Tag.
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
            // The fade rows only offer their drop-down entries, so a finished edit there needs no
            // parsing.
            if (e.RowIndex == rowFadeRate || e.RowIndex == rowFadeTime || e.RowIndex == rowExtendedFadeTimeBase || e.RowIndex == rowExtendedFadeTimeMultiplier)
            {
                return;
            }
            if (e.RowIndex == rowPowerOnLevel)
            {
                // Any byte from 0 to 255 is accepted. Only input that fails the parse, such as
                // "-1" or "256", is reverted. The system failure and DTR rows below follow the
                // same rule.
                if (byte.TryParse(dataGrid.CurrentCell.Value?.ToString(), out byte powerOnLevel))
                {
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
        /// Runs before each edit starts. It stops edits outside the value column and keeps a copy
        /// of the old value in the cell's Tag, which CellEndEdit writes back after a rejected
        /// input.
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
                // Cancelling here keeps the name column and the info column from ever being
                // edited.
                e.Cancel = true;
                return;
            }

            // support to restore an invalid entered value
            dataGrid.CurrentCell.Tag = dataGrid.CurrentCell.Value;
        }

        /// <summary>
        /// Makes the clicked cell current for any mouse button, so the edit checks and the context
        /// menu act on the cell under the pointer.
        /// </summary>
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
                // Clicks on a header have index -1 and are skipped, since they have no cell to
                // select.
                return;
            }

            // set current cell to selected one to make sure check 
            // before edit is performed edits the correct value
            dataGrid.CurrentCell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Starts the same parameter read that ReadParameters performs for any other caller.
        /// </summary>
        private void ButtonReadValues_Click(object sender, EventArgs e)
        {
            ReadParameters();
        }

        private void ReadParameters()
        {
            // Moving the current cell ends any edit in progress, so CellEndEdit checks it before
            // the values are cleared below. Row 0 is the actual level row.
            dataGridViewParameters.Focus();
            dataGridViewParameters.ClearSelection();
            dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];

            // A second click while a read runs does nothing, because starting a busy worker would
            // throw.
            if (!backgroundWorkerReadParameters.IsBusy)
            {
                try
                {
                    // The bar is shown and reset to 0 before each run, so it starts empty even
                    // after an earlier run.
                    progressBarParameters.Visible = true;
                    progressBarParameters.Value = 0;

                    DisableControls();

                    // clear values
                    for (int row = 0; row <= dataGridViewParameters.Rows.Count - 1; ++row)
                    {
                        // Empties the value and info cells of every row, so a value the read does
                        // not return stays blank instead of showing an old one.
                        dataGridViewParameters.Rows[row].Cells[1].Value = string.Empty;
                        dataGridViewParameters.Rows[row].Cells[2].Value = string.Empty;
                    }

                    // Returns at once while the work runs on a pool thread. The controls were
                    // disabled above, and nothing in this method enables them again.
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
