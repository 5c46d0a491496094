/*
 * Queries a short address, group or broadcast with opcode 0xA0 and keeps the one-byte reply.
 * Execute builds AddressByte, runs base.Execute, copies SlaveResponse.ResponseData into
 * ActualLevel and then raises the executed event. ActualLevel reflects the bus only after Execute
 * returns.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryActualLevel : DALICommand, IDeviceAddress
    {
        internal QueryActualLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0xA0;

            RepeatCommand = false;
            // True here, where the non-query commands set false. Execute reads SlaveResponse
            // straight after base.Execute.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Holds 0 until the first Execute. If a later Execute throws before the copy, the previous
        /// value remains.
        /// </summary>
        internal byte ActualLevel { get; private set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // For example, short address 1 encodes as 0x03: shifted to 0x02, then bit 0
                    // set.
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // The reply byte is stored as is, 0 to 255, with no range check or conversion.
            ActualLevel = SlaveResponse.ResponseData;
            // The event fires only after ActualLevel is updated, so handlers can read the new
            // value.
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
