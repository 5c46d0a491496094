/*
 * Sends a write telegram whose command block byte is 0x01, optionally preceded by a selector
 * block, then runs the shared exchange in SMICommand.Execute with a standard response expected.
 */
using CALRIZATermKL6831KL6841.Terminal;
using CALRIZATermKL6831KL6841.Commands;
using CALRIZATermKL6831KL6841;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    class Up:SMICommand
    {
        internal Up(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface)
            : base(terminalInfo, deviceCommunicationInterface)
        {
        }

        public override void Execute()
        {
            if (AddressType == SMIAddressType.SlaveId) 
            { 
                // The slave-ID path puts AddressOption's low nibble in the address byte and
                // Address as four bytes in block 0, followed by 0x01.
                this.IdentificationBytes[0] = 0xFD;
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = 0x01;
                this.Parameters[1] = 0;
                this.IdentificationBytes[2] = 0x00;
                this.Parameters[2] = 0;
            }
            else if (AddressType == SMIAddressType.Group)
            {
                // For a group the address byte stays 0 and block 0 carries Address as two bytes,
                // high byte first.
                this.IdentificationBytes[0] = 0xC0;
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = 0x01;
                this.Parameters[1] = 0;
                this.IdentificationBytes[2] = 0x00;
                this.Parameters[2] = 0;
            }
            else
            {
                this.IdentificationBytes[0] = 0x01;
                this.Parameters[0] = 0;
                this.IdentificationBytes[1] = 0x00;
                this.Parameters[1] = 0;
                this.IdentificationBytes[2] = 0x00;
                this.Parameters[2] = 0;
            }
            this.CommandType = SMICommandType.Write;
            this.ResponseFormat = SMIResponseFormat.Standard;
            base.Execute();
        }
    }
}
