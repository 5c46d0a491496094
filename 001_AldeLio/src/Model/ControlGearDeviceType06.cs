/*
 * Holds the LED-module (device type 6) settings of one control gear and applies two executed
 * commands to those settings across the gears of Line.Instance. The two static handlers,
 * OnSelectDimmingCurve and OnSetFastFadeTime, take the command as sender and follow the same path.
 * Each first copies the command's value into DTR0 of every gear on the line. It then picks the
 * target gears by the event's address type and stores the value on the instance of this class that
 * it finds in each gear's DeviceTypes list by DeviceType 6. Each targeted gear then has
 * WriteEnableState cleared, and Reset restores only the fast fade time and dimming curve.
 */
using System;
using System.Collections.Generic;

namespace AldeLio.Model
{
    /// <summary>
    /// DALI-2 Control gear component - Control gear part 207 - Device type 6 (LED modules)
    /// </summary>
    internal class ControlGearDeviceType06 : IControlGearDeviceType
    {
        /// <summary>
        /// Initializes a new instance of the ControlGearDeviceType06 class 
        /// </summary>
        public ControlGearDeviceType06(ControlGear controlGear)
        {
            // The owning gear is stored as given; ParentControlGear is not assigned here and keeps
            // its default of null.
            this.ControlGear = controlGear;
            // The handlers below search a gear's DeviceTypes list for this value; the property has
            // no setter, so the constructor is the only place it is assigned.
            this.DeviceType = 0x06;
            // Null in these settings means the value is not known yet; the trailing comments give
            // the enum type or the range each value is meant to take.
            this.FastFadeTime = null; // DALIFastFadeTime enum
            this.DimmingCurve = null; // DALIDimmingCurve enum
            this.MinFastFadeTime = null; //  0..15
            this.ControlGearType = null; //  0..15
            this.PossibleOperatingModes = null; //  0..7
            this.Features = null; //  0..3
            this.ExtendedVersionMajor = null; //  1..255
            this.ExtendedVersionMinor = null; //  0..99
        }

        /// <summary>
        /// get or set the control gear object
        /// </summary>
        public ControlGear ControlGear { get; set; }

        /// <summary>
        /// get or set the parents control gear object
        /// </summary>
        public ControlGear ParentControlGear { get; set; }

        /// <summary>
        /// get DeviceType
        /// </summary>
        public byte DeviceType
        {
            get;
        }

        /// <summary>
        /// get or set FastFadeTime
        /// </summary>
        public DALIFastFadeTime? FastFadeTime
        {
            get;
            set;
        }

        /// <summary>
        /// get or set DimmingCurve
        /// </summary>
        public DALIDimmingCurve? DimmingCurve
        {
            get;
            set;
        }

        /// <summary>
        /// get or set MinFastFadeTime
        /// </summary>
        public byte? MinFastFadeTime
        {
            get;
            set;
        }

        /// <summary>
        /// get or set ControlGearType
        /// </summary>
        public byte? ControlGearType
        {
            get;
            set;
        }

        /// <summary>
        /// get or set PossibleOperatingModes
        /// </summary>
        public byte? PossibleOperatingModes
        {
            get;
            set;
        }

        /// <summary>
        /// get or set Features
        /// </summary>
        public byte? Features
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the DALI Major Version number
        /// </summary>
        public byte? ExtendedVersionMajor
        {
            // Neither Reset nor the handlers touch the version numbers, so they stay null until
            // assigned from outside.
            get;
            set;
        }

        /// <summary>
        /// get or set the DALI Minor Version number
        /// </summary>
        public byte? ExtendedVersionMinor
        {
            get;
            set;
        }

        /// <summary>
        /// reset to factory settings
        /// </summary>
        public void Reset()
        {
            // Only these two settings go back to their defaults; MinFastFadeTime, ControlGearType,
            // PossibleOperatingModes, Features and the version numbers keep their current values,
            // null included.
            this.FastFadeTime = DALIFastFadeTime.Disabled;
            this.DimmingCurve = DALIDimmingCurve.Standard;
        }

        /// <summary>
        /// reset memory bank to factory settings
        /// </summary>
        /// <param name="memoryBank">Memory bank number</param>
        public void ResetMemoryBank(byte memoryBank)
        {
        }

        /// <summary>
        /// Runs after a SelectDimmingCurve command has executed: sender must be that command, which
        /// carries the chosen curve, and e supplies the address type and address that decide which
        /// gears store it.
        /// </summary>
        public static void OnSelectDimmingCurve(object sender, CommandExecutedEventArgs e)
        {
            // The checks run in this order, so a null sender is reported before a null e, and the
            // type check runs only when both are present; all of them throw before any gear is
            // touched, leaving the line unchanged.
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            else if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            else if (!(sender is Commands.Part207.SelectDimmingCurve))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part207.SelectDimmingCurve", "sender");
            }

