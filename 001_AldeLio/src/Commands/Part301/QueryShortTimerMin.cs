/*
 * Issues a 24-bit DALI query with opcode 0x0B and records the returned byte in ShortMin. The
 * caller's four address properties are encoded by Execute into AddressByte and InstanceByte.
 * Execute then hands control to the inherited Execute, copies SlaveResponse.ResponseData and
 * raises the executed event. An invalid address type or instance type throws before the base call,
 * so ShortMin keeps its earlier value in that case.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Short Min command
    /// </summary>
    internal class QueryShortTimerMin : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Short Min command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryShortTimerMin(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // A query without repetition that waits for an answer, so SlaveResponse is meaningful
            // after the base call.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0B;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // The defaults address short address 0, instance number 0.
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
        /// Get the short min data.
        /// </summary>
        internal byte ShortMin
        {
            // Only Execute sets this, so it stays 0 until a query has completed.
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
                // Short encoding example: address 33 gives 0x42 after the shift, then 0x43.
                // Clearing bit 7 means that 64 and higher wrap, for example 65 encodes as 0x03,
                // like address 1.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // Group encoding example: group 10 gives 0x14, then 0x95. Clearing bit 6 folds 32
                // to 63 back onto 0 to 31.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Constant bytes are used here, and Address is ignored.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // Unknown address types raise ArgumentException before anything is executed.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // The 0x1F mask keeps instance numbers within 0 to 31. For example, 64 becomes 0.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The same mask is applied, then a form-specific upper pattern is ORed in. Group
                // 31 gives 0x9F, and feature group 31 gives 0xBF.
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
                // These instance forms are fixed bytes that ignore InstanceAddress.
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
                // An undefined instance type throws, AddressByte is already assigned, and the base
                // call does not happen.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // The encoded bytes are in place before this runs the command.
            base.Execute();

            // This reads the reply byte that the constructor set the command to wait for.
            ShortMin = SlaveResponse.ResponseData;

            // The event reports Address and AddressType as the caller gave them, and null as the
            // third value.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
