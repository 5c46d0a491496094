/*
 * Reads the event scheme of one instance on a DALI application device using opcode 139 (0x8B) in a
 * 24-bit frame. Execute builds the address byte from Address and AddressType and the instance byte
 * from InstanceAddress and InstanceAddressType. It runs base.Execute once and casts the single
 * reply into EventScheme before raising the executed event. Both switches throw ArgumentException
 * on an unknown type before anything is sent.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command QueryEventScheme, variant 103
    /// </summary>
    internal class QueryEventScheme : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Constructors

        internal QueryEventScheme(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // Unlike the address and instance bytes, the opcode is the same for every call, so it
            // is set once here.
            this.OpcodeByte = 139;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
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
        /// Reads back an event scheme value.
        /// </summary>
        internal DALIEventScheme EventScheme { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute QueryEventScheme command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Address 10 becomes 0x14 after the shift and 0x15 after the OR; the 0x7F mask
                    // drops whatever a shift of Address 64 or more pushes into bit 7.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // Group addresses take the 0x80 prefix, so group 3 gives 0x87.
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

            // The instance switch runs after the address switch, so a bad AddressType throws first
            // even if InstanceAddressType is also invalid.
            switch (this.InstanceAddressType)
            {
                case DALIInstanceAddressType.Number:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;

                case DALIInstanceAddressType.Group:
                    // Group instance 7 gives 0x87; values above 31 lose their upper bits, so 33 is
                    // encoded like 1.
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

            // base.Execute is reached only when both bytes were built. WaitingForResponse is true
            // from the constructor, and the reply is then read from SlaveResponse.
            base.Execute();

            // reset Response members
            this.EventScheme = (DALIEventScheme)this.SlaveResponse.ResponseData;

            // The cast above does not check the reply against the DALIEventScheme members, so a
            // byte with no matching member is stored as an unnamed enum value. The event follows
            // with the device Address only.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
