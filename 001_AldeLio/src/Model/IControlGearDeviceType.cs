/*
 * Ties a device type number to its ControlGear and declares resets, either whole or per memory
 * bank.
 */
namespace AldeLio.Model {
	internal interface IControlGearDeviceType {
		ControlGear ControlGear { get; }

		byte DeviceType { get; }

		void Reset();
		void ResetMemoryBank(byte memoryBank);
	}
}
