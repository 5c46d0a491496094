/*
 * Enables or disables one instance of a DALI application device with a single 24-bit frame.
 * Execute encodes the device address and the instance address, picks opcode 0x62 or 0x63 from
 * EnableInstance, and calls base.Execute with repeat on and no reply awaited. It then raises the
 * executed event. The opcode is chosen on each call rather than in the constructor, so changing
 * EnableInstance between calls takes effect.
 */
namespace AldeLio.Commands.Part103
{
    using AldeLio.Terminal; // TerminalInfo
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice

    /// <summary>
    /// DALI Command EnableInstance, variant 103
    /// </summary>
    internal class SetEnableInstance : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Constructors

        internal SetEnableInstance(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // Repeat on and no response; nothing is read back after the frame is sent.
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            // EnableInstance is not set here, so it starts false and a call that never sets it
            // sends the disable opcode 0x63.
            this.InstanceAddressType = DALIInstanceAddressType.Number;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Application device address
        /// </summary>
        public byte Address { get; set; }


        /// <summary>
        /// Application device address type
        /// </summary>
        public DALIAddressType AddressType { get; set; }


        /// <summary>
        /// Instance address
        /// </summary>
        public byte InstanceAddress { get; set; }


        /// <summary>
        /// Instance address type
        /// </summary>
        public DALIInstanceAddressType InstanceAddressType { get; set; }


        /// <summary>
        /// Enable or disable this instance
        /// </summary>
        internal bool EnableInstance { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute EnableInstance command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 7 shifts to 0x0E and the OR gives 0x0F.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // Group example: group 1 shifts to 0x02 and the OR gives 0x83.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0xBF;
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

            switch (this.InstanceAddressType)
            {
                case DALIInstanceAddressType.Number:
                    // In each masked case only bits 0–4 of InstanceAddress are kept, so instances
                    // 0–31 are distinct and 32 maps back to 0.
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;

                case DALIInstanceAddressType.Group:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    // Group instance 5 gives 0x85; the Type case below gives 0xC5 for the same
                    // instance.
                    this.InstanceByte |= 0x80;
                    break;

                case DALIInstanceAddressType.Type:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0xC0;
                    break;

                case DALIInstanceAddressType.FeatureNumber:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x20;
                    break;

                case DALIInstanceAddressType.FeatureGroup:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0xA0;
                    break;

                case DALIInstanceAddressType.FeatureType:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x60;
                    break;

                case DALIInstanceAddressType.FeatureBroadcast:
                    // The four fixed cases ignore InstanceAddress.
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
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
            }

            // Chosen before base.Execute so the frame carries it: true gives 0x62 and false 0x63.
            this.OpcodeByte = this.EnableInstance ? (byte)0x62 : (byte)0x63;

            base.Execute();

            // Raised only after base.Execute returns; the event arguments carry AddressType and
            // Address but no instance information.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
