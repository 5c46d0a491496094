/*
 * Reads the dimming curve of DALI device-type-6 gear. Execute encodes the address, sends
 * enable-device-type 6 directly before the 0xEE query, and casts the reply byte to
 * DALIDimmingCurve. The helper command shares the constructor's terminal info and device
 * interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryDimmingCurve IEC62386-207-1 reference page: 22.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class QueryDimmingCurve : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryDimmingCurve(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xEE;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal DALIDimmingCurve DimmingCurve { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 3 becomes 0x06 and then 0x07; values above 63 wrap
                    // because bit 7 is cleared.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 4 becomes 0x08, then 0x89 after the mask and OR 0x81.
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

            // Must directly precede the query, or the gear will not read 0xEE as a type-6 command.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();
            // The byte is cast straight to the enum with no range check. C# allows that cast for
            // any value, so a reply outside the enum's members gives an unnamed enum value, not an
            // exception.
            this.DimmingCurve = (DALIDimmingCurve)this.SlaveResponse.ResponseData;

            // Not reached if base.Execute throws, so a failed query raises no event.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
