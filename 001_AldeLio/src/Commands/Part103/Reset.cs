/*
 * Sends the Reset command, opcode 0x10 at instance byte 0xFE, to a DALI application device in a
 * 24-bit frame. Execute only derives the address byte from Address and AddressType, then calls
 * base.Execute and raises the executed event. The frame is repeated and no reply is awaited.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command Reset, variant 103
    /// </summary>
    internal class Reset : DALICommand, IDeviceAddress
    {
        #region Constructors

        internal Reset(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x10;
            // RepeatCommand true and WaitingForResponse false; every query command in these files
            // uses the opposite pair.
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
        /// Execute Reset command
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
                    // An AddressType outside the four cases throws, so no reset frame goes out.
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
            }

            // The opcode and instance byte never change after construction, so each Execute sends
            // the same command to whatever address is current.
            base.Execute();

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
