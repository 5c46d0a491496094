// Stand-in for the host's COM library BKDCCOMLib (bus access object); only the members the controls call.
namespace BKDCCOMLib
{
    /// <summary>
    /// Register and process-image access of the bus coupler. A non-zero return is an error.
    /// </summary>
    public interface BkDevice
    {
        int RegSyncReadReq(int port, int table, int offset, int count, ref short value);

        int RegSyncWriteReq(int port, int table, int offset, int count, ref short value);

        int VbRegSyncReadReq(int port, int table, int offset, int count, ref int value);

        int VbRegSyncWriteReq(int port, int table, int offset, int count, ref int value);
    }
}
