/*
 * Switches quiescent mode on or off for a DALI application device using one 24-bit frame at
 * instance byte 0xFE. Execute encodes the address, selects opcode 0x1D or 0x1E from QuiescentMode
 * and calls base.Execute with repeat on and no reply. It then raises the executed event.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command SetQuiescentMode, variant 103
    /// </summary>
    internal class SetQuiescentMode : DALICommand, IDeviceAddress
    {
        #region Constructors

        internal SetQuiescentMode(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            // OpcodeByte is left unset because Execute picks it from QuiescentMode on every call.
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


        /// <summary>
        /// Enable or disable QuiescentMode
        /// </summary>
        internal bool QuiescentMode { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetQuiescentMode command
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
                    // Group example: group 15 shifts to 0x1E, passes the mask unchanged and the OR
                    // gives 0x9F.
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

            // true gives 0x1D and false 0x1E; QuiescentMode starts false, so a call that never
            // sets it sends 0x1E.
            this.OpcodeByte = this.QuiescentMode ? (byte)0x1D : (byte)0x1E;

            base.Execute();

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
