/*
 * Event data carrying an old and a new byte address, both read-only once constructed.
 */
using System.Windows.Forms;
using AldeLio.Model;

namespace AldeLio.Controls
{
    using System;

    public class AddressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// An address that is left out defaults to 0xFF.
        /// </summary>
        public AddressChangedEventArgs(byte oldAddress = 0xFF, byte newAddress = 0xFF)
        {
            OldAddress = oldAddress;
            NewAddress = newAddress;
        }
        public Byte OldAddress { get; }
        public Byte NewAddress { get; }
    }
}
