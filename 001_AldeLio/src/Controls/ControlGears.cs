/*
 * A Windows Forms user control for working with a list of Model.ControlGear entries. It has tab
 * pages for commands, addressing (random addressing and address changes), group assignments and
 * scene values, with the group and scene pages each holding a 64-row grid. The constructor stores
 * the gear list, a BkDevice and a TerminalInfo, builds the designer controls, then sets localised
 * texts and fills the grids through InitializeLanguage. Selecting tab index 2 or 3 redraws groups
 * or scenes from the model through DisplayGroup and DisplayScene. Tab changes are refused while
 * any of the seven background workers is busy, and DisableControls and EnableControls tie the
 * control's Enabled state to the LongProcessChanged event.
 */
using AldeLio.Model;
using AldeLio.Terminal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BKDCCOMLib;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for the control gears of a terminal.
    /// </summary>
    public partial class ControlGears : UserControl
    {

        #region Fields

        /// <summary>
        /// Container for the designer-created components; it is not assigned anywhere in the code
        /// shown.
        /// </summary>
        private IContainer components;
        private TabControl tabControlControlGears;
        private TabPage tabPageCommands;
        private TabPage tabPageAddressing;
        private TabControl tabControlAddressing;
        private TabPage tabPageRandomAddressing;
        private TabPage tabPageChangeAddresses;
        private Button buttonStartRandomAddressing;
        private GroupBox groupBoxRandomAddressingOptions;
        private Label labelInfoRandomAddressing;
        private Label labelStartWithAddress;
        private ComboBox comboBoxStartWithAddress;
        private CheckBox checkBoxOpticalFeedback;
        private CheckBox checkBoxCompleteNewInstallation;
        private Label labelInfoChangeAddresses;
        private Button buttonStartChangeAddresses;
        private ProgressBar progressBarChangeAddresses;
        private GroupBox groupBoxControl;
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
        private GroupBox groupBoxAddressType;
        private Label labelVariableValuePercent;
        private TextBox textBoxVariableValuePercent;
        private Label labelVariableValue;
        private Label labelConfigureVariableValue;
        private TextBox textBoxVariableValue;
        private ComboBox comboBoxVariables;
        private Label label7;
        private RadioButton radioButtonUnaddressed;
        private RadioButton radioButtonBroadcast;
        private RadioButton radioButtonShortAddresses;
        private RadioButton radioButtonGroupAddresses;
        private TextBox textBoxShortAddresses;
        private TextBox textBoxGroupAddresses;
        private Button buttonWrite;
        /// <summary>
        /// Seven BackgroundWorker fields are declared here and below, and
        /// TabControlControlGears_Selecting checks every one of them before it allows a tab change.
        /// </summary>
        private BackgroundWorker backgroundWorkerExecuteCommands;
        private GroupBox groupBoxParameters;
        private Label labelAddressInfo;
        private ComboBox comboBoxSetValue;
        private Label labelProgressAddressing;
        private ProgressBar progressBarAddressing;
        private BackgroundWorker backgroundWorkerAddressing;
        private DataGridView dataGridViewChangeAddress;
        private Label labelProgressChangeAddresses;
        private BackgroundWorker backgroundWorkerChangeAddresses;
        private ProgressBar progressBar;
        private TabPage tabPageGroups;
        private TabPage tabPageScenes;
        private ProgressBar progressBarGroups;
        private Button buttonWriteGroups;
        private Button buttonReadGroups;
        private DataGridView dataGridViewGroups;
        private ProgressBar progressBarScenes;
        private Button buttonWriteScenes;
        private Button buttonReadScenes;
        private DataGridView dataGridViewScenes;
        private BackgroundWorker backgroundWorkerWriteGroups;
        private BackgroundWorker backgroundWorkerReadScenes;
        private BackgroundWorker backgroundWorkerWriteScenes;
        private BackgroundWorker backgroundWorkerReadGroups;
        private Label labelProgressScenes;
        private Label labelProgressGroups;
        /// <summary>
        /// Sixteen group columns, numbered 00 to 15, line up with the group index 0 to 15 that
        /// TabControlControlGears_SelectedIndexChanged passes to DisplayGroup.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewColumnGroup00;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup01;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup02;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup03;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup04;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup05;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup06;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup07;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup08;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup09;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup10;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup11;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup12;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup13;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup14;
        private DataGridViewTextBoxColumn dataGridViewColumnGroup15;
        private ComboBox comboBoxOpticalSelectionFeedback;
        private Label labelOpticalSelectionFeedback;
        private Button buttonGoToLastActiveLevel;
        private DataGridViewTextBoxColumn ColumnAddress;
        private DataGridViewTextBoxColumn ColumnNewAddress;
        /// <summary>
        /// Sixteen scene columns line up with the scene index 0 to 15 passed to DisplayScene,
        /// although two of the field names below are spelled differently from the rest.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewColumnScene00;
        private DataGridViewTextBoxColumn dataGridViewColumnScene01;
        private DataGridViewTextBoxColumn dataGridViewColumnScene02;
        private DataGridViewTextBoxColumn dataGridViewColumnScene03;
        private DataGridViewTextBoxColumn dataGridViewColumnScene04;
        private DataGridViewTextBoxColumn dataGridViewColumnScene05;
        private DataGridViewTextBoxColumn dataGriddataGridViewColumnScene06;
        private DataGridViewTextBoxColumn dataGridViewColumnScene07;
        private DataGridViewTextBoxColumn dataGridViewColumnScene08;
        private DataGridViewTextBoxColumn dataGridViewColumnScene09;
        private DataGridViewTextBoxColumn dataGridViewColumnScene10;
        private DataGridViewTextBoxColumn dataGridViewColumnScene11;
        private DataGridViewTextBoxColumn dataGridViewColumnScene12;
        private DataGridViewTextBoxColumn dataGridViewColumnScene13;
        private DataGridViewTextBoxColumn datdataGridViewColumnScene14;
        private DataGridViewTextBoxColumn dataGridViewColumnScene15;
        #endregion Fields


        #region Construktor

        /// <summary>
        /// Initializes a new instance of the ControlGears class.
        /// </summary>
        internal ControlGears(List<Model.ControlGear> controlGearsModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            // Must run first, because every statement after it, including InitializeLanguage, uses
            // the designer-created controls.
            InitializeComponent();

            // The three get-only properties can only be set here in the constructor, so each
            // instance keeps the same device, terminal info and gear list for its whole lifetime.
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            ControlGearsModel = controlGearsModel;

            // Captures the UI culture of the thread that constructs the control, which is normally
            // the UI thread, and keeps it for the control's lifetime.
            CurrentCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Runs after the properties are set, but the body shown only touches controls and
            // resources.
            InitializeLanguage();
        }
        #endregion Construktor


        #region Properties

        /// <summary>
        /// Gets the control gears model.
        /// </summary>
        /// <value>
        /// The control gears model.
        /// </value>
        private List<Model.ControlGear> ControlGearsModel { get; }


        /// <summary>
        /// Gets the device communication interface.
        /// </summary>
        /// <value>
        /// The device communication interface.
        /// </value>
        private BkDevice DeviceCommunicationInterface { get; }


        /// <summary>
        /// Gets the terminal information.
        /// </summary>
        /// <value>
        /// The terminal information.
        /// </value>
        private TerminalInfo TerminalInfo { get; }


        /// <summary>
        /// Gets the current culture information.
        /// </summary>
        /// <value>
        /// The current culture information.
        /// </value>
        private System.Globalization.CultureInfo CurrentCultureInfo { get; }
        #endregion Properties


        #region Events

        /// <summary>
        /// Occurs when a long process is started or finished.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;


        /// <summary>
        /// Occurs when the address of an individual device is changed.
        /// </summary>
        public event EventHandler<AddressChangedEventArgs> AddressChanged;


        /// <summary>
        /// Occurs when the addressing of the device terminals is finished.
        /// </summary>
        public event EventHandler DeviceAddressingFinished;


        /// <summary>
        /// Raises the <see cref="E:LongProcessChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="LongProcessChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // The null-conditional invoke means nothing happens when no handler is subscribed.
            // DisableControls passes true and EnableControls passes false.
            LongProcessChanged?.Invoke(this, e);
        }


        /// <summary>
        /// Raises the <see cref="E:AddressChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="AddressChangedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnAddressChanged(AddressChangedEventArgs e)
        {
            // Raises AddressChanged to subscribers with this control as sender, and does nothing
            // if there are none.
            AddressChanged?.Invoke(this, e);
        }


        /// <summary>
        /// Raises the <see cref="E:DeviceAddressingFinished" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected virtual void OnDeviceAddressingFinished(EventArgs e)
        {
            // Raises DeviceAddressingFinished to subscribers with this control as sender, and does
            // nothing if there are none.
            DeviceAddressingFinished?.Invoke(this, e);
        }
        #endregion Events


        #region Methods

        /// <summary>
        /// Initializes the language.
        /// </summary>
        private void InitializeLanguage()
        {
            // A single try block covers all the setup. If any step throws, for example setting
            // SelectedIndex to 0 on a combo box with no items (ArgumentOutOfRangeException), the
            // remaining texts and grid rows are skipped and the full exception text is shown in a
            // message box instead.
            try
            {
                #region Tab page commands
                tabPageCommands.Text = Properties.Resources.Commands;

                // Address type
                textBoxGroupAddresses.Enabled = false;
                // Both address text boxes start disabled, matching the state
                // RadioButtonAddressType_CheckedChanged sets for broadcast or unaddressed.
                textBoxShortAddresses.Enabled = false;
                groupBoxAddressType.Text = Properties.Resources.AddressType;
                radioButtonBroadcast.Text = Properties.Resources.Broadcast;
                radioButtonUnaddressed.Text = Properties.Resources.Unaddressed;
                radioButtonGroupAddresses.Text = Properties.Resources.Group;
                radioButtonShortAddresses.Text = Properties.Resources.Address;
                labelAddressInfo.Text = Properties.Resources.DefineSeveralAddressesInfo;

                // Parameters
                groupBoxParameters.Text = Properties.Resources.Parameters;
                // A colon is appended to the localised word, so a resource value of "Value"
                // becomes "Value:".
                labelConfigureVariableValue.Text = Properties.Resources.Value + ":";
                // Selects the first entry of each of these combo boxes, so each one starts with a
                // selection instead of being empty.
                comboBoxVariables.SelectedIndex = 0;
                buttonWrite.Text = Properties.Resources.Write;

                // Control
                groupBoxControl.Text = Properties.Resources.Control;
                comboBoxScene.SelectedIndex = 0;
                #endregion Tab page commands


                #region Tab page Addessing
                tabPageAddressing.Text = Properties.Resources.Addressing;

                // Tab page Random addressing
                tabPageRandomAddressing.Text = Properties.Resources.RandomAddressing;
                labelInfoRandomAddressing.Text = Properties.Resources.InfoRandomAddressing;
                groupBoxRandomAddressingOptions.Text = Properties.Resources.Options;
                checkBoxCompleteNewInstallation.Text = Properties.Resources.CompleteNewInstallation;
                checkBoxOpticalFeedback.Text = Properties.Resources.OpticalFeedback;
                labelStartWithAddress.Text = Properties.Resources.StartWithAddress;
                // The first entry of this combo box is the default start choice for random
                // addressing.
                comboBoxStartWithAddress.SelectedIndex = 0;
                buttonStartRandomAddressing.Text = Properties.Resources.Start;
                labelProgressAddressing.Text = string.Empty;
                // The addressing progress bar starts hidden with its marquee speed set to 0, so
                // nothing animates until a process changes these settings.
                progressBarAddressing.Visible = false;
                progressBarAddressing.MarqueeAnimationSpeed = 0;


                // Tab page Change addresses
                tabPageChangeAddresses.Text = Properties.Resources.ChangeAddresses;
                labelInfoChangeAddresses.Text = Properties.Resources.InfoChangeAddresses;
                // Column 0 holds the current address and column 1 the new one. These indexes
                // depend on the designer's column order for ColumnAddress and ColumnNewAddress.
                dataGridViewChangeAddress.Columns[0].HeaderText = Properties.Resources.Address;
                dataGridViewChangeAddress.Columns[1].HeaderText = Properties.Resources.NewAddress;
                // Selects the first entry as the default optical selection feedback.
                comboBoxOpticalSelectionFeedback.SelectedIndex = 0;
                labelOpticalSelectionFeedback.Text = Properties.Resources.OpticalSelectionFeedback;
                labelProgressChangeAddresses.Text = string.Empty;
                progressBarChangeAddresses.Visible = false;
                #endregion Tab page Addessing


                #region Tab page Groups
                tabPageGroups.Text = Properties.Resources.Groups;
                // Adds 64 rows, one for each address 0 to 63, the same range the groups redraw
                // loop covers.
                for (int i = 0; i <= 63; i++)
                {
                    dataGridViewGroups.Rows.Add();
                }

                // Labels every row with its index, so row 0 reads "A0" and row 63 reads "A63". The
                // loop runs after the adds, so it also labels any row that was already in the
                // grid.
                foreach (DataGridViewRow row in dataGridViewGroups.Rows)
                {
                    row.HeaderCell.Value = string.Format("A{0}", row.Index.ToString());
                }

                buttonWriteGroups.Text = Properties.Resources.WriteGroups;
                buttonReadGroups.Text = Properties.Resources.ReadGroups;
                labelProgressGroups.Text = string.Empty;
                // The group progress label starts empty and the progress bar hidden.
                progressBarGroups.Visible = false;
                #endregion Tab page Groups


                #region Tab page Scenes
                tabPageScenes.Text = Properties.Resources.Scenes;

                // Adds 64 scene rows for addresses 0 to 63, the same range the scene redraw loop
                // covers.
                for (int i = 0; i <= 63; i++)
                {
                    dataGridViewScenes.Rows.Add();
                }

                // Labels the scene rows "A0" to "A63" by index, in the same way as the groups
                // grid.
                foreach (DataGridViewRow row in dataGridViewScenes.Rows)
                {
                    row.HeaderCell.Value = string.Format("A{0}", row.Index.ToString());
                }

                buttonWriteScenes.Text = Properties.Resources.WriteScenes;
                buttonReadScenes.Text = Properties.Resources.ReadScenes;
                labelProgressScenes.Text = string.Empty;
                // The scene progress label starts empty and the progress bar hidden.
                progressBarScenes.Visible = false;
                #endregion Tab page Scenes
            }
            catch (Exception ex)
            {
                // The title names the method, so the message box shows where setup failed. The
                // control stays usable with whatever setup finished before the exception.
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// Disables the controls.
        /// </summary>
        private void DisableControls()
        {
            // Disabling the UserControl disables all of its child controls, so no button or grid
            // takes input during a long operation. Subscribers are then told through
            // LongProcessChanged with true.
            this.Enabled = false;
            OnLongProcessChanged(new LongProcessChangedEventArgs(true));
        }


        /// <summary>
        /// Enables the controls.
        /// </summary>
        private void EnableControls()
        {
            // The counterpart of DisableControls: it enables the control again and raises
            // LongProcessChanged with false. A caller must call it after every DisableControls, or
            // the control stays disabled.
            this.Enabled = true;
            OnLongProcessChanged(new LongProcessChangedEventArgs(false));
        }


        /// <summary>
        /// Handles the SelectedIndexChanged event of the tabControlControlGears control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TabControlControlGears_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 2 is handled as the groups view and index 3 as the scenes view. The other tabs
            // need no redraw on selection. Reordering the tab pages would change which view is
            // redrawn.
            if ((tabControlControlGears.SelectedIndex == 2)
                || (tabControlControlGears.SelectedIndex == 3))
            {
                #region Display group assignment
                if (tabControlControlGears.SelectedIndex == 2)
                {
                    // First, every address 0 to 63 is passed to DisplayGroup with null and true,
                    // the same arguments used for rows that have no gear. This runs 16 times per
                    // address, because the inner group index is not passed.
                    for (byte address = 0; address <= 63; address++)
                    {
                        for (byte group = 0; group <= 15; group++)
                        {
                            DisplayGroup(address, null, true);
                        }
                    }


                    // Then, for each gear in the model, its 16 group flags are drawn in the row of
                    // its Address with false. Because this step comes after the first loop, rows
                    // that have a gear end up with their model values.
                    foreach (Model.ControlGear control in this.ControlGearsModel)
                    {
                        for (byte group = 0; group <= 15; group++)
                        {
                            DisplayGroup(control.Address, group, control.Groups[group], false);
                        }
                    }
                }
                #endregion Display group assignment


                #region Display scenes
                else if (tabControlControlGears.SelectedIndex == 3)
                {
                    // Unlike the groups view, each address is checked once: it gets either the
                    // model's scene values or the unused drawing, never both.
                    for (byte address = 0; address <= 63; address++)
                    {
                        // As on the groups page, each gear's scenes are drawn in the row of its
                        // Address. Rows without a gear are shown as unused.
                        if (ControlGearsModel.Exists(cg => cg.Address == address))
                        {
                            for(byte scene = 0; scene <= 15; scene++)                            
                            {
                                // Find runs again for each of the 16 scenes. It returns the first
                                // gear with this address, so if two gears share an address, only
                                // the first one's scenes are shown.
                                DisplayScene(address, scene, ControlGearsModel.Find(cg => cg.Address == address).Scenes[scene], false);
                            }
                        }
                        else
                        {
                           for(byte scene = 0; scene <= 15; scene++)
                            {
                                // Passes null and true for each scene of an address that has no
                                // gear in the model.
                                DisplayScene(address, scene, null, true);
                            }
                        }                        
                    }
                }
                #endregion Display scenes
            }
        }


        /// <summary>
        /// Occurs before the tab selection tabControlControlGears changes.
        /// Handles the Selecting event of the tabControlControlGears control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void TabControlControlGears_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // If a background thread is running the tab selection shall not be changed
            e.Cancel = this.backgroundWorkerReadGroups.IsBusy
                || this.backgroundWorkerWriteGroups.IsBusy
                || this.backgroundWorkerReadScenes.IsBusy
                || this.backgroundWorkerWriteScenes.IsBusy
                || this.backgroundWorkerExecuteCommands.IsBusy
                || this.backgroundWorkerAddressing.IsBusy
                || this.backgroundWorkerChangeAddresses.IsBusy;
        }


        /// <summary>
        /// Shows the grid error tool tip.
        /// </summary>
        /// <param name="dataGrid">The data grid.</param>
        /// <param name="error">The error.</param>
        /// <param name="cellColumnIndex">Index of the cell column.</param>
        /// <param name="cellRowIndex">Index of the cell row.</param>
        private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
        {
            // The grid's own cell tool tips are switched off around the Show call and switched
            // back on right after it returns.
            dataGrid.ShowCellToolTips = false;

            // A new balloon ToolTip is created on each call, with an error icon and the localised
            // InputError title.
            ToolTip toolTip = new ToolTip();
            toolTip.ToolTipTitle = Properties.Resources.InputError;
            toolTip.IsBalloon = true;
            toolTip.UseFading = true;
            toolTip.ToolTipIcon = ToolTipIcon.Error;
            toolTip.UseAnimation = true;
            // Gets the visible part of the cell (cutOverflow true) in grid coordinates. The
            // balloon appears 15 pixels right of and below the cell's top-left corner, so a cell
            // at (120, 40) puts it at (135, 55). It stays for 3000 ms.
            Rectangle rectangle = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
            Point point = rectangle.Location;
            toolTip.Show(error, dataGrid, point.X + 15, point.Y + 15, 3000);

            dataGrid.ShowCellToolTips = true;
        }


        /// <summary>
        /// Handles the CheckedChanged event of the radioButtons AddressType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RadioButtonAddressType_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is shared by the address-type radio buttons. Each check reads the
            // current Checked states, so the final result is the same whichever button raised the
            // event. Broadcast and unaddressed take no address list, so both text boxes are
            // disabled.
            if (this.radioButtonBroadcast.Checked || this.radioButtonUnaddressed.Checked)
            {
                this.textBoxGroupAddresses.Enabled = false;
                this.textBoxShortAddresses.Enabled = false;
            }

            // Group addressing enables only the group address box.
            if (this.radioButtonGroupAddresses.Checked)
            {
                this.textBoxGroupAddresses.Enabled = true;
                this.textBoxShortAddresses.Enabled = false;
            }

            // Short addressing enables only the short address box. If no radio button is checked,
            // none of the three branches runs and both boxes keep their previous state.
            if (this.radioButtonShortAddresses.Checked)
            {
                this.textBoxGroupAddresses.Enabled = false;
                this.textBoxShortAddresses.Enabled = true;
            }
        }
        #endregion Methods
    }
}
