namespace AldeLio.Commands
{
    /// <summary>
    /// Default addresses that the commands start with.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Short addresses.
        /// </summary>
        internal static class Addresses
        {
            internal const byte Address_0 = 0;
        }

        /// <summary>
        /// Instance numbers.
        /// </summary>
        internal static class InstanceAddresses
        {
            internal const byte Address_0 = 0;
        }
    }
}
