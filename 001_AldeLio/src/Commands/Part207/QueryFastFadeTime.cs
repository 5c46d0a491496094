/*
 * Reads the fast fade time of DALI device-type-6 gear and converts the raw reply into a
 * DALIFastFadeTime bucket. Execute encodes the address, sends enable-device-type 6 directly before
 * the 0xFD query, then maps the reply through a switch. Replies from 0 to 0x1B each land in a
 * named bucket, and anything larger becomes Unknown. The helper command shares the constructor's
 * terminal info and device interface. If base.Execute throws, FastFadeTime keeps its earlier value
 * and no event is raised.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryFastFadeTime IEC62386-207-1 reference page: 26.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class QueryFastFadeTime : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryFastFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xFD;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal DALIFastFadeTime FastFadeTime { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 9 becomes 0x12 and then 0x13; values above 63 wrap,
                    // so 64 encodes like 0.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 6 becomes 0x0C, survives the 0x9F mask, and becomes
                    // 0x8D after OR 0x81; group 16 encodes like group 0.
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

            // Sent immediately before the query so 0xFD is read as a type-6 extended command.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();

            // Collapses the raw reply into buckets: 0 is Disabled, 1 to 5 give T100ms, 6 to 9 give
            // T200ms, 0x0A to 0x0D give T300ms, 0x0E to 0x11 give T400ms, 0x12 to 0x15 give
            // T500ms, 0x16 to 0x19 give T600ms, and 0x1A to 0x1B give T700ms. For a reply of 0x0C
            // (12), the case for 0x0C selects T300ms.
            switch (this.SlaveResponse.ResponseData)
            {
                case 0x00:
                    // Zero is the only reply mapped to Disabled.
                    this.FastFadeTime = DALIFastFadeTime.Disabled;
                    break;
                case 0x01:
                    // The first bucket covers five raw values, the middle ones four each and the
                    // last only two, so the mapping cannot be replaced by a plain division.
                    this.FastFadeTime = DALIFastFadeTime.T100ms;
                    break;
                case 0x02:
                    this.FastFadeTime = DALIFastFadeTime.T100ms;
                    break;
                case 0x03:
                    this.FastFadeTime = DALIFastFadeTime.T100ms;
                    break;
                case 0x04:
                    this.FastFadeTime = DALIFastFadeTime.T100ms;
                    break;
                case 0x05:
                    this.FastFadeTime = DALIFastFadeTime.T100ms;
                    break;
                case 0x06:
                    // The exact step is lost at this point: replies 0x06 and 0x09 both come back
                    // as T200ms.
                    this.FastFadeTime = DALIFastFadeTime.T200ms;
                    break;
                case 0x07:
                    this.FastFadeTime = DALIFastFadeTime.T200ms;
                    break;
                case 0x08:
                    this.FastFadeTime = DALIFastFadeTime.T200ms;
                    break;
                case 0x09:
                    this.FastFadeTime = DALIFastFadeTime.T200ms;
                    break;
                case 0x0A:
                    this.FastFadeTime = DALIFastFadeTime.T300ms;
                    break;
                case 0x0B:
                    this.FastFadeTime = DALIFastFadeTime.T300ms;
                    break;
                case 0x0C:
                    this.FastFadeTime = DALIFastFadeTime.T300ms;
                    break;
                case 0x0D:
                    this.FastFadeTime = DALIFastFadeTime.T300ms;
                    break;
                case 0x0E:
                    this.FastFadeTime = DALIFastFadeTime.T400ms;
                    break;
                case 0x0F:
                    this.FastFadeTime = DALIFastFadeTime.T400ms;
                    break;
                case 0x10:
                    this.FastFadeTime = DALIFastFadeTime.T400ms;
                    break;
                case 0x11:
                    this.FastFadeTime = DALIFastFadeTime.T400ms;
                    break;
                case 0x12:
                    this.FastFadeTime = DALIFastFadeTime.T500ms;
                    break;
                case 0x13:
                    this.FastFadeTime = DALIFastFadeTime.T500ms;
                    break;
                case 0x14:
                    this.FastFadeTime = DALIFastFadeTime.T500ms;
                    break;
                case 0x15:
                    this.FastFadeTime = DALIFastFadeTime.T500ms;
                    break;
                case 0x16:
                    this.FastFadeTime = DALIFastFadeTime.T600ms;
                    break;
                case 0x17:
                    this.FastFadeTime = DALIFastFadeTime.T600ms;
                    break;
                case 0x18:
                    this.FastFadeTime = DALIFastFadeTime.T600ms;
                    break;
                case 0x19:
                    this.FastFadeTime = DALIFastFadeTime.T600ms;
                    break;
                case 0x1A:
                    // The last bucket holds only 0x1A and 0x1B, which is 26 and 27.
                    this.FastFadeTime = DALIFastFadeTime.T700ms;
                    break;
                case 0x1B:
                    this.FastFadeTime = DALIFastFadeTime.T700ms;
                    break;
                // Any reply above 0x1B, such as 0x1C or 0xFF, becomes Unknown instead of throwing,
                // so callers need to check for it.
                default:
                    this.FastFadeTime = DALIFastFadeTime.Unknown;
                    break;
            }

            // Raised only after the mapping has set FastFadeTime.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
