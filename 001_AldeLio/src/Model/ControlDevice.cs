/*
 * Keeps an in-memory model of a single DALI control device and updates every device on the shared
 * Line when a command-executed event arrives. Each static handler checks that the sender is the
 * expected command type and reads its payload. It then picks target devices by address type: Short
 * matches Address, Broadcast takes all, and BroadcastUnaddr takes devices still at 255. Several
 * handlers also copy the payload into the DTR registers of every control gear on the Line. Most
 * handlers clear WriteEnableState, so memory writes only land while nothing else has touched that
 * device since EnableWriteMemory.
 */
using System;
using System.Collections.Generic;
using AldeLio.Commands;

namespace AldeLio.Model
{
    internal class ControlDevice
    {
        /// <summary>
        /// object constructor
        /// </summary>
        public ControlDevice()
        {
            // 255 marks a device with no short address, which is what the BroadcastUnaddr branches
            // of every handler select on.
            Address = 255;
            // -1 is the "not changed" marker; a short holds both it and any byte address.
            NewAddress = -1;
            OperatingMode = null;
            DeviceStatus = null;
            PowerCycleNotification = null;
            DTR0 = 0;
            DTR1 = 0;
            DTR2 = 0;
            VersionMajor = null;
            VersionMinor = null;
            // ApplicationController is not set here, so it stays null until a
            // SetApplicationController event reaches this device.
            WriteEnableState = false;

            // Starts with no instances, so instance-level handlers do nothing for this device
            // until instances are added.
            Instances = new List<IControlDeviceInstanceType>();

            // Builds 256 banks of 256 nullable bytes each, 65,536 cells in all. Any byte bank
            // number and byte offset is a valid index. A null cell means no value is known for
            // that location.
            MemoryBanks = new List<List<byte?>>();
            for (int bank = 0; bank <= 0xFF; bank++)
            {
                List<byte?> memBank = new List<byte?>();
                for (int bytePos = 0; bytePos <= 0xFF; bytePos++)
                {
                    memBank.Add(null);
                }
                MemoryBanks.Add(memBank);
            }
        }

        /// <summary>
        /// Instance-level handlers search this list by InstanceAddress, and OnSetShortAddress
        /// rewrites each entry's DeviceAddress to keep it in step with Address.
        /// </summary>
        public List<IControlDeviceInstanceType> Instances { get; set; }

        /// <summary>
        /// control gear address
        /// </summary>
        /// <remarks>0 to 63; 255 is no address</remarks>
        public byte Address { get; set; }

        /// <summary>
        /// new address when it has been changed the value is not -1
        /// </summary>
        public short NewAddress { get; set; }

        /// <summary>
        /// Null until a SetOperatingMode event reaches this device.
        /// </summary>
        public byte? OperatingMode { get; set; }

        /// <summary>
        /// status bits for the control device
        /// </summary>
        public byte? DeviceStatus { get; set; }

        /// <summary>
        /// Besides storing data-transfer values, DTR0 and DTR1 act as the offset and bank pointer
        /// for OnWriteMemoryLocation when it continues writing.
        /// </summary>
        public byte? DTR0 { get; set; }

        public byte? DTR1 { get; set; }

        public byte? DTR2 { get; set; }

        public bool? PowerCycleNotification { get; set; }

        public bool? ApplicationController { get; set; }

        public byte? VersionMajor { get; set; }

        public byte? VersionMinor { get; set; }

