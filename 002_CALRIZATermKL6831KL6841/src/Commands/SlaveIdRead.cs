/*
 * Sends command byte 0x1D as a read and decodes a four-byte reply into the 32-bit SlaveId. The
 * request uses the shared three-slot layout, with all slots filled in every branch before
 * base.Execute(). SlaveId is zeroed before the exchange and replaced only when ResponseData has
 * exactly four bytes, so a missing or mis-sized reply yields 0.
 */
using System;
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class SlaveIdRead : SMICommand
    {
        internal SlaveIdRead(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.SlaveId = (UInt32)(0);
        }

        #region Public properties
        /// <summary>
        /// Only Execute sets this; it holds the last decoded identifier or 0.
        /// </summary>
        internal UInt32 SlaveId { get; private set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x1D);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x1D);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                this.IdentificationBytes[0] = (byte)(0x1D);
                this.Parameters[0] = (byte)(0x00);
                this.IdentificationBytes[1] = (byte)(0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            this.CommandType = SMICommandType.Read;
            this.ResponseFormat = SMIResponseFormat.Standard;
            // Zeroed here so that a reused instance, a thrown exception or a short reply never
            // leaves an earlier identifier in place.
            this.SlaveId = (UInt32)(00);
            base.Execute();

            if ((this.ResponseData != null)
                && (this.ResponseData.Length == 4))
            {
                // Big-endian assembly with byte 0 as the most significant: bytes 0x12, 0x34, 0x56
                // and 0x78 give 0x12345678, and each mask keeps one byte in its own position.
                this.SlaveId = (UInt32)(this.ResponseData[3] & 0xFF);
                this.SlaveId |= (UInt32)((this.ResponseData[2] << 8) & 0xFF00);
                this.SlaveId |= (UInt32)((this.ResponseData[1] << 16) & 0xFF0000);
                this.SlaveId |= (UInt32)((this.ResponseData[0] << 24) & 0xFF000000);
            }
        }
    }
}
