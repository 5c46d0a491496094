/*
 * Sets the operating mode of a DALI application device. Execute builds the address byte, executes
 * a SetDTR0 helper carrying OperatingMode, then runs base.Execute with opcode 0x18 at instance
 * byte 0xFE, repeated and without a reply. The helper is made once in the constructor and reused
 * on every call.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command SetOperatingMode, variant 103
    /// </summary>
    internal class SetOperatingMode : DALICommand, IDeviceAddress
    {
        #region Fields

        /// <summary>
        /// This command owns the helper, which is created in the constructor with the same
        /// terminalInfo and interface.
        /// </summary>
        private SetDTR0 SetDTR0;
        #endregion

        #region Constructors

        internal SetOperatingMode(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x18;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            // OperatingMode is not set here and starts at 0.
            this.AddressType = DALIAddressType.Short;

            this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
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
        /// Set OperatingMode
        /// </summary>
        internal byte OperatingMode { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetOperatingMode command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 1 shifts to 0x02 and the OR gives 0x03.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // The 0xBF mask keeps Address bits 0–4, so groups 0–31 are distinct.
                    // Group 16 encodes as 0xA1.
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

            // Operating Mode
            this.SetDTR0.DTR0 = this.OperatingMode;
            // OperatingMode is copied into DTR0 unchecked, so any byte value 0–255 is passed on,
            // and this frame goes out before the set command.
            this.SetDTR0.Execute();

            // base.Execute follows the DTR0 write and is skipped if that write throws.
            base.Execute();

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
