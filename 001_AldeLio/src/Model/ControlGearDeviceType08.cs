/*
 * Keeps a per-gear model of the values a device of type 8 holds, and replays the effect of
 * executed commands into that model. A ControlGearDeviceType08 is attached to one ControlGear. The
 * static handlers all follow the same path: check that sender and e are present (and, in most,
 * that sender is the expected command class), copy the command's value into the DTR registers of
 * every gear on Line.Instance, then pick the target gears by e.AddressType and update their
 * device-type-8 entry. The shared state is the singleton Line.Instance.ControlGears list, so
 * handler calls act on whatever gears are registered on the line at that moment.
 */
using System;
using System.Collections.Generic;

using AldeLio.Commands;
using AldeLio.Commands.Part209;

namespace AldeLio.Model
{
    /// <summary>
    /// Implements IControlGearDeviceType for device type 8. Every value is nullable so that a field
    /// nobody has set yet can be told apart from a stored zero.
    /// </summary>
    internal class ControlGearDeviceType08 : IControlGearDeviceType
    {
        /// <summary>
        /// Binds the model to its owning gear and starts every value as null. DeviceType is fixed
        /// at 8, and the handlers below use that number to find this entry in a gear's DeviceTypes
        /// list.
        /// </summary>
        public ControlGearDeviceType08(ControlGear controlGear)
        {
            this.ControlGear = controlGear;

            // The handlers look this entry up with DeviceTypes.Find(d => d.DeviceType == 8), so
            // changing this number would break that lookup.
            this.DeviceType = 8;
            this.ColourTemperature = null;
            this.TemporaryColourTemperature = null;
            this.PowerOnColourTemperature = null;
            this.SystemFailureColourTemperature = null;
            this.AutomaticActivation = null;
            this.ColourTemperaturePhysicalCoolest = null;
            this.ColourTemperaturePhysicalWarmest = null;
            this.ColourTemperatureCoolest = null;
            this.ColourTemperatureWarmest = null;
            this.ColourTemperatureCapable = null;
            this.XYCoordinateCapable = null;
            this.NumbersOfPrimaryColours = null;
            this.NumbersOfRGBWAFChannels = null;
            this.ExtendedVersionMajor = null;
            this.ExtendedVersionMinor = null;
            // Sixteen slots indexed by scene number, all null at first. OnQuerySceneColourValueNew
            // writes into this list by index, so its length has to stay at sixteen for scene
            // numbers 0 to 15.
            this.Scenes = new List<ushort?>() { null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null };
        }

        /// <summary>
        /// The owning gear, set once in the constructor and never replaced.
        /// </summary>
        public ControlGear ControlGear { get; }
        public byte DeviceType { get; }

        /// <summary>
        /// The current value. Set directly by OnSetColourTemperatureTc and by OnQueryColourValue
        /// with parameter 2, copied from TemporaryColourTemperature by OnActivate, and moved by one
        /// per step handler call.
        /// </summary>
        public ushort? ColourTemperature { get; set; }
        /// <summary>
        /// Staged value that takes effect only when OnActivate copies it into ColourTemperature.
        /// </summary>
        public ushort? TemporaryColourTemperature { get; set; }
        public ushort? PowerOnColourTemperature { get; set; }
        public ushort? SystemFailureColourTemperature { get; set; }
        /// <summary>
        /// Set by OnStoreGearFeaturesStatus and cleared to false by Reset.
        /// </summary>
        public bool? AutomaticActivation { get; set; }
        /// <summary>
        /// Physical limits. Reset copies them into the adjustable limits below, so they act as the
        /// defaults for those limits.
        /// </summary>
        public ushort? ColourTemperaturePhysicalCoolest { get; set; }
        public ushort? ColourTemperaturePhysicalWarmest { get; set; }
        /// <summary>
        /// Adjustable bounds that the step handlers use: stepping cooler stops at
        /// ColourTemperatureCoolest and stepping warmer stops at ColourTemperatureWarmest.
        /// </summary>
        public ushort? ColourTemperatureCoolest { get; set; }
        public ushort? ColourTemperatureWarmest { get; set; }
        public bool? ColourTemperatureCapable { get; set; }
        public bool? XYCoordinateCapable { get; set; }
        public byte? NumbersOfPrimaryColours { get; set; }
        public byte? NumbersOfRGBWAFChannels { get; set; }
        public byte? ExtendedVersionMajor { get; set; }
        public byte? ExtendedVersionMinor { get; set; }
        /// <summary>
        /// The setter is public, and Reset assigns a new list rather than changing the existing
        /// one. Any code that keeps a reference to the old list will not see the reset values.
        /// </summary>
        public List<ushort?> Scenes { get; set; }

