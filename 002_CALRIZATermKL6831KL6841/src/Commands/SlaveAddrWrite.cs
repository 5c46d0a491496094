/*
 * Sends a write command with command byte 0x3C that carries NewAddress as its parameter, in the
 * shared three-slot layout. The slave-ID and group forms put the current address after 0xFD or
 * 0xC0, while other address types send the command first. Nothing is read back from the reply.
 */
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class SlaveAddrWrite : SMICommand
    {
        internal SlaveAddrWrite(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.NewAddress = (byte)(0);
        }

        #region Public properties
        /// <summary>
        /// Defaults to 0 and must be set before Execute; as a byte, it limits the values that can
        /// be sent to 0 through 255.
        /// </summary>
        internal byte NewAddress { get; set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x3C);
                this.Parameters[1] = (byte)(this.NewAddress);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x3C);
                this.Parameters[1] = (byte)(this.NewAddress);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                // With no address, the new address value moves into the first parameter slot.
                this.IdentificationBytes[0] = (byte)(0x3C);
                this.Parameters[0] = (byte)(this.NewAddress);
                this.IdentificationBytes[1] = (byte)(0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            this.CommandType = SMICommandType.Write;
            this.ResponseFormat = SMIResponseFormat.Standard;

            base.Execute();
        }
    }
}
