/*
 * Sends one write command with command byte 0x04 and no payload, using the shared three-slot
 * layout. Slave-ID and group forms put the address first and the command second; other address
 * types lead with the command. Every slot is set in every branch before base.Execute() is called.
 */
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class Pos2 : SMICommand
    {
        internal Pos2(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
        }

        public override void Execute()
        {
            // Send command (part 1)
            
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                // The parameter slot after the command stays zero, since this command carries no
                // value.
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x04);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x04);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                // With no address, the command byte leads and every parameter is zero.
                this.IdentificationBytes[0] = (byte)(0x04);
                this.Parameters[0] = (byte)(0x00);
                this.IdentificationBytes[1] = (byte)(0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            // Uses the same command byte as Pos2Read; only this Write command type tells the two
            // apart.
            this.CommandType = SMICommandType.Write;
            this.ResponseFormat = SMIResponseFormat.Standard;

            base.Execute();
        }
    }
}
