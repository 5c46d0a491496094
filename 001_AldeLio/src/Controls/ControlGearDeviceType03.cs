/*
 * A user control that shows one device's panel: the constructor builds the designer layout, keeps
 * the device interface and terminal info, then replaces the header label text with a resource
 * string, and an event reports changes in long-running work.
 */
using System;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    public partial class ControlGearDeviceType03 : UserControl
    {
        internal ControlGearDeviceType03(BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            InitializeComponent();
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
            // Must follow InitializeComponent, which creates labelDeviceType.
            InitializeLanguage();
        }

        private BkDevice DeviceCommunicationInterface { get; }

        private TerminalInfo TerminalInfo { get; }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
        {
            // With no subscribers this does nothing.
            LongProcessChanged?.Invoke(this, e);
        }

        private void InitializeLanguage()
        {
            try
            {
                labelDeviceType.Text = Properties.Resources.ControlGearDeviceType03;
            }
            catch (Exception ex)
            {
                // The exception is shown rather than thrown, so construction completes and the
                // label keeps its designer text.
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
