/*
 * Sends query opcode 0xA1 to a short address, group or broadcast and stores the one-byte reply in
 * MaxLevel. Execute encodes the target, runs base.Execute, copies SlaveResponse.ResponseData and
 * then raises the executed event. MaxLevel is current only after Execute returns.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryMaxLevel : DALICommand, IDeviceAddress
    {
        internal QueryMaxLevel(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0xA1;

            RepeatCommand = false;
            // True for this query; the value read after base.Execute depends on a reply being
            // handled.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Private setter, so only Execute writes it. It reads 0 before the first call.
        /// </summary>
        internal byte MaxLevel { get; private set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // For example, short address 7 encodes as 0x0F: shifted to 0x0E, then bit 0
                    // set.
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
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            base.Execute();
            // The reply byte is stored raw, 0 to 255; no clamping is applied.
            MaxLevel = SlaveResponse.ResponseData;
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
