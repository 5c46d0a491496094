using System;

namespace CALRIZATermKL6831KL6841.Controls
{
    /// <summary>
    /// Event args for the AddressChanged event of the DeviceControl.
    /// </summary>
    public class AddressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressChangedEventArgs"/> class.
        /// </summary>
        public AddressChangedEventArgs(byte oldAddress = 255, byte newAddress = 255)
        {
            // Both addresses default to 255, matching the starting address of a new Device.
            OldAddress = oldAddress;
            NewAddress = newAddress;
        }

        /// <summary>
        /// Gets the old address.
        /// </summary>
        public byte OldAddress { get; }

        /// <summary>
        /// Gets the new address.
        /// </summary>
        public byte NewAddress { get; }
    }
}
