/*
 * Lets a command carry a target address byte plus the DALIAddressType saying how that byte is
 * read.
 */
namespace AldeLio.Commands {
	internal interface IDeviceAddress {
		byte Address { get; set; }
		DALIAddressType AddressType { get; set; }
	}
}