            // The type check above has already thrown for any other sender, so this cast yields
            // the command object.
            Commands.Part207.SelectDimmingCurve senderObj = sender as Commands.Part207.SelectDimmingCurve;

            // Every gear on the line gets the curve in DTR0, whatever the addressing, before the
            // addressed gears are picked out below; a curve whose underlying value is 1 leaves
            // DTR0 = 1 on every gear.
            Line.Instance.ControlGears.ForEach(
                new Action<ControlGear>(
                    (cg) =>
                    {
                        cg.DTR0 = (byte)senderObj.DimmingCurve;
                    }
                )
            );

            // There is no default branch: an address type not listed here gets only the DTR0
            // update above.
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    // FindAll collects every gear whose Address equals e.Address, so two gears
                    // sharing a short address both take the curve.
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                return a.Address == e.Address;
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                (cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            // Find returns the first entry that reports device
                                            // type 6; the as cast then gives it the
                                            // ControlGearDeviceType06 type, so its DimmingCurve
                                            // can be set.
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06).DimmingCurve = senderObj.DimmingCurve;

                                // Cleared on each gear this branch updates, after the curve is
                                // stored.
                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                // Here e.Address serves as the group number, an index into Groups;
                                // GetValueOrDefault turns a null membership entry into false, so
                                // only gears with a true entry are selected.
                                return a.Groups[e.Address].GetValueOrDefault();
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                ControlGearDeviceType06 dt06 = cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06;
                                // A group member without a device type 6 entry stores no curve but
                                // still has WriteEnableState cleared below.
                                if (dt06 != null)
                                {
                                    dt06.DimmingCurve = senderObj.DimmingCurve;
                                }

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.Broadcast:
                    // Broadcast visits every gear on the line without filtering.
                    Line.Instance.ControlGears.ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                ControlGearDeviceType06 dt06 = cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06;
                                if (dt06 != null)
                                {
                                    dt06.DimmingCurve = senderObj.DimmingCurve;
                                }

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                // Unaddressed broadcast matches gears by the 0xff address value
                                // rather than by a number taken from e.
                                return a.Address == 0xff; // -1
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                (cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06).DimmingCurve = senderObj.DimmingCurve;

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;
            }
        }

        /// <summary>
        /// Runs after a SetFastFadeTime command and follows the same flow as OnSelectDimmingCurve,
        /// with FastFadeTime in place of DimmingCurve: the same argument checks, the value copied
        /// into DTR0 of every gear, then stored on the device type 6 entry of each addressed gear.
        /// </summary>
        public static void OnSetFastFadeTime(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            else if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            else if (!(sender is Commands.Part207.SetFastFadeTime))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part207.SetFastFadeTime", "sender");
            }

            // The type check above has already thrown for any other sender, so this cast yields
            // the command object.
            Commands.Part207.SetFastFadeTime senderObj = sender as Commands.Part207.SetFastFadeTime;

            Line.Instance.ControlGears.ForEach(
                new Action<ControlGear>(
                    (cg) =>
                    {
                        // DTR0 takes the numeric value of the fast fade time enum, on every gear,
                        // before any address filtering.
                        cg.DTR0 = (byte)senderObj.FastFadeTime;
                    }
                )
            );

            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                // Every gear whose Address equals e.Address is updated, duplicates
                                // included.
                                return a.Address == e.Address;
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                (cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06).FastFadeTime = senderObj.FastFadeTime;

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                // e.Address is used as the group number; gears with a null or
                                // false entry for that group are skipped.
                                return a.Groups[e.Address].GetValueOrDefault();
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                ControlGearDeviceType06 dt06 = cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06;
                                if (dt06 != null)
                                {
                                    dt06.FastFadeTime = senderObj.FastFadeTime;
                                }

                                // Cleared even when the group member has no device type 6 entry.
                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.Broadcast:
                    // Every gear is visited; those without a device type 6 entry only have
                    // WriteEnableState cleared.
                    Line.Instance.ControlGears.ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                ControlGearDeviceType06 dt06 = cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06;
                                if (dt06 != null)
                                {
                                    dt06.FastFadeTime = senderObj.FastFadeTime;
                                }

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;

                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(
                        new Predicate<ControlGear>(
                            (a) =>
                            {
                                // Selects gears by the 0xff address value, as in the dimming curve
                                // handler.
                                return a.Address == 0xff; // -1
                            }
                        )
                    ).ForEach(
                        new Action<ControlGear>(
                            (cg) =>
                            {
                                (cg.DeviceTypes.Find(
                                    new Predicate<IControlGearDeviceType>(
                                        (a) =>
                                        {
                                            return a.DeviceType == 6;
                                        }
                                    )
                                ) as ControlGearDeviceType06).FastFadeTime = senderObj.FastFadeTime;

                                cg.WriteEnableState = false;
                            }
                        )
                    );
                    break;
            }
        }
    }
}
