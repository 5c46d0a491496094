/*
 * Sends command byte 0x01 as a read and splits the single reply byte into ManufacturerCode and
 * DriveType. The request uses the shared three-slot layout. Both results are zeroed before
 * base.Execute(), so they read 0 unless ResponseData has exactly one byte.
 */
using CALRIZATermKL6831KL6841.Terminal;
using BKDCCOMLib;

namespace CALRIZATermKL6831KL6841.Commands
{
    internal class Syn : SMICommand
    {
        internal Syn(TerminalInfo terminalInfo, BkDevice deviceCommunicationInterface) 
            : base(terminalInfo, deviceCommunicationInterface)
        {
            this.ManufacturerCode = (byte)(0);
            this.DriveType = (byte)(0);
        }

        #region Public properties
        /// <summary>
        /// Both properties are set only by Execute and each holds a four-bit value, 0 to 15.
        /// </summary>
        internal byte ManufacturerCode { get; private set; }
        internal byte DriveType { get; private set; }
        #endregion

        public override void Execute()
        {
            // Send command (part 1)
            if (this.AddressType == SMIAddressType.SlaveId)
            {
                this.IdentificationBytes[0] = (byte)(0xFD);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x01);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else if (this.AddressType == SMIAddressType.Group)
            {
                this.IdentificationBytes[0] = (byte)(0xC0);
                this.Parameters[0] = this.Address;
                this.IdentificationBytes[1] = (byte)(0x01);
                this.Parameters[1] = (byte)(0x00);
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            else
            {
                this.IdentificationBytes[0] = (byte)(0x01);
                this.Parameters[0] = (byte)(0x00);
                this.IdentificationBytes[1] = (byte)(0x00);
                this.Parameters[1] = 0x00;
                this.IdentificationBytes[2] = (byte)(0x00);
                this.Parameters[2] = 0x00;
            }
            // Reset before the exchange, so a reused instance, a thrown exception or a reply of
            // another length leaves both at 0.
            this.ManufacturerCode = (byte)(0);
            this.DriveType = (byte)(0);
            this.CommandType = SMICommandType.Read;
            this.ResponseFormat = SMIResponseFormat.Standard;

            base.Execute();

            if ((this.ResponseData != null)
                && (this.ResponseData.Length == 1))
            {
                // The low nibble becomes ManufacturerCode and the high nibble DriveType: reply
                // 0x52 gives ManufacturerCode 2 and DriveType 5.
                this.ManufacturerCode = (byte)(this.ResponseData[0] & 0x0F);
                this.DriveType = (byte)((this.ResponseData[0] >> 4) & 0x0F);
            }
        }
    }
}
