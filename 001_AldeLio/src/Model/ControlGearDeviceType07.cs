/*
 * Keeps the DALI Part 208 (device type 7) state of a control gear: four switch thresholds, gear
 * type, features and extended version. All of these are nullable, and null stands for a value not
 * yet known. Each instance is attached to a ControlGear and starts with every value null; Reset
 * fills in only the four threshold defaults. The static handlers take an executed command as
 * sender and its addressing as event data. They find the gears on the shared Line.Instance that
 * the address selects and copy the command's value into each gear's device type 7 entry. The set
 * handlers also load the value into DTR0 first, and every handler clears WriteEnableState on the
 * gears it updates.
 */
using System;
using AldeLio.Commands.Part208;

namespace AldeLio.Model
{
	/// <summary>
	/// DALI Part 208
	/// </summary>
	internal class ControlGearDeviceType07 : IControlGearDeviceType
	{
		/// <summary>
		/// Ties the instance to its owning gear and fixes DeviceType at 7, the number every handler
		/// below searches for. Every Part 208 value starts as null until Reset or a handler assigns
		/// it.
		/// </summary>
		public ControlGearDeviceType07(ControlGear controlGear)
		{
			ControlGear = controlGear;
			DeviceType = 7;

			UpSwitchOnThreshold = null;
			UpSwitchOffThreshold = null;
			DownSwitchOnThreshold = null;
			DownSwitchOffThreshold = null;
			GearType = null;
			Features = null;
			ExtendedVersionMajor = null;
			ExtendedVersionMinor = null;
		}

		#region member variables

		public ControlGear ControlGear { get; }

		public ControlGear ParentControlGear { get; set; }

		/// <summary>
		/// Each handler locates this object in a gear's DeviceTypes list by matching DeviceType ==
		/// 7 with Find.
		/// </summary>
		public byte DeviceType { get; }					// device type number of this instance

		/// <summary>
		/// Each of the four thresholds stays null until Reset supplies its default or a set or
		/// query handler stores the value carried by a command.
		/// </summary>
		public byte? UpSwitchOnThreshold { get; set; }		// Up Switch On Threshold Level, default 1

		public byte? UpSwitchOffThreshold { get; set; }		// Up Switch Off Threshold Level, default 255

		public byte? DownSwitchOnThreshold { get; set; }	// Down Switch On Threshold Level, default 255

		public byte? DownSwitchOffThreshold { get; set; }	// Down Switch Off Threshold Level, default 0

		/// <summary>
		/// Only the constructor and OnQueryGearType assign this; Reset leaves it unchanged.
		/// </summary>
		public byte? GearType { get; set; }					// Gear Type

		/// <summary>
		/// Only the constructor and OnQueryFeatures assign this; Reset leaves it unchanged.
		/// </summary>
		public byte? Features { get; set; }					// Features

		/// <summary>
		/// No method in this type assigns the two version fields after the constructor, so they
		/// stay null unless set from outside.
		/// </summary>
		public byte? ExtendedVersionMajor { get; set; }		// Extended Device Type Version major

		public byte? ExtendedVersionMinor { get; set; }		// Extended Device Type Version minor

		#endregion

		#region public methods

		/// <summary>
		/// Overwrites the four thresholds with 1, 255, 255 and 0, whether they held null or a
		/// value. Gear type, features and extended version keep what they held.
		/// </summary>
		public void Reset()
		{
			UpSwitchOnThreshold = 1;
			UpSwitchOffThreshold = 255;
			DownSwitchOnThreshold = 255;
			DownSwitchOffThreshold = 0;
		}

		/// <summary>
		/// Ignores the bank number and changes no state.
		/// </summary>
		public void ResetMemoryBank(byte memoryBank)
		{
		}

		/// <summary>
		/// Handles an executed SetUpSwitchOnThreshold: sender must be that command, and e says
		/// which gears it was addressed to. The value goes first into DTR0, then into the device
		/// type 7 entry of each addressed gear. Gears without such an entry are skipped and keep
		/// their WriteEnableState.
		/// </summary>
		public static void OnSetUpSwitchOnThreshold(object sender, CommandExecutedEventArgs e)
		{
			// Null or wrongly typed arguments throw before any gear is touched, so a rejected call
			// leaves the whole line unchanged.
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is SetUpSwitchOnThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.SetUpSwitchOnThreshold", nameof(sender));
			}

