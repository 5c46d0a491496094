/*
 * Sends query opcode 0xA5 and splits the reply byte into two four-bit fields, FadeTime from the
 * high nibble and FadeRate from the low nibble. Execute encodes the target into AddressByte, runs
 * base.Execute, decodes SlaveResponse.ResponseData and then raises the executed event.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryFadeTimeFadeRate : DALICommand, IDeviceAddress
    {
        internal QueryFadeTimeFadeRate(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0xA5;

            RepeatCommand = false;
            // Both fade properties come from the reply, so this must stay true.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Both are 0 until Execute has run. Their order here differs from the order Execute
        /// assigns them.
        /// </summary>
        internal DALIFadeRate FadeRate { get; private set; }
        internal DALIFadeTime FadeTime { get; private set; }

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
                    // For example, group 15 shifts to 0x1E and becomes 0x9F, the highest group
                    // byte.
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
            // The high nibble becomes FadeTime. For example, a reply of 0x47 gives FadeTime 4.
            // Every byte splits without a range check, unlike the extended fade query.
            FadeTime = (DALIFadeTime)((SlaveResponse.ResponseData >> 4) & 0xF);
            // The low nibble becomes FadeRate, so the same reply of 0x47 gives FadeRate 7.
            FadeRate = (DALIFadeRate)(SlaveResponse.ResponseData & 0xF);
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
