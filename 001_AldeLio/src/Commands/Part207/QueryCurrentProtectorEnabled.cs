/*
 * Asks DALI device-type-6 gear whether its current protector is enabled and turns the answer into
 * a bool. Execute encodes the address, sends enable-device-type 6, then sends the 0xFB query. A
 * reply of 0xFF yields true, while any other reply or a response timeout yields false. The helper
 * command shares the constructor's terminal info and device interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class QueryCurrentProtectorEnabled IEC62386-207-1 reference page: 20.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class QueryCurrentProtectorEnabled : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal QueryCurrentProtectorEnabled(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            this.OpcodeByte = 0xFB;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        internal bool CurrentProtectorEnabled { get; private set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 7 becomes 0x0E and then 0x0F; values above 63 lose
                    // bit 7 and wrap.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 1 becomes 0x02, then 0x83 after the mask and OR 0x81.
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

            // Sent right before the query so the gear treats 0xFB as a type-6 extended command.
            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // Cleared before sending so a result from an earlier call cannot survive into this
            // one.
            this.CurrentProtectorEnabled = false;

            // do command
            try
            {
                base.Execute();
                // Only 0xFF, the DALI yes answer, counts as enabled; a reply such as 0x01 still
                // leaves false.
                if (this.SlaveResponse.ResponseData == 0xFF)
                {
                    this.CurrentProtectorEnabled = true;
                }
            }
            catch (TimeoutSlaveResponseException)
            {
                // DALI gear answers no by staying silent, so a timeout is read as disabled instead
                // of as an error. Other exceptions still propagate and skip the event below.
                this.CurrentProtectorEnabled = false;
            }

            // Raised after both a yes reply and a timeout, so listeners cannot tell the two apart
            // from the event.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
