/*
 * Writes a byte value to a DALI device instance in two steps. The embedded SetDTR0 command first
 * sends Deadtime, then base.Execute sends a 24-bit frame with opcode 0x32 to the encoded address
 * and instance. Address and instance bytes are computed before either step, so an invalid type
 * stops the sequence before anything is sent. No answer is read, and CommandExecuted is raised
 * after both frames.
 */
#region namespace / using directives

using System;
using AldeLio.Commands.Part103;
using AldeLio.Properties;
using AldeLio.Terminal;

#endregion

namespace AldeLio.Commands.Part304
{
    internal class SetDeadtimeTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// A separate command object, reused on every Execute. It is built with the same terminal
        /// and device interface, so both frames go to the same terminal.
        /// </summary>
        private AldeLio.Commands.Part103.SetDTR0 SetDTR0;

        #region internal constructors

        internal SetDeadtimeTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Default properties
            DataFrameType = DALIDataFrameType.DALI24Bit;
            OpcodeByte = 0x32;
            // Makes the base set control bit 0x0004 while sending this frame. With
            // WaitingForResponse false, the base returns once the terminal acknowledges and reads
            // no input data.
            RepeatCommand = true;
            WaitingForResponse = false;

            Address = 0;
            AddressType = DALIAddressType.Short;

            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;

            // Defaults
            Deadtime = 30;

            // Command instantiation
            SetDTR0 = new AldeLio.Commands.Part103.SetDTR0(terminalInfo, deviceCommunicationInterface);
        }
        #endregion

        #region public properties

        public byte Address { get; set; }

        public DALIAddressType AddressType { get; set; }

        public byte InstanceAddress { get; set; }

        public DALIInstanceAddressType InstanceAddressType { get; set; }
        #endregion

        #region private properties

        #endregion

        #region internal Properties

        /// <summary>
        /// Value written through SetDTR0 ahead of the opcode frame.
        /// </summary>
        internal byte Deadtime { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// An unknown address or instance type throws ArgumentException before either frame goes
        /// out. Exceptions from SetDTR0 or the base propagate and suppress the event.
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Address 5 gives 0x0A, then 0x0B with bit 0 set. Only 0–63 are distinct; 64
                    // shifts to 0x80, the mask clears it and the byte matches address 0.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte = (byte)(this.AddressByte & 0x7F);
                    this.AddressByte = (byte)(this.AddressByte | 0x01);
                    break;
                case DALIAddressType.Group:
                    // Group 3 gives 0x06, then 0x87 with bits 7 and 0 set.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte = (byte)(this.AddressByte & 0xBF);
                    this.AddressByte = (byte)(this.AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    this.AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    this.AddressByte = 0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Numbered kinds keep the low five bits of InstanceAddress and add a prefix, so 35
            // (0x23) becomes 3, or 0xA3 as FeatureGroup. The broadcast and device kinds use fixed
            // bytes.
            switch (this.InstanceAddressType)
            {
                case DALIInstanceAddressType.Number:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;
                case DALIInstanceAddressType.Group:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x80);
                    break;
                case DALIInstanceAddressType.Type:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0xC0);
                    break;
                case DALIInstanceAddressType.FeatureNumber:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x20);
                    break;
                case DALIInstanceAddressType.FeatureGroup:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0xA0);
                    break;
                case DALIInstanceAddressType.FeatureType:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x60);
                    break;
                case DALIInstanceAddressType.FeatureBroadcast:
                    this.InstanceByte = 0xFD;
                    break;
                case DALIInstanceAddressType.Broadcast:
                    this.InstanceByte = 0xFF;
                    break;
                case DALIInstanceAddressType.FeatureDevice:
                    this.InstanceByte = 0xFC;
                    break;
                case DALIInstanceAddressType.Device:
                    this.InstanceByte = 0xFE;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");
            }

            // The value frame must precede the opcode frame. If SetDTR0.Execute throws,
            // base.Execute is never reached and no event is raised.
            SetDTR0.DTR0 = Deadtime;
            SetDTR0.Execute();

            // Execute generic DALI COMMAND
            base.Execute();

            // Only the device address and type are reported; the instance address and Deadtime are
            // not passed.
            OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }
        #endregion
    }
}
