// Stand-in for the host program: creates a form, loads a terminal control, builds the simulated
// terminal from a bus file, hands the control the terminal's <Device> node, the bus access object
// and the user data through RefreshData, and runs the form.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Host
{
    public static class HostExample
    {
        /// <summary>
        /// Usage: Host.exe [dali|smi] [bus file] [language id]
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string part = args.Length > 0 ? args[0] : "dali";
            string busFile = args.Length > 1 ? args[1] : null;
            int languageId = args.Length > 2 ? int.Parse(args[2]) : 0;
            Application.Run(Load(part, busFile, languageId, out _, out _));
        }

        /// <summary>
        /// Builds the form with the control of the part and its simulated terminal.
        /// </summary>
        public static Form Load(string part, string busFile, int languageId, out UserControl control, out BKDCCOMLib.BkDevice terminal)
        {
            string folder = Path.GetDirectoryName(typeof(HostExample).Assembly.Location);
            XmlDocument deviceXml = new XmlDocument();
            XmlDocument busXml = new XmlDocument();
            if (part == "smi")
            {
                deviceXml.Load(Path.Combine(folder, "KL6831.xml"));
                busXml.Load(busFile ?? Path.Combine(folder, "bus-smi.xml"));
                terminal = new Standin.SmiTerminal(deviceXml, busXml);
                control = new CALRIZATermKL6831KL6841.ConfigKL6831KL6841();
            }
            else
            {
                deviceXml.Load(Path.Combine(folder, "KL6821.xml"));
                busXml.Load(busFile ?? Path.Combine(folder, "bus-dali.xml"));
                terminal = new Standin.DaliTerminal(deviceXml, busXml);
                control = new AldeLio.ConfigKL6821();
            }

            Form form = new Form { Text = "Host example", Width = 1100, Height = 800 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);

            string userData = "<Params><UserData>0</UserData><LanguageId>" + languageId + "</LanguageId></Params>";
            ((dynamic)control).RefreshData(new MSXML2.XmlDomNode(deviceXml.SelectSingleNode("/Devices/Device")), terminal, userData);
            return form;
        }
    }
}
