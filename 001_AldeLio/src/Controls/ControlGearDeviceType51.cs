using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for device type 51 (energy reporting) of a control gear.
    /// </summary>
    public class ControlGearDeviceType51 : UserControl
    {
        internal ControlGearDeviceType51(Model.ControlGearDeviceType51 controlGearDT51Model, BKDCCOMLib.BkDevice deviceCommunicationInterface, Terminal.TerminalInfo terminalInfo)
        {
            ControlGearDT51Model = controlGearDT51Model;
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;
        }

        public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

        private Model.ControlGearDeviceType51 ControlGearDT51Model { get; }

        private BKDCCOMLib.BkDevice DeviceCommunicationInterface { get; }

        private Terminal.TerminalInfo TerminalInfo { get; }
    }
}
