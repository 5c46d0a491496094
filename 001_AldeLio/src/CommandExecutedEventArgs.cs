/*
 * Read-only event data holding an address type, an address byte and an optional tag, all set once
 * in the constructor. Omitted arguments default to Broadcast, 0xFF and null.
 */
using System;

namespace AldeLio
{
    internal class CommandExecutedEventArgs : EventArgs
    {
        public CommandExecutedEventArgs(DALIAddressType addressType = DALIAddressType.Broadcast, byte address = 0xFF, object tag = null)
        {
            AddressType = addressType;
            Address = address;
            Tag = tag;
        }

        public DALIAddressType AddressType { get; }
        public byte Address { get; }
        public object Tag { get; }
    }
}
