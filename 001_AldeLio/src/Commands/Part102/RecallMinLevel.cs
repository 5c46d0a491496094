/*
 * Sends opcode 0x06 as a single 16-bit frame to the chosen target, without repeat or reply.
 * Execute builds AddressByte from Address and AddressType, calls base.Execute and then raises the
 * executed event carrying the unencoded address.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class RecallMinLevel : DALICommand, IDeviceAddress
    {
        internal RecallMinLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            // Never altered in Execute, so repeated calls always send 0x06.
            OpcodeByte = 0x06;
            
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
                    // For example, short address 30 shifts to 0x3C and becomes 0x3D.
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
                    // The unaddressed broadcast uses 0xFD, which differs from full broadcast 0xFF
                    // only in bit 1.
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // The event is raised after base.Execute returns without throwing.
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
