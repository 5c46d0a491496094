namespace AldeLio.Terminal
{
    /// <summary>
    /// Register numbers of the terminal (table 0).
    /// </summary>
    internal static class IndexOffset
    {
        /// <summary>
        /// Firmware version, e.g. 0x4231 for "B1".
        /// </summary>
        internal const int FirmwareVersion = 9;

        /// <summary>
        /// Code word: 0x4D89 removes the write protection, 0 sets it.
        /// </summary>
        internal const int WriteProtection = 31;
    }
}
