/*
 * Holds device-type 4 state of one control gear as nullable values that stay null until set. It
 * also applies a select-dimming-curve command to the shared line model. The static handler takes
 * the sender and arguments of a command-executed event and checks them. It then writes DTR0 on
 * every gear, stores the curve on the gears the address selects, and clears their write-enable
 * state.
 */
using System;

namespace AldeLio.Model
{
	internal class ControlGearDeviceType04 : IControlGearDeviceType
	{
		public ControlGear ControlGear { get; }
		public byte DeviceType { get; }
		public DALIDimmingCurve? DimmingCurve { get; set; }
		public byte? DimmerStatus { get; set; }
		public byte? DimmerTemperature { get; set; }
		public ushort? FailureStatus { get; set; }
		public uint? DimmerFeatures { get; set; }
		public byte? LoadRating { get; set; }
		public ushort? RealLoadPower { get; set; }
		public byte? RMSLoadCurrent { get; set; }
		public byte? RMSLoadVoltage { get; set; }
		public byte? RMSSupplyVoltage { get; set; }
		public byte? SupplyFrequency { get; set; }
		public byte? ExtendedVersionMajor { get; set; }
		public byte? ExtendedVersionMinor { get; set; }

		public ControlGearDeviceType04(ControlGear controlGear)
		{
			this.ControlGear = controlGear;
			this.DeviceType = 04;
			this.DimmingCurve = null;
			this.DimmerStatus = null;
			this.DimmerTemperature = null;
			this.FailureStatus = null;
			this.DimmerFeatures = null;
			this.LoadRating = null;
			this.RealLoadPower = null;
			this.RMSLoadCurrent = null;
			this.RMSLoadVoltage = null;
			this.RMSSupplyVoltage = null;
			this.SupplyFrequency = null;
			this.ExtendedVersionMajor = null;
			this.ExtendedVersionMinor = null;
		}

		public void Reset()
		{
			// Clears only bit 0x10 of a known status and keeps the other bits, e.g. 0x13 becomes
			// 0x03; a null status stays null.
			if (this.DimmerStatus.HasValue)
				this.DimmerStatus = (byte)(this.DimmerStatus.Value & ~0x10);
		}

		public void ResetMemoryBank(byte memoryBank)
		{

		}

		public static void OnSelectDimmingCurve(object sender, CommandExecutedEventArgs e)
		{
			// Argument checks come before any gear is touched: a null sender or null arguments, or
			// a sender that is not a SelectDimmingCurve, throws.
			if (sender == null) throw new ArgumentNullException(nameof(sender));
			if (e == null) throw new ArgumentNullException(nameof(e));
			if (!(sender is AldeLio.Commands.Part205.SelectDimmingCurve)) throw new ArgumentException("Parameter is not a object of the class Commands.Part205.SelectDimmingCurve", nameof(sender));

			// The curve is cast to a byte and written to DTR0 of every gear, whatever the address
			// type, even one that matches no branch below.
			var dimmingCurve = (sender as AldeLio.Commands.Part205.SelectDimmingCurve).DimmingCurve;

			//Alle Adressen!
			Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = (byte)dimmingCurve);

			// Each branch stores the curve on the matching gears and clears their write-enable
			// state; other address types change nothing beyond DTR0.
			if (e.AddressType == DALIAddressType.Short)
			{
				Line.Instance.ControlGears
					.FindAll(gear => gear.Address == e.Address)
					.ForEach(cg =>
					{
						(cg.DeviceTypes.Find(dt => dt.DeviceType == 04) as ControlGearDeviceType04).DimmingCurve = dimmingCurve;
						cg.WriteEnableState = false;
					});
			}
			else if (e.AddressType == DALIAddressType.Group)
			{
				// A gear counts as a group member only when its flag for that group is true; an
				// unknown (null) flag means not a member.
				Line.Instance.ControlGears
					.FindAll(gear => gear.Groups[e.Address].GetValueOrDefault())
					.ForEach(cg =>
					{
						// A gear without a device-type 4 entry keeps no curve but still has
						// write-enable cleared.
						if (cg.DeviceTypes.Find(dt => dt.DeviceType == 04) is ControlGearDeviceType04 dt04) dt04.DimmingCurve = dimmingCurve;
						cg.WriteEnableState = false;
					});
			}
			else if (e.AddressType == DALIAddressType.Broadcast)
			{
				Line.Instance.ControlGears
					.ForEach(cg =>
					{
						if (cg.DeviceTypes.Find(dt => dt.DeviceType == 04) is ControlGearDeviceType04 dt04) dt04.DimmingCurve = dimmingCurve;
						cg.WriteEnableState = false;
					});
			}
			else if (e.AddressType == DALIAddressType.BroadcastUnaddr)
			{
				// Only gears whose address is 255 are matched here.
				Line.Instance.ControlGears
					.FindAll(gear => gear.Address == 255)
					.ForEach(cg =>
					{
						(cg.DeviceTypes.Find(dt => dt.DeviceType == 04) as ControlGearDeviceType04).DimmingCurve = dimmingCurve;
						cg.WriteEnableState = false;
					});
			}
		}

	}
}
