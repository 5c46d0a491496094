/*
 * Exposes the diagnostics and maintenance values of one control gear by reading them from memory
 * banks 205, 206 and 207 of that gear on every access, so apart from the version numbers the class
 * holds no values of its own. Multi-byte values are stored with the most significant byte in the
 * lowest cell. Each getter lists the cells in reverse order in the array it hands to BitConverter,
 * which gives the stored value on a little-endian host. Any exception while reading, such as a
 * null cell, makes a getter return null. The two resettable light source counters can be written
 * back, and ResetMemoryBank clears the counters through direct writes and those two setters.
 */
using System;

namespace AldeLio.Model
{
    /// <summary>
    /// DALI-2 Control gear component - Device type 52 (diagnostics and maintenance)
    /// </summary>
    internal class ControlGearDeviceType52 : IControlGearDeviceType
    {
        /// <summary>
        /// Initializes a new instance of the ControlGearDeviceType52 class 
        /// </summary>
        public ControlGearDeviceType52(ControlGear controlGear)
        {
            // The bank-backed values are read through this gear; the property has no setter, so
            // every read goes to the banks of the gear given here.
            this.ControlGear = controlGear;
            // 0x34 is 52 in decimal, the device type number this entry reports.
            this.DeviceType = 0x34;
            // The version numbers are plain stored properties, unlike the bank-backed values
            // below, and start as null.
            this.ExtendedVersionMajor = null; //  1..255
            this.ExtendedVersionMinor = null; //  0..99
        }

        #region Properties

        public ControlGear ControlGear { get; }

        public byte DeviceType
        {
            get;
        }

