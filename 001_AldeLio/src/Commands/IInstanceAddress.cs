/*
 * Instance-level counterpart of IDeviceAddress: an instance byte plus the DALIInstanceAddressType
 * saying how it is read.
 */
namespace AldeLio.Commands {
	internal interface IInstanceAddress {
		byte InstanceAddress { get; set; }
		DALIInstanceAddressType InstanceAddressType { get; set; }
	}
}
