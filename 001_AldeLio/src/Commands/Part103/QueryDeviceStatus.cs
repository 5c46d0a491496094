/*
 * Queries the status byte of a DALI application device over a 24-bit frame with instance byte 0xFE
 * and opcode 0x30. Execute encodes Address and AddressType into the address byte and calls
 * base.Execute. It then copies the reply from SlaveResponse into DeviceStatus and raises the
 * executed event. Unlike the set commands, it is sent once with WaitingForResponse on.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command QueryDeviceStatus, variant 103
    /// </summary>
    internal class QueryDeviceStatus : DALICommand, IDeviceAddress
    {
        #region Constructors

        internal QueryDeviceStatus(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.InstanceByte = 0xFE;
            this.OpcodeByte = 0x30;
            // No repeat and a response expected, since the value read back is stored in
            // DeviceStatus.
            this.RepeatCommand = false;
            this.WaitingForResponse = true;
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
        /// Device status
        /// </summary>
        internal byte DeviceStatus { get; private set; }



        #endregion

        #region Methods

        /// <summary>
        /// Execute QueryDeviceStatus command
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
                    // Any AddressType outside the four handled cases throws before anything is
                    // sent, leaving DeviceStatus as it was after the previous call.
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
            }

            base.Execute();

            // DeviceStatus keeps its previous value until this line runs; each Execute that gets
            // this far overwrites it with SlaveResponse.ResponseData.
            this.DeviceStatus = this.SlaveResponse.ResponseData;

            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
