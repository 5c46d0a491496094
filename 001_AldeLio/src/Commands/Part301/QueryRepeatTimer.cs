/*
 * Performs a 24-bit DALI query with opcode 0x0E and keeps the returned byte in Repeat. The four
 * address properties are set by the caller. Execute encodes them into AddressByte and
 * InstanceByte, calls the inherited Execute, copies SlaveResponse.ResponseData and raises the
 * executed event. This order matters: the encoding must precede the base call, and the reply can
 * only be read after it.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Repeat Timer command
    /// </summary>
    internal class QueryRepeatTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Repeat Timer command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryRepeatTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Queries are not repeated and do wait for a reply. Execute depends on that when it
            // reads SlaveResponse.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0E;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // If the caller sets nothing, the command addresses short address 0, instance number
            // 0.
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
        /// Get the repeat timer data.
        /// </summary>
        internal byte Repeat
        {
            // This holds 0 until Execute succeeds, and only Execute can assign it.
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
                // Short address encoding: 20 becomes 0x28 after the shift, stays 0x28 after the
                // mask and becomes 0x29 after setting bit 0. Values above 63 wrap into the low
                // range because bit 7 is cleared.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // Group encoding: 12 becomes 0x18, then 0x99 once bits 7 and 0 are set. The 0xBF
                // mask drops bit 6, so groups of 32 or more fold onto 0 to 31.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Broadcast selections use constant bytes, and Address is not read.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // An unknown AddressType aborts with ArgumentException before any instance
                // encoding.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // InstanceAddress is cut to its five low bits, so 0x25 becomes 0x05.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The prefixed forms apply the same mask and OR in their own top bits. Group 9
                // gives 0x89, and feature number 9 gives 0x29.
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
                // These four cases give fixed instance bytes and ignore InstanceAddress.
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
                // An undefined InstanceAddressType throws here, and the base call is skipped.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // AddressByte and InstanceByte are already set when this runs the command.
            base.Execute();

            // The constructor turned on WaitingForResponse, so a reply is expected here.
            Repeat = SlaveResponse.ResponseData;

            // Listeners receive the unencoded Address and AddressType, plus a null third argument.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
