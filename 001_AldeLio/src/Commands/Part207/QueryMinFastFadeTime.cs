/*
 * Reads the minimum fast fade time of DALI device-type-6 gear as a raw byte. Execute encodes the
 * address, sends enable-device-type 6 directly before the 0xFE query, and stores the reply. The
 * helper command shares the constructor's terminal info and device interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryMinFastFadeTime IEC62386-207-1 reference page: 29.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class QueryMinFastFadeTime : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryMinFastFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xFE;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal byte MinFastFadeTime { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 1 becomes 0x02 and then 0x03; values above 63 wrap.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 8 becomes 0x10, then 0x91 after the mask and OR 0x81.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x9F; // set bits 6 and 5 to 0
                    this.AddressByte |= 0x81;
                    break;
                case DALIAddressType.Broadcast:
                    this.AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    this.AddressByte = 0xFD;
                    break;
                default:
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
            }

            // Sent just before the query so 0xFE is treated as a type-6 extended command.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();
            // Unlike the fast-fade-time query, this reply is not mapped to DALIFastFadeTime and
            // stays a raw step number. If base.Execute throws, the earlier value stays.
            this.MinFastFadeTime = this.SlaveResponse.ResponseData;

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
