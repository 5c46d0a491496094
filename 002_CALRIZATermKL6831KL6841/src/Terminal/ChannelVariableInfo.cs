namespace CALRIZATermKL6831KL6841.Terminal
{
    /// <summary>
    /// Process variable information
    /// </summary>
    struct ChannelVariableInfo
    {
        /// <summary>
        ///     Word offset of the data block in the terminal.
        /// </summary>
        public int OffsetWord;
        /// <summary>
        ///     Bit offset of the data bloc in the terminal.
        /// </summary>
        public int OffsetBit;
        /// <summary>
        ///     Table access to the data block.
        /// </summary>
        public int Table;
    }
}
