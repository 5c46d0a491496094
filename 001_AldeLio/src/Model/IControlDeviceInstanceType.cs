/*
 * Settings of one control-device instance, reached through a settable device address and a
 * read-only instance type and address. Enable, event and resolution settings are nullable, so each
 * can hold no value.
 */
namespace AldeLio.Model {
	internal interface IControlDeviceInstanceType {
		byte DeviceAddress { get; set; }

		byte InstanceType { get; }
		byte InstanceAddress { get; }

		bool? Enable { get; set; }
		DALIEventScheme? EventScheme { get; set; }
		uint? EventFilter { get; set; }
		DALIEventPriority? EventPriority { get; set; }

		byte? Resolution { get; set; }

		void Reset();
	}
}
