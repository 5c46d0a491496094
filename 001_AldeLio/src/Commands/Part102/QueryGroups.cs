/*
 * Reads a 16-bit Groups value with two queries that share one address. Execute sets AddressByte
 * once, sends opcode 0xC0 and keeps the reply as the low byte, then sends 0xC1 and keeps that
 * reply as the high byte. It combines the two and raises a single executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryGroups : DALICommand, IDeviceAddress
    {
        internal QueryGroups(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // No opcode is set here because Execute assigns both opcodes itself before each send.
            DataFrameType = DALIDataFrameType.DALI16Bit;

            RepeatCommand = false;
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Set only after both replies arrive; if either send throws, the old value remains.
        /// </summary>
        internal UInt16 Groups { get; private set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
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

            // Both frames reuse the AddressByte built above, so both go to the same target.
            OpcodeByte = 0xC0;
            base.Execute();
            // Saved to a local because SlaveResponse is read again after the second base.Execute.
            byte GroupsLSByte = SlaveResponse.ResponseData;

            // Changing OpcodeByte before the second send is what makes it a different query.
            // OpcodeByte stays at 0xC1 after Execute.
            OpcodeByte = 0xC1;
            base.Execute();
            byte GroupsMSByte = SlaveResponse.ResponseData;

            // For example, a low byte of 0x05 and a high byte of 0x80 give Groups 0x8005.
            Groups = (UInt16)(GroupsLSByte | (GroupsMSByte << 8));
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