        /// <summary>
        /// Returns null unless all six bytes at offsets 3 to 8 of bank 0 are known. Also returns
        /// null if reading them throws.
        /// </summary>
        public ulong? GTIN
        {
            get
            {
                ulong? gtin;
                try
                {
                    // A single unknown byte in the range makes the whole value unknown rather than
                    // partly zero.
                    if (MemoryBanks[0][8] != null && MemoryBanks[0][7] != null && MemoryBanks[0][6] != null && MemoryBanks[0][5] != null && MemoryBanks[0][4] != null && MemoryBanks[0][3] != null)
                    {
                        // Offset 8 goes into the lowest array slot and offset 3 into the highest,
                        // so offset 3 is the most significant byte when BitConverter reads
                        // little-endian. Example on a little-endian machine: offset 3 = 0x01,
                        // offsets 4 to 7 = 0, offset 8 = 0x02 gives 0x010000000002.
                        byte[] gtinBytes = new byte[8]; // 8 byte variable for GTIN
                        gtinBytes[0] = MemoryBanks[0][8].Value;
                        gtinBytes[1] = MemoryBanks[0][7].Value;
                        gtinBytes[2] = MemoryBanks[0][6].Value;
                        gtinBytes[3] = MemoryBanks[0][5].Value;
                        gtinBytes[4] = MemoryBanks[0][4].Value;
                        gtinBytes[5] = MemoryBanks[0][3].Value;
                        // The top two bytes are zero, so the result never exceeds 48 bits.
                        gtinBytes[6] = 0;
                        gtinBytes[7] = 0;

                        gtin = BitConverter.ToUInt64(gtinBytes, 0);
                    }
                    else gtin = null;
                }
                catch
                {
                    gtin = null;
                }
                return gtin;
            }
        }

        /// <summary>
        /// Gate for OnWriteMemoryLocation; only OnEnableWriteMemory sets it to true.
        /// </summary>
        public bool? WriteEnableState { get; set; }

        /// <summary>
        /// Indexed as MemoryBanks[bank][offset]; the setter allows replacing the whole structure,
        /// which the GTIN getter guards against with its catch.
        /// </summary>
        public List<List<byte?>> MemoryBanks { get; set; }

        /// <summary>
        /// reset all data
        /// </summary>
        private void Reset()
        {
            PowerCycleNotification = false;
            WriteEnableState = false;
            Instances.ForEach(i => i.Reset());
        }
        /// <summary>
        /// clear the contents of a memory bank; bank 0 clears all banks
        /// </summary>
        /// <param name="memoryBank">memory bank number</param>
        private void ResetMemoryBank(byte memoryBank)
        {
            if(memoryBank == 0)
            {
                for(int bank = 0; bank <= 0xFF; ++bank)
                    for(int bytePos = 0; bytePos <= 0xFF; ++bytePos)
                        MemoryBanks[bank][bytePos] = null;
            }
            else
            {
                for(int bytePos = 0; bytePos <= 0xFF; ++bytePos)
                    MemoryBanks[memoryBank][bytePos] = null;
            }
        }

        /// <summary>
        /// apply an action to the instance with the given instance address, if the device has one
        /// </summary>
        private static void ApplyToInstance(ControlDevice cd, byte instanceAddress, Action<IControlDeviceInstanceType> action)
        {
            IControlDeviceInstanceType instance = cd.Instances.Find(b => b.InstanceAddress == instanceAddress);
            if(instance != null) action(instance);
        }

        #region event handler
        /// <summary>
        /// SetPowerCycleNotification
        /// </summary>
        public static void OnSetPowerCycleNotification(object sender, CommandExecutedEventArgs e)
        {
            // All handlers reject a null sender or null event data before reading anything.
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            // The type check must pass before the cast below, otherwise the "as" cast would yield
            // null and the property read would throw.
            if(!(sender is AldeLio.Commands.Part103.SetPowerCycleNotification)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetPowerCycleNotification", "sender");

            bool powerCycleNotification = (sender as AldeLio.Commands.Part103.SetPowerCycleNotification).PowerCycleNotification;
            if(e.AddressType == DALIAddressType.Short)
            {
                // FindAll returns every device with this address, so duplicate addresses on the
                // Line are all updated.
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        cd.PowerCycleNotification = powerCycleNotification;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        cd.PowerCycleNotification = powerCycleNotification;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // 0xFF matches devices that have no short address, the same value the constructor
                // assigns.
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                {
                    cd.PowerCycleNotification = powerCycleNotification;
                    cd.WriteEnableState = false;
                });
            }
        }

