/*
 * Word offset, bit offset and table number of a channel variable; all three default to 0.
 */
namespace AldeLio.Terminal {
	internal struct ChannelVariableInfo {
		public int OffsetWord;
		public int OffsetBit;
		public int Table;
	}
}
