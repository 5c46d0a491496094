using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AldeLio
{
    /// <summary>
    /// What the terminal controls need to live in an ActiveX host: the registry keys that make a
    /// COM class a control, focus and validation handling, and the window messages they watch.
    /// Both terminal controls use this one class.
    /// </summary>
    public static class ActiveXCtrlHelper
    {
        #region window messages

        public const int WM_SETFOCUS = 0x0007;
        public const int WM_PARENTNOTIFY = 0x0210;
        public const int WM_DESTROY = 0x0002;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_RBUTTONDOWN = 0x0204;

        #endregion

        #region registration

        /// <summary>
        /// Adds the keys under HKCR\CLSID\{guid} that mark the class as an ActiveX control.
        /// </summary>
        public static void RegasmRegisterControl(Type t)
        {
            using (RegistryKey classKey = Registry.ClassesRoot.CreateSubKey(ClassKeyName(t)))
            {
                classKey.CreateSubKey("Control").Close();

                using (RegistryKey miscStatusKey = classKey.CreateSubKey("MiscStatus"))
                {
                    // OLEMISC_RECOMPOSEONRESIZE | CANTLINKINSIDE | INSIDEOUT | ACTIVATEWHENVISIBLE | SETCLIENTSITEFIRST
                    miscStatusKey.SetValue(string.Empty, "131457");
                }

                using (RegistryKey typeLibKey = classKey.CreateSubKey("TypeLib"))
                {
                    typeLibKey.SetValue(string.Empty, GetTypeLibGuid(t));
                }

                using (RegistryKey versionKey = classKey.CreateSubKey("Version"))
                {
                    Version version = t.Assembly.GetName().Version;
                    versionKey.SetValue(string.Empty, string.Format("{0}.{1}", version.Major, version.Minor));
                }
            }
        }

        /// <summary>
        /// Removes the keys that <see cref="RegasmRegisterControl"/> added.
        /// </summary>
        public static void RegasmUnregisterControl(Type t)
        {
            using (RegistryKey classKey = Registry.ClassesRoot.OpenSubKey(ClassKeyName(t), true))
            {
                if (classKey == null)
                {
                    return;
                }

                foreach (string subKey in new[] { "Control", "MiscStatus", "TypeLib", "Version" })
                {
                    classKey.DeleteSubKeyTree(subKey, false);
                }
            }
        }

        private static string ClassKeyName(Type t) => @"CLSID\" + t.GUID.ToString("B");

        private static string GetTypeLibGuid(Type t)
        {
            object[] attributes = t.Assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false);
            return attributes.Length > 0 ? new Guid(((System.Runtime.InteropServices.GuidAttribute)attributes[0]).Value).ToString("B") : Guid.Empty.ToString("B");
        }

        #endregion

        #region focus and validation

        /// <summary>
        /// Hooks the validation handler to the LostFocus event of the control and all its children,
        /// so leaving the control for the host validates it.
        /// </summary>
        public static void WireUpHandlers(Control ctl, EventHandler validationHandler)
        {
            if (ctl == null)
            {
                return;
            }

            ctl.LostFocus += validationHandler;
            ctl.ControlAdded += (sender, e) => WireUpHandlers(e.Control, validationHandler);

            foreach (Control child in ctl.Controls)
            {
                WireUpHandlers(child, validationHandler);
            }
        }

        /// <summary>
        /// Called when the control loses the focus: when the focus went to the host, the active
        /// child is validated, as a form would do when another form gets the focus.
        /// </summary>
        public static void HandleFocus(UserControl f)
        {
            if (!f.ContainsFocus && f.ActiveControl != null)
            {
                f.Validate();
            }
        }

        #endregion
    }
}
