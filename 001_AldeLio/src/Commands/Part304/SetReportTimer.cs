/*
 * Sends a value to the addressed device as a pair of commands. A SetDTR0 command carrying Report
 * goes first, then this 24-bit command with opcode 0x30. The caller sets the four address
 * properties and optionally Report, which defaults to 30. Execute encodes the addressing into
 * AddressByte and InstanceByte, runs SetDTR0, runs the inherited Execute, and then raises the
 * executed event. No reply is read, and an invalid address or instance type throws before anything
 * is executed.
 */
using System;
using AldeLio.Terminal;
using AldeLio.Commands.Part103;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part304
{
    /// <summary>
    /// Handles the Set Report Timer command
    /// </summary>
    internal class SetReportTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// This helper is created once per instance with the same terminal and device interface.
        /// Each Execute reuses it to load DTR0.
        /// </summary>
        private SetDTR0 SetDTR0;

        /// <summary>
        /// Create a new Set Report Timer command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal SetReportTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Like the other set commands, it repeats and does not wait for a response, so
            // SlaveResponse is not consulted.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x30;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;

            // Short address 0 and instance number 0 are the defaults.
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            this.InstanceAddressType = DALIInstanceAddressType.Number;
            // Unless the caller changes Report, Execute loads 30 into DTR0.
            this.Report = 30;

            SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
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
        /// Get or set the report timer data.
        /// </summary>
        internal byte Report
        {
            // Execute copies this into DTR0 each time, so the latest value set before the call is
            // the one used.
            get;
            set;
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
                // Short address: shift, clear bit 7, set bit 0. Address 40 gives 0x50, then 0x51.
                // Address 80 gives 0xA0, which masks to 0x20 and becomes 0x21, like address 16.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // Group address: shift, clear bit 6, OR 0x81. Group 9 gives 0x12, then 0x93. Group
                // 40 gives 0x50, which masks to 0x10 and becomes 0x91, like group 8.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Broadcast forms are fixed bytes and ignore Address.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // An unknown address type throws before DTR0 is loaded, so the pair never starts.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // The five-bit mask keeps 0 to 31, so 63 becomes 31.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // Each prefixed form masks the value and sets fixed upper bits. Type 1 gives 0xC1,
                // and feature number 0 gives 0x20.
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
                // These cases use constant instance bytes, and InstanceAddress is ignored.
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
                // An undefined instance type throws, and neither SetDTR0 nor the base call runs.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // DTR0 must be set before the command that uses it. Running the base call first would
            // act on the old DTR0 contents.
            SetDTR0.DTR0 = Report;
            SetDTR0.Execute();

            // The command runs with the encoded address bytes after DTR0 has been loaded.
            base.Execute();

            // The event passes the raw address values and a null third argument. No result is
            // stored.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