        /// <summary>
        /// SetApplicationController
        /// </summary>
        public static void OnSetApplicationController(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.SetApplicationController)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetApplicationController", "sender");

            bool applicationController = (sender as AldeLio.Commands.Part103.SetApplicationController).ApplicationController;
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        cd.ApplicationController = applicationController;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        cd.ApplicationController = applicationController;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        cd.ApplicationController = applicationController;
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetOperatingMode
        /// </summary>
        public static void OnSetOperatingMode(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.SetOperatingMode)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetOperatingMode", "sender");

            // Mirrors the mode into DTR0 of every control gear on the Line, whatever the address
            // type, before updating the targeted devices.
            byte operatingMode = (sender as AldeLio.Commands.Part103.SetOperatingMode).OperatingMode;
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = operatingMode);
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        cd.OperatingMode = operatingMode;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        cd.OperatingMode = operatingMode;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        cd.OperatingMode = operatingMode;
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetEnableInstance
        /// </summary>
        public static void OnSetEnableInstance(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            // The instance address comes through the IInstanceAddress interface, so both checks
            // must pass before either cast is used.
            if(!(sender is AldeLio.Commands.IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if(!(sender is AldeLio.Commands.Part103.SetEnableInstance)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetEnableInstance", "sender");

            byte instanceAddress = (sender as AldeLio.Commands.IInstanceAddress).InstanceAddress;
            bool enableInstance = (sender as AldeLio.Commands.Part103.SetEnableInstance).EnableInstance;
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        // The write gate is closed even when the device has no instance with this
                        // address and nothing else changes.
                        ApplyToInstance(cd, instanceAddress, i => i.Enable = enableInstance);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.Enable = enableInstance);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.Enable = enableInstance);
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetEventScheme
        /// </summary>
        public static void OnSetEventScheme(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if(!(sender is AldeLio.Commands.Part103.SetEventScheme)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetEventScheme", "sender");

            byte instanceAddress = (sender as AldeLio.Commands.IInstanceAddress).InstanceAddress;
            DALIEventScheme eventScheme = (sender as AldeLio.Commands.Part103.SetEventScheme).EventScheme;
            // The enum is narrowed to a byte for DTR0, so only its low eight bits reach the
            // control gears.
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = (byte)eventScheme);
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventScheme = eventScheme);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventScheme = eventScheme);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventScheme = eventScheme);
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetEventFilter
        /// </summary>
        public static void OnSetEventFilter(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if(!(sender is AldeLio.Commands.Part103.SetEventFilter)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetEventFilter", "sender");

            // The filter is held as a 32-bit value, but at most its low three bytes are copied to
            // the DTRs below.
            byte instanceAddress = (sender as AldeLio.Commands.IInstanceAddress).InstanceAddress;
            uint eventFilter = (sender as AldeLio.Commands.Part103.SetEventFilter).EventFilter;
            byte bytes = (sender as AldeLio.Commands.Part103.SetEventFilter).Bytes;
            // gearen må sende med DTR1 og DTR2 hvis det er bytes større enn 1 
            Line.Instance.ControlGears.ForEach(cg =>
            {
                // The filter is split one byte per register. Example: filter 0x00123456 with Bytes
                // = 3 gives DTR0 = 0x56, DTR1 = 0x34, DTR2 = 0x12. With Bytes = 1, DTR1 and DTR2
                // keep their earlier values.
                cg.DTR0 = (byte)eventFilter;
                if(bytes > 1)
                {
                    cg.DTR1 = (byte)(eventFilter >> 8);
                    if(bytes > 2)
                        cg.DTR2 = (byte)(eventFilter >> 16);
                }
            });

            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        // Each instance keeps the full 32-bit filter, not only the bytes copied to
                        // the gear registers.
                        ApplyToInstance(cd, instanceAddress, i => i.EventFilter = eventFilter);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventFilter = eventFilter);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventFilter = eventFilter);
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetEventPriority
        /// </summary>
        public static void OnSetEventPriority(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.IInstanceAddress)) throw new ArgumentException("Interface IInstanceAddress not implemented", "sender");
            if(!(sender is AldeLio.Commands.Part103.SetEventPriority)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetEventPriority", "sender");

            byte instanceAddress = (sender as AldeLio.Commands.IInstanceAddress).InstanceAddress;
            // Like the event scheme, the priority enum is stored whole on the instance but
            // narrowed to a byte for DTR0.
            DALIEventPriority eventPriority = (sender as AldeLio.Commands.Part103.SetEventPriority).EventPriority;
            Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = (byte)eventPriority);
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventPriority = eventPriority);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventPriority = eventPriority);
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        ApplyToInstance(cd, instanceAddress, i => i.EventPriority = eventPriority);
                        cd.WriteEnableState = false;
                    });
            }
        }

        /// <summary>
        /// SetShortAddress
        /// </summary>
        public static void OnSetShortAddress(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.SetShortAddress)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SetShortAddress", "sender");

            byte shortAddress = (sender as AldeLio.Commands.Part103.SetShortAddress).ShortAddress;
            // A byte is never negative, so the effect is that 0 to 63 pass through and every other
            // value becomes 0xFF. Example: 70 gives DTR0 = 0xFF, although the device itself still
            // receives Address 70 below.
            Line.Instance.ControlGears.ForEach(cd => cd.DTR0 = shortAddress >= 0 && shortAddress <= 63 ? shortAddress : (byte)0xFF);
            if(e.AddressType == DALIAddressType.Short)
            {
                // The gate is closed before a possible removal, so it is still cleared on devices
                // that are renumbered.
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.WriteEnableState = false);

                // 0xFF removes every device with the addressed short address from the Line's list,
                // instead of keeping it as unaddressed.
                if(shortAddress == 0xFF) // remove
                    Line.Instance.ControlDevices.RemoveAll(a => a.Address == e.Address);
                else
                    Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        // Instances are updated before Address changes, while the device is still
                        // selected by its old address.
                        cd.Instances.ForEach(i => i.DeviceAddress = shortAddress);
                        cd.Address = shortAddress;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.WriteEnableState = false);

                // A broadcast of 0xFF empties the whole device list.
                if(shortAddress == 0xFF) // remove
                    Line.Instance.ControlDevices.Clear();
                else
                    Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        cd.Instances.ForEach(i => i.DeviceAddress = shortAddress);
                        cd.Address = shortAddress;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.WriteEnableState = false);

                // Unaddressed devices given 0xFF would stay at 0xFF, so that case changes nothing
                // here beyond the gear DTR0 set above.
                if(shortAddress != 0xFF)
                    Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        cd.Instances.ForEach(i => i.DeviceAddress = shortAddress);
                        cd.Address = shortAddress;
                    });
            }
        }

        /// <summary>
        /// Reset
        /// </summary>
        public static void OnReset(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");

            if(e.AddressType == DALIAddressType.Short)
            {
                // Reset also closes the write gate, so a following write without a new
                // EnableWriteMemory is ignored.
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.Reset());
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd => cd.Reset());
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd => cd.Reset());
            }
        }

        /// <summary>
        /// ResetMemoryBank
        /// </summary>
        public static void OnResetMemoryBank(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.ResetMemoryBank)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.ResetMemoryBank", "sender");

            // The bank number is passed on unchanged, so 0 triggers the clear-all behaviour of
            // ResetMemoryBank on each target.
            byte memoryBank = (sender as AldeLio.Commands.Part103.ResetMemoryBank).MemoryBank;
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.ResetMemoryBank(memoryBank));
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd => cd.ResetMemoryBank(memoryBank));
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd => cd.ResetMemoryBank(memoryBank));
            }
        }

        /// <summary>
        /// WriteMemoryLocation
        /// </summary>
        public static void OnWriteMemoryLocation(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.WriteMemoryLocation)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.WriteMemoryLocation", "sender");

            Line.Instance.ControlDevices.ForEach(cd =>
                {
                    byte offset, mb;
                    // When continuing, the position comes from each device's DTR0 (offset) and
                    // DTR1 (bank), read as 0 when null. Otherwise the command's offset and bank
                    // are used and stored into the DTRs so later continued writes follow on.
                    if((sender as AldeLio.Commands.Part103.WriteMemoryLocation).ContinueWriting)
                    {
                        offset = cd.DTR0.GetValueOrDefault();
                        mb = cd.DTR1.GetValueOrDefault();
                    }
                    else
                    {
                        offset = (sender as AldeLio.Commands.Part103.WriteMemoryLocation).Offset;
                        mb = (sender as AldeLio.Commands.Part103.WriteMemoryLocation).MemoryBank;
                        // The DTRs are updated even when the write gate is closed, so the pointer
                        // moves although no data is stored.
                        cd.DTR0 = offset;
                        cd.DTR1 = mb;
                    }
                    // A null gate counts as closed.
                    if(cd.WriteEnableState.GetValueOrDefault())
                    {
                        // Byte indices always fall within the 256 by 256 structure built in the
                        // constructor.
                        cd.MemoryBanks[mb][offset] = (sender as AldeLio.Commands.Part103.WriteMemoryLocation).Value;
                        // Example: a write at bank 1, offset 0x10 leaves DTR0 = 0x11, so the next
                        // continued write goes to bank 1, offset 0x11. At 0xFF the pointer stops,
                        // and further continued writes overwrite offset 0xFF. If DTR0 is null the
                        // lifted comparison is false and no increment happens.
                        if(cd.DTR0 < 0xFF) cd.DTR0++; // automatically increment after write
                    }
                });
        }

        /// <summary>
        /// EnableWriteMemory
        /// </summary>
        public static void OnEnableWriteMemory(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.EnableWriteMemory)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.EnableWriteMemory", "sender");

            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd => cd.WriteEnableState = true);
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd => cd.WriteEnableState = true);
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd => cd.WriteEnableState = true);
            }
        }

        /// <summary>
        /// SavePersistentVariables
        /// </summary>
        public static void OnSavePersistentVariables(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.SavePersistentVariables)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.SavePersistentVariables", "sender");
        }

        /// <summary>
        /// QueryDeviceStatus
        /// </summary>
        public static void OnQueryDeviceStatus(object sender, CommandExecutedEventArgs e)
        {
            if(sender == null) throw new ArgumentNullException("sender");
            if(e == null) throw new ArgumentNullException("e");
            if(!(sender is AldeLio.Commands.Part103.QueryDeviceStatus)) throw new ArgumentException("Parameter is not a object of the class Commands.Part103.QueryDeviceStatus", "sender");

            // Stores the status byte carried by the query command on each targeted device, and
            // like the setters also closes the write gate.
            byte deviceStatus = (sender as AldeLio.Commands.Part103.QueryDeviceStatus).DeviceStatus;
            if(e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == e.Address).ForEach(cd =>
                    {
                        cd.DeviceStatus = deviceStatus;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlDevices.ForEach(cd =>
                    {
                        cd.DeviceStatus = deviceStatus;
                        cd.WriteEnableState = false;
                    });
            }
            else if(e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlDevices.FindAll(a => a.Address == 0xFF).ForEach(cd =>
                    {
                        cd.DeviceStatus = deviceStatus;
                        cd.WriteEnableState = false;
                    });
            }
        }
        #endregion
    }
}
