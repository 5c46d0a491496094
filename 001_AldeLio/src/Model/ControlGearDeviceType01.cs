/*
 * Keeps each control gear's DALI device-type-1 values in memory and updates them from commands
 * that have finished executing. Each static handler takes the finished command as sender along
 * with its CommandExecutedEventArgs, rejects nulls, and checks that the sender is its exact
 * command type. It then picks target gears from the shared Line.Instance.ControlGears list by the
 * event's address type: a short address, a group bit, every gear, or the gears whose address is
 * 255. For each target it finds the gear's device-type entry whose DeviceType is 1, casts it to
 * this class, writes the command's value and clears the gear's WriteEnableState. The set handlers
 * and the test-timing query also load DTR0 on every gear of the line first, whatever the address,
 * so a field stays null only until some handler has written it.
 */
using System;
using System.Collections.Generic;
using AldeLio.Commands.Part202;

namespace AldeLio.Model
{
    /// <summary>
    /// Holds one gear's device-type-1 values as nullable fields. Each instance sits in a gear's
    /// DeviceTypes list and is located by its DeviceType of 1, and the static handlers below write
    /// into the instance they find that way.
    /// </summary>
    internal class ControlGearDeviceType01 : IControlGearDeviceType
    {
       /// <summary>
       /// Binds the instance to its owning gear and starts every stored value as null. A field
       /// therefore stays null until a query or set handler below has written a value for this
       /// gear.
       /// </summary>
       public ControlGearDeviceType01(ControlGear controlGear)
        {
            this.ControlGear = controlGear;
            // The handlers locate this object with DeviceTypes.Find(a => a.DeviceType == 1) and
            // cast the result to this class. This value must stay 1, and any other entry with
            // DeviceType 1 must not come first in the list: Find returns the first match, and a
            // different class would make the cast throw InvalidCastException.
            this.DeviceType = 1;
            this.EmergencyLevel = null;
            this.EmergencyMinLevel = null;
            this.EmergencyMaxLevel = null;
            this.ProlongTime = null;
            this.TestDelayTime = null;
            this.FunctionTestDelayTime = null;
            this.DurationTestDelayTime = null;
            this.FunctionTestInterval = null;
            this.DurationTestInterval = null;
            this.TestExecutionTimeout = null;
            this.RatedDuration = null;
            this.Features = null;
            this.ExtendedVersionMajor = null;
            this.ExtendedVersionMinor = null;
        }

        /// <summary>
        /// Back reference to the owning gear, set once in the constructor; the private setters keep
        /// ControlGear and DeviceType fixed afterwards.
        /// </summary>
        public ControlGear ControlGear { get; private set; }
        public byte DeviceType { get; private set; }

        /// <summary>
        /// The three level bytes are filled from QueryEmergencyLevel, QueryEmergencyMinLevel and
        /// QueryEmergencyMaxLevel results, and EmergencyLevel also from SetEmergencyLevel. Null
        /// means no handler has written the value yet.
        /// </summary>
        public byte? EmergencyLevel { get; set; }
        public byte? EmergencyMinLevel { get; set; }
        public byte? EmergencyMaxLevel { get; set; }
        public byte? ProlongTime { get; set; }
        /// <summary>
        /// The delay times are 16-bit. TestDelayTime is stored whole by OnSetTestDelayTime.
        /// FunctionTestDelayTime and DurationTestDelayTime are either assembled one byte at a time
        /// by OnQueryTestTiming or copied from TestDelayTime when a nonzero interval is set.
        /// </summary>
        public ushort? TestDelayTime { get; set; }
        public ushort? FunctionTestDelayTime { get; set; }
        public ushort? DurationTestDelayTime { get; set; }
        /// <summary>
        /// The intervals, timeout, rated duration and features are one byte each, and their query
        /// or set handlers replace them whole.
        /// </summary>
        public byte? FunctionTestInterval { get; set; }
        public byte? DurationTestInterval { get; set; }
        public byte? TestExecutionTimeout { get; set; }
        public byte? RatedDuration { get; set; }
        public byte? Features { get; set; }

        /// <summary>
        /// No handler in this class writes these two bytes; apart from the public setters, they
        /// keep the null given by the constructor.
        /// </summary>
        public byte? ExtendedVersionMajor { get; set; }
        public byte? ExtendedVersionMinor { get; set; }


        public void Reset()
        {

        }

