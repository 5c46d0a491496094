/*
 * Turns power cycle notification on or off for a DALI application device with a single 24-bit
 * frame at instance byte 0xFE. Execute encodes the address, picks opcode 0x1F or 0x20 from
 * PowerCycleNotification and calls base.Execute with repeat on and no reply. It then raises the
 * executed event.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command SetPowerCycleNotification, variant 103
    /// </summary>
    internal class SetPowerCycleNotification : DALICommand, IDeviceAddress
    {
        #region Constructors

        internal SetPowerCycleNotification(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            // OpcodeByte is not set here because it depends on PowerCycleNotification and is
            // chosen in Execute.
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
        /// Enable or disable PowerCycleNotification
        /// </summary>
        internal bool PowerCycleNotification { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetPowerCycleNotification command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 40 shifts to 0x50 and the OR gives 0x51.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    this.AddressByte = (byte)(this.Address << 1);
                    // The 0xBF mask keeps Address bits 0–4. Group 5 gives 0x8B, and group 16
                    // gives 0xA1.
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

            // true gives 0x1F and false 0x20; PowerCycleNotification starts false, so a call that
            // never sets it sends 0x20.
            this.OpcodeByte = this.PowerCycleNotification ? (byte)0x1F : (byte)0x20;

            base.Execute();

            // Raised only if base.Execute returns normally.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
