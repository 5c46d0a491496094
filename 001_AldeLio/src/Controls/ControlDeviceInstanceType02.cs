using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 2 of a control device.
    /// </summary>
    public class ControlDeviceInstanceType02 : UserControl
    {
        internal ControlDeviceInstanceType02(Model.ControlDeviceInstanceType02 instanceModel, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InstanceModel = instanceModel;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlDeviceInstanceType02 InstanceModel { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
