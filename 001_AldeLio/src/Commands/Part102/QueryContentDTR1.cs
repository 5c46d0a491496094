/*
 * Sends query opcode 0x9C to a short address, group or broadcast and stores the one-byte answer in
 * ContentDTR1. Execute sets AddressByte, runs base.Execute, copies SlaveResponse.ResponseData and
 * then raises the executed event, so read ContentDTR1 only after Execute returns.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryContentDTR1 : DALICommand, IDeviceAddress
    {
        internal QueryContentDTR1(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0x9C;

            RepeatCommand = false;
            // Set true, as in every query here, so that base.Execute deals with a reply. The
            // opcode above differs from the other DTR queries.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Private setter, so only Execute writes it. The value stays 0 until the first successful
        /// run.
        /// </summary>
        internal byte ContentDTR1 { get; private set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // For example, short address 63 shifts to 0x7E and becomes 0x7F, the highest
                    // short encoding.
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
                    // With an unaddressed broadcast, Address is ignored in the frame but still
                    // reported in the event.
                    AddressByte = (byte)0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // Stored raw, 0 to 255, straight from the reply.
            ContentDTR1 = SlaveResponse.ResponseData;
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
