/*
 * Sends command byte 0x03 as a read and decodes a two-byte reply into the 16-bit Position. The
 * request layout matches Pos1; only the command type differs. Position is reset before the
 * exchange and overwritten only when ResponseData holds exactly two bytes, so callers see 0 after
 * a missing or mis-sized reply.
 */
using System;
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class Pos1Read : SMICommand
    {
        internal Pos1Read(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.Position = (UInt16)(0);
        }

        #region Public properties
        /// <summary>
        /// Only Execute sets this; it holds the last decoded reply or 0.
        /// </summary>
        internal UInt16 Position { get; private set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x03);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x03);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                this.IdentificationBytes[0] = (byte)(0x03);
                this.Parameters[0] = (byte)(0x00);
                this.IdentificationBytes[1] = (byte)(0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            this.CommandType = SMICommandType.Read;
            this.ResponseFormat = SMIResponseFormat.Standard;
            // Reset here, not only in the constructor, so a reused instance never reports an
            // earlier run's value; if base.Execute() throws, Position stays 0.
            this.Position = (UInt16)(0);
            base.Execute();

            if ((this.ResponseData != null)
                && (this.ResponseData.Length == 2))
            {
                // Big-endian decode with byte 0 as the high byte: reply bytes 0x01 and 0x2C give
                // 0x012C, which is 300.
                this.Position = (UInt16)(this.ResponseData[1] & 0xFF);
                this.Position |= (UInt16)((this.ResponseData[0] << 8) & 0xFF00);
            }
        }
    }
}
