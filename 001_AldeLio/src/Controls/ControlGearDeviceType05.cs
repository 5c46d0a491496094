using System;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    public partial class ControlGearDeviceType05 : UserControl
    {
        /// <summary>
        /// Keeps the device interface and terminal info for the control's lifetime; neither can be
        /// changed after construction.
        /// </summary>
        internal ControlGearDeviceType05(BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            InitializeComponent();
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            // Runs after InitializeComponent, because the captions it sets overwrite the
            // designer's default texts and would be replaced if the order were swapped.
            InitializeLanguage();
        }

        /// <summary>
        /// Gets the device communication interface.
        /// </summary>
        /// <value>The device communication interface.</value>
        private BkDevice DeviceCommunicationInterface { get; }

        /// <summary>
        /// Gets the terminal info.
        /// </summary>
        /// <value>The terminal info.</value>
        private TerminalInfo TerminalInfo { get; }

        /// <summary>
        /// Occurs when the long process changed.
        /// </summary>
        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        /// <summary>
        /// Called when the long process changed.
        /// </summary>
        /// <param name="e">The instance containing the event data.</param>
        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // Nothing is raised when no handler is attached.
            LongProcessChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Initializes the language.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                labelDeviceType.Text = Properties.Resources.ControlGearDeviceType05;
                tabPageCommands.Text = Properties.Resources.Commands;
                groupBoxControl.Text = Properties.Resources.Control;
                buttonRead.Text = Properties.Resources.ReadValues;
                tabPageParameters.Text = Properties.Resources.Parameters;
                buttonWriteParameters.Text = Properties.Resources.WriteParameters;
                buttonReadParameters.Text = Properties.Resources.ReadParameters;
                // Index 1 is the second column added in the designer (ColValue); reordering the
                // grid's columns would put the localized caption on the wrong header.
                dataGridViewParameters.Columns[1].HeaderText = Properties.Resources.Value;
                progressBarParameters.Visible = false;
            }
            catch (Exception ex)
            {
                // Any failure while applying captions is shown to the user instead of escaping, so
                // the control is still constructed with whatever texts were already set.
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
