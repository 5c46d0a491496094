/*
 * Turns the current protector of DALI device-type-6 gear on or off. Execute encodes the address,
 * sends enable-device-type 6, then picks opcode 0xE1 or 0xE2 from EnableCurrentProtector and sends
 * it as a repeated command that expects no reply. The helper command shares the constructor's
 * terminal info and device interface.
 */
using BKDCCOMLib;
using AldeLio.Terminal;
using System;


/// <summary>
/// Class SetEnableCurrentProtector IEC62386-207-1 reference page: 39.
/// </summary>
namespace AldeLio.Commands.Part207
{
    internal class SetEnableCurrentProtector : DALICommand, IDeviceAddress
    {
        Commands.Part102.EnableDeviceType EnableDeviceType;

        internal SetEnableCurrentProtector(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) :base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI16Bit;
            // No opcode is set here because Execute chooses it on each call, so OpcodeByte holds
            // the base value until the first Execute.
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;

            this.EnableDeviceType = new Commands.Part102.EnableDeviceType(terminalInfo, deviceCommunicationInterface);
        }

        public byte Address { get; set; }
        public DALIAddressType AddressType { get; set; }

        /// <summary>
        /// Read on every Execute: true selects 0xE1 and false selects 0xE2.
        /// </summary>
        internal bool EnableCurrentProtector { get; set; }

        public override void Execute()
        {
            // Address byte
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address: address 4 becomes 0x08 and then 0x09; values above 63 wrap.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F; // set MSB bit to 0
                    this.AddressByte |= 1;
                    break;
                case DALIAddressType.Group:
                    // Group address: group 13 becomes 0x1A, then 0x9B after the mask and OR 0x81.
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

            EnableDeviceType.DeviceType = 6;
            EnableDeviceType.Execute();

            // Assigning the opcode sends nothing, so choosing it after the enable frame still
            // leaves enable-device-type directly before the command frame.
            if (this.EnableCurrentProtector)
            {
                this.OpcodeByte = 0xE1;
            }
            else
            {
                this.OpcodeByte = 0xE2;
            }

            // do command
            base.Execute();

            // Not reached if base.Execute throws.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address));
        }
    }
}
