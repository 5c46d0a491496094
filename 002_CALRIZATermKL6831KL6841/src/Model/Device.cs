namespace CALRIZATermKL6831KL6841.Model
{
    /// <summary>
    /// Represents a device.
    /// </summary>
    internal class Device
    {
        #region Creational ##################################################
        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        public Device()
        {
            // Address and NewAddress both start at 255, the same default AddressChangedEventArgs
            // uses for both addresses.
            this.Address = 255;
            this.NewAddress = 255;
            this.DriveType = 0;
	        this.ManufacturerCode = 0;
	        this.SlaveId = 0;
        }
        #endregion ##########################################################

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public void SetDefaultValues()
        {
        }

        #region Properties ##################################################
        public byte Address { get; set; }
        public byte NewAddress { get; set; }
        public byte DriveType { get; set; }
        public byte ManufacturerCode { get; set; }
        /// <summary>
        /// SlaveId is the only 32-bit value here; the other properties are single bytes.
        /// </summary>
        public uint SlaveId { get; set; }
        #endregion ##########################################################
    }
}
