/*
 * Issues a 24-bit DALI query with opcode 0x0D and stores the byte the addressed device returns in
 * DoubleMin. The caller fills the four address properties, then Execute turns them into the
 * inherited AddressByte and InstanceByte. Execute next calls the inherited Execute, reads
 * SlaveResponse.ResponseData and finally raises the executed event. DoubleMin is valid only after
 * a successful Execute.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Double Min command
    /// </summary>
    internal class QueryDoubleTimerMin : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Double Min command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryDoubleTimerMin(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // This is a query setup: no repeat and a response expected, so SlaveResponse can be
            // read once the base call finishes.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0D;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // The defaults select short address 0 and instance number 0 until the caller changes
            // them.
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
        /// Get the double min data.
        /// </summary>
        internal byte DoubleMin
        {
            // This is 0 until Execute stores the reply. The private setter means no caller can
            // overwrite the device value.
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
                // The short form is (Address << 1) with bit 7 cleared and bit 0 set. Address 10
                // gives 0x14, then 0x15. Because bit 7 is cleared, 70 shifts to 0x8C, is masked to
                // 0x0C and ends as 0x0D, the same as address 6.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // The group form clears bit 6 after the shift and sets bits 7 and 0. Group 7 gives
                // 0x0E, then 0x8F. Values of 32 or more lose bit 6, so group 40 encodes like group
                // 8.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // These fixed bytes ignore Address entirely.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // Any other AddressType value stops here with ArgumentException, and no frame is
                // prepared.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // Masking with 0x1F limits the instance to 0 to 31. For example, 40 becomes 8.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The group, type and feature forms share the five-bit mask and differ only in the
                // upper bits ORed in. Group 5 gives 0x85 and type 5 gives 0xC5.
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
                // The broadcast and device forms are constant bytes that do not depend on
                // InstanceAddress.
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
                // An undefined InstanceAddressType throws after AddressByte was set but before
                // anything is executed.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // This must come after both switches so that the inherited fields carry the encoded
            // address and instance.
            base.Execute();

            // The response byte is copied only after the base call has completed.
            DoubleMin = SlaveResponse.ResponseData;

            // The raw Address and AddressType are passed on, not the encoded byte. The third event
            // argument is null.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
