/*
 * Builds and sends the IdentifyDevice request as a 24-bit DALI frame. The constructor fixes the
 * instance byte at 0xFE and the opcode at 0x00. Execute turns Address and AddressType into the
 * address byte, calls base.Execute, then raises the executed event. The frame is sent with repeat
 * on and no reply is awaited.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command IdentifyDevice, variant 103
    /// </summary>
    internal class IdentifyDevice : DALICommand, IDeviceAddress
    {
        #region Constructors

        internal IdentifyDevice(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // 0xFE is the same value that the Device instance-address type produces in the
            // commands here that encode an instance byte.
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x00;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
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

        #endregion

        #region Methods

        /// <summary>
        /// Execute IdentifyDevice command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // The shift places Address in bits 1–6, the 0x7F mask clears bit 7 and bit 0
                    // is set. Address 5 becomes 0x0B and 63 becomes 0x7F, while 64 wraps to 0x01,
                    // the same as 0.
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

            // base.Execute runs only after AddressByte is set; if the switch throws, nothing is
            // sent and no event is raised.
            base.Execute();

            // The event carries the caller's Address and AddressType, not the encoded byte, and is
            // not raised if base.Execute throws.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
