/*
 * Sends a 24-bit DALI query with opcode 0x0A and saves the single reply byte in Short. After the
 * caller sets the four address properties, Execute encodes them into the inherited AddressByte and
 * InstanceByte. It then runs the inherited Execute, reads SlaveResponse.ResponseData and raises
 * the executed event. A read of Short before Execute completes returns 0.
 */
using System;
using AldeLio.Terminal;
using BKDCCOMLib;
using AldeLio.Properties;

namespace AldeLio.Commands.Part301
{
    /// <summary>
    /// Handles the Query Short command
    /// </summary>
    internal class QueryShortTimer : DALICommand, IDeviceAddress, IInstanceAddress
    {
        /// <summary>
        /// Create a new Query Short command
        /// </summary>
        /// <param name="terminalInfo">Information about the terminal this command will run on.</param>
        /// <param name="deviceCommunicationInterface">The interface provided by the device for communications with DALI.</param>
        internal QueryShortTimer(TerminalInfo terminalInfo, BKDCCOMLib.BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            // The query is not repeated and expects a reply, which Execute reads from
            // SlaveResponse.
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            this.OpcodeByte = 0x0A;
            this.RepeatCommand = false;
            this.WaitingForResponse = true;

            // The command targets short address 0, instance number 0, until the caller says
            // otherwise.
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
        /// Get the short data.
        /// </summary>
        internal byte Short
        {
            // This is written only by Execute, once the base call has returned.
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
                // For a short address, the value is shifted left, bit 7 is cleared and bit 0 is
                // set. Address 1 gives 0x02, then 0x03, and 62 gives 0x7D. Address 100 shifts to
                // 0xC8, masks to 0x48 and becomes 0x49, the same as address 36.
                case DALIAddressType.Short:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0x7F;
                    AddressByte |= 0x01;
                    break;
                // For a group, the value is shifted, bit 6 is cleared and 0x81 is ORed in. Group 1
                // gives 0x83, and group 31 gives 0xBF. Group 33 shifts to 0x42, masks to 0x02 and
                // becomes 0x83, like group 1.
                case DALIAddressType.Group:
                    AddressByte = (byte)(Address << 1);
                    AddressByte &= 0xBF;
                    AddressByte |= 0x81;
                    break;
                // Broadcast forms are constants and do not read Address.
                case DALIAddressType.Broadcast:
                    AddressByte = 0xFF;
                    break;
                case DALIAddressType.BroadcastUnaddr:
                    AddressByte = 0xFD;
                    break;
                // An invalid AddressType throws, and nothing after this point runs.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "AddressType");
            }

            switch (InstanceAddressType)
            {
                // Numbered instances keep only bits 0 to 4, so 0x3F becomes 0x1F.
                case DALIInstanceAddressType.Number:
                    InstanceByte = (byte)(InstanceAddress & 0x1F);
                    break;
                // Group, type and feature forms mask the same way and add upper bits. Type 0 gives
                // 0xC0, and feature type 7 gives 0x67.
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
                // Fixed instance bytes follow, and InstanceAddress plays no part in them.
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
                // An undefined InstanceAddressType throws before the base call.
                default:
                    throw new ArgumentException(Resources.InvalidParameter, "InstanceAddressType");

            }

            // This runs the command once both inherited bytes have been filled in above.
            base.Execute();

            // This copies the reply byte that the constructor set the command to wait for.
            Short = SlaveResponse.ResponseData;

            // The event gets the caller's raw address values and a null third argument.
            base.OnCommandExecuted(new CommandExecutedEventArgs(AddressType, Address, null));
        }
        #endregion Methods
    }
}
