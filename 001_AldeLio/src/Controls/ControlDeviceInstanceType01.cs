using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 1 of a control device.
    /// </summary>
    public class ControlDeviceInstanceType01 : UserControl
    {
        internal ControlDeviceInstanceType01(Model.ControlDeviceInstanceType01 instanceModel, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InstanceModel = instanceModel;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlDeviceInstanceType01 InstanceModel { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
