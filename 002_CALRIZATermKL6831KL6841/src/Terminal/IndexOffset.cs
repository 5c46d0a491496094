namespace CALRIZATermKL6831KL6841.Terminal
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
    }
}
