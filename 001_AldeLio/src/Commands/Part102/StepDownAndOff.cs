/*
 * Sends opcode 0x07 as one unrepeated 16-bit frame to the selected gear, expecting no reply.
 * Execute encodes the target into AddressByte, runs base.Execute and then raises the executed
 * event with Address and AddressType unchanged.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class StepDownAndOff : DALICommand, IDeviceAddress
    {
        internal StepDownAndOff(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Fixed here; Execute does not touch OpcodeByte.
            OpcodeByte = 0x07;

            RepeatCommand = false;
            // False, so nothing from SlaveResponse is read after sending.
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
                    AddressByte |= 0x01;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9F;
                    // For example, group 1 shifts to 0x02 and becomes 0x83. Bit 0 is set, unlike
                    // the level frame in direct arc power control.
                    AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    // Thrown before base.Execute, so the bus and event listeners see nothing.
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
