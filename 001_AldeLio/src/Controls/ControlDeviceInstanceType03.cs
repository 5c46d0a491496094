using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 3 of a control device.
    /// </summary>
    public class ControlDeviceInstanceType03 : UserControl
    {
        internal ControlDeviceInstanceType03(Model.ControlDeviceInstanceType03 instanceModel, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            InstanceModel = instanceModel;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlDeviceInstanceType03 InstanceModel { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
