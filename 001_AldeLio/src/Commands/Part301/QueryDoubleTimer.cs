/*
 * Sends a 24-bit DALI query with opcode 0x0C and keeps the one byte the addressed device answers
 * with. The caller sets Address, AddressType, InstanceAddress and InstanceAddressType, then calls
 * Execute. Execute encodes these into the inherited AddressByte and InstanceByte, runs the
 * inherited Execute, copies SlaveResponse.ResponseData into Double and then raises the executed
 * event. Double holds a device value only after Execute has returned without throwing.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Double command
    /// </summary>
    internal class QueryDoubleTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Double command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryDoubleTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // RepeatCommand is off and WaitingForResponse is on, which is what lets Execute read
            // SlaveResponse after the base call.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0C;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // With these defaults, calling Execute without setting anything targets short address
            // 0, instance number 0.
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
        /// Get the double data.
        /// </summary>
        internal byte Double
        {
            // Starts at 0 and only Execute writes it, after the base call, so reading it before
            // Execute returns 0.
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
                // A short address is shifted left one bit, its top bit is cleared and its lowest
                // bit is set. Address 5 gives 0x0A, then 0x0A, then 0x0B, and 63 gives 0x7F. From
                // 64 up, the shifted bit lands in the cleared position, so 64 encodes as 0x01, the
                // same as address 0.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // A group address is shifted, bit 6 is cleared, and bits 7 and 0 are set. Group 3
                // gives 0x06, then 0x87, and 15 gives 0x9F. Group 32 shifts to 0x40, which the
                // mask removes, so it encodes like group 0 as 0x81.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Both broadcast forms use fixed bytes and ignore Address.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // An undefined AddressType throws before InstanceByte is touched or anything is
                // executed.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // Only the low five bits of InstanceAddress are kept, so 0 to 31 pass unchanged
                // and 33 becomes 1.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The prefixed forms that follow mask to five bits and then OR in a fixed upper
                // pattern. For example, group 2 gives 0x82, type 3 gives 0xC3, feature number 4
                // gives 0x24, feature group 1 gives 0xA1 and feature type 2 gives 0x62.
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
                // From this case on, the instance byte is a fixed value and InstanceAddress is
                // ignored.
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
                // This is reached only for an undefined enum value. AddressByte is already set,
                // but base.Execute is never called.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // Both encoded bytes have to be assigned before this call, because it runs the command
            // with the inherited fields set above.
            base.Execute();

            // The reply is read only after the base call returns, because the constructor asked
            // for a response.
            Double = SlaveResponse.ResponseData;

            // The event reports the caller's AddressType and raw Address, not the encoded
            // AddressByte, with null as the third argument.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
