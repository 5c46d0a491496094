/*
 * Keeps a local record of one type 4 (timer) instance of a control device and updates it from Part
 * 304 set commands. The constructor fixes the device address, instance type and instance address
 * and leaves every setting null, which stands for "not known yet" until Reset assigns defaults or
 * a handler stores a value. The four static handlers follow the same path: check sender and e,
 * read the instance address and new value from the sender command, copy the value into DTR0 of
 * every control gear on Line.Instance, then choose control devices by e.AddressType. On each
 * chosen device they store the value on the instance with type 4 and the same instance address,
 * then clear WriteEnableState.
 */
using System;


namespace AldeLio.Model
{
    /// <summary>
    /// Class to store the CmdInterface object for a timer instance of a control device module.
    /// </summary>
    /// <remarks>Part 304 Sensors</remarks>
    /// <seealso cref="Commands.Part304.SetReportTimer"/>
    /// <seealso cref="Commands.Part304.SetDeadtimeTimer"/>
    internal class ControlDeviceInstanceType04 : IControlDeviceInstanceType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlDeviceInstanceType04" /> class.
        /// </summary>
        /// <param name="instanceAddress">The instance address.</param>
        /// <param name="deviceAddress">The device short address.</param>
        public ControlDeviceInstanceType04(Byte instanceAddress, Byte deviceAddress)
        {
            // Stored without a range check, so the broadcast values 254 and 255 are accepted; the
            // BroadcastUnaddr branches of the handlers select devices whose Address is 255.
            this.DeviceAddress = deviceAddress;

            // The handlers find this object by InstanceType == 0x04 together with InstanceAddress,
            // so this constant is what makes an instance reachable by them.
            this.InstanceType = 4;
            this.InstanceAddress = instanceAddress;

            // All settings start as null, meaning unknown. Reset never assigns Resolution, so it
            // stays null until something else sets it.
            this.Enable = null;
            this.EventScheme = null;
            this.EventFilter = null;
            this.EventPriority = null;
            this.Resolution = null;

            // These four are the values the static handlers below write, each one matched to its
            // own command class.
            this.Report = null;
            this.Deadtime = null;
            this.Hysteresis = null;
            this.HysteresisMin = null;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the device short address (0 ... 63).
        /// </summary>
        /// <remarks>Address range from 255 (Broadcast) and
        /// 254 (BroadcastUnaddressed) included.</remarks>
        public Byte DeviceAddress
        {
            get;
            set;
        }

        public Byte InstanceType
        {
            get;
            // The private setter means only the constructor assigns the type, so the value 4
            // cannot change later.
            private set;
        }

        /// <summary>
        /// Gets or sets the instance address (0 ... 31).
        /// </summary>
        /// <value>The instance address.</value>
        public Byte InstanceAddress
        {
            get;
            // Fixed after construction; together with InstanceType it is the key the handlers use
            // in cd.Instances.Find.
            private set;
        }

        public Boolean? Enable
        {
            get;
            set;
        }

        public DALIEventScheme? EventScheme
        {
            get;
            set;
        }

        public UInt32? EventFilter
        {
            get;
            set;
        }

        public DALIEventPriority? EventPriority
        {
            get;
            set;
        }

        public Byte? Resolution
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the report timer setting.
        /// </summary>
        /// <value>The report timer.</value>
        /// <seealso cref="Commands.Part304.SetReportTimer"/>
        public Byte? Report
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the deadtime timer setting.
        /// </summary>
        /// <value>The deadtime timer.</value>
        /// <seealso cref="Commands.Part304.SetDeadtimeTimer"/>
        public Byte? Deadtime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hysteresis setting.
        /// </summary>
        /// <value>The hysteresis.</value>
        /// <seealso cref="Commands.Part304.SetHysteresis"/>
        public Byte? Hysteresis
        {
            get;
            set;
        }
                
        /// <summary>
        /// Gets or sets the hysteresis min setting.
        /// </summary>
        /// <value>The hysteresis min.</value>
        /// <seealso cref="Commands.Part304.SetHysteresisMin"/>
        public Byte? HysteresisMin
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Resets all member variables (except <paramref name="DeviceAddress"/> and <paramref name="InstanceAddress"/>) to its default values.
        /// </summary>
        public void Reset()
        {
            // Default values: after Reset, Enable is false, EventFilter is 1, Report and Deadtime
            // are 30, Hysteresis is 2 and HysteresisMin is 20. DeviceAddress, InstanceAddress and
            // Resolution are not touched.
            this.Enable = false;
            this.EventScheme = DALIEventScheme.Instance;
            this.EventFilter = 1;
            this.EventPriority = DALIEventPriority.MiddleLow;
            this.Report = 30;
            this.Deadtime = 30;
            this.Hysteresis = 2;
            this.HysteresisMin = 20;
        }

        /// <summary>
        /// Occurs when a report timer should be set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutedEventArgs"/> instance containing the event data.</param>
        public static void OnSetReportTimer(Object sender, CommandExecutedEventArgs e)
        {
            // Nulls are checked first, so the type tests below never see a null sender. A wrong
            // sender type raises ArgumentException naming "sender", and the model is left
            // unchanged.
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is Commands.IInstanceAddress))
                throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");

            if (!(sender is Commands.Part304.SetReportTimer))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part304.SetReportTimer", "sender");

            // Both casts act on the same sender. After the is checks above they cannot return
            // null, so the property reads cannot fail.
            Byte instanceAddress = (sender as Commands.IInstanceAddress).InstanceAddress;
            Byte report = (sender as Commands.Part304.SetReportTimer).Report;

