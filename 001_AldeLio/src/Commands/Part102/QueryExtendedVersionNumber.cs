/*
 * Sends query opcode 0xFF and splits the reply byte into Major and Minor parts. Execute encodes
 * the target, runs base.Execute, takes the upper six bits as Major and the lower two as Minor,
 * then applies a special case when Major is zero. After that it raises the executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryExtendedVersionNumber : DALICommand, IDeviceAddress
    {
        internal QueryExtendedVersionNumber(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0xFF;

            RepeatCommand = false;
            // The reply is needed, since both version fields are derived from
            // SlaveResponse.ResponseData.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Major ranges from 0 to 63 and Minor from 0 to 3 before the zero case below.
        /// </summary>
        internal byte Major { get; private set; }
        internal byte Minor { get; private set; }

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
                    // For example, group 2 shifts to 0x04 and becomes 0x85.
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
            // For example, a reply of 0x09 (binary 00001001) gives Major 2 and Minor 1. A reply of
            // 0xFF gives Major 63 and Minor 3.
            Major = (byte)(SlaveResponse.ResponseData >> 2);
            Minor = (byte)(SlaveResponse.ResponseData & 0x03);
            // When the upper six bits are zero, the low two bits move into Major and Minor becomes
            // 0. For example, a reply of 0x01 reads as Major 1, Minor 0, not Major 0, Minor 1.
            if (Major == 0x00)
            {
                Major = Minor;
                Minor = 0x00;
            }
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
