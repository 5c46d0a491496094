/*
 * Sends opcode 0x03 to a short address, group or broadcast as a single 16-bit frame, with no reply
 * awaited. Execute encodes Address and AddressType into AddressByte, calls base.Execute and then
 * raises the executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class StepUp : DALICommand, IDeviceAddress
    {
        internal StepUp(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Constant for the object's life; Execute only recomputes AddressByte.
            OpcodeByte = 0x03;

            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            // Defaults to short address 0 until the caller changes it.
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
                    // For example, short address 40 shifts to 0x50 and becomes 0x51.
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    // Full broadcast ignores Address; the event still reports whatever Address
                    // holds.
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
