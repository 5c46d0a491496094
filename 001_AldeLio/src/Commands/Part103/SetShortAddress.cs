/*
 * Sends a new short address to a DALI application device in two frames. A SetDTR0 helper carries
 * ShortAddress, or 255 when it is above 63, then opcode 0x14 at instance byte 0xFE is sent
 * addressed by Address and AddressType. Address selects the receiving device and ShortAddress is
 * the value sent, so the two are set separately.
 */
namespace AldeLio.Commands.Part103
{
    using AldeLio.Terminal; // TerminalInfo
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice

    /// <summary>
    /// DALI Command SetShortAddress, variant 103
    /// </summary>
    internal class SetShortAddress : DALICommand, IDeviceAddress
    {
        #region Fields
        /// <summary>
        /// Created once in the constructor with this command's terminal and interface and reused by
        /// every Execute.
        /// </summary>
        private SetDTR0 SetDTR0;
        #endregion

        #region Constructors

        internal SetShortAddress(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x14;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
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
        /// Set short address. NOTE: specify value 0-63 weiter 255 to remove short address.
        /// </summary>
        internal byte ShortAddress { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetShortAddress command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 3 shifts to 0x06 and the OR gives 0x07.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    this.AddressByte = (byte)(this.Address << 1);
                    // The 0xBF mask keeps Address bits 0–4, so group 16 encodes as 0xA1 and
                    // group 0 as 0x81.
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

            // A byte is never negative, so only the upper bound matters: 12 is sent as 12, while
            // 64 or 200 become 255, and 255 stays 255.
            this.SetDTR0.DTR0 = (this.ShortAddress >= 0 && this.ShortAddress <= 63) ? this.ShortAddress : (byte)255;
            this.SetDTR0.Execute();
            
            // Runs after the DTR0 write; if that write throws, the 0x14 frame is not sent and no
            // event is raised.
            base.Execute();

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
