/*
 * Dispatch-only COM event interface, fixed by its GUID, whose single Click event uses dispatch ID
 * 1.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CALRIZATermKL6831KL6841
{
    [Guid("C06946A6-40AE-46F8-9B58-C6AD75C0C3C4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AxConfigKL6831KL6841Events
    {
        [DispId(1)]
        void Click();

    }
}
