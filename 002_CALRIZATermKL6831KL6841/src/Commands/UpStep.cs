/*
 * Builds and sends one write command with command byte 0x21 whose parameter comes from Angle,
 * addressed by slave ID, by group or by any other address type. Execute fills all three
 * identification-byte and parameter slots in every branch, so nothing from an earlier run of the
 * same instance is sent. It then sets the command type and response format and hands over to
 * base.Execute().
 */
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class UpStep : SMICommand
    {
        internal UpStep(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.Angle = (ushort) 2;
        }

        #region Public properties
        /// <summary>
        /// Sent halved by integer division: the default 2 sends 1, 9 sends 4, and 0 or 1 send 0.
        /// </summary>
        internal ushort Angle { get; set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                // In slave-ID and group addressing, the first slot carries the address under its
                // lead byte (0xFD or 0xC0), and the command moves to the second slot.
                this.IdentificationBytes[0] = (byte) (0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte) (0x21);
                this.Parameters[1] = (uint) (this.Angle / 2);
                this.IdentificationBytes[2] = (byte) (0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte) (0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte) (0x21);
                this.Parameters[1] = (uint) (this.Angle / 2);
                this.IdentificationBytes[2] = (byte) (0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                // Any address type other than SlaveId and Group puts the command in the first slot
                // with no address and leaves the last two slots zero.
                this.IdentificationBytes[0] = (byte) (0x21);
                this.Parameters[0] = (uint) (this.Angle / 2);
                this.IdentificationBytes[1] = (byte) (0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte) (0x00);
                this.Parameters[2] = 0x00;
            }
            this.CommandType = SMICommandType.Write;
            this.ResponseFormat = SMIResponseFormat.Standard;

            base.Execute();
        }
    }
}
