/*
 * COM interface under a fixed GUID; RefreshData takes an XML device node, a BkDevice and caller
 * data.
 */
using System.Runtime.InteropServices;
using BKDCCOMLib;
using MSXML2;

namespace AldeLio {
	[Guid("EA04B88D-3FD7-47EE-BDC7-D6A96439F782")]
	public interface AxConfigKL6821 {
		void RefreshData(IXMLDOMNode objDeviceNode, BkDevice objDevCom, object userData);
	}
}
