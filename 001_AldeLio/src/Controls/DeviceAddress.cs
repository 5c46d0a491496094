/*
 * Holds a one-byte device address together with its DALI address type as a mutable value.
 */
using AldeLio.Commands;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
    internal struct DeviceAddress : IDeviceAddress
    {
        public byte Address { get; set; }

        public DALIAddressType AddressType { get; set; }
    }

}
