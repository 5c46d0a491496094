using System;
using AldeLio.Commands;

namespace AldeLio.Model
{
    /// <summary>
    /// Model of one instance of type 2 inside a control device; the handlers below find it by the
    /// pair (InstanceType == 2, InstanceAddress). Every setting is nullable, and null means the
    /// value is not known yet.
    /// </summary>
    internal class ControlDeviceInstanceType02 : IControlDeviceInstanceType
    {

        #region Members

        #endregion

        #region Properties
        public byte DeviceAddress { get; set; }
        public byte InstanceType { get; }
        public byte InstanceAddress { get; }
        public bool? Enable { get; set; }
        public DALIEventScheme? EventScheme { get; set; }
        public uint? EventFilter { get; set; }
        public DALIEventPriority? EventPriority { get; set; }
        public byte? Resolution { get; set; }
        public byte? Report { get; set; }
        public byte? Deadtime { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// InstanceType is fixed to 2 here, which is the value the static handlers match on. All
        /// settings start as null, so nothing is known until Reset runs or a command stores a
        /// value.
        /// </summary>
        public ControlDeviceInstanceType02(byte instanceAddress, byte deviceAddress)
        {
            DeviceAddress = deviceAddress;
            InstanceType = 2;
            InstanceAddress = instanceAddress;
            Enable = null;
            EventScheme = null;
            EventFilter = null;
            EventPriority = null;
            Resolution = null;
            Report = null;
            Deadtime = null;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resolution is left untouched here, so it keeps whatever it held before, including null.
        /// Report becomes 0 and Deadtime becomes 2.
        /// </summary>
        public void Reset()
        {
            Enable = false;
            EventScheme = DALIEventScheme.Instance;
            EventFilter = 1;
            EventPriority = DALIEventPriority.Middle;
            Report = 0;
            Deadtime = 2;
        }

        /// <summary>
        /// Runs after a SetReportTimer command has executed. The sender has to be that command and
        /// also implement IInstanceAddress; anything else throws before the model is changed.
        /// Address types other than Short, Broadcast and BroadcastUnaddr change only DTR0 on the
        /// control gears.
        /// </summary>
        public static void OnSetReportTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is Commands.Part302.SetReportTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part302.SetReportTimer", "sender");

            // The sender is tested as both types above, so neither of these casts yields null.
            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte reportTimer = (sender as Commands.Part302.SetReportTimer).Report;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = reportTimer);

            // With Short, every device whose Address equals e.Address is updated; if no device
            // matches, nothing changes. In the Short branch, a device with no type 2 instance at
            // instanceAddress makes the cast result null, and setting Report on it throws
            // NullReferenceException; the broadcast branches skip such a device.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set report of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new report timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02).Report = reportTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set report of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new report timer for specified instance
                    var instance02 = cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02;
                    if (instance02 != null) instance02.Report = reportTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set report of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new report timer for specified instance
                        var instance02 = cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02;
                        if (instance02 != null) instance02.Report = reportTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Runs after a SetDeadtimeTimer command, with the same sender checks and addressing rules
        /// as OnSetReportTimer, but stores the value in Deadtime.
        /// </summary>
        public static void OnSetDeadtimeTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            // The type checks come before the casts below, so a wrong sender throws
            // ArgumentException here rather than failing later.
            if (!(sender is Commands.Part302.SetDeadtimeTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part302.SetDeadtimeTimer", "sender");

            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte deadtimeTimer = (sender as Commands.Part302.SetDeadtimeTimer).Deadtime;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = deadtimeTimer);

            // BroadcastUnaddr selects devices whose Address is 0xff, meaning devices with no short
            // address. Broadcast updates every device. In the Short branch, a selected device without
            // a matching type 2 instance throws NullReferenceException partway through the loop, and
            // the devices already updated stay changed; the broadcast branches skip such a device.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set deadtime of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new deadtime timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02).Deadtime = deadtimeTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set deadtime of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new deadtime timer for specified instance
                    var instance02 = cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02;
                    if (instance02 != null) instance02.Deadtime = deadtimeTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set deadtime of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new deadtime timer for specified instance
                        var instance02 = cd.Instances.Find(b => b.InstanceType == 2 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType02;
                        if (instance02 != null) instance02.Deadtime = deadtimeTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }
        #endregion
    }
}
