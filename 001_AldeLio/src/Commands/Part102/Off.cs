/*
 * Sends opcode 0x00 to the selected gear as a single unrepeated 16-bit frame, expecting no reply.
 * Execute encodes Address and AddressType into AddressByte, calls base.Execute and then raises the
 * executed event with the unencoded address.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class Off : DALICommand, IDeviceAddress
    {
        internal Off(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x00;

            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            // Short addressing is the default, so only Address needs setting to target one device.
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
                    // The shift discards bit 7 of Address, and this mask clears the top bit of the
                    // result. For example, 10 gives 0x14, then 0x15 after the OR.
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    // Only the low four bits of a group number survive this mask. For example,
                    // group 20 shifts to 0x28, masks to 0x08 and ends as 0x89, the same byte as
                    // group 4.
                    AddressByte &= 0x9F;
                    AddressByte |= 0x81;
                    break;
                // The broadcast encodings are fixed bytes; Address is ignored here but still
                // passed to the event.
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
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
