/*
 * Sends opcode 0x08 as one unrepeated 16-bit frame to a short address, a group or all gear,
 * without waiting for a reply. Execute encodes the target into AddressByte, calls base.Execute,
 * then raises the executed event with Address and AddressType as given.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class OnAndStepUp : DALICommand, IDeviceAddress
    {
        internal OnAndStepUp(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Fixed for the object's life; Execute changes only AddressByte.
            OpcodeByte = 0x08;

            RepeatCommand = false;
            WaitingForResponse = false;
            // With Short type, an unset Address of 0 sends to device 0 rather than failing.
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
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    // For example, group 0 gives 0x81 and group 15 gives 0x9F, the full range this
                    // encoding can express.
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    // This is reached only for enum values outside the four handled cases. The
                    // exception comes before base.Execute, so nothing goes on the bus.
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
