using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Names the target of an executed command (see RandomAddressing.CommandExecuted).
    /// </summary>
    internal class CommandExecutedEventArgs : EventArgs
    {
        public CommandExecutedEventArgs(SMIAddressType addressType, byte address, object tag)
        {
            AddressType = addressType;
            Address = address;
            Tag = tag;
        }

        public SMIAddressType AddressType { get; }
        public byte Address { get; }
        public object Tag { get; }
    }
}
