/*
 * Sends a write command with command byte 0x45 that carries Position as its parameter, in the
 * shared three-slot layout. The address follows 0xFD or 0xC0 in the slave-ID and group forms,
 * while other address types put the command first. Execute only reads Position; nothing is decoded
 * from the reply.
 */
using System;
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class PosWrite : SMICommand
    {
        internal PosWrite(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.Position = (UInt16)(0);
        }

        #region Public properties
        /// <summary>
        /// Sent unchanged as the parameter; it defaults to 0 until a caller sets it before Execute.
        /// </summary>
        internal UInt16 Position { get; set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x45);
                this.Parameters[1] = (this.Position);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x45);
                this.Parameters[1] = (this.Position);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                // With no address, the position moves into the first parameter slot.
                this.IdentificationBytes[0] = (byte)(0x45);
                this.Parameters[0] = (this.Position);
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
