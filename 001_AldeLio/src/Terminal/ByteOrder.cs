/*
 * Byte order tag; Unknown is 0, so a default ByteOrder reads as Unknown.
 */
namespace AldeLio.Terminal {
	internal enum ByteOrder {
		Unknown = 0,
		BigEndian,
		LittleEndian
	};
}
