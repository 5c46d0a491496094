/*
 * Writes a value to the addressed device in two steps. First a SetDTR0 command carries Double,
 * then this 24-bit command with opcode 0x01 follows. The caller sets the four address properties
 * and Double. Execute encodes the address into the inherited AddressByte and InstanceByte, runs
 * the SetDTR0 command, then the inherited Execute, and raises the executed event. No response is
 * read. Any invalid address or instance type throws before either command runs.
 */
using System;
using AldeLio.Terminal;
using AldeLio.Commands.Part103;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Set Double Timer command
    /// </summary>
    internal class SetDoubleTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// This helper command is built once with the same terminal and device interface, and is
        /// reused on every Execute to load the value first.
        /// </summary>
        private SetDTR0 SetDTR0;

        /// <summary>
        /// Create a new Set Double Timer command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal SetDoubleTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // Unlike the query commands, this one sets RepeatCommand and does not wait for a
            // response.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x01;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;

            // The defaults are short address 0, instance number 0 and a value of 0 for Double.
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            this.InstanceAddressType = DALIInstanceAddressType.Number;
            this.Double = 0;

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
        /// Get or set the double data.
        /// </summary>
        internal byte Double
        {
            // This is the value that Execute places into DTR0. The setter is internal, so code in
            // the same assembly can change it between executions.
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
                // Short address encoding: address 8 gives 0x10, then 0x11. Values over 63 wrap
                // because bit 7 is cleared, so 64 encodes like 0.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // Group encoding: group 4 gives 0x08, then 0x89. Groups of 32 or more lose bit 6
                // and fold onto 0 to 31.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Broadcast selections are constants and ignore Address.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // This throws before DTR0 is loaded, so no partial sequence starts.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // Instance numbers keep five bits, so 35 becomes 3.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // The prefixed forms that follow mask the same way and add fixed top bits. Group 4
                // gives 0x84, and type 4 gives 0xC4.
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
                // The remaining cases use fixed bytes and ignore InstanceAddress.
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
                // An undefined instance type also throws before SetDTR0 runs.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // The value has to go out before the command itself. Swapping these calls would make
            // the command act on whatever DTR0 held before.
            SetDTR0.DTR0 = Double;
            SetDTR0.Execute();

            // This runs the command with the bytes encoded above, once DTR0 has been loaded.
            base.Execute();

            // Nothing is read back. The event carries the raw Address, AddressType and a null
            // third argument.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