            // All addresses
            Line.Instance.ControlGears.ForEach(cg =>
                {
                    // Runs for every address type and before any device is updated. For example, a
                    // report value of 30 is written into DTR0 of every control gear on the line,
                    // even when only one control device is addressed.
                    cg.DTR0 = report;
                });

            // Short addressing updates only devices whose Address equals e.Address. The matching
            // instance is then cast and written directly, so each such device must hold a type 4
            // instance at this instance address.
            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Report = report;
                        // Every device this handler reaches has WriteEnableState cleared right
                        // after its instance is updated.
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Broadcast reaches every control device, unaddressed ones included; devices
                // without a type 4 instance at this instance address keep no report value.
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    ControlDeviceInstanceType04 instance = cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04;
                    if (instance != null)
                        instance.Report = report;
                    // WriteEnableState is cleared on every device, including those without a
                    // matching instance.
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Only devices whose Address is 255 are selected. An address type that matches
                // none of the three branches leaves every control device unchanged, although DTR0
                // has already been written above.
                Line.Instance.ControlDevices.FindAll(a => a.Address == 255).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Report = report;
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Occurs when a dead timer should be set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutedEventArgs"/> instance containing the event data.</param>
        public static void OnSetDeadtimeTimer(Object sender, CommandExecutedEventArgs e)
        {
            // The checks here mirror OnSetReportTimer but require a SetDeadtimeTimer sender.
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is Commands.IInstanceAddress))
                throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");

            if (!(sender is Commands.Part304.SetDeadtimeTimer))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part304.SetDeadtimeTimer", "sender");

            Byte instanceAddress = (sender as Commands.IInstanceAddress).InstanceAddress;
            // The value comes from the Deadtime property of the command, not from e.
            Byte deadtime = (sender as Commands.Part304.SetDeadtimeTimer).Deadtime;

            // All addresses
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // As with the report handler, the deadtime value goes into DTR0 of every control
                // gear whatever the address type.
                cg.DTR0 = deadtime;
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Deadtime = deadtime;
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Broadcast goes through every control device. A device without a type 4 instance
                // at this instance address keeps no deadtime value but still has WriteEnableState
                // cleared.
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    ControlDeviceInstanceType04 instance = cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04;
                    if (instance != null)
                        instance.Deadtime = deadtime;
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Only devices whose Address is 255 are selected, and the Find result is written
                // directly, so each of them must hold the matching instance.
                Line.Instance.ControlDevices.FindAll(a => a.Address == 255).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Deadtime = deadtime;
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Occurs when a hysteresis should be set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutedEventArgs"/> instance containing the event data.</param>
        public static void OnSetHysteresis(Object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is Commands.IInstanceAddress))
                throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");

            if (!(sender is Commands.Part304.SetHysteresis))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part304.SetHysteresis", "sender");

            Byte instanceAddress = (sender as Commands.IInstanceAddress).InstanceAddress;
            // The value is read from the Hysteresis property of the SetHysteresis command.
            Byte hysteresis = (sender as Commands.Part304.SetHysteresis).Hysteresis;

            // All addresses
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // Every control gear gets the hysteresis value in DTR0 before any control device
                // is updated.
                cg.DTR0 = hysteresis;
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Hysteresis = hysteresis;
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // Unlike the report and deadtime handlers, this branch uses the Find result
                // directly. Every control device on the line is therefore expected to hold a type
                // 4 instance at this instance address.
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Hysteresis = hysteresis;
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 255).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).Hysteresis = hysteresis;
                        // WriteEnableState is cleared on each device whose Address is 255 once its
                        // Hysteresis has been stored.
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// Occurs when an hysteresis min should be set.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandExecutedEventArgs"/> instance containing the event data.</param>
        public static void OnSetHysteresisMin(Object sender, CommandExecutedEventArgs e)
        {
            // The checks match the other handlers but require a SetHysteresisMin sender.
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is Commands.IInstanceAddress))
                throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");

            if (!(sender is Commands.Part304.SetHysteresisMin))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part304.SetHysteresisMin", "sender");

            Byte instanceAddress = (sender as Commands.IInstanceAddress).InstanceAddress;
            // The value is taken from the HysteresisMin property of the command, so the two
            // hysteresis handlers write separate properties.
            Byte hysteresisMin = (sender as Commands.Part304.SetHysteresisMin).HysteresisMin;

            // All addresses
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // DTR0 of every control gear receives the hysteresis min value whatever the
                // address type.
                cg.DTR0 = hysteresisMin;
            });

            // As in the other handlers, short addressing selects devices by Address == e.Address.
            // With e.Address 5, only devices with Address 5 have HysteresisMin changed.
            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).HysteresisMin = hysteresisMin;
                        cd.WriteEnableState = false;
                    });
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                // As in OnSetHysteresis, broadcast writes directly through the Find result on
                // every control device, so each one must hold the matching instance.
                Line.Instance.ControlDevices.ForEach(cd =>
                {
                    (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).HysteresisMin = hysteresisMin;
                    cd.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Devices whose Address is 255 get the new HysteresisMin, and their
                // WriteEnableState is cleared.
                Line.Instance.ControlDevices.FindAll(a => a.Address == 255).
                    ForEach(cd =>
                    {
                        (cd.Instances.Find(b => b.InstanceType == 0x04 && b.InstanceAddress == instanceAddress) as ControlDeviceInstanceType04).HysteresisMin = hysteresisMin;
                        cd.WriteEnableState = false;
                    });
            }
        }
    }
}
