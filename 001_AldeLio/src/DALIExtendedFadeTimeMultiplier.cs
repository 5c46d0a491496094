/*
 * Multiplier choices coded 0 (Disabled) to 4 (Multiplier1min), with 255 for Unknown.
 */
namespace AldeLio {
	internal enum DALIExtendedFadeTimeMultiplier {
		Disabled,
		Multiplier100ms,
		Multiplier1s,
		Multiplier10s,
		Multiplier1min,
		Unknown = 255
	}
}
