// Stand-in for the SMI terminal KL6831/KL6841 with the SMI drives on its bus (read from a bus file).
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Standin
{
    /// <summary>
    /// Answers the telegram handshake (CW/SW bit 0, reply in the input words, length in SW bits
    /// 12-15, SW bit 1 toggled) and the random addressing (CW/SW bit 0x0200) at once.
    /// </summary>
    public class SmiTerminal : TerminalStandIn
    {
        private readonly List<SmiDrive> drives;
        private ushort lastControl;

        /// <param name="busXml">Root with Firmware attribute and &lt;Drive Address SlaveId(hex) Manufacturer Type Position [Pos1] [Pos2]/&gt; elements.</param>
        public SmiTerminal(XmlDocument deviceXml, XmlDocument busXml)
            : base(deviceXml, busXml, 11)
        {
            drives = busXml.DocumentElement.SelectNodes("Drive").Cast<XmlElement>().Select(d => new SmiDrive
            {
                Address = ParseNumber(d.GetAttribute("Address")),
                SlaveId = System.Convert.ToUInt32(d.GetAttribute("SlaveId"), 16),
                Manufacturer = ParseNumber(d.GetAttribute("Manufacturer")),
                DriveType = ParseNumber(d.GetAttribute("Type")),
                Position = ParseNumber(d.GetAttribute("Position")),
                Pos1 = d.HasAttribute("Pos1") ? ParseNumber(d.GetAttribute("Pos1")) : (int?)null,
                Pos2 = d.HasAttribute("Pos2") ? ParseNumber(d.GetAttribute("Pos2")) : (int?)null,
            }).ToList();
            StatusWord = 0x0004; // 24 V present
        }

        /// <summary>The drives of the bus, in the order of the bus file.</summary>
        public IReadOnlyList<SmiDrive> Drives => drives;

        protected override void OnOutputsWritten()
        {
            ushort cw = ControlWord;
            ushort sw = StatusWord;
            if (((cw ^ lastControl) & 0x0001) != 0)
            {
                sw ^= 0x0001;
                int length = Telegram();
                if (length > 0)
                {
                    sw = (ushort)(((sw & 0x0FFF) | (length << 12)) ^ 0x0002);
                }
            }
            if ((cw & 0x0200) != 0 && (lastControl & 0x0200) == 0)
            {
                sw |= 0x0200;
            }
            else if ((cw & 0x0200) == 0 && (lastControl & 0x0200) != 0)
            {
                RandomAddressing((Output(0) & 0x01) != 0, (Output(0) & 0x02) != 0);
                sw &= 0xFDFF;
            }
            lastControl = cw;
            StatusWord = sw;
        }

        /// <summary>Runs the request of the output words on the addressed drives; returns the reply length (0: no drive).</summary>
        private int Telegram()
        {
            byte[] request = new byte[22];
            for (int i = 0; i < 11; i++)
            {
                request[2 * i] = (byte)Output(i);
                request[2 * i + 1] = (byte)(Output(i) >> 8);
            }
            int b0 = request[0], next = 1, command;
            uint parameter;
            uint? slaveId = null, group = null;
            while (true)
            {
                command = request[next++];
                parameter = 0;
                for (int size = new[] { 0, 1, 2, 4 }[(command >> 5) & 3]; size > 0; size--)
                {
                    parameter = (parameter << 8) | request[next++];
                }
                if (command == 0xFD)
                    slaveId = parameter;
                else if (command == 0xC0)
                    group = parameter;
                else
                    break;
            }
            // Bit 0x10: individual address in the low nibble; else the nibble names a manufacturer (0 = all).
            List<SmiDrive> targets = drives.Where(d =>
                ((b0 & 0x10) != 0 ? d.Address == (b0 & 0x0F) : ((b0 & 0x0F) == 0 || d.Manufacturer == (b0 & 0x0F)))
                && (slaveId == null || d.SlaveId == slaveId)
                && (group == null || (group & (1u << d.Address)) != 0)).ToList();
            if (targets.Count == 0)
                return 0;

            byte[] reply = null;
            foreach (SmiDrive drive in targets)
            {
                reply = (b0 & 0x20) != 0 ? drive.Read(command) : drive.Write(command, parameter);
            }
            for (int i = 0; i < 11; i++)
            {
                SetInput(i, (ushort)(i * 2 < reply.Length ? reply[i * 2] | (i * 2 + 1 < reply.Length ? reply[i * 2 + 1] << 8 : 0) : 0));
            }
            return reply.Length;
        }

        /// <summary>
        /// New installation: all drives get addresses from 0; else only drives sharing an address
        /// get free ones. Ascending: in the order of the slave ids, else in the order of the bus file.
        /// </summary>
        private void RandomAddressing(bool newInstallation, bool ascending)
        {
            List<SmiDrive> candidates = newInstallation ? drives.ToList() : drives.Where(d => drives.Count(o => o.Address == d.Address) > 1).ToList();
            HashSet<int> used = new HashSet<int>(drives.Except(candidates).Select(d => d.Address));
            foreach (SmiDrive drive in ascending ? candidates.OrderBy(d => d.SlaveId) : candidates.AsEnumerable())
            {
                int address = Enumerable.Range(0, 16).Where(a => !used.Contains(a)).DefaultIfEmpty(-1).First();
                if (address < 0)
                {
                    SetInput(0, 0x08 << 8 | 254);
                    return;
                }
                drive.Address = address;
                used.Add(address);
            }
            SetInput(0, (ushort)(0x04 << 8 | candidates.Count));
        }
    }

    /// <summary>A drive on the SMI bus; driving sets the position at once.</summary>
    public class SmiDrive
    {
        public int Address { get; set; }
        public uint SlaveId { get; set; }
        public int Manufacturer { get; set; }
        public int DriveType { get; set; }
        public int Position { get; set; }
        public int? Pos1 { get; set; }
        public int? Pos2 { get; set; }

        private static readonly byte[] Ack = { 0x18 }, Nack = { 0x00 };

        internal byte[] Write(int command, uint parameter)
        {
            switch (command)
            {
                case 0x00: return Ack;
                case 0x01: Position = 0; return Ack;
                case 0x02: Position = 0xFFFF; return Ack;
                case 0x21: Position = System.Math.Max(0, Position - (int)parameter * 0x100); return Ack;
                case 0x22: Position = System.Math.Min(0xFFFF, Position + (int)parameter * 0x100); return Ack;
                case 0x03: return DriveTo(Pos1);
                case 0x04: return DriveTo(Pos2);
                case 0x45: Position = (int)parameter; return Ack;
                case 0x43: Pos1 = (int)parameter; return Ack;
                case 0x44: Pos2 = (int)parameter; return Ack;
                case 0x3C: Address = (int)parameter & 0x0F; return Ack;
                default: return Nack;
            }
        }

        internal byte[] Read(int command)
        {
            switch (command)
            {
                case 0x05: return Data(2, (uint)Position);
                case 0x03: return Pos1 == null ? Nack : Data(2, (uint)Pos1);
                case 0x04: return Pos2 == null ? Nack : Data(2, (uint)Pos2);
                case 0x01: return Data(1, (uint)(Manufacturer & 0x0F | (DriveType & 0x0F) << 4));
                case 0x1D: return Data(4, SlaveId);
                default: return Nack;
            }
        }

        private byte[] DriveTo(int? position)
        {
            if (position == null)
                return Nack;
            Position = position.Value;
            return Ack;
        }

        /// <summary>Reply 0xEF, 0, then the value MSB first.</summary>
        private static byte[] Data(int size, uint value)
        {
            byte[] reply = new byte[size + 2];
            reply[0] = 0xEF;
            for (int i = 0; i < size; i++)
            {
                reply[2 + i] = (byte)(value >> (8 * (size - 1 - i)));
            }
            return reply;
        }
    }
}
