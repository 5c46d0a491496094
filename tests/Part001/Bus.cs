/*
 * Builds the sample DALI terminal from two XML files stored beside the test assembly. It also
 * builds a TerminalInfo from the same device XML, a copy of its /Devices/Device node and a fixed
 * user document. Command tests pass both to commands and use Gear to check the addressed gear's
 * state.
 */
using System.IO;
using System.Xml;
using AldeLio.Terminal;
using Standin;

namespace Tests.Part001
{
    /// <summary>
    /// The sample DALI terminal of the host example with its bus, and the TerminalInfo that
    /// ConfigKL6821.RefreshData builds from the same device XML.
    /// </summary>
    internal sealed class Bus
    {
        internal Bus()
        {
            // The device XML is loaded once because both the terminal and the TerminalInfo are
            // built from it.
            XmlDocument deviceXml = Load("KL6821.xml");
            Terminal = new DaliTerminal(deviceXml, Load("bus-dali.xml"));
            XmlDocument terminalXml = new XmlDocument();
            terminalXml.LoadXml(deviceXml.SelectSingleNode("/Devices/Device").OuterXml);
            XmlDocument userXml = new XmlDocument();
            // The user document sets UserData and LanguageId to 0.
            userXml.LoadXml("<Params><UserData>0</UserData><LanguageId>0</LanguageId></Params>");
            Info = new TerminalInfo(deviceXml, terminalXml, userXml);
        }

        internal DaliTerminal Terminal { get; }

        internal TerminalInfo Info { get; }

        /// <summary>
        /// First throws InvalidOperationException when no gear has that short address.
        /// </summary>
        internal DaliGear Gear(int shortAddress) => System.Linq.Enumerable.First(Terminal.Gears, g => g.ShortAddress == shortAddress);

        internal static XmlDocument Load(string name)
        {
            XmlDocument document = new XmlDocument();
            // The path is taken from the assembly's directory, so the current working directory
            // does not matter.
            document.Load(Path.Combine(Path.GetDirectoryName(typeof(Bus).Assembly.Location), name));
            return document;
        }
    }
}
