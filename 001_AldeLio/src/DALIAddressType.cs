/*
 * Ways to target control gear; the query commands map each member to an address byte.
 */
namespace AldeLio {
	internal enum DALIAddressType {
		Short = 0,
		Group = 1,
		Broadcast = 2,
		BroadcastUnaddr = 3
	}
}
