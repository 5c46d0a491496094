namespace CALRIZATermKL6831KL6841.Terminal
{
    /// <summary>
    /// Unkown marks byte orders that could not be determined consistently.
    /// </summary>
    enum ByteOrder
    {
        /// <summary>
        /// Value Byteorder inconsistence
        /// </summary>
        Unkown,
        /// <summary>
        /// Value Big endian format
        /// </summary>
        BigEndian,
        /// <summary>
        /// Value Little endian format
        /// </summary>
        LittleEndian
    }
}
