using System;
using AldeLio.Commands;

namespace AldeLio.Model
{
    /// <summary>
    /// Model of one instance of type 1 inside a control device; the handlers below find it by the
    /// pair (InstanceType == 1, InstanceAddress). Every setting is nullable, and null means the
    /// value is not known yet.
    /// </summary>
    internal class ControlDeviceInstanceType01 : IControlDeviceInstanceType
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
        public byte? Repeat { get; set; }
        public byte? Stuck { get; set; }
        public byte? Short { get; set; }
        public byte? ShortMin { get; set; }
        public byte? Double { get; set; }
        public byte? DoubleMin { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// InstanceType is fixed to 1 here, which is the value the static handlers match on. All
        /// settings start as null until Reset runs or a command stores a value.
        /// </summary>
        public ControlDeviceInstanceType01(byte instanceAddress, byte deviceAddress)
        {
            DeviceAddress = deviceAddress;
            InstanceType = 1;
            InstanceAddress = instanceAddress;
            Enable = null;
            EventScheme = null;
            EventFilter = null;
            EventPriority = null;
            Resolution = null;
            Repeat = null;
            Stuck = null;
            Short = null;
            ShortMin = null;
            Double = null;
            DoubleMin = null;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Resolution is not set here and keeps its previous value, which may still be null. The
        /// timer defaults are Repeat 8, Stuck 20, Short 25 and Double 0, and the two minimums
        /// ShortMin and DoubleMin are both 10.
        /// </summary>
        public void Reset()
        {
            Enable = false;
            EventScheme = DALIEventScheme.Instance;
            EventFilter = 244;
            EventPriority = DALIEventPriority.Middle;
            Repeat = 8;
            Stuck = 20;
            Short = 25;
            ShortMin = 10;
            Double = 0;
            DoubleMin = 10;
        }

        /// <summary>
        /// Callback method to update model after a command has been executed.
        /// </summary>
        /// <param name="sender">Command class instance, must be of type IInstanceAddress and Commands.Part301.SetRepeatTimer</param>
        /// <param name="e">Event data with DALI address information</param>
        public static void OnSetRepeatTimer(object sender, CommandExecutedEventArgs e)
        {
            // The type checks run before any cast, so a wrong sender throws ArgumentException and
            // leaves the model unchanged.
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is Commands.Part301.SetRepeatTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part301.SetRepeatTimer", "sender");

            // Both casts succeed because of the checks above, so neither value comes from a null
            // reference.
            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte repeatTimer = (sender as Commands.Part301.SetRepeatTimer).Repeat;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = repeatTimer);

            // Short updates only devices whose Address equals e.Address; if none match, only DTR0
            // on the control gears changes. In the Short and BroadcastUnaddr branches, a device with
            // no type 1 instance at instanceAddress makes the cast null, and the assignment then throws
            // NullReferenceException; Broadcast skips such a device. Devices handled before that one stay updated.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set repeat timer of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new repeat timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Repeat = repeatTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set repeat timer of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new repeat timer for specified instance
                    var instance = cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01;
                    if (instance != null) instance.Repeat = repeatTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set repeat timer of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new repeat timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Repeat = repeatTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Callback method to update model after a command has been executed.
        /// </summary>
        /// <param name="sender">Command class instance, must be of type IInstanceAddress and Commands.Part301.SetStuckTimer</param>
        /// <param name="e">Event data with DALI address information</param>
        public static void OnSetStuckTimer(object sender, CommandExecutedEventArgs e)
        {
            // Same guard sequence as OnSetRepeatTimer, but the sender must be a SetStuckTimer
            // command.
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if (!(sender is Commands.Part301.SetStuckTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part301.SetStuckTimer", "sender");

            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte stuckTimer = (sender as Commands.Part301.SetStuckTimer).Stuck;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = stuckTimer);

            // Broadcast updates every device in the list, and BroadcastUnaddr updates only devices
            // whose Address is 0xff. Any other address type leaves the devices untouched. Each
            // updated device gets WriteEnableState cleared.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set stuck timer of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new stuck timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Stuck = stuckTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set stuck timer of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new stuck timer for specified instance
                    var instance = cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01;
                    if (instance != null) instance.Stuck = stuckTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set stuck timer of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new stuck timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Stuck = stuckTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Runs after a SetShortTimer command and stores its value in Short, with the same sender
        /// checks and addressing as OnSetRepeatTimer. ShortMin is not changed by this handler.
        /// </summary>
        public static void OnSetShortTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            // The sender must be both IInstanceAddress and SetShortTimer; failing either check
            // throws before any state is written.
            if (!(sender is Commands.Part301.SetShortTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part301.SetShortTimer", "sender");

            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte shortTimer = (sender as Commands.Part301.SetShortTimer).Short;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = shortTimer);

            // The branch chosen depends only on e.AddressType. e.Address is read only for Short,
            // so for both broadcast types its value has no effect.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set short timer of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new short timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Short = shortTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set short timer of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new short timer for specified instance
                    var instance = cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01;
                    if (instance != null) instance.Short = shortTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set short timer of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new short timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Short = shortTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Runs after a SetDoubleTimer command and stores its value in Double; DoubleMin is not
        /// changed. The value is a byte, so anything from 0 to 255 is stored exactly as received,
        /// with no range check.
        /// </summary>
        public static void OnSetDoubleTimer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null) throw new ArgumentNullException("sender");
            if (e == null) throw new ArgumentNullException("e");
            if (!(sender is IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            // The sender must be both IInstanceAddress and SetDoubleTimer; otherwise
            // ArgumentException is thrown before any model change.
            if (!(sender is Commands.Part301.SetDoubleTimer)) throw new ArgumentException("Parameter is not a object of the class Commands.Part301.SetDoubleTimer", "sender");

            byte instanceAddress = (sender as IInstanceAddress).InstanceAddress;
            byte doubleTimer = (sender as Commands.Part301.SetDoubleTimer).Double;

            // Execute commands from textbox to dummy controlgear to get response
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = doubleTimer);

            // Every branch sets the same timer on the matched instance and clears
            // WriteEnableState. Outside Broadcast, a device with no type 1 instance at instanceAddress throws
            // NullReferenceException and ends the loop early.
            if (e.AddressType == DALIAddressType.Short)
            {
                // Set double timer of specified control device
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address)
                    .ForEach(cd =>
                    {
                        // Set new double timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Double = doubleTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Set double timer of all control devices
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    // Set new double timer for specified instance
                    var instance = cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01;
                    if (instance != null) instance.Double = doubleTimer;
                    // After set enable state is unknown because this dialog does not affect the enable state
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Set double timer of all control devices with no short address
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xff)
                    .ForEach(cd =>
                    {
                        // Set new double timer for specified instance
                        (cd.Instances.Find(b => b.InstanceType == 1 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType01).Double = doubleTimer;
                        // After set enable state is unknown because this dialog does not affect the enable state
                        cd.WriteEnableState = false;
                    });
            }
        }
        #endregion
    }
}
