/*
 * Builds a read-only description of one terminal from three XML documents. The device data
 * supplies the byte order. The terminal data supplies the position, the type name and the offsets
 * of the status, input, control and output variables. The user data supplies the channel. The
 * public constructor chains to the private one for defaults, then sets every property, rejecting
 * an unknown byte order, a position below 1 or a negative channel with ArgumentException.
 */
using System;
using System.Xml;

namespace CALRIZATermKL6831KL6841.Terminal
{
    internal class TerminalInfo
    {
        private TerminalInfo()
        {
            Channel = 0;
            Type = string.Empty;
            ByteOrder = ByteOrder.Unkown;
            Position = -1;
        }

        public TerminalInfo(XmlDocument xmlDeviceData, XmlDocument xmlTerminalData, XmlDocument xmlUserData)
            : this()
        {
            // The attribute is upper-cased first, so "Intel" and "intel" both match, while any
            // other spelling throws.
            string strEndianFormat = xmlDeviceData.SelectSingleNode("/Devices/ProcessDataGlobal/@EndianFormat").Value.ToUpper();
            if (strEndianFormat == "MOTOROLA")
            {
                ByteOrder = ByteOrder.BigEndian;
            }
            else if (strEndianFormat == "INTEL")
            {
                ByteOrder = ByteOrder.LittleEndian;
            }
            else
            {
                throw new ArgumentException("Error while parsing device XML data", "/Devices/ProcessDataGlobal/@EndianFormat");
            }

            int intPosition = -1;
            // A non-numeric position leaves intPosition at 0, so it takes the exception branch
            // like zero or a negative value.
            Int32.TryParse(xmlTerminalData.SelectSingleNode("/Device/@Pos").Value, out intPosition);
            if (intPosition > 0)
            {
                Position = intPosition;
            }
            else
            {
                throw new ArgumentException("Error while parsing terminal XML data", "/Device/@Pos");
            }
            Type = xmlTerminalData.SelectSingleNode("/Device/@Name").Value;

            // Each variable is picked from the terminal XML by its Dir attribute.
            StatusVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "STATUS");
            InputVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "HIDDEN_INPUT");
            ControlVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "CONTROL");
            OutputVariableInfo = GetChannelVariableInfo(xmlTerminalData, 0, "HIDDEN_OUTPUT");

            int intUserDataTmp = -1;
            // TryParse writes 0 when the text is not a number, so such text passes the check and
            // gives channel 1.
            Int32.TryParse(xmlUserData.SelectSingleNode("Params/UserData").InnerText, out intUserDataTmp);
            if (intUserDataTmp >= 0)
            {
                // UserData counts from 0 while Channel counts from 1, so UserData 2 gives Channel
                // 3.
                Channel = intUserDataTmp + 1;
            }
            else
            {
                throw new ArgumentException("Error while parsing user XML data", "Params/UserData");
            }
        }

        public int Channel
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }

        public ByteOrder ByteOrder
        {
            get;
            private set;
        }

        public int Position
        {
            get;
            private set;
        }

        public ChannelVariableInfo StatusVariableInfo
        {
            get;
            private set;
        }

        public ChannelVariableInfo InputVariableInfo
        {
            get;
            private set;
        }

        public ChannelVariableInfo ControlVariableInfo
        {
            get;
            private set;
        }

        public ChannelVariableInfo OutputVariableInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the first Variable element whose Dir equals direction into a new
        /// ChannelVariableInfo.
        /// </summary>
        private static ChannelVariableInfo GetChannelVariableInfo(XmlDocument xmlDoc, int channelNumber, string direction)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc");
            }

            ChannelVariableInfo channelVariableInfo = new ChannelVariableInfo();
            channelVariableInfo.OffsetWord = 1;
            channelVariableInfo.OffsetBit = -1;
            channelVariableInfo.Table = -1;

            // /Device/ProcessData/Channel/Variable[@Dir='STATUS']
            XmlNode xmlVariable = xmlDoc.SelectSingleNode("/Device/ProcessData/Channel/Variable[@Dir='" + direction + "']");
            // Offset has the form "word.bit", so "2.5" yields OffsetWord 2 and OffsetBit 5. A part
            // that is not an integer becomes 0, because TryParse always assigns its out argument.
            string[] splittedOffset = xmlVariable.Attributes.GetNamedItem("Offset").Value.Split('.');
            Int32.TryParse(splittedOffset[0], out channelVariableInfo.OffsetWord);
            Int32.TryParse(splittedOffset[1], out channelVariableInfo.OffsetBit);
            // The Table attribute is parsed the same way, giving 0 for non-numeric text.
            Int32.TryParse(xmlVariable.Attributes.GetNamedItem("Table").Value, out channelVariableInfo.Table);

            return channelVariableInfo;
        }
    }
}
