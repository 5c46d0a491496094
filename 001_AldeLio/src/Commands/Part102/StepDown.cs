/*
 * Sends opcode 0x04 to a short address, a group or all gear as one 16-bit frame, with no reply
 * awaited. Execute converts Address and AddressType into AddressByte, calls base.Execute, then
 * raises the executed event with the caller's address values.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class StepDown : DALICommand, IDeviceAddress
    {
        internal StepDown(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Set once; only AddressByte changes from call to call.
            OpcodeByte = 0x04;

            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            // Short addressing is the default, so targeting a group needs AddressType changed as
            // well as Address.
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
                    // For example, short address 20 shifts to 0x28 and becomes 0x29.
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
                    // Unhandled enum values end here, before any frame is sent.
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