			// The type check above has passed, so this as-cast cannot give null.
			var upSwitchOnThreshold = (sender as SetUpSwitchOnThreshold).UpSwitchOnThreshold;

			// set DTR0
			Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = upSwitchOnThreshold);
			
			// By this point DTR0 holds the value on every gear of the line, whether addressed or
			// not. Address types with no case below update no threshold.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					// Short address selects every gear whose Address equals e.Address; if two
					// gears share one, FindAll updates both. Find returns the first DeviceType 7
					// entry, and the as-cast yields null when there is none or it is another
					// class, so such gears are skipped.
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = upSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Group:
					// e.Address is used directly as the index into each gear's Groups, so for
					// group commands it must carry the group number; for example, Address 3
					// selects the gears with Groups[3] true.
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = upSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Broadcast:
					// Broadcast walks every gear on the line, but only gears with a device type 7
					// entry change.
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = upSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					// Matches only gears whose Address is 255, the DALI value for a gear with no
					// short address.
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = upSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;
			}
		}

		/// <summary>
		/// Follows the same steps as OnSetUpSwitchOnThreshold, with the value taken from
		/// SetUpSwitchOffThreshold and stored in UpSwitchOffThreshold.
		/// </summary>
		public static void OnSetUpSwitchOffThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is SetUpSwitchOffThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.SetUpSwitchOffThreshold", nameof(sender));
			}

			var upSwitchOffThreshold = (sender as SetUpSwitchOffThreshold).UpSwitchOffThreshold;

			// set DTR0
			Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = upSwitchOffThreshold);
			
			// DTR0 already holds the new off threshold on every gear, so a later command that
			// reads DTR0 sees it even on gears this switch does not reach.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = upSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = upSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Broadcast:
					// Gears lacking a device type 7 entry keep both their threshold and their
					// WriteEnableState.
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = upSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = upSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;
			}
		}

		/// <summary>
		/// Follows the same steps as the up switch handlers, with the value taken from
		/// SetDownSwitchOnThreshold and stored in DownSwitchOnThreshold.
		/// </summary>
		public static void OnSetDownSwitchOnThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is SetDownSwitchOnThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.SetDownSwitchOnThreshold", nameof(sender));
			}

			var downSwitchOnThreshold = (sender as SetDownSwitchOnThreshold).DownSwitchOnThreshold;

			// set DTR0
			Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = downSwitchOnThreshold);
			
			// Only the four address types below change a threshold; any other type leaves only the
			// DTR0 write behind.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = downSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = downSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = downSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = downSwitchOnThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;
			}
		}

		/// <summary>
		/// Follows the same steps as the other set handlers, with the value taken from
		/// SetDownSwitchOffThreshold and stored in DownSwitchOffThreshold.
		/// </summary>
		public static void OnSetDownSwitchOffThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is SetDownSwitchOffThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.SetDownSwitchOffThreshold", nameof(sender));
			}

			var downSwitchOffThreshold = (sender as SetDownSwitchOffThreshold).DownSwitchOffThreshold;

			// set DTR0
			Line.Instance.ControlGears.ForEach(cg => cg.DTR0 = downSwitchOffThreshold);
			
			// The four cases differ only in how they pick gears: by short address, by group bit,
			// all gears, or gears with Address 255.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = downSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = downSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = downSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = downSwitchOffThreshold;
							cg.WriteEnableState = false;
						}
					});
				break;
			}
		}

		/// <summary>
		/// Copies the value held by an executed QueryUpSwitchOnThreshold into the addressed gears'
		/// device type 7 entries. Unlike the set handlers, it leaves DTR0 alone.
		/// </summary>
		public static void OnQueryUpSwitchOnThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryUpSwitchOnThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryUpSwitchOnThreshold", nameof(sender));
			}

			var value = (sender as QueryUpSwitchOnThreshold).UpSwitchOnThreshold;
			
			switch (e.AddressType) {
				case DALIAddressType.Short:
					// The short case dereferences the found entry with no null check. Every gear
					// matched here must therefore carry a ControlGearDeviceType07 entry, or the
					// lambda throws NullReferenceException, and gears later in the list are not
					// updated.
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).UpSwitchOnThreshold = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					// Group and broadcast check for the entry, yet they clear WriteEnableState on
					// every matched gear even when no entry is found. The set handlers skip such
					// gears.
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOnThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					// Has the same precondition as the short case: each gear with Address 255
					// needs a device type 7 entry, or the dereference throws.
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).UpSwitchOnThreshold = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		/// <summary>
		/// Has the same structure as OnQueryUpSwitchOnThreshold, storing the command's
		/// UpSwitchOffThreshold and leaving DTR0 unchanged.
		/// </summary>
		public static void OnQueryUpSwitchOffThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryUpSwitchOffThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryUpSwitchOffThreshold", nameof(sender));
			}

			var value = (sender as QueryUpSwitchOffThreshold).UpSwitchOffThreshold;
			
			switch (e.AddressType) {
				case DALIAddressType.Short:
					// Without a null check, a matched gear lacking the entry throws here, as in
					// the other query handlers.
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).UpSwitchOffThreshold = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.UpSwitchOffThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).UpSwitchOffThreshold = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		/// <summary>
		/// Has the same structure as the other threshold query handlers, storing the command's
		/// DownSwitchOnThreshold.
		/// </summary>
		public static void OnQueryDownSwitchOnThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryDownSwitchOnThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryDownSwitchOnThreshold", nameof(sender));
			}

			var value = (sender as QueryDownSwitchOnThreshold).DownSwitchOnThreshold;
			
			// Only the group and broadcast cases tolerate gears without a device type 7 entry; the
			// short and unaddressed cases require one.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).DownSwitchOnThreshold = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOnThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).DownSwitchOnThreshold = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		/// <summary>
		/// Has the same structure as the other threshold query handlers, storing the command's
		/// DownSwitchOffThreshold.
		/// </summary>
		public static void OnQueryDownSwitchOffThreshold(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryDownSwitchOffThreshold)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryDownSwitchOffThreshold", nameof(sender));
			}

			var value = (sender as QueryDownSwitchOffThreshold).DownSwitchOffThreshold;
			
			// As in every query handler, DTR0 is left untouched and only the addressed entries
			// change.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).DownSwitchOffThreshold = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.DownSwitchOffThreshold = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).DownSwitchOffThreshold = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		/// <summary>
		/// Copies the gear type held by an executed QueryGearType into the addressed gears' device
		/// type 7 entries and clears their WriteEnableState.
		/// </summary>
		public static void OnQueryGearType(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryGearType)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryGearType", nameof(sender));
			}

			var value = (sender as QueryGearType).GearType;
			
			// Here only the broadcast case checks for a missing entry. Short, group and
			// unaddressed selection all require each matched gear to carry a
			// ControlGearDeviceType07 entry.
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).GearType = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					// Unlike the threshold queries, the group case also dereferences without a
					// check, so a group member lacking device type 7 throws.
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).GearType = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.GearType = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).GearType = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		/// <summary>
		/// Copies the features value held by an executed QueryFeatures into the addressed gears'
		/// device type 7 entries, following the same case pattern as OnQueryGearType.
		/// </summary>
		public static void OnQueryFeatures(object sender, CommandExecutedEventArgs e)
		{
			if (sender == null) {
				throw new ArgumentNullException(nameof(sender));
			}
			if (e == null) {
				throw new ArgumentNullException(nameof(e));
			}
			if (!(sender is QueryFeatures)) {
				throw new ArgumentException("Parameter is not a object of the class Commands.Part208.QueryFeatures", nameof(sender));
			}

			var value = (sender as QueryFeatures).Features;
			
			switch (e.AddressType) {
				case DALIAddressType.Short:
					Line.Instance.ControlGears.FindAll(a => (a.Address == e.Address)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).Features = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Group:
					// As in OnQueryGearType, group members must all carry a device type 7 entry;
					// only the broadcast case skips gears that lack one.
					Line.Instance.ControlGears.FindAll(a => (a.Groups[(int)e.Address] == true)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).Features = value;
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.Broadcast:
					Line.Instance.ControlGears.ForEach(cg => {
						var deviceType07 = cg.DeviceTypes.Find(a => (a.DeviceType == 7)) as ControlGearDeviceType07;
						if (deviceType07 != null) {
							deviceType07.Features = value;
						}
						cg.WriteEnableState = false;
					});
				break;

				case DALIAddressType.BroadcastUnaddr:
					Line.Instance.ControlGears.FindAll(a => (a.Address == 255)).ForEach(cg => {
						((cg.DeviceTypes.Find(a => (a.DeviceType == 7))) as ControlGearDeviceType07).Features = value;
						cg.WriteEnableState = false;
					});
				break;
			}
		}

		#endregion
	}
}
