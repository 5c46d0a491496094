/*
 * Reads one byte from an addressed DALI device instance into Report. Execute encodes the address
 * and instance settings into AddressByte and InstanceByte, which base.Execute needs before it
 * builds the frame. The base sends a 24-bit frame with opcode 0x3E, waits for the answer and puts
 * it in SlaveResponse. Execute copies the byte and raises CommandExecuted.
 */
#region namespace / using directives

using System;
using AldeLio.Properties;
using AldeLio.Terminal;

#endregion

namespace AldeLio.Commands.Part304
{
    internal class QueryReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region internal constructors

        internal QueryReportTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Default properties
            DataFrameType = DALIDataFrameType.DALI24Bit;
            // Placed by base.Execute alone in the second output word; the first word packs the
            // address byte low and the instance byte high.
            OpcodeByte = 0x3E;
            RepeatCommand = false;
            // Makes the base wait for the slave's backward frame and read the input data. Without
            // it, Execute would return with no byte received.
            WaitingForResponse = true;

            Address = 0;
            AddressType = DALIAddressType.Short;

            InstanceAddress = 0;
            InstanceAddressType = DALIInstanceAddressType.Number;
        }
        #endregion

        #region public properties

        public byte Address { get; set; }

        public DALIAddressType AddressType { get; set; }

        public byte InstanceAddress { get; set; }

        public DALIInstanceAddressType InstanceAddressType { get; set; }

        #endregion

        #region private properties

        #endregion

        #region internal Properties

        /// <summary>
        /// Low byte of the first input word read by the base. It is unchanged if Execute throws,
        /// and can be 0 when each acknowledge flagged status bits 0x3000, because the zeroed input
        /// buffer is then never filled.
        /// </summary>
        internal byte Report { get; private set; }

        #endregion

        #region public methods

        /// <summary>
        /// Invalid address or instance types throw ArgumentException before the terminal is
        /// touched. Base failures such as timeouts, collisions or short circuits end Execute with
        /// no result and no event.
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                // Example: Address 20 gives 0x28, then 0x29 with bit 0 set. Addresses from 64
                // wrap, since the shifted bit 7 is masked off; 64 yields the same byte as 0.
                case DALIAddressType.Short:
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte = (byte)(this.AddressByte & 0x7F);
                    this.AddressByte = (byte)(this.AddressByte | 0x01);
                    break;
                // Example: group 8 gives 0x10, then 0x91 with bits 7 and 0 set.
                case DALIAddressType.Group:
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte = (byte)(this.AddressByte & 0xBF);
                    this.AddressByte = (byte)(this.AddressByte | 0x81);
                    break;
                case DALIAddressType.Broadcast:
                    this.AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    this.AddressByte = 0xFD;
                    break;
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            // Numbered kinds mask InstanceAddress to five bits and add a prefix; 50 (0x32) keeps
            // 0x12, giving 0x72 as FeatureType. The broadcast and device kinds ignore
            // InstanceAddress.
            switch (this.InstanceAddressType)
            {
                case DALIInstanceAddressType.Number:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;
                case DALIInstanceAddressType.Group:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x80);
                    break;
                case DALIInstanceAddressType.Type:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0xC0);
                    break;
                case DALIInstanceAddressType.FeatureNumber:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x20);
                    break;
                case DALIInstanceAddressType.FeatureGroup:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0xA0);
                    break;
                case DALIInstanceAddressType.FeatureType:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte = (byte)(this.InstanceByte | 0x60);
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
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");
            }

            // Execute generic DALI COMMAND
            base.Execute();

            // SlaveResponse is created inside base.Execute before its wait loops, so it is set
            // after a normal return.
            this.Report = this.SlaveResponse.ResponseData;

            // Only the device address and type travel with the event; the instance address and
            // Report are available only on the sender.
            OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }
        #endregion
    }
}
