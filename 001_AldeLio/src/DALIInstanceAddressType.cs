/*
 * Ten ways to read an instance address, numbered 0 (Number) to 9 (Device).
 */
namespace AldeLio {
	internal enum DALIInstanceAddressType {
		Number,
		Group,
		Type,
		FeatureNumber,
		FeatureGroup,
		FeatureType,
		FeatureBroadcast,
		Broadcast,
		FeatureDevice,
		Device
	}
}
