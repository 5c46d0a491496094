namespace AldeLio.Commands
{
    /// <summary>
    /// The reply byte of a DALI slave, read from the terminal's input data.
    /// </summary>
    internal class DALISlaveResponse
    {
        /// <summary>
        /// Gets or sets the byte the slave answered.
        /// </summary>
        public byte ResponseData { get; set; }
    }
}
