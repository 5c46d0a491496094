/*
 * Models device type 49 of one control gear. It holds only the owning gear and the type number;
 * both reset calls change nothing.
 */
namespace AldeLio.Model
{
    internal class ControlGearDeviceType49 : IControlGearDeviceType
    {
        public ControlGear ControlGear { get; }
        public byte DeviceType { get; }

        public ControlGearDeviceType49(ControlGear controlGear)
        {
            this.ControlGear = controlGear;
            this.DeviceType = 49;
        }

        public void Reset() {
        }

        public void ResetMemoryBank(byte memoryBank)
        {
        }

    }
}
