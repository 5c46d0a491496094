/*
 * Models device type 3 of one control gear. It keeps the owning gear and nullable extended version
 * bytes, which start unset; both reset calls leave these values unchanged.
 */
namespace AldeLio.Model
{
	internal class ControlGearDeviceType03 : IControlGearDeviceType
	{
		public ControlGear ControlGear { get; }
		public byte DeviceType { get; }
		public byte? ExtendedVersionMajor { get; set; }
		public byte? ExtendedVersionMinor { get; set; }

		public ControlGearDeviceType03(ControlGear controlGear)
		{
			this.ControlGear = controlGear;
			this.DeviceType = 03;
			this.ExtendedVersionMajor = null;
			this.ExtendedVersionMinor = null;
		}

		public void Reset() {
		}

		public void ResetMemoryBank(byte memoryBank)
		{

		}

	}
}