        /// <summary>
        /// Puts the stored settings back to their reset values. ColourTemperature,
        /// TemporaryColourTemperature, the physical limits, the capability flags and the version
        /// numbers are left untouched.
        /// </summary>
        public void Reset()
        {
            this.PowerOnColourTemperature = 0;
            this.SystemFailureColourTemperature = 0;
            this.AutomaticActivation = false;
            // The adjustable limits take the physical limits as they currently are. If a physical
            // limit is still null, the matching adjustable limit becomes null, and the step
            // handlers then stop moving in that direction.
            this.ColourTemperatureCoolest = this.ColourTemperaturePhysicalCoolest;
            this.ColourTemperatureWarmest = this.ColourTemperaturePhysicalWarmest;
            // A new sixteen-entry list with 0xFFFF in every slot, which differs from the
            // constructor's null entries.
            this.Scenes = new List<ushort?>() { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF,
                0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
        }

        public void ResetMemoryBank(byte memoryBank)
        {

        }

        /// <summary>
        /// Applies a set colour temperature command. The 16-bit value is split into DTR0 and DTR1
        /// on every gear on the line, and is then stored as ColourTemperature on each addressed
        /// gear that has a type-8 entry.
        /// </summary>
        public static void OnSetColourTemperatureTc(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // The handler reads properties that only SetColourTemperatureTc has, so any other
            // sender type is rejected before any gear state changes.
            if (!(sender is SetColourTemperatureTc))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.SetColourTemperatureTc", "sender");
            }

            var colourTemperature = (sender as SetColourTemperatureTc).ColourTemperature;
            // The DTR bytes go to every gear on the line, not only to the addressed ones, and they
            // are written before the addressed update.
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // Low byte to DTR0 and high byte to DTR1. For example, 370 (0x0172) gives DTR0 =
                // 0x72 and DTR1 = 0x01.
                cg.DTR0 = (byte)((colourTemperature >> 0) & 0xFF);
                cg.DTR1 = (byte)((colourTemperature >> 8) & 0xFF);
            });
            // An AddressType value not listed here matches no case. The DTR writes above have
            // already happened, but no type-8 field changes.
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    // Short addressing selects gears whose Address equals e.Address. In this
                    // handler, the short, group and broadcast cases also require a device-type-8
                    // entry of this class.
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address && a.DeviceTypes.Find(d => d.DeviceType == 8) is ControlGearDeviceType08).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = colourTemperature;
                        // After the store, the gear's WriteEnableState is cleared. The other store
                        // handlers do the same.
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    // e.Address is used as an index into Groups. A null membership entry counts as
                    // not a member because of ?? false.
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false) && a.DeviceTypes.Find(d => d.DeviceType == 8) is ControlGearDeviceType08).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = colourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.FindAll(a => a.DeviceTypes.Find(d => d.DeviceType == 8) is ControlGearDeviceType08).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = colourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    // Gears with Address 0xFF are the ones the unaddressed broadcast reaches.
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = colourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Applies a set temporary colour temperature command. The value lands in the DTRs of all
        /// gears and in TemporaryColourTemperature of the addressed gears. ColourTemperature does
        /// not change until OnActivate runs.
        /// </summary>
        public static void OnSetTemporaryColourTemperature(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is SetTemporaryColourTemperature))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.SetTemporaryColourTemperature", "sender");
            }

            var temporaryColourTemperature = (sender as SetTemporaryColourTemperature).TemporaryColourTemperature;
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // Same split as the other handlers: the low byte goes to DTR0 and the high byte to
                // DTR1.
                cg.DTR0 = (byte)((temporaryColourTemperature >> 0) & 0xFF);
                cg.DTR1 = (byte)((temporaryColourTemperature >> 8) & 0xFF);
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    // Unlike OnSetColourTemperatureTc, the gear filters here look only at address,
                    // group or broadcast. They do not check for a type-8 entry before using it.
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = temporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = temporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    // Broadcast goes through the whole list without filtering.
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = temporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = temporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Applies a store gear features status command. The AutomaticActivation flag is stored on
        /// the addressed gears, and DTR0 on all gears is set to 1 or 0.
        /// </summary>
        public static void OnStoreGearFeaturesStatus(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is StoreGearFeaturesStatus))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.StoreGearFeaturesStatus", "sender");
            }

            var automaticActivation = (sender as StoreGearFeaturesStatus).AutomaticActivation;
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // Only DTR0 is written here, so DTR1 and DTR2 keep whatever earlier commands left
                // in them.
                cg.DTR0 = (byte)(automaticActivation ? 1 : 0);
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).AutomaticActivation = automaticActivation;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).AutomaticActivation = automaticActivation;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).AutomaticActivation = automaticActivation;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).AutomaticActivation = automaticActivation;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Applies a store limit command. SelectLimitValue chooses which of the four limit fields
        /// receives Value, and the DTRs on every gear receive both Value and the selector.
        /// </summary>
        public static void OnStoreColourTemperatureTcLimit(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is StoreColourTemperatureTcLimit))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.StoreColourTemperatureTcLimit", "sender");
            }

            var selectLimitValue = (sender as StoreColourTemperatureTcLimit).SelectLimitValue;
            var value = (sender as StoreColourTemperatureTcLimit).Value;
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)((value >> 0) & 0xFF);
                cg.DTR1 = (byte)((value >> 8) & 0xFF);
                // DTR2 holds the selector byte, next to the 16-bit value in DTR0 and DTR1.
                cg.DTR2 = selectLimitValue;
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        // Selector mapping: 0 gives the coolest limit, 1 the warmest, 2 the
                        // physical coolest and 3 the physical warmest. Any other selector changes
                        // no field and leaves WriteEnableState as it was, although the DTRs were
                        // already written.
                        switch (selectLimitValue)
                        {
                            case 0:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 1:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 3:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                        }
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        switch (selectLimitValue)
                        {
                            case 0:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 1:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 3:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                        }
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        switch (selectLimitValue)
                        {
                            case 0:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 1:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 3:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                        }
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        switch (selectLimitValue)
                        {
                            case 0:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 1:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                cg.WriteEnableState = false;
                                break;
                            case 3:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                cg.WriteEnableState = false;
                                break;
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Makes the staged value current. For each addressed gear, TemporaryColourTemperature is
        /// copied into ColourTemperature. The command's sender type is not checked because no value
        /// is read from it.
        /// </summary>
        public static void OnActivate(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        // The temporary value is not cleared afterwards, so a second Activate
                        // applies the same value again. If nothing was staged (null),
                        // ColourTemperature becomes null.
                        controlGearDeviceType08.ColourTemperature = controlGearDeviceType08.TemporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        controlGearDeviceType08.ColourTemperature = controlGearDeviceType08.TemporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        controlGearDeviceType08.ColourTemperature = controlGearDeviceType08.TemporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        controlGearDeviceType08.ColourTemperature = controlGearDeviceType08.TemporaryColourTemperature;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Moves ColourTemperature of each addressed gear up by one, limited by
        /// ColourTemperatureWarmest. No DTR register is touched.
        /// </summary>
        public static void OnColourTemperatureStepWarmer(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        // Lifted comparison: if either side is null the test is false and nothing
                        // changes. For example, 250 with a warmest limit of 370 becomes 251, while
                        // 370 with a limit of 370 stays at 370.
                        if (controlGearDeviceType08.ColourTemperature < controlGearDeviceType08.ColourTemperatureWarmest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature + 1);
                        // The flag is cleared whether or not the value moved.
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature < controlGearDeviceType08.ColourTemperatureWarmest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature + 1);
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature < controlGearDeviceType08.ColourTemperatureWarmest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature + 1);
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature < controlGearDeviceType08.ColourTemperatureWarmest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature + 1);
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Mirror of OnColourTemperatureStepWarmer: moves ColourTemperature down by one, limited by
        /// ColourTemperatureCoolest.
        /// </summary>
        public static void OnColourTemperatureStepCooler(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        // The comparison is false when either value is null, so a gear without a
                        // value or a limit does not move. For example, 251 with a coolest limit of
                        // 250 becomes 250, and then stops there.
                        if (controlGearDeviceType08.ColourTemperature > controlGearDeviceType08.ColourTemperatureCoolest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature - 1);
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature > controlGearDeviceType08.ColourTemperatureCoolest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature - 1);
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature > controlGearDeviceType08.ColourTemperatureCoolest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature - 1);
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        var controlGearDeviceType08 = (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08);
                        if (controlGearDeviceType08.ColourTemperature > controlGearDeviceType08.ColourTemperatureCoolest)
                            controlGearDeviceType08.ColourTemperature = (ushort?)(controlGearDeviceType08.ColourTemperature - 1);
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Records a reported value into the field that the query parameter selects, for each
        /// addressed gear. It also writes the value into DTR0 and DTR1 of every gear. Unlike the
        /// store handlers, it leaves WriteEnableState as it is.
        /// </summary>
        public static void OnQueryColourValue(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is QueryColourValue))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.QueryColourValue", "sender");
            }

            var value = (sender as QueryColourValue).Value;
            var parameter = (sender as QueryColourValue).Parameter;
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)((value >> 0) & 0xFF);
                cg.DTR1 = (byte)((value >> 8) & 0xFF);
            });
            // The DTR bytes are written before the parameter is checked. An unknown parameter
            // therefore still changes the DTRs of every gear before the exception is thrown.
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        // Parameter mapping: 2 to ColourTemperature, 128 to coolest, 129 to
                        // physical coolest, 130 to warmest, 131 to physical warmest, 194 to
                        // temporary. The limit order here differs from the 0 to 3 order in
                        // OnStoreColourTemperatureTcLimit.
                        switch (parameter)
                        {
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = value;
                                break;
                            case 128:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                break;
                            case 129:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                break;
                            case 130:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                break;
                            case 131:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                break;
                            case 194:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = value;
                                break;
                            default:
                                // The throw happens inside the per-gear loop, so it fires at the
                                // first matched gear. If no gear matches the address, an unknown
                                // parameter passes without an exception.
                                throw new ArgumentException("Parameter has not the right value.", "parameter");
                        }
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        switch (parameter)
                        {
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = value;
                                break;
                            case 128:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                break;
                            case 129:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                break;
                            case 130:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                break;
                            case 131:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                break;
                            case 194:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = value;
                                break;
                            default:
                                throw new ArgumentException("Parameter has not the right value.", "parameter");
                        }
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        switch (parameter)
                        {
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = value;
                                break;
                            case 128:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                break;
                            case 129:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                break;
                            case 130:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                break;
                            case 131:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                break;
                            case 194:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = value;
                                break;
                            default:
                                throw new ArgumentException("Parameter has not the right value.", "parameter");
                        }
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        switch (parameter)
                        {
                            case 2:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperature = value;
                                break;
                            case 128:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureCoolest = value;
                                break;
                            case 129:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalCoolest = value;
                                break;
                            case 130:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperatureWarmest = value;
                                break;
                            case 131:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).ColourTemperaturePhysicalWarmest = value;
                                break;
                            case 194:
                                (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).TemporaryColourTemperature = value;
                                break;
                            default:
                                throw new ArgumentException("Parameter has not the right value.", "parameter");
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Records a reported power-on value. It accepts only a QueryColourValue whose Parameter is
        /// 226, and stores Value as PowerOnColourTemperature on each addressed gear.
        /// </summary>
        public static void OnQueryPowerOnColourTemperature(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is QueryColourValue))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.QueryColourValue", "sender");
            }

            var value = (sender as QueryColourValue).Value;
            // The parameter is checked before any DTR write, so a rejected call leaves every gear
            // unchanged.
            if ((sender as QueryColourValue).Parameter != 226)
            {
                throw new ArgumentException("Parameter has not the right value.", "parameter");
            }
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)((value >> 0) & 0xFF);
                cg.DTR1 = (byte)((value >> 8) & 0xFF);
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).PowerOnColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).PowerOnColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).PowerOnColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).PowerOnColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Same flow as OnQueryPowerOnColourTemperature, including the check for Parameter 226. The
        /// value is stored as SystemFailureColourTemperature instead.
        /// </summary>
        public static void OnQuerySystemFailureColourTemperature(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is QueryColourValue))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.QueryColourValue", "sender");
            }

            var value = (sender as QueryColourValue).Value;
            if ((sender as QueryColourValue).Parameter != 226)
            {
                throw new ArgumentException("Parameter has not the right value.", "parameter");
            }
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)((value >> 0) & 0xFF);
                cg.DTR1 = (byte)((value >> 8) & 0xFF);
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).SystemFailureColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).SystemFailureColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).SystemFailureColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).SystemFailureColourTemperature = value;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Records a reported scene value. e.Tag carries the scene number, and Value is written
        /// into that slot of Scenes on each addressed gear. It requires a QueryColourValue with
        /// Parameter 226.
        /// </summary>
        public static void OnQuerySceneColourValueNew(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            if (!(sender is QueryColourValue))
            {
                throw new ArgumentException("Parameter is not a object of the class Commands.Part209.QueryColourValue", "sender");
            }
            // Tag must be a boxed byte, because the cast on the next lines unboxes it directly. An
            // int with the same number would fail this check.
            if (!(e.Tag is byte))
            {
                throw new ArgumentException("Tag Parameter is not a datatype of the byte", "Tag");
            }

            var value = (sender as QueryColourValue).Value;
            var paramter = (sender as QueryColourValue).Parameter;
            // The scene number indexes the sixteen-entry Scenes list. Values 16 to 255 are not
            // rejected here, but the List indexer throws ArgumentOutOfRangeException when the
            // first matching gear is written.
            var sceneId = (byte)e.Tag;
            // The parameter check comes after Value, Parameter and sceneId are read but before any
            // DTR write, so a rejected call changes no gear.
            if (paramter != 226)
            {
                throw new ArgumentException("Parameter has not the right value.", "parameter");
            }
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)((value >> 0) & 0xFF);
                cg.DTR1 = (byte)((value >> 8) & 0xFF);
            });
            switch (e.AddressType)
            {
                case DALIAddressType.Short:
                    // Scene slots are replaced in place inside the current Scenes list. A Reset
                    // that runs later swaps in a new list and discards these values.
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).Scenes[sceneId] = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Group:
                    Line.Instance.ControlGears.FindAll(a => (a.Groups[e.Address] ?? false)).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).Scenes[sceneId] = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.Broadcast:
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).Scenes[sceneId] = value;
                        cg.WriteEnableState = false;
                    });
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    Line.Instance.ControlGears.FindAll(a => a.Address == 0xFF).ForEach(cg =>
                    {
                        (cg.DeviceTypes.Find(a => a.DeviceType == 8) as ControlGearDeviceType08).Scenes[sceneId] = value;
                        cg.WriteEnableState = false;
                    });
                    break;
            }
        }
    }
}
