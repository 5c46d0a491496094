// Stand-in for a bus coupler with one terminal: keeps the registers and process-image words the
// controls write, and hands each write of the terminal's outputs to the simulated terminal.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Standin
{
    /// <summary>
    /// Registers (port = terminal position, table 0), the coupler's tables (port 0, e.g. table 99)
    /// and the process image (port 0, the tables of the device XML), kept as bytes per table so
    /// that a variable with a non-zero bit offset lies byte-shifted as on the real coupler.
    /// </summary>
    public abstract class TerminalStandIn : BKDCCOMLib.BkDevice
    {
        private readonly Dictionary<(int port, int table, int offset), int> registers = new Dictionary<(int, int, int), int>();
        private readonly Dictionary<int, byte[]> processImage = new Dictionary<int, byte[]>();
        private readonly Variable status, input, control, output;

        protected readonly object Sync = new object();

        /// <param name="deviceXml">The device XML (Devices/Device/ProcessData/Channel/Variable).</param>
        /// <param name="busXml">The bus file; its root attribute Firmware is the firmware register.</param>
        protected TerminalStandIn(XmlDocument deviceXml, XmlDocument busXml, int dataWords)
        {
            XmlElement device = (XmlElement)deviceXml.SelectSingleNode("/Devices/Device");
            Position = int.Parse(device.GetAttribute("Pos"), CultureInfo.InvariantCulture);
            status = new Variable(device, "STATUS");
            input = new Variable(device, "HIDDEN_INPUT");
            control = new Variable(device, "CONTROL");
            output = new Variable(device, "HIDDEN_OUTPUT");
            DataWords = dataWords;
            string firmware = busXml.DocumentElement.GetAttribute("Firmware");
            registers[(Position, 0, 9)] = firmware.Length == 0 ? 0 : ParseNumber(firmware);
        }

        /// <summary>Position of the terminal behind the coupler.</summary>
        public int Position { get; }

        /// <summary>Number of input and of output data words.</summary>
        protected int DataWords { get; }

        /// <summary>Value of a register (port, table, offset); the tests and the host example read what the controls wrote.</summary>
        public int Register(int port, int table, int offset)
        {
            lock (Sync)
            {
                return registers.TryGetValue((port, table, offset), out int value) ? value : 0;
            }
        }

        #region BkDevice

        public int RegSyncReadReq(int port, int table, int offset, int count, ref short value)
        {
            int v = 0;
            int result = VbRegSyncReadReq(port, table, offset, count, ref v);
            value = (short)v;
            return result;
        }

        /// <summary>Writes <paramref name="count"/> words: <paramref name="value"/> and the elements that follow it, as the COM call does.</summary>
        public unsafe int RegSyncWriteReq(int port, int table, int offset, int count, ref short value)
        {
            int[] words = new int[count];
            fixed (short* values = &value)
            {
                for (int i = 0; i < count; i++)
                {
                    words[i] = (ushort)values[i];
                }
            }
            return VbRegSyncWriteReq(port, table, offset, count, ref words[0]);
        }

        public int VbRegSyncReadReq(int port, int table, int offset, int count, ref int value)
        {
            lock (Sync)
            {
                if (port == 0 && IsProcessImage(table))
                {
                    byte[] bytes = Table(table);
                    value = bytes[2 * offset] | (bytes[2 * offset + 1] << 8);
                    return 0;
                }
                if (port != 0 && port != Position)
                {
                    return 1;
                }
                value = registers.TryGetValue((port, table, offset), out int v) ? v : 0;
                return 0;
            }
        }

        /// <summary>Writes <paramref name="count"/> words: <paramref name="value"/> and the elements that follow it.</summary>
        public unsafe int VbRegSyncWriteReq(int port, int table, int offset, int count, ref int value)
        {
            fixed (int* words = &value)
            {
                for (int i = 0; i < count; i++)
                {
                    int result = WriteWord(port, table, offset + i, words[i]);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }
            return 0;
        }

        private int WriteWord(int port, int table, int offset, int value)
        {
            lock (Sync)
            {
                if (port == 0 && IsProcessImage(table))
                {
                    byte[] bytes = Table(table);
                    bytes[2 * offset] = (byte)value;
                    bytes[2 * offset + 1] = (byte)(value >> 8);
                    if (table == control.Table || table == output.Table)
                    {
                        OnOutputsWritten();
                    }
                    return 0;
                }
                if (port != 0 && port != Position)
                {
                    return 1;
                }
                registers[(port, table, offset)] = value & 0xFFFF;
                return 0;
            }
        }

        #endregion

        #region process image of the terminal

        /// <summary>Called (under the lock) after every write of the control or output words.</summary>
        protected abstract void OnOutputsWritten();

        protected ushort ControlWord => Get(control, 0);

        protected ushort StatusWord
        {
            get => Get(status, 0);
            set => Set(status, 0, value);
        }

        protected ushort Output(int word) => Get(output, word + 1);

        protected void SetInput(int word, ushort value) => Set(input, word + 1, value);

        private bool IsProcessImage(int table) => table == status.Table || table == input.Table || table == control.Table || table == output.Table;

        private byte[] Table(int table)
        {
            if (!processImage.TryGetValue(table, out byte[] bytes))
            {
                processImage[table] = bytes = new byte[512];
            }
            return bytes;
        }

        // Word 0 of STATUS/CONTROL is the status/control word; the data words of HIDDEN_INPUT and
        // HIDDEN_OUTPUT are addressed as word 1 .. DataWords here, their offset taken as they are.
        private ushort Get(Variable variable, int word)
        {
            byte[] bytes = Table(variable.Table);
            int b = variable.ByteOffset + 2 * (variable == status || variable == control ? 0 : word - 1);
            return (ushort)(bytes[b] | (bytes[b + 1] << 8));
        }

        private void Set(Variable variable, int word, ushort value)
        {
            byte[] bytes = Table(variable.Table);
            int b = variable.ByteOffset + 2 * (variable == status || variable == control ? 0 : word - 1);
            bytes[b] = (byte)value;
            bytes[b + 1] = (byte)(value >> 8);
        }

        private sealed class Variable
        {
            public Variable(XmlElement device, string direction)
            {
                XmlElement node = (XmlElement)device.SelectSingleNode("ProcessData/Channel/Variable[@Dir='" + direction + "']");
                string[] offset = node.GetAttribute("Offset").Split('.');
                Table = int.Parse(node.GetAttribute("Table"), CultureInfo.InvariantCulture);
                ByteOffset = 2 * int.Parse(offset[0], CultureInfo.InvariantCulture) + int.Parse(offset[1], CultureInfo.InvariantCulture) / 8;
            }

            public int Table { get; }

            public int ByteOffset { get; }
        }

        #endregion

        /// <summary>Reads decimal ("12") or hexadecimal ("0x1A") numbers of the bus file.</summary>
        protected static int ParseNumber(string text)
        {
            text = text.Trim();
            return text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase)
                ? int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
