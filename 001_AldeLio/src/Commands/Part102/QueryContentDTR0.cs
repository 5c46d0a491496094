/*
 * Sends query opcode 0x98 to the chosen gear and keeps the single reply byte in ContentDTR0.
 * Execute encodes the target into AddressByte, runs base.Execute, reads SlaveResponse.ResponseData
 * and then raises the executed event. The property is meaningful only after Execute completes.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryContentDTR0 : DALICommand, IDeviceAddress
    {
        internal QueryContentDTR0(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x98;

            RepeatCommand = false;
            // The only flag that differs from the plain commands; the reply read after
            // base.Execute relies on it.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Only Execute sets this. It stays 0 until then and keeps its old value if Execute throws
        /// before the copy.
        /// </summary>
        internal byte ContentDTR0 { get; private set; }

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
                    // For example, group 5 shifts to 0x0A and becomes 0x8B after the OR.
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
            // The byte is copied without interpretation, so every value from 0 to 255 passes
            // through.
            ContentDTR0 = SlaveResponse.ResponseData;
            // Raised after the copy; the event carries Address and AddressType, not the reply.
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
