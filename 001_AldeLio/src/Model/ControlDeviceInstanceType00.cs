/*
 * Holds the settings of one type-0 control-device instance: a fixed instance address and type, a
 * changeable device address, and nullable settings that stay null until assigned or until Reset
 * fills in defaults.
 */
namespace AldeLio.Model
{
    internal class ControlDeviceInstanceType00 : IControlDeviceInstanceType
    {
        public ControlDeviceInstanceType00(byte instanceAddress, byte deviceAddress)
        {
            DeviceAddress = deviceAddress;
            InstanceType = 0;
            InstanceAddress = instanceAddress;
        }

        public byte DeviceAddress { get; set; }

        public byte InstanceAddress { get; }

        public byte InstanceType { get; }

        public bool? Enable { get; set; }

        public DALIEventScheme? EventScheme { get; set; }

        public uint? EventFilter
        {
            get; set;
        }

        public DALIEventPriority? EventPriority { get; set; }

        public byte? Resolution { get; set; }

        /// <summary>
        /// Reset leaves Resolution and both addresses untouched, so Resolution stays null unless it
        /// is set directly.
        /// </summary>
        public void Reset()
        {
            Enable = false;
            EventScheme = DALIEventScheme.Instance;
            EventFilter = 0x00f4;
            EventPriority = DALIEventPriority.Middle;
        }
    }
}
