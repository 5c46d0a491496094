/*
 * Event priorities numbered from MiddleHigh at 2 to Low at 5, with -1 for Unknown.
 */
namespace AldeLio {
	internal enum DALIEventPriority {
		Unknown = -1,
		
		MiddleHigh = 2,
		Middle,
		MiddleLow,
		Low
	}
}
