/*
 * Result pair: an int error code and a count of addressed devices, which a byte caps at 255.
 */
namespace AldeLio.Controls {
	internal struct AddressingInfo {
		public int errorCode;
		public byte addressedDevices;
	}
}
