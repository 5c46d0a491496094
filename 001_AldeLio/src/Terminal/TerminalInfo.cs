/*
 * Reads one terminal's layout from three XML documents. The device file gives the byte order; the
 * terminal file gives the position, the name and the offsets of four process-data variables; the
 * user file gives the channel. The public constructor runs the private one for defaults, then
 * overwrites each property. It throws ArgumentException when the endian format, position or
 * channel is not valid. Properties are set only during construction.
 */
using System;
using System.Xml;

namespace AldeLio.Terminal
{
    internal class TerminalInfo
    {
        private TerminalInfo()
        {
            Channel = 0;
            Type = string.Empty;
            ByteOrder = ByteOrder.Unknown;
            Position = -1;
        }

        /// <summary>
        /// Every XPath used here must match a node, because .Value and .InnerText are read without
        /// a null check.
        /// </summary>
        public TerminalInfo(XmlDocument xmlDeviceData, XmlDocument xmlTerminalData, XmlDocument xmlUserData)
            : this()
        {
            string endianFormat;
            // The comparison ignores case. MOTOROLA means big-endian, INTEL means little-endian,
            // and anything else throws.
            endianFormat = xmlDeviceData.SelectSingleNode("/Devices/ProcessDataGlobal/@EndianFormat").Value.ToUpper();
            if (endianFormat == "MOTOROLA") { ByteOrder = ByteOrder.BigEndian; }
            else if (endianFormat == "INTEL") { ByteOrder = ByteOrder.LittleEndian; }
            else { throw new ArgumentException("Error while parsing device XML data", "/Devices/ProcessDataGlobal/@EndianFormat"); }

            int pos;
            // Position must parse as a positive integer, so 0 is rejected.
            if (int.TryParse(xmlTerminalData.SelectSingleNode("/Device/@Pos").Value, out pos) == true && pos > 0) { Position = pos; }
            else { throw new ArgumentException("Error while parsing terminal XML data", "/Device/@Pos"); }

            Type = xmlTerminalData.SelectSingleNode("/Device/@Name").Value;

            StatusVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "STATUS");
            InputVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "HIDDEN_INPUT");
            ControlVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "CONTROL");
            OutputVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "HIDDEN_OUTPUT");


            int channel;
            // User data holds a zero-based channel that is stored one-based, e.g. "2" becomes
            // Channel 3.
            if (int.TryParse(xmlUserData.SelectSingleNode("Params/UserData").InnerText, out channel) == true && channel >= 0) { Channel = channel + 1; }
            else { throw new ArgumentException("Error while parsing user XML data", "Params/UserData"); }
        }

        public int Channel { get; private set; }

        public string Type { get; private set; }

        public ByteOrder ByteOrder { get; private set; }

        public int Position { get; private set; }

        public ChannelVariableInfo StatusVariableInfo { get; private set; }

        public ChannelVariableInfo InputVariableInfo { get; private set; }

        public ChannelVariableInfo ControlVariableInfo { get; private set; }

        public ChannelVariableInfo OutputVariableInfo { get; private set; }

        private static ChannelVariableInfo GetChannelVariableInfo(XmlDocument xmlDoc, int channelNumber, string direction)
        {
            if (xmlDoc == null) { throw new ArgumentNullException("xmlDoc"); }

            // Each TryParse below writes its field even when parsing fails, setting it to 0. These
            // initial values are therefore replaced whenever a node is found.
            ChannelVariableInfo channelVariableInfo = new ChannelVariableInfo() { OffsetWord = 1, OffsetBit = -1, Table = -1 };

            // Takes the first Variable whose Dir equals direction, across all channels. The
            // direction text is inserted directly into the XPath.
            XmlNode node = xmlDoc.SelectSingleNode("/Device/ProcessData/Channel/Variable[@Dir='" + direction + "']");
            // Offset is read as "word.bit" and must contain a dot, otherwise reading the second
            // part throws. The Table attribute must also be present.
            string[] offsetString = node.Attributes.GetNamedItem("Offset").Value.Split(new char[] { '.' });
            int.TryParse(offsetString[0], out channelVariableInfo.OffsetWord);
            int.TryParse(offsetString[1], out channelVariableInfo.OffsetBit);
            int.TryParse(node.Attributes.GetNamedItem("Table").Value, out channelVariableInfo.Table);

            return channelVariableInfo;
        }
    }
}
