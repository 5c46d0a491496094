/*
 * COM interface, fixed by its GUID, through which a host hands over a device XML node, a BkDevice
 * connection and user data.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BKDCCOMLib;
using CALRIZATermKL6831KL6841.Terminal;
using CALRIZATermKL6831KL6841.Commands;

namespace CALRIZATermKL6831KL6841
{
    [Guid("E1423E89-468B-4CCD-A21B-9408D8BACE5D")]
    public interface AxConfigKL6831KL6841
    {
        void RefreshData(MSXML2.IXMLDOMNode objDeviceNode, BkDevice objDevCom, object userData);
    }
}
