/*
 * Sixteen bases coded 0–15, one below their name, e.g. Base01 is 0; Unknown is 255.
 */
namespace AldeLio {
	internal enum DALIExtendedFadeTimeBase {
		Base01,
		Base02,
		Base03,
		Base04,
		Base05,
		Base06,
		Base07,
		Base08,
		Base09,
		Base10,
		Base11,
		Base12,
		Base13,
		Base14,
		Base15,
		Base16,
		Unknown = 255
	}
}
