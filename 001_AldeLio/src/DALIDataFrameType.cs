/*
 * Frame kinds with explicit codes 1, 3 and 6; the commands shown all use DALI16Bit.
 */
namespace AldeLio {
	internal enum DALIDataFrameType {
		DALI16Bit = 1,
		DALI24Bit = 3,
		Osram = 6
	}
}
