/*
 * Reads the input value of one instance on a DALI application device with opcode 140 (0x8C) in a
 * 24-bit frame. Execute encodes the device address and the instance address into AddressByte and
 * InstanceByte and calls base.Execute once. It stores the reply byte in InputValue and raises the
 * executed event. It is sent once with WaitingForResponse on, and the instance defaults to Number
 * 0.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command QueryInputValue, variant 103
    /// </summary>
    internal class QueryInputValue : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Constructors

        internal QueryInputValue(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 140;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            // These defaults let a caller query instance 0 of short address 0 without setting
            // anything else.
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
        /// Input Value
        /// </summary>
        internal byte InputValue { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute QueryInputValue command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short address example: 20 shifts to 0x28 and the OR gives 0x29.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // Group example: group 12 shifts to 0x18, passes the 0xBF mask unchanged and
                    // the OR gives 0x99.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0xBF;
                    this.AddressByte |= 0x81;
                    break;

                case DALIAddressType.Broadcast:
                    // The two broadcast forms ignore Address and use fixed bytes, 0xFF for
                    // Broadcast and 0xFD for BroadcastUnaddr.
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
                    // Number form: only the low five bits survive, so instance 2 gives 0x02 and 34
                    // also gives 0x02.
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;

                case DALIInstanceAddressType.Group:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x80;
                    break;

                case DALIInstanceAddressType.Type:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0xC0;
                    break;

                case DALIInstanceAddressType.FeatureNumber:
                    // Feature forms: instance 4 gives 0x24 for FeatureNumber, 0xA4 for
                    // FeatureGroup and 0x64 for FeatureType.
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
                    this.InstanceByte = 0xFD;
                    break;

                case DALIInstanceAddressType.Broadcast:
                    this.InstanceByte = 0xFF;
                    break;

                case DALIInstanceAddressType.FeatureDevice:
                    // FeatureDevice 0xFC and Device 0xFE are fixed, like the two broadcast values,
                    // and ignore InstanceAddress.
                    this.InstanceByte = 0xFC;
                    break;

                case DALIInstanceAddressType.Device:
                    this.InstanceByte = 0xFE;
                    break;

                default:
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
            }

            base.Execute();

            // InputValue keeps its old value if base.Execute throws, because this assignment is
            // not reached.
            this.InputValue = this.SlaveResponse.ResponseData;

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
