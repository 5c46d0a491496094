using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for the control devices of a terminal: addressing of the control devices.
    /// </summary>
    public partial class ControlDevices : UserControl
    {
        internal ControlDevices(BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        public event EventHandler<AddressChangedEventArgs> AddressChanged;

        public event EventHandler DeviceAddressingFinished;

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