        public void ResetMemoryBank(byte memoryBank)
        {

        }


        /// <summary>
        /// Handles a finished emergency-level query by copying its answer into EmergencyLevel of
        /// every gear the event addresses. The four address branches are exclusive, and an address
        /// type outside them leaves all gears untouched. Each matched gear must carry a device-type
        /// entry of this class with DeviceType 1. If that entry is missing, Find gives null and the
        /// property write throws NullReferenceException, which stops the loop with earlier gears
        /// already updated.
        /// </summary>
        public static void OnQueryEmergencyLevel(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            // The type check guards the as-casts that follow. A wrong sender would otherwise make
            // the as-cast yield null, and the property read would throw NullReferenceException
            // instead of this ArgumentException.
            if (!(sender is QueryEmergencyLevel))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryEmergencyLevel", "sender");
            
            // The byte is read once before the loops, so every matched gear receives the same
            // value.
            byte msgEmergencyLevel = (sender as QueryEmergencyLevel).EmergencyLevel;

            // For a short address, FindAll selects each gear whose Address equals e.Address. Gears
            // that share an address all receive the value, and no match means no change.
            if (e.AddressType == DALIAddressType.Short)
            {
                    // FindAll builds a new list, so ForEach walks that list of matches rather than
                    // the line's own list.
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                        // Every handler in this class clears WriteEnableState on each gear it
                        // updates and leaves it as it is on gears it does not match.
                        cg.WriteEnableState = false;
                    });
                
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                    // Group addressing uses e.Address as an index into each gear's Groups and
                    // selects the gears whose entry is true; for example, group 3 reads Groups[3].
                    // e.Address must therefore be a valid index into Groups for every gear on the
                    // line.
                    Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                     {
                         ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                         cg.WriteEnableState = false;
                     });
                

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                    // Broadcast takes every gear on the line with no filter, so each one must have
                    // a type-1 entry.
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                        cg.WriteEnableState = false;
                    });
                
            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                // Broadcast to unaddressed gears selects those whose Address is 255, the value
                // this code treats as a gear without a short address.
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                    cg.WriteEnableState = false;
                });


            }
        }
        /// <summary>
        /// Follows the same flow as OnQueryEmergencyLevel but writes the answer byte into
        /// EmergencyMinLevel of each addressed gear. Like the other emergency-level queries, and
        /// unlike OnQueryTestTiming, it leaves DTR0 as it is.
        /// </summary>
        public static void OnQueryEmergencyMinLevel(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is QueryEmergencyMinLevel))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryEmergencyMinLevel", "sender");

            byte msgEmergencyMinLevel = (sender as QueryEmergencyMinLevel).EmergencyMinLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMinLevel = msgEmergencyMinLevel;
                    cg.WriteEnableState = false;
                });

               
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMinLevel = msgEmergencyMinLevel;
                    cg.WriteEnableState = false;
                });
               
            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMinLevel = msgEmergencyMinLevel;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMinLevel = msgEmergencyMinLevel;
                    cg.WriteEnableState = false;
                });


            }
        }

        /// <summary>
        /// Follows the same flow for EmergencyMaxLevel. It checks that the sender is
        /// QueryEmergencyMaxLevel, stores its byte in every addressed gear, and clears
        /// WriteEnableState on each of them.
        /// </summary>
        public static void OnQueryEmergencyMaxLevel(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is QueryEmergencyMaxLevel))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryEmergencyMaxLevel", "sender");

            byte msgEmergencyMaxLevel = (sender as QueryEmergencyMaxLevel).EmergencyMaxLevel;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMaxLevel = msgEmergencyMaxLevel;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMaxLevel = msgEmergencyMaxLevel;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMaxLevel = msgEmergencyMaxLevel;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyMaxLevel = msgEmergencyMaxLevel;
                    cg.WriteEnableState = false;
                });


            }
        }

        /// <summary>
        /// Handles a finished test-timing query. The command carries both a selector (TestTiming)
        /// and the answered byte (Value), and the selector decides which stored field receives the
        /// byte. The two 16-bit delay times arrive as separate MSB and LSB queries and are merged
        /// into the existing value, so reading both halves in either order yields the full number.
        /// A selector outside the listed cases throws ArgumentException after DTR0 has already been
        /// written.
        /// </summary>
        public static void OnQueryTestTiming(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is QueryTestTiming))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryTestTiming", "sender");

            // Value is the answered byte, and TestTiming is the selector naming which timing the
            // gear reported.
            byte msgValue = (sender as QueryTestTiming).Value;
            DALITestTiming msgTestTiming = (sender as QueryTestTiming).TestTiming;

            // Before the switch, the selector itself is written to DTR0 of every gear on the line,
            // not just the addressed ones. The (byte) cast stores the enum's numeric value.
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = (byte)msgTestTiming;
            });

            // Every case below repeats the same four address branches and differs only in the
            // field written and, for the delay times, the byte merge.
            switch (msgTestTiming)
            {
                case DALITestTiming.FunctionTestDelayTimeMSB:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                // The MSB merge keeps the low byte of the stored value and puts
                                // the answer in the high byte. Example: stored 0x1234 with answer
                                // 0xAB gives (0x1234 & 0x00ff) | (0xAB << 8) = 0x34 | 0xAB00 =
                                // 0xAB34. A null stored value counts as 0, so 0xAB alone gives
                                // 0xAB00. The shift promotes the byte to int, and the result never
                                // exceeds 0xFFFF, so the ushort cast loses nothing.
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                case DALITestTiming.FunctionTestDelayTimeLSB:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                // The LSB merge keeps the high byte and replaces the low one.
                                // Example: stored 0x1234 with answer 0xAB gives (0x1234 & 0xff00)
                                // | 0xAB = 0x1200 | 0xAB = 0x12AB. Starting from null it gives
                                // 0x00AB, and a following MSB answer of 0x01 would then make
                                // 0x01AB.
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.FunctionTestDelayTime = (ushort)((dt01.FunctionTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                case DALITestTiming.DurationTestDelayTimeMSB:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                // This is the same MSB merge applied to DurationTestDelayTime. For
                                // example, stored 0x0010 with answer 0x02 becomes 0x10 | 0x0200 =
                                // 0x0210.
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0x00ff) | (msgValue << 8));
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                case DALITestTiming.DurationTestDelayTimeLSB:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                // This is the LSB merge for DurationTestDelayTime. For example,
                                // stored 0x0210 with answer 0x05 becomes 0x0200 | 0x05 = 0x0205,
                                // keeping the high byte from the earlier MSB answer.
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.DurationTestDelayTime = (ushort)((dt01.DurationTestDelayTime.GetValueOrDefault() & 0xff00) | msgValue);
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                // The remaining timings are single bytes and need no merge: the answer replaces
                // the stored value whole.
                case DALITestTiming.FunctionTestInterval:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                // A null stored interval is simply overwritten here, because no
                                // earlier value is read.
                                dt01.FunctionTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.FunctionTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.FunctionTestInterval = msgValue;
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                case DALITestTiming.DurationTestInterval:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.DurationTestInterval = msgValue;
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.DurationTestInterval = msgValue;
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                case DALITestTiming.TestExecutionTimeout:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.TestExecutionTimeout = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.TestExecutionTimeout = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.TestExecutionTimeout = msgValue;
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.TestExecutionTimeout = msgValue;
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                // A ProlongTime answer from this test-timing query lands in the same field that
                // OnSetProlongTime writes, so whichever handler runs last decides the stored
                // value.
                case DALITestTiming.ProlongTime:
                {
                    if (e.AddressType == DALIAddressType.Short)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.ProlongTime = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Group)
                    {
                            Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.ProlongTime = msgValue;
                                cg.WriteEnableState = false;
                            });

                    }
                    else if (e.AddressType == DALIAddressType.Broadcast)
                    {
                            Line.Instance.ControlGears.ForEach(cg =>
                            {
                                ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                                dt01.ProlongTime = msgValue;
                                cg.WriteEnableState = false;
                            });


                    }
                    else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
                    {
                        Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                        {
                            ControlGearDeviceType01 dt01 = (ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1);
                            dt01.ProlongTime = msgValue;
                            cg.WriteEnableState = false;
                        });


                    }
                    break;
                }
                // Any other selector value throws. The DTR0 write made above for every gear is not
                // undone.
                default:
                    throw new ArgumentException("Parameter has not the right value.", "testTiming");


            }

        }

        /// <summary>
        /// Stores the rated-duration answer byte in RatedDuration of each addressed gear. It uses
        /// the same sender checks and the same four address branches as the other query handlers
        /// and does not touch DTR0.
        /// </summary>
        public static void OnQueryRatedDuration(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is QueryRatedDuration))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryRatedDuration", "sender");

            byte msgRatedDuration = (sender as QueryRatedDuration).RatedDuration;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).RatedDuration = msgRatedDuration;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).RatedDuration = msgRatedDuration;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).RatedDuration = msgRatedDuration;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).RatedDuration = msgRatedDuration;
                    cg.WriteEnableState = false;
                });


            }
        }

        /// <summary>
        /// Stores the features answer byte whole in Features. No bits are split or masked here, so
        /// reading individual feature bits is left to whoever reads the property.
        /// </summary>
        public static void OnQueryFeatures(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is QueryFeatures))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.QueryFeatures", "sender");

            // This is the only value taken from the command; the event args supply only the
            // address and its type.
            byte msgFeatures = (sender as QueryFeatures).Features;

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).Features = msgFeatures;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).Features = msgFeatures;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).Features = msgFeatures;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).Features = msgFeatures;
                    cg.WriteEnableState = false;
                });


            }
        }

        /// <summary>
        /// Handles a finished set-emergency-level command. The value is first staged in DTR0 of
        /// every gear on the line and then recorded as EmergencyLevel only in the addressed gears.
        /// Because the DTR0 loop runs before the address test, an address type matching none of the
        /// branches still changes DTR0 on every gear.
        /// </summary>
        public static void OnSetEmergencyLevel(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetEmergencyLevel))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetEmergencyLevel", "sender");

            byte msgEmergencyLevel = (sender as SetEmergencyLevel).EmergencyLevel;

            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = msgEmergencyLevel;
            });

            // After staging, the same four address branches as in the query handlers decide which
            // gears record the value and have their WriteEnableState cleared.
            if (e.AddressType == DALIAddressType.Short)
            {
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                        cg.WriteEnableState = false;
                    });

            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                    Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                        cg.WriteEnableState = false;
                    });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                        cg.WriteEnableState = false;
                    });

            }

            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).EmergencyLevel = msgEmergencyLevel;
                    cg.WriteEnableState = false;
                });

            }
        }

        /// <summary>
        /// Uses the same stage-then-record flow as OnSetEmergencyLevel for ProlongTime: the byte
        /// goes to every gear's DTR0 and then into ProlongTime of the addressed gears.
        /// </summary>
        public static void OnSetProlongTime(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetProlongTime))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetProlongTime", "sender");

            byte msgProlongTime = (sender as SetProlongTime).ProlongTime;

            // This loop reaches all gears on the line, including those the address branches below
            // skip.
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = msgProlongTime;
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).ProlongTime = msgProlongTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).ProlongTime = msgProlongTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).ProlongTime = msgProlongTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).ProlongTime = msgProlongTime;
                    cg.WriteEnableState = false;
                });

            }
        }

        /// <summary>
        /// Handles the 16-bit test delay time. Only its high byte goes to DTR0, while the addressed
        /// gears store the whole value in TestDelayTime. The interval setters below later copy that
        /// stored value into the function or duration delay.
        /// </summary>
        public static void OnSetTestDelayTime(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetTestDelayTime))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetTestDelayTime", "sender");

            // The full 16-bit value is kept for the addressed gears, while the loop below gives
            // DTR0 only its high byte.
            ushort msgTestDelayTime = (sender as SetTestDelayTime).TestDelayTime;

            Line.Instance.ControlGears.ForEach(cg =>
            {
                // This takes the high byte: 0x1234 >> 8 = 0x12, and masking with 0xff keeps 0x12.
                // The low byte 0x34 is not staged anywhere in this handler.
                cg.DTR0 = (byte)((msgTestDelayTime >> 8) & 0xff);
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime = msgTestDelayTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime = msgTestDelayTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime = msgTestDelayTime;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime = msgTestDelayTime;
                    cg.WriteEnableState = false;
                });

            }
        }

        /// <summary>
        /// Handles the function-test interval. Besides storing the interval, a nonzero interval
        /// copies the gear's current TestDelayTime into FunctionTestDelayTime. The copied delay is
        /// whatever TestDelayTime held before this command, so OnSetTestDelayTime must run first
        /// for its value to be used.
        /// </summary>
        public static void OnSetFunctionTestInterval(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetFunctionTestInterval))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetFunctionTestInterval", "sender");

            byte msgFunctionTestInterval = (sender as SetFunctionTestInterval).FunctionTestInterval;

            // DTR0 receives the interval on every gear of the line before the address branches
            // decide which gears store it.
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = msgFunctionTestInterval;
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                    Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestInterval = msgFunctionTestInterval;
                        // An interval of 0 leaves FunctionTestDelayTime as it was, while any value
                        // from 1 to 255 overwrites it with TestDelayTime. If TestDelayTime is
                        // still null, the result is null too. Example: TestDelayTime 0x0102 and
                        // interval 7 give FunctionTestInterval 7 and FunctionTestDelayTime 0x0102.
                        // All three Find calls return the same first type-1 entry.
                        if (msgFunctionTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                        cg.WriteEnableState = false;
                    });

            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                    Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestInterval = msgFunctionTestInterval;
                        if (msgFunctionTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                        cg.WriteEnableState = false;
                    });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                    Line.Instance.ControlGears.ForEach(cg =>
                    {
                        ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestInterval = msgFunctionTestInterval;
                        if (msgFunctionTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                        cg.WriteEnableState = false;
                    });

            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestInterval = msgFunctionTestInterval;
                    if (msgFunctionTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).FunctionTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                    cg.WriteEnableState = false;
                });

            }
        }

        /// <summary>
        /// Mirrors OnSetFunctionTestInterval for duration tests. It stages the byte in every gear's
        /// DTR0 and stores DurationTestInterval in the addressed gears. For a nonzero interval it
        /// also copies TestDelayTime into DurationTestDelayTime.
        /// </summary>
        public static void OnSetDurationTestInterval(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetDurationTestInterval))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetDurationTestInterval", "sender");

            byte msgDurationTestInterval = (sender as SetDurationTestInterval).DurationTestInterval;

            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = msgDurationTestInterval;
            });

            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestInterval = msgDurationTestInterval;
                    // An interval of 0 keeps DurationTestDelayTime. For example, TestDelayTime
                    // 0x0030 with interval 52 yields DurationTestDelayTime 0x0030, while interval
                    // 0 leaves an earlier merged value such as 0x0205 in place.
                    if (msgDurationTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                    cg.WriteEnableState = false;
                });
            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestInterval = msgDurationTestInterval;
                    if (msgDurationTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestInterval = msgDurationTestInterval;
                    if (msgDurationTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestInterval = msgDurationTestInterval;
                    if (msgDurationTestInterval > 0) ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).DurationTestDelayTime = ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestDelayTime;
                    cg.WriteEnableState = false;
                });


            }
        }

        /// <summary>
        /// Stages the timeout byte in DTR0 of every gear, then writes it into TestExecutionTimeout
        /// of the addressed gears and clears their WriteEnableState.
        /// </summary>
        public static void OnSetTestExecutionTimeout(object sender, CommandExecutedEventArgs e)
        {
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");

            if (!(sender is SetTestExecutionTimeout))
                throw new ArgumentException("Parameter is not a object of the class Commands.Part202.SetTestExecutionTimeout", "sender");

            byte msgTestExecutionTimeout = (sender as SetTestExecutionTimeout).TestExecutionTimeout;

            // As in the other set handlers, this loop reaches all gears, so an unmatched gear
            // still ends up holding the timeout byte in DTR0.
            Line.Instance.ControlGears.ForEach(cg =>
            {
                cg.DTR0 = msgTestExecutionTimeout;
            });

            // The same four exclusive address branches follow; an address type outside them
            // changes only DTR0.
            if (e.AddressType == DALIAddressType.Short)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == e.Address).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestExecutionTimeout = msgTestExecutionTimeout;
                    cg.WriteEnableState = false;
                });


            }
            else if (e.AddressType == DALIAddressType.Group)
            {
                Line.Instance.ControlGears.FindAll(a => a.Groups[(int)e.Address] == true).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestExecutionTimeout = msgTestExecutionTimeout;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.Broadcast)
            {
                Line.Instance.ControlGears.ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestExecutionTimeout = msgTestExecutionTimeout;
                    cg.WriteEnableState = false;
                });

            }
            else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
            {
                Line.Instance.ControlGears.FindAll(a => a.Address == 255).ForEach(cg =>
                {
                    ((ControlGearDeviceType01)cg.DeviceTypes.Find(a => a.DeviceType == 1)).TestExecutionTimeout = msgTestExecutionTimeout;
                    cg.WriteEnableState = false;
                });

            }
        }
    }
}
