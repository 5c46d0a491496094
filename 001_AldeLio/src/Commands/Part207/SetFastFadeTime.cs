/*
 * Sets the fast fade time of DALI device-type-6 gear. Execute checks the address type and the
 * FastFadeTime range, loads the value into DTR0, sends enable-device-type 6, and then sends opcode
 * 0xE4 as a repeated command that expects no reply. The gear applies the DTR0 content. Both
 * helpers share the constructor's terminal info and device interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class SetFastFadeTime IEC62386-207-1 reference page: 41.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class SetFastFadeTime : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;
        Commands.Part102.SetDTR0 SetDTR0;

        internal SetFastFadeTime(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xE4;
            // Repetition is requested because DALI configuration commands take effect only when
            // received twice in quick succession.
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
            this.SetDTR0 = new Commands.Part102.SetDTR0(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal DALIFastFadeTime FastFadeTime { get; set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 6 becomes 0x0C and then 0x0D; values above 63 lose
                    // bit 7 and wrap.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 14 becomes 0x1C, then 0x9D after the mask and OR 0x81.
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

            // Only values above 27 are rejected. For example, 27 is sent as 0x1B, while 28 throws
            // before any frame is sent.
            if ((int)this.FastFadeTime > 27)
            {
                throw new ArgumentException(Properties.Resources.InvalidParameter, "FastFadeTime");
            }

            // The enum's numeric value itself becomes the DTR0 byte. The fast-fade-time query maps
            // replies back into coarser buckets, so a value set here may read back as a bucket,
            // not as the same member.
            SetDTR0.DTR0 = (byte)this.FastFadeTime;
            SetDTR0.Execute();

            // Sent after DTR0 so that it is the frame directly before 0xE4.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // do command
            base.Execute();

            // Raised only when base.Execute completes without throwing.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
