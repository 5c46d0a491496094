/*
 * Sends a 16-bit DALI frame whose second byte is a raw arc power level rather than a fixed command
 * opcode. Execute builds AddressByte from Address and AddressType, copies ArcPowerLevel into
 * OpcodeByte, lets base.Execute send the frame, then raises the executed event. Set all three
 * properties before calling Execute.
 */
using System;

using BKDCCOMLib;

using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Commands.Part102
{
    internal class DirectArcPowerControl : DALICommand, IDeviceAddress
    {
        internal DirectArcPowerControl(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Defaults target short address 0 with one unrepeated frame and no reply, so calling
            // Execute without setup addresses device 0.
            DataFrameType = DALIDataFrameType.DALI16Bit;
            RepeatCommand = false;
            WaitingForResponse = false;
            Address = 0;
            AddressType = DALIAddressType.Short;
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// All 256 byte values are passed through to OpcodeByte unchanged; nothing here limits the
        /// range.
        /// </summary>
        internal byte ArcPowerLevel { get; set; }

        public override void Execute()
        {
            switch (AddressType)
            {
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    // The 0x7E mask clears bit 0, the DALI selector bit, which marks the frame as
                    // a level and not a command. For example, short address 5 becomes 0x0A.
                    AddressByte &= 0x7E;
                    break;
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x9E;
                    // For example, group 3 gives 0x06 after the mask and 0x86 after OR with 0x80.
                    // Bit 0 stays clear, as in the short-address case.
                    AddressByte |= 0x80;
                    break;
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFE;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    // The broadcast constants ignore Address, but the event below still reports
                    // it.
                    AddressByte = 0xFC;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            OpcodeByte = ArcPowerLevel;

            base.Execute();
            OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address));
        }
    }
}
