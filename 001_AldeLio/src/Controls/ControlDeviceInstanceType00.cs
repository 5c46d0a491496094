using BKDCCOMLib;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    /// <summary>
    /// Usercontrol for an instance of type 0 of a control device: a generic instance has the
    /// part 103 settings only.
    /// </summary>
    public class ControlDeviceInstanceType00 : ControlDeviceInstance
    {
        internal ControlDeviceInstanceType00(Model.ControlDeviceInstanceType00 instanceModel, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
            : base(instanceModel, deviceCommunicationInterface, terminalInfo, Resources.ControlDeviceInstanceType00, Resources.GenericInstance)
        {
        }
    }
}
