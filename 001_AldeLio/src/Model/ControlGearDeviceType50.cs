/*
 * Exposes luminaire data from memory bank 1 of the owning control gear as properties computed on
 * every read, so they follow the bank's current contents. Numbers spanning several cells are
 * rebuilt so the lower offset is the most significant byte on a little-endian host. Text fields
 * are decoded from ASCII cells. Every getter catches any exception raised during its lookup, such
 * as a missing bank or a null cell read through Value, and returns null instead.
 */
using System;
using System.Text;

namespace AldeLio.Model
{
    internal class ControlGearDeviceType50 : IControlGearDeviceType
    {
        public ControlGear ControlGear { get; }
        public byte DeviceType { get; }

        public byte? LuminaireYearOfManufacture
        {
            get
            {
                try
                {
                    // A single cell passes straight through, so an unread (null) cell yields null
                    // without an exception.
                    return this.ControlGear.MemoryBanks[1][19];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LuminaireWeekOfManufacture
        {
            get
            {
                try
                {
                    return this.ControlGear.MemoryBanks[1][20];
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt16? NominalInputPower
        {
            get
            {
                try
                {
                    // Cell 22 goes first in the array, and BitConverter uses host byte order. On a
                    // little-endian host cell 21 becomes the high byte: 0x01 and 0x2C give 0x012C
                    // = 300.
                    return BitConverter.ToUInt16(new byte[2] { this.ControlGear.MemoryBanks[1][22].Value , this.ControlGear.MemoryBanks[1][21].Value  }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt16? PowerAtMinimumDimLevel
        {
            get
            {
                try
                {
                    // Same two-cell layout as above over cells 23 and 24; a null in either cell
                    // makes Value throw and the getter returns null.
                    return BitConverter.ToUInt16(new byte[2] { this.ControlGear.MemoryBanks[1][24].Value, this.ControlGear.MemoryBanks[1][23].Value }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt16? NominalMinimumACMainsVoltage
        {
            get
            {
                try
                {
                    return BitConverter.ToUInt16(new byte[2] { this.ControlGear.MemoryBanks[1][26].Value, this.ControlGear.MemoryBanks[1][25].Value}, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt16? NominalMaximumACMainsVoltage
        {
            get
            {
                try
                {
                    return BitConverter.ToUInt16(new byte[2] { this.ControlGear.MemoryBanks[1][28].Value, this.ControlGear.MemoryBanks[1][27].Value }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt32? NominalLightOutput
        {
            get
            {
                try
                {
                    // Cells 29 to 31 form a 24-bit number padded with a zero top byte, e.g. 0x00,
                    // 0x0F, 0xA0 give 4000.
                    return BitConverter.ToUInt32(new byte[4] { this.ControlGear.MemoryBanks[1][31].Value, this.ControlGear.MemoryBanks[1][30].Value,  this.ControlGear.MemoryBanks[1][29].Value, 0  }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? CRI
        {
            get
            {
                try
                {
                    return this.ControlGear.MemoryBanks[1][32];
                }
                catch
                {
                    return null;
                }
            }
        }

        public UInt16? CCT
        {
            get
            {
                try
                {
                    // Cells 33 and 34 follow the same high-byte-first layout, e.g. 0x0F and 0xA0
                    // give 4000.
                    return BitConverter.ToUInt16(new byte[2] { this.ControlGear.MemoryBanks[1][34].Value, this.ControlGear.MemoryBanks[1][33].Value }, 0);
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightDistributionType
        {
            get
            {
                try
                {
                    return this.ControlGear.MemoryBanks[1][35];
                }
                catch
                {
                    return null;
                }
            }
        }

        public string LuminaireColor
        {
            get
            {
                try
                {
                    // Cells 36 to 59 are read with GetValueOrDefault, so unread cells become 0
                    // instead of throwing. When nothing has been read, the result is an empty
                    // string rather than null.
                    var result = new byte[24];

                    for(int i = 0; i<24; i++)
                    {
                        result[i] = this.ControlGear.MemoryBanks[1][36 + i].GetValueOrDefault();

                        // 0x00 and 0xFF become spaces so Trim drops them at the ends; inside the
                        // text they remain as spaces.
                        if (result[i] == 0xFF || result[i] == 0x00) result[i] = 0x20; 

                    }

                    // ASCII decoding turns any byte above 0x7F into a question mark.
                    return System.Text.Encoding.ASCII.GetString(result).Trim();
                }
                catch
                {
                    return null;
                }
            }
        }

        public string LuminaireIdentification
        {
            get
            {
                try
                {
                    // Same decoding over the 60 cells 60 to 119.
                    var result = new byte[60];

                    for (int i = 0; i < 60; i++)
                    {
                        result[i] = this.ControlGear.MemoryBanks[1][60 + i].GetValueOrDefault();

                        if (result[i] == 0xFF || result[i] == 0x00) result[i] = 0x20;
                    }

                    return System.Text.Encoding.ASCII.GetString(result).Trim();
                }
                catch
                {
                    return null;
                }
            }
        }


        public byte? ExtendedVersionMajor { get; set; }
        public byte? ExtendedVersionMinor { get; set; }

        public ControlGearDeviceType50(ControlGear controlGear)
        {
            this.ControlGear = controlGear;
            this.DeviceType = 50;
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