        /// <summary>
        /// Cells 4 to 7 of bank 205 form one 32-bit value, cell 4 most significant; for example
        /// cells 4 to 7 holding 0x00, 0x01, 0x02, 0x03 give the array {0x03, 0x02, 0x01, 0x00},
        /// which BitConverter reads as 0x00010203 = 66051 on a little-endian host.
        /// </summary>
        public uint? ControlGearOperatingTime
        {
            get
            {
                // Casting a null cell to byte throws, and the catch turns that, or any other
                // exception while indexing the banks, into a null result.
                try
                {
                    // Convert.ToUInt32 of a uint returns it unchanged; the value comes entirely
                    // from the byte order of the array.
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[205][7],
                            (byte)this.ControlGear.MemoryBanks[205][6],
                            (byte)this.ControlGear.MemoryBanks[205][5],
                            (byte)this.ControlGear.MemoryBanks[205][4]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only three cells, 8 to 10, make up this count; the fixed 0x00 fills the top byte, so the
        /// result lies between 0 and 16777215.
        /// </summary>
        public uint? ControlGearStartCounter
        {
            get
            {
                try
                {
                    // Example: cells 8, 9 and 10 holding 0x00, 0x01, 0x00 give the array {0x00,
                    // 0x01, 0x00, 0x00} and a count of 256.
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[205][10],
                            (byte)this.ControlGear.MemoryBanks[205][9],
                            (byte)this.ControlGear.MemoryBanks[205][8],
                            0x00
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cells 11 and 12 form a 16-bit value with cell 11 as the high byte; 0x01 and 0x2C give
        /// 0x012C = 300.
        /// </summary>
        public ushort? ControlGearExternalSupplyVoltage
        {
            get
            {
                try
                {
                    return Convert.ToUInt16(
                        BitConverter.ToUInt16(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[205][12],
                            (byte)this.ControlGear.MemoryBanks[205][11]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Single-byte values are returned as stored, with no scaling or conversion.
        /// </summary>
        public byte? ControlGearExternalSupplyVoltageFrequency
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][13];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearPowerFactor
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][14];
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// From this cell to cell 26 each condition byte is followed by its counter, so the
        /// counters sit at the even cells 16 to 26, the cells ResetMemoryBank clears.
        /// </summary>
        public byte? ControlGearOverallFailureCondition
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][15];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearOverallFailureConditionCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][16];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearExternalSupplyUndervoltage
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][17];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearExternalSupplyUndervoltageCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][18];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearExternalSupplyOvervoltage
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][19];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearExternalSupplyOvervoltageCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][20];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearOutputPowerLimitation
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][21];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearOutputPowerLimitationCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][22];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearThermalDerating
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][23];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearThermalDeratingCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][24];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearThermalShutdown
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][25];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearThermalShutdownCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][26];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearTemperature
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][27];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? ControlGearOutputCurrentPercent
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[205][28];
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cells 4 to 6 of bank 206 hold this 24-bit count, cell 4 most significant, in the same
        /// layout the setter below writes.
        /// </summary>
        public uint? LightSourceStartCounterResettable
        {
            get
            {
                try
                {
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][6],
                            (byte)this.ControlGear.MemoryBanks[206][5],
                            (byte)this.ControlGear.MemoryBanks[206][4],
                            0x00
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }

            // A null value leaves the cells unchanged. Only three bytes are written, so bits above
            // the 24th are dropped: 0x01234567 stores 0x23, 0x45 and 0x67 in cells 4, 5 and 6,
            // which read back as 0x234567.
            set
            {
                if (value != null)
                {
                    this.ControlGear.MemoryBanks[206][6] = (byte?)(value & 0x000000ff);
                    this.ControlGear.MemoryBanks[206][5] = (byte?)((value & 0x0000ff00) >> 8);
                    this.ControlGear.MemoryBanks[206][4] = (byte?)((value & 0x00ff0000) >> 16);
                }
            }
        }

        /// <summary>
        /// Cells 7 to 9 are read like the resettable count in cells 4 to 6, but there is no setter,
        /// so ResetMemoryBank leaves this count alone.
        /// </summary>
        public uint? LightSourceStartCounter
        {
            get
            {
                try
                {
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][9],
                            (byte)this.ControlGear.MemoryBanks[206][8],
                            (byte)this.ControlGear.MemoryBanks[206][7],
                            0x00
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cells 10 to 13 of bank 206, cell 10 most significant; the setter writes all four bytes,
        /// so any uint value reads back unchanged.
        /// </summary>
        public uint? LightSourceOnTimeResettable
        {
            get
            {
                try
                {
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][13],
                            (byte)this.ControlGear.MemoryBanks[206][12],
                            (byte)this.ControlGear.MemoryBanks[206][11],
                            (byte)this.ControlGear.MemoryBanks[206][10]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }

            set
            {
                // Each mask and shift picks one byte: 300 (0x0000012C) puts 0x00 in cells 10 and
                // 11, 0x01 in cell 12 and 0x2C in cell 13.
                if (value != null)
                {
                    this.ControlGear.MemoryBanks[206][13] = (byte?)(value & 0x000000ff);
                    this.ControlGear.MemoryBanks[206][12] = (byte?)((value & 0x0000ff00) >> 8);
                    this.ControlGear.MemoryBanks[206][11] = (byte?)((value & 0x00ff0000) >> 16);
                    this.ControlGear.MemoryBanks[206][10] = (byte?)((value & 0xff000000) >> 24);
                }
            }
        }

        /// <summary>
        /// The counterpart in cells 14 to 17 is read the same way; it has no setter, so
        /// ResetMemoryBank does not clear it.
        /// </summary>
        public uint? LightSourceOnTime
        {
            get
            {
                try
                {
                    return Convert.ToUInt32(
                        BitConverter.ToUInt32(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][17],
                            (byte)this.ControlGear.MemoryBanks[206][16],
                            (byte)this.ControlGear.MemoryBanks[206][15],
                            (byte)this.ControlGear.MemoryBanks[206][14]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Cells 18 and 19 form this 16-bit value with cell 18 as the high byte; LightSourceCurrent
        /// reads cells 20 and 21 the same way.
        /// </summary>
        public ushort? LightSourceVoltage
        {
            get
            {
                try
                {
                    return Convert.ToUInt16(
                        BitConverter.ToUInt16(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][19],
                            (byte)this.ControlGear.MemoryBanks[206][18]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        public ushort? LightSourceCurrent
        {
            get
            {
                try
                {
                    return Convert.ToUInt16(
                        BitConverter.ToUInt16(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[206][21],
                            (byte)this.ControlGear.MemoryBanks[206][20]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Bank 206 repeats the condition and counter pairing from this cell on: condition bytes at
        /// the even cells 22 to 30 and counters at the odd cells right after them, with cell 32
        /// holding the temperature.
        /// </summary>
        public byte? LightSourceOverallFailureCondition
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][22];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightSourceOverallFailureConditionCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][23];
                }
                catch
                {
                    return null;
                }
            }

            set
            {
            }
        }

        public byte? LightSourceShortCircuit
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][24];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightSourceShortCircuitCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][25];
                }
                catch
                {
                    return null;
                }
            }

            set
            {
            }
        }

        public byte? LightSourceOpenCircuit
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][26];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightSourceOpenCircuitCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][27];
                }
                catch
                {
                    return null;
                }
            }

            set
            {
            }
        }

        public byte? LightSourceThermalDerating
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][28];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightSourceThermalDeratingCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][29];
                }
                catch
                {
                    return null;
                }
            }

            set
            {
            }
        }

        public byte? LightSourceThermalShutdown
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][30];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? LightSourceThermalShutdownCounter
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][31];
                }
                catch
                {
                    return null;
                }
            }

            set
            {
            }
        }

        public byte? LightSourceTemperature
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[206][32];
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Bank 207 holds rated values: cells 4 and 5 are single bytes, and cells 6 and 7 form
        /// RatedMedianUsefulLightSourceStarts.
        /// </summary>
        public byte? RatedMedianUsefulLifeOfLuminaire
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[207][4];
                }
                catch
                {
                    return null;
                }
            }
        }

        public byte? InternalControlGearReferenceTemperature
        {
            get
            {
                try
                {
                    return (byte)this.ControlGear.MemoryBanks[207][5];
                }
                catch
                {
                    return null;
                }
            }
        }

        public ushort? RatedMedianUsefulLightSourceStarts
        {
            get
            {
                try
                {
                    // Cell 6 is the high byte; for example cells 6 and 7 holding 0x27 and 0x10
                    // give 0x2710 = 10000.
                    return Convert.ToUInt16(
                        BitConverter.ToUInt16(new byte[] {
                            (byte)this.ControlGear.MemoryBanks[207][7],
                            (byte)this.ControlGear.MemoryBanks[207][6]
                        }, 0)
                    );
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Plain stored values that no bank access reads or writes.
        /// </summary>
        public byte? ExtendedVersionMajor { get; set; }

        public byte? ExtendedVersionMinor { get; set; }

        #endregion Properties

        #region Methods

        public void Reset()
        {
        }

        /// <summary>
        /// Clears the failure and event counters in banks 205 and 206 and the two resettable light
        /// source counters; condition bytes, the non-resettable counters, temperatures and all of
        /// bank 207 keep their values.
        /// </summary>
        public void ResetMemoryBank(byte memoryBank)
        {
            // The even cells 16 to 26 of bank 205 are the counters paired with the condition bytes
            // just before them; cell 27, the temperature, is not touched.
            this.ControlGear.MemoryBanks[205][16] = 0x00;
            this.ControlGear.MemoryBanks[205][18] = 0x00;
            this.ControlGear.MemoryBanks[205][20] = 0x00;
            this.ControlGear.MemoryBanks[205][22] = 0x00;
            this.ControlGear.MemoryBanks[205][24] = 0x00;
            this.ControlGear.MemoryBanks[205][26] = 0x00;

            // The odd cells 23 to 31 of bank 206 are the light source counters; the condition
            // bytes at the even cells between them keep their values.
            this.ControlGear.MemoryBanks[206][23] = 0x00;
            this.ControlGear.MemoryBanks[206][25] = 0x00;
            this.ControlGear.MemoryBanks[206][27] = 0x00;
            this.ControlGear.MemoryBanks[206][29] = 0x00;
            this.ControlGear.MemoryBanks[206][31] = 0x00;
            // Going through the setters writes zeros into cells 4 to 6 and 10 to 13 of bank 206 in
            // the same byte layout the getters read.
            this.LightSourceStartCounterResettable = 0;
            this.LightSourceOnTimeResettable = 0;
        }

        #endregion Methods
    }
}
