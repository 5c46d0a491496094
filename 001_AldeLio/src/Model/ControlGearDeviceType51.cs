/*
 * Exposes device-type 51 energy and power readings from memory banks 202, 203 and 204 of the
 * owning control gear, computed on every read. The three banks share one layout: a scale byte at
 * offset 4, a six-byte energy counter at 5 to 10, a second scale byte at 11 and a four-byte power
 * value at 12 to 15. On a little-endian host each multi-byte value has its most significant byte
 * at the lowest offset. Scale and raw value are returned separately, and any exception during a
 * lookup yields null.
 */
using System;

namespace AldeLio.Model
{
    internal class ControlGearDeviceType51 : IControlGearDeviceType
    {
        public ControlGear ControlGear { get; }
        public byte DeviceType { get; }

        public sbyte? ScaleFactorForActiveEnergy
        {
            get
            {
                try
                {
                    // The cast to sbyte reads bytes above 0x7F as negative in the default
                    // unchecked context, e.g. 0xFD gives -3; an unread cell yields null.
                    var value = this.ControlGear.MemoryBanks[202][4];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt64? ActiveEnergy
        {
            get
            {
                try
                {
                    // Cells 10 down to 5 fill the low six bytes and two zero bytes pad the top, so
                    // the counter spans 48 bits. For example, cells 5 to 10 holding 00 00 00 00 01
                    // F4 give 500; a null cell makes Value throw and the getter returns null.
                    return BitConverter.ToUInt64(new byte[8] { this.ControlGear.MemoryBanks[202][10].Value, this.ControlGear.MemoryBanks[202][9].Value, this.ControlGear.MemoryBanks[202][8].Value, this.ControlGear.MemoryBanks[202][7].Value, this.ControlGear.MemoryBanks[202][6].Value, this.ControlGear.MemoryBanks[202][5].Value, 0, 0 }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public sbyte? ScaleFactorForActivePower
        {
            get
            {
                try
                {
                    // Second scale byte of bank 202, converted like the one at offset 4.
                    var value = this.ControlGear.MemoryBanks[202][11];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt32? ActivePower
        {
            get
            {
                try
                {
                    // Cells 12 to 15 fill all 32 bits, e.g. 00 00 03 E8 gives 1000; no top padding
                    // is needed.
                    return BitConverter.ToUInt32(new byte[4] { this.ControlGear.MemoryBanks[202][15].Value, this.ControlGear.MemoryBanks[202][14].Value, this.ControlGear.MemoryBanks[202][13].Value, this.ControlGear.MemoryBanks[202][12].Value}, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public sbyte? ScaleFactorForApparentEnergy
        {
            get
            {
                try
                {
                    // Bank 203 repeats the layout of bank 202 for the apparent readings.
                    var value = this.ControlGear.MemoryBanks[203][4];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt64? ApparentEnergy
        {
            get
            {
                try
                {
                    // Same six-cell counter as the active energy, read from bank 203.
                    return BitConverter.ToUInt64(new byte[8] { this.ControlGear.MemoryBanks[203][10].Value, this.ControlGear.MemoryBanks[203][9].Value, this.ControlGear.MemoryBanks[203][8].Value, this.ControlGear.MemoryBanks[203][7].Value, this.ControlGear.MemoryBanks[203][6].Value, this.ControlGear.MemoryBanks[203][5].Value, 0, 0 }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public sbyte? ScaleFactorForApparentPower
        {
            get
            {
                try
                {
                    var value = this.ControlGear.MemoryBanks[203][11];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt32? ApparentPower
        {
            get
            {
                try
                {
                    return BitConverter.ToUInt32(new byte[4] { this.ControlGear.MemoryBanks[203][15].Value, this.ControlGear.MemoryBanks[203][14].Value, this.ControlGear.MemoryBanks[203][13].Value, this.ControlGear.MemoryBanks[203][12].Value }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public sbyte? ScaleFactorForActiveEnergyLoadside
        {
            get
            {
                try
                {
                    // Bank 204 repeats the layout once more for the load-side readings.
                    var value = this.ControlGear.MemoryBanks[204][4];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt64? ActiveEnergyLoadside
        {
            get
            {
                try
                {
                    return BitConverter.ToUInt64(new byte[8] { this.ControlGear.MemoryBanks[204][10].Value, this.ControlGear.MemoryBanks[204][9].Value, this.ControlGear.MemoryBanks[204][8].Value, this.ControlGear.MemoryBanks[204][7].Value, this.ControlGear.MemoryBanks[204][6].Value, this.ControlGear.MemoryBanks[204][5].Value, 0, 0 }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public sbyte? ScaleFactorForActivePowerLoadside
        {
            get
            {
                try
                {
                    var value = this.ControlGear.MemoryBanks[204][11];

                    return (value == null) ? (sbyte?)null : (sbyte)value;
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt32? ActivePowerLoadside
        {
            get
            {
                try
                {
                    // Same four-cell power value as in bank 202, read from bank 204.
                    return BitConverter.ToUInt32(new byte[4] { this.ControlGear.MemoryBanks[204][15].Value, this.ControlGear.MemoryBanks[204][14].Value, this.ControlGear.MemoryBanks[204][13].Value, this.ControlGear.MemoryBanks[204][12].Value }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ExtendedVersionMajor { get; set; }
        public byte? ExtendedVersionMinor { get; set; }

        public ControlGearDeviceType51(ControlGear controlGear)
        {
            this.ControlGear = controlGear;
            this.DeviceType = 51;
            this.ExtendedVersionMajor = null;
            this.ExtendedVersionMinor = null;
        }

        public void Reset()
        {
        }

        public void ResetMemoryBank(byte memoryBank)
        {

        }

    }
}
