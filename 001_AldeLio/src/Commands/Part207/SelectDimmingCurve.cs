/*
 * Selects the dimming curve of DALI device-type-6 gear with a repeated configuration command that
 * expects no reply. Execute validates the address type and DimmingCurve. It loads the curve value
 * into DTR0 through one helper, sends enable-device-type 6 through another, and finally sends
 * opcode 0xE3, which the gear applies using DTR0. Both helpers share the constructor's terminal
 * info and device interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class SelectDimmingCurve IEC62386-207-1 reference page: 37.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class SelectDimmingCurve : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;
        Commands.Part102.SetDTR0 SetDTR0;

        internal SelectDimmingCurve(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xE3;
            // Repetition is requested because DALI configuration commands take effect only after
            // being received twice in quick succession.
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
            this.SetDTR0 = new Commands.Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal DALIDimmingCurve DimmingCurve { get; set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 15 becomes 0x1E and then 0x1F; values above 63 wrap.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 12 becomes 0x18, then 0x99 after the mask and OR 0x81.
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

            // Only enum values 0 and 1 are accepted. Anything else throws after the address check
            // and before any frame is sent.
            if (((int)this.DimmingCurve < 0)||((int)this.DimmingCurve > 1))
            {
                throw new ArgumentException(Properties.Resources.InvalidParameter, "DimmingCurve");
            }

            // DTR0 goes out first because enable-device-type must be the frame immediately before
            // 0xE3. Reordering these two steps would separate the enable frame from its command.
            SetDTR0.DTR0 = (byte)this.DimmingCurve;
            SetDTR0.Execute();

            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();

            // Reports the requested address and type, not the encoded byte.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
