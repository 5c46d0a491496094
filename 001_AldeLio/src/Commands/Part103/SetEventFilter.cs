/// <summary>
/// AldeLio.Commands.Part103 namespace contains the DALI Command Extenstions format 103
/// </summary>
namespace AldeLio.Commands.Part103
{
    using System; // ArgumentException
    using BKDCCOMLib; // BkDevice
    using AldeLio.Terminal; // TerminalInfo

    /// <summary>
    /// DALI Command SetEventFilter, variant 103
    /// </summary>
    internal class SetEventFilter : DALICommand, IDeviceAddress, IInstanceAddress
    {
        #region Fields

        /// <summary>
        /// Helper commands, one per data transfer register, created once in the constructor with
        /// this command's terminal and device interface and reused on every Execute.
        /// </summary>
        private SetDTR0 SetDTR0;
        private SetDTR1 SetDTR1;
        private SetDTR2 SetDTR2;
        #endregion

        #region Constructors

        internal SetEventFilter(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) : base(terminalInfo, deviceCommunicationInterface)
        {
            this.DataFrameType = DALIDataFrameType.DALI24Bit;
            // Opcode 104 (0x68) is fixed; the filter value is passed through the DTR helper
            // commands, not in this frame.
            this.OpcodeByte = 104;
            this.RepeatCommand = true;
            this.WaitingForResponse = false;
            this.Address = 0;
            this.AddressType = DALIAddressType.Short;
            this.InstanceAddress = 0;
            // Bytes and EventFilter are left at 0, so without setting them only DTR0 is sent,
            // carrying 0.
            this.InstanceAddressType = DALIInstanceAddressType.Number;

            // Building the helpers here ties them to this command's terminalInfo and interface for
            // its whole lifetime.
            this.SetDTR0 = new SetDTR0(terminalInfo, deviceCommunicationInterface);
            this.SetDTR1 = new SetDTR1(terminalInfo, deviceCommunicationInterface);
            this.SetDTR2 = new SetDTR2(terminalInfo, deviceCommunicationInterface);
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
        /// Read 1, 2 or 3 Bytes
        /// </summary>
        public byte Bytes { get; set; }


        /// <summary>
        /// Event Filter value to be set
        /// </summary>
        internal uint EventFilter { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute SetEventFilter command
        /// </summary>
        public override void Execute()
        {
            switch (this.AddressType)
            {
                case DALIAddressType.Short:
                    // Short example: address 9 shifts to 0x12 and the OR gives 0x13.
                    this.AddressByte = (byte)(this.Address << 1);
                    this.AddressByte &= 0x7F;
                    this.AddressByte |= 0x01;
                    break;

                case DALIAddressType.Group:
                    // Group example: group 16 shifts to 0x20, keeps it through the 0xBF mask,
                    // which clears only bit 6, and the OR gives 0xA1.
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
                    // Instance bytes use the low five bits of InstanceAddress plus a prefix; for
                    // example 6 gives 0x06 as a Number, 0x86 as a Group and 0xC6 as a Type.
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

            // DTR0 as Event Filter, LSB
            this.SetDTR0.DTR0 = (byte)this.EventFilter;
            // DTR0 always gets the low byte, whatever Bytes is; for EventFilter 0x563412 that is
            // 0x12.
            this.SetDTR0.Execute();

            // Bytes 0 or 1 write only DTR0, 2 also writes DTR1, and 3 or more writes all three.
            // Bytes of EventFilter above the chosen width are not sent, and bits above 23 never
            // are.
            if (this.Bytes > 1)
            {
                //DTR1 as Event Filter, middle Byte
                this.SetDTR1.DTR1 = (byte)(this.EventFilter >> 8);
                // Continuing the example, DTR1 gets 0x34 and, with Bytes 3, DTR2 then gets 0x56.
                this.SetDTR1.Execute();

                if (this.Bytes > 2)
                {
                    //DTR2 as Event Filter, MSB
                    this.SetDTR2.DTR2 = (byte)(this.EventFilter >> 16);
                    this.SetDTR2.Execute();
                }
            }

            // The set command goes out only after the DTR writes, so they are in place when opcode
            // 104 is sent; if a DTR helper throws, base.Execute is skipped.
            base.Execute();

            // Raised once for the whole sequence, with the target Address rather than the filter
            // value.
            this.OnCommandExecuted(new CommandExecutedEventArgs(this.AddressType, this.Address, null));
        }

        #endregion
    }
}
