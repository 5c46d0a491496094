using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 4 of a control device.
    /// </summary>
    public class ControlDeviceInstanceType04 : UserControl
    {
        internal ControlDeviceInstanceType04(Model.ControlDeviceInstanceType04 instanceModel, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InstanceModel = instanceModel;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlDeviceInstanceType04 InstanceModel { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
