using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 0 of a control device.
    /// </summary>
    public class ControlDeviceInstanceType00 : UserControl
    {
        internal ControlDeviceInstanceType00(Model.ControlDeviceInstanceType00 instanceModel, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InstanceModel = instanceModel;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlDeviceInstanceType00 InstanceModel { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
