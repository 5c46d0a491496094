/*
 * Sends the fixed opcode 0x02 to a short address, a group or all gear, as one 16-bit frame with no
 * reply awaited. Execute maps Address and AddressType to AddressByte, hands off to base.Execute,
 * then raises the executed event with the caller's values rather than the encoded byte.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class Down : DALICommand, IDeviceAddress
    {
        internal Down(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Set once here and never changed by Execute, so every send of this object uses 0x02.
            OpcodeByte = 0x02;

            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // Setting bit 0 marks the frame as a command. Short address 5 becomes 0x0A,
                    // then 0x0B. An address above 63 loses its top bit in the shift, so 64 ends as
                    // 0x01.
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    // 0x9F keeps group bits 1 to 4, and 0x81 adds the group flag and the selector
                    // bit. For example, group 3 gives 0x87.
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    // An AddressType outside the four cases throws before anything is sent, so no
                    // event is raised either.
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
