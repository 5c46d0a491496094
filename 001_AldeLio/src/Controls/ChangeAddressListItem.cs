namespace AldeLio.Controls
{
    /// <summary>
    /// One row of the change-addresses grid: the gear's old and new short address (255 deletes
    /// it) and the random address read from it while the change runs.
    /// </summary>
    internal class ChangeAddressListItem
    {
        public byte OldShortAddress { get; set; }

        public byte NewShortAddress { get; set; }

        public uint RandomAddress { get; set; }
    }
}
