/*
 * Runs a 24-bit DALI query with opcode 0x0F and keeps the byte the addressed device replies with
 * in Stuck. The caller sets Address, AddressType, InstanceAddress and InstanceAddressType. Execute
 * maps these into the inherited AddressByte and InstanceByte, calls the inherited Execute, copies
 * SlaveResponse.ResponseData and raises the executed event. Stuck is only up to date after Execute
 * returns normally.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Stuck command
    /// </summary>
    internal class QueryStuckTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Stuck command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryStuckTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // No repeat and a reply awaited, so Execute can take the answer from SlaveResponse.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0F;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // Execute without any setter targets short address 0, instance number 0.
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            this.InstanceAddressType = DALIInstanceAddressType.Number;
        }

        #region Properties

        /// <summary>
        /// Get or set the slave address.
        /// </summary>
        public byte Address
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the slave address type.
        /// </summary>
        public DALIAddressType AddressType
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the slave instance address.
        /// </summary>
        public byte InstanceAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Get or set the slave instance address type.
        /// </summary>
        public DALIInstanceAddressType InstanceAddressType
        {
            get;
            set;
        }
        /// <summary>
        /// Get the stuck data.
        /// </summary>
        internal byte Stuck
        {
            // Initially 0. It has a private setter and is written after the base call in Execute.
            get;
            private set;
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Prepare this command and execute it through the DALI interface
        /// </summary>
        public override void Execute()
        {
            switch (AddressType)
            {
                // Short address: shift, mask off bit 7, set bit 0. Address 2 gives 0x04, then
                // 0x05. Address 127 gives 0xFE, which masks to 0x7E and ends as 0x7F, the same as
                // address 63.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // Group address: shift, mask off bit 6, set bits 7 and 0. Group 6 gives 0x0C, then
                // 0x8D. Group 63 gives 0x7E, which masks to 0x3E and ends as 0xBF, like group 31.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // The broadcast variants are fixed and ignore Address.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // An unrecognised address type throws before InstanceByte is computed.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // Only five bits survive the mask, so instance 50 becomes 18.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The other prefixed forms share the mask and OR in their own prefix. Group 0
                // gives 0x80, and feature number 31 gives 0x3F.
                case DALIInstanceAddressType.Group:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    InstanceByte |= 0x80;
                    break;
                case DALIInstanceAddressType.Type:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    InstanceByte |= 0xC0;
                    break;
                case DALIInstanceAddressType.FeatureNumber:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    InstanceByte |= 0x20;
                    break;
                case DALIInstanceAddressType.FeatureGroup:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    InstanceByte |= 0xA0;
                    break;
                case DALIInstanceAddressType.FeatureType:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    InstanceByte |= 0x60;
                    break;
                // These cases set constant instance bytes, and InstanceAddress is unused.
                case DALIInstanceAddressType.FeatureBroadcast:
                    InstanceByte = 0xFD;
                    break;
                case DALIInstanceAddressType.Broadcast:
                    InstanceByte = 0xFF;
                    break;
                case DALIInstanceAddressType.FeatureDevice:
                    InstanceByte = 0xFC;
                    break;
                case DALIInstanceAddressType.Device:
                    InstanceByte = 0xFE;
                    break;
                // An undefined instance type throws, and the base Execute is skipped.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // Both switches must finish first, because this call uses the encoded bytes.
            base.Execute();

            // The answer is taken from SlaveResponse once the base call returns.
            Stuck = SlaveResponse.ResponseData;

            // The raw address values go into the event, with null as the third argument.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
