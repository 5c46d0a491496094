/*
 * Reads an event filter of one instance on a DALI application device, one to three bytes wide.
 * Execute encodes the device address and the instance address, then runs base.Execute with opcode
 * 0x90. Depending on Bytes it runs again with 0x91 and 0x92, assembling the replies least
 * significant byte first into EventFilter. The same object is reused for each step, so OpcodeByte
 * and SlaveResponse change between the calls, and the event is raised once at the end.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command QueryEventFilter, variant 103
    /// </summary>
    internal class QueryEventFilter : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Constructors

        internal QueryEventFilter(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            // The instance byte is not set here because Execute derives it from these two
            // properties on every call.
            this.InstanceAddress = 0;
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
        /// Read 1, 2 or 3 Bytes
        /// </summary>
        public byte Bytes { get; set; }



        /// <summary>
        /// Reads back an event filter value.
        /// </summary>
        internal uint EventFilter { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute QueryEventFilter command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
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
                    // The 0x1F mask keeps instance values 0–31 and the OR adds the type prefix in
                    // the top bits. Instance 3 gives 0x03 as a Number, 0x83 as a Group and 0xC3 as
                    // a Type, and 0x23, 0xA3 and 0x63 for the three Feature forms.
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
                    // The broadcast and device forms ignore InstanceAddress and use fixed bytes.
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

            // single DTs command
            this.OpcodeByte = 0x90;

            // The 0x90 opcode set just above is assigned on every Execute because the later steps
            // leave OpcodeByte at 0x91 or 0x92; without it, a second call would start with the
            // wrong opcode.
            base.Execute();

            // reset Response members
            this.EventFilter = this.SlaveResponse.ResponseData;

            // Bytes of 0 or 1 stop after the first reply, 2 adds the 0x91 reply as bits 8–15, and
            // 3 or more also adds the 0x92 reply as bits 16–23. The constructor never sets Bytes,
            // so it starts at 0.
            if (this.Bytes > 1)
            {
                this.OpcodeByte = 0x91;

                base.Execute();

                // Each reply is ORed in at its own shift, so replies 0x12, 0x34 and 0x56 with
                // Bytes 3 give 0x563412.
                this.EventFilter |= ((uint)this.SlaveResponse.ResponseData << 8);

                if (this.Bytes > 2)
                {
                    this.OpcodeByte = 0x92;

                    base.Execute();

                    this.EventFilter |= ((uint)this.SlaveResponse.ResponseData << 16);
                }
            }

            // BitField cleanup
            this.EventFilter &= 0xFFFFFF;

            // Raised once after all reads. If a base.Execute throws, the event is skipped and
            // EventFilter keeps whatever was assembled before the failing step.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
