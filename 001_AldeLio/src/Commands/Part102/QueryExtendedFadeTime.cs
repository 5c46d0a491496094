/*
 * Sends query opcode 0xA8 and splits the single reply byte into an extended fade multiplier and
 * base. Execute encodes the target, runs base.Execute, decodes SlaveResponse.ResponseData into the
 * two properties and then raises the executed event. Any reply above 79 resets both fields to 0
 * instead of being split.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class QueryExtendedFadeTime : DALICommand, IDeviceAddress
    {
        internal QueryExtendedFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            DataFrameType = DALIDataFrameType.DALI16Bit;
            OpcodeByte = 0xA8;

            RepeatCommand = false;
            // The reply read after base.Execute is the only input to the two properties below.
            WaitingForResponse = true;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Both fields are set together in Execute and are 0 before the first call.
        /// </summary>
        internal DALIExtendedFadeTimeMultiplier ExtendedFadeTimeMultiplier { get; private set; }
        internal DALIExtendedFadeTimeBase ExtendedFadeTimeBase { get; private set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    // For example, short address 4 becomes 0x09: shifted to 0x08, then bit 0 set.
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
            // Replies above 79 (0x4F) force the multiplier to 0. Otherwise bits 4 to 6 give it.
            // For example, 0x23 yields multiplier 2, while 0x50 yields 0.
            ExtendedFadeTimeMultiplier = (DALIExtendedFadeTimeMultiplier)((SlaveResponse.ResponseData > 79) ? 0 : (SlaveResponse.ResponseData >> 4) & 7);
            // The same limit applies, so the base is the low nibble, 0 to 15, only for replies up
            // to 79. For example, 0x23 gives base 3 and 0x5A gives 0.
            ExtendedFadeTimeBase = (DALIExtendedFadeTimeBase)((SlaveResponse.ResponseData > 79) ? 0 : SlaveResponse.ResponseData & 0xF);
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
