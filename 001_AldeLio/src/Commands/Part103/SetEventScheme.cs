/*
 * Sets the event scheme of one instance on a DALI application device in two steps. A SetDTR0
 * command carries the scheme number, then opcode 103 (0x67) is sent addressed by AddressByte and
 * InstanceByte. Execute builds both bytes, checks that EventScheme is between 0 and 4, executes
 * the DTR0 helper and finally base.Execute, then raises the executed event. The helper is created
 * once in the constructor with the same terminal and interface.
 */
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command SetEventScheme, variant 103
    /// </summary>
    internal class SetEventScheme : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Fields

        /// <summary>
        /// Reused on each Execute; this command creates it and never replaces it.
        /// </summary>
        private SetDTR0 SetDTR0;

        #endregion

        #region Constructors

        internal SetEventScheme(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // The opcode is fixed; the scheme value is passed through DTR0 rather than in this
            // frame.
            this.OpcodeByte = 103;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            // EventScheme is not set here, so it starts as the enum's zero value, which passes the
            // 0–4 check.
            this.InstanceAddressType = DALIInstanceAddressType.Number;

            this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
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
        /// Instance address
        /// </summary>
        public byte InstanceAddress { get; set; }


        /// <summary>
        /// Instance address type
        /// </summary>
        public DALIInstanceAddressType InstanceAddressType { get; set; }


        /// <summary>
        /// Event Scheme value to be set
        /// </summary>
        internal DALIEventScheme EventScheme { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetEventScheme command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 30 shifts to 0x3C and the OR gives 0x3D.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // Group example: group 2 shifts to 0x04 and the OR gives 0x85.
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
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "AddressType");
            }

            switch (this.InstanceAddressType)
            {
                case DALIInstanceAddressType.Number:
                    // Masked instance forms: instance 9 gives 0x09 as a Number, 0x89 as a Group
                    // and 0xC9 as a Type, and 0x29, 0xA9 and 0x69 for the three Feature forms.
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    break;

                case DALIInstanceAddressType.Group:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x80;
                    break;

                case DALIInstanceAddressType.Type:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0xC0;
                    break;

                case DALIInstanceAddressType.FeatureNumber:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x20;
                    break;

                case DALIInstanceAddressType.FeatureGroup:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0xA0;
                    break;

                case DALIInstanceAddressType.FeatureType:
                    this.InstanceByte = (byte)(this.InstanceAddress & 0x1F);
                    this.InstanceByte |= 0x60;
                    break;

                case DALIInstanceAddressType.FeatureBroadcast:
                    // The fixed instance bytes ignore InstanceAddress.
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
                    throw new ArgumentException(Properties.Resources.InvalidParameter, "InstanceAddressType");
            }

            // Event Scheme (0-4)
            if ((int)this.EventScheme < 0 || (int)this.EventScheme > 4)
            {
                // The check runs after both switches but before any frame is sent, so a scheme of
                // 5 or a negative value throws with nothing written to DTR0.
                throw new ArgumentException(Properties.Resources.InvalidParameter, "EventScheme");
            }

            // DTR0 as Event Scheme
            this.SetDTR0.DTR0 = (byte)this.EventScheme;
            // DTR0 is written before base.Execute so the scheme is in place when opcode 103
            // follows; a failure here skips the set command.
            this.SetDTR0.Execute();

            base.Execute();

            // The event is raised only after both frames were sent, with the device Address and
            // AddressType.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
