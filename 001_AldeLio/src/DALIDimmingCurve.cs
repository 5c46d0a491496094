/*
 * Dimming curve choices: Standard is 0, Linear is 1 and Unknown is 255.
 */
namespace AldeLio {
	internal enum DALIDimmingCurve {
		Standard,
		Linear,
		Unknown = 255
	}
}
