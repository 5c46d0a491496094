// Stand-in for the DALI control devices (IEC 62386-103 with instance types 1-4 of parts 301-304) on
// the bus behind the DALI terminal: answers the 24-bit frames from the bus file and from what was written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Standin
{
    /// <summary>
    /// One control device of the bus file (<c>&lt;ControlDevice&gt;</c>): short, random and search
    /// address, DTR0-2, its variables, memory banks and instances. The attributes of the element and
    /// of its <c>&lt;Instance&gt;</c> children are the variables (instance number = position), apart
    /// from ShortAddress (none: 255), RandomAddress and Groups (bit mask of device groups 0-31).
    /// <c>&lt;MemoryBank Number="n"&gt;</c> holds the bank's bytes in hex, separated by blanks.
    /// </summary>
    public class DaliDevice
    {
        private enum Kind { Set, Query, On, Off, YesNo }

        // Commands with instance byte 0xFE: opcode -> (what, variable, bit mask); Set stores DTR0.
        private static readonly Dictionary<byte, (Kind kind, string name, int mask)> DeviceCommands = new Dictionary<byte, (Kind, string, int)>
        {
            [0x16] = (Kind.On, "Status", 0x08), [0x17] = (Kind.Off, "Status", 0x08),
            [0x18] = (Kind.Set, "OperatingMode", 0),
            [0x1D] = (Kind.On, "Status", 0x02), [0x1E] = (Kind.Off, "Status", 0x02),
            [0x1F] = (Kind.On, "PowerCycleNotification", 1), [0x20] = (Kind.Off, "PowerCycleNotification", 1),
            [0x30] = (Kind.Query, "Status", 0), [0x34] = (Kind.Query, "Version", 0),
            [0x3D] = (Kind.YesNo, "Status", 0x08), [0x3E] = (Kind.Query, "OperatingMode", 0),
            [0x45] = (Kind.YesNo, "PowerCycleNotification", 1),
        };

        // Instance commands (part 103 from 0x40 on; opcode >> 4 = instance type - 1 below 0x40);
        // a Set with several names stores DTR0, DTR1, ... into them.
        private static readonly Dictionary<byte, (Kind kind, string name, int mask)> InstanceCommands = new Dictionary<byte, (Kind, string, int)>
        {
            [0x61] = (Kind.Set, "EventPriority", 0), [0x62] = (Kind.On, "Status", 0x02), [0x63] = (Kind.Off, "Status", 0x02),
            [0x67] = (Kind.Set, "EventScheme", 0), [0x68] = (Kind.Set, "EventFilter0,EventFilter1,EventFilter2", 0),
            [0x80] = (Kind.Query, "Type", 0), [0x81] = (Kind.Query, "Resolution", 0), [0x83] = (Kind.Query, "Status", 0),
            [0x84] = (Kind.Query, "EventPriority", 0), [0x8B] = (Kind.Query, "EventScheme", 0),
            [0x8C] = (Kind.Query, "InputValue", 0), [0x8D] = (Kind.Query, "InputValueLatch", 0),
            [0x90] = (Kind.Query, "EventFilter0", 0), [0x91] = (Kind.Query, "EventFilter1", 0), [0x92] = (Kind.Query, "EventFilter2", 0),
            // 301 push buttons
            [0x00] = (Kind.Set, "ShortTimer", 0), [0x01] = (Kind.Set, "DoubleTimer", 0),
            [0x02] = (Kind.Set, "RepeatTimer", 0), [0x03] = (Kind.Set, "StuckTimer", 0),
            [0x0A] = (Kind.Query, "ShortTimer", 0), [0x0B] = (Kind.Query, "ShortTimerMin", 0), [0x0C] = (Kind.Query, "DoubleTimer", 0),
            [0x0D] = (Kind.Query, "DoubleTimerMin", 0), [0x0E] = (Kind.Query, "RepeatTimer", 0), [0x0F] = (Kind.Query, "StuckTimer", 0),
            // 302 absolute input
            [0x10] = (Kind.Set, "ReportTimer", 0), [0x11] = (Kind.Set, "DeadtimeTimer", 0),
            [0x1D] = (Kind.Query, "DeadtimeTimer", 0), [0x1E] = (Kind.Query, "ReportTimer", 0), [0x1F] = (Kind.YesNo, "Switch", 0xFF),
            // 303 occupancy
            [0x20] = (Kind.On, "Catching", 1), [0x21] = (Kind.Set, "HoldTimer", 0), [0x22] = (Kind.Set, "ReportTimer", 0),
            [0x23] = (Kind.Set, "DeadtimeTimer", 0), [0x25] = (Kind.Set, "DetectionRange", 0), [0x26] = (Kind.Set, "Sensitivity", 0),
            [0x29] = (Kind.Query, "Capabilities", 0), [0x2A] = (Kind.Query, "DetectionRange", 0), [0x2B] = (Kind.Query, "Sensitivity", 0),
            [0x2C] = (Kind.Query, "DeadtimeTimer", 0), [0x2D] = (Kind.Query, "HoldTimer", 0), [0x2E] = (Kind.Query, "ReportTimer", 0),
            [0x2F] = (Kind.YesNo, "Catching", 1),
            // 304 light sensor
            [0x30] = (Kind.Set, "ReportTimer", 0), [0x31] = (Kind.Set, "Hysteresis", 0),
            [0x32] = (Kind.Set, "DeadtimeTimer", 0), [0x33] = (Kind.Set, "HysteresisMin", 0),
            [0x3C] = (Kind.Query, "HysteresisMin", 0), [0x3D] = (Kind.Query, "DeadtimeTimer", 0),
            [0x3E] = (Kind.Query, "ReportTimer", 0), [0x3F] = (Kind.Query, "Hysteresis", 0),
        };

        private static readonly Random Random = new Random();
        private readonly object sync = new object();
        private readonly XmlElement element;
        private readonly Dictionary<string, int> variables;
        private readonly List<Dictionary<string, int>> instances;
        private readonly Dictionary<int, byte[]> banks = new Dictionary<int, byte[]>();
        private readonly int groups;
        private int search;
        private bool initialised, withdrawn, writeEnabled;

        public DaliDevice(XmlElement element)
        {
            this.element = element;
            string address = element.GetAttribute("ShortAddress"), random = element.GetAttribute("RandomAddress"), groups = element.GetAttribute("Groups");
            ShortAddress = (byte)(address.Length == 0 ? 0xFF : Number(address));
            RandomAddress = random.Length == 0 ? 0xFFFFFF : Number(random);
            this.groups = groups.Length == 0 ? 0 : Number(groups);
            variables = Restore(new Dictionary<string, int> { ["DTR0"] = 0, ["DTR1"] = 0, ["DTR2"] = 0 }, element);
            instances = element.SelectNodes("Instance").Cast<XmlElement>().Select(e => Restore(new Dictionary<string, int>(), e)).ToList();
            LoadBanks(n => true);
        }

        /// <summary>Short address 0..63, 255 = none.</summary>
        public byte ShortAddress { get; internal set; }

        public int RandomAddress { get; private set; }

        /// <summary>Types of the instances 0, 1, ...</summary>
        public IList<int> InstanceTypes
        {
            get { lock (sync) return instances.Select(i => i["Type"]).ToList(); }
        }

        /// <summary>A variable of the device (instance -1; also DTR0-2) or of an instance; null if it has none.</summary>
        public int? Variable(string name, int instance = -1)
        {
            lock (sync)
            {
                return (instance < 0 ? variables : instances[instance]).TryGetValue(name, out int value) ? value : (int?)null;
            }
        }

        /// <summary>A byte of a memory bank; null where the device has none.</summary>
        public int? Memory(int bank, int offset)
        {
            lock (sync)
            {
                return banks.TryGetValue(bank, out byte[] bytes) && offset < bytes.Length ? bytes[offset] : (int?)null;
            }
        }

        internal int Randomise() => RandomAddress = Random.Next(0xFFFFFF);

        /// <summary>Runs one 24-bit frame on all devices; the first answer wins (null = no answer).</summary>
        internal static int? Execute(IList<DaliDevice> devices, byte address, byte instance, byte opcode)
        {
            int? answer = null;
            foreach (DaliDevice device in devices)
            {
                lock (device.sync)
                {
                    int? reply = address >= 0xC1 && address < 0xFD ? device.Special(address, instance, opcode) : device.Addressed(address, instance, opcode);
                    answer ??= reply;
                }
            }
            return answer;
        }

        private int? Addressed(byte address, byte instance, byte opcode)
        {
            if (!(address == 0xFF || (address == 0xFD && ShortAddress == 0xFF) || ((address & 0x81) == 0x01 && address >> 1 == ShortAddress)
                || ((address & 0xC1) == 0x81 && (groups >> ((address >> 1) & 0x1F) & 1) != 0)))
            {
                return null;
            }
            writeEnabled = instance == 0xFE && opcode == 0x15;
            if (instance == 0xFE)
            {
                int dtr0 = variables["DTR0"];
                switch (opcode)
                {
                    case 0x10: // RESET
                        Restore(variables, element);
                        XmlNodeList nodes = element.SelectNodes("Instance");
                        for (int i = 0; i < instances.Count; i++)
                        {
                            Restore(instances[i], (XmlElement)nodes[i]);
                        }
                        return null;
                    case 0x11: // RESET MEMORY BANK (DTR0; 0 = all)
                        LoadBanks(n => n != 0 && (dtr0 == 0 || n == dtr0));
                        return null;
                    case 0x14: // SET SHORT ADDRESS (DTR0)
                        ShortAddress = dtr0 < 64 || dtr0 == 0xFF ? (byte)dtr0 : ShortAddress;
                        return null;
                    case 0x35: // QUERY NUMBER OF INSTANCES
                        return instances.Count;
                    case 0x39: case 0x3A: case 0x3B: // QUERY RANDOM ADDRESS H/M/L
                        return (RandomAddress >> (8 * (0x3B - opcode))) & 0xFF;
                    case 0x3C: // READ MEMORY LOCATION: bank DTR1, offset DTR0, DTR0 advances
                        variables["DTR0"] = Math.Min(dtr0 + 1, 0xFF);
                        return banks.TryGetValue(variables["DTR1"], out byte[] bank) && dtr0 < bank.Length ? bank[dtr0] : (int?)null;
                    default:
                        return Apply(variables, DeviceCommands, opcode);
                }
            }
            int? answer = null;
            for (int i = 0; i < instances.Count; i++)
            {
                Dictionary<string, int> vars = instances[i];
                bool selected = instance == 0xFF || instance == i || ((instance & 0xE0) == 0xC0 && (instance & 0x1F) == vars["Type"])
                    || ((instance & 0xE0) == 0x80 && vars.TryGetValue("Group", out int group) && group == (instance & 0x1F));
                if (selected && (opcode >= 0x40 || opcode >> 4 == vars["Type"] - 1))
                {
                    int? reply = Apply(vars, InstanceCommands, opcode);
                    answer ??= reply;
                }
            }
            return answer;
        }

        private int? Apply(Dictionary<string, int> vars, Dictionary<byte, (Kind kind, string name, int mask)> table, byte opcode)
        {
            if (!table.TryGetValue(opcode, out var command))
            {
                return null;
            }
            bool known = vars.TryGetValue(command.name, out int value);
            switch (command.kind)
            {
                case Kind.Set:
                    string[] names = command.name.Split(',');
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (i == 0 || vars.ContainsKey(names[i])) // a filter is as wide as the bus file gives it
                        {
                            vars[names[i]] = variables["DTR" + i];
                        }
                    }
                    return null;
                case Kind.On:
                    vars[command.name] = value | command.mask;
                    return null;
                case Kind.Off:
                    vars[command.name] = value & ~command.mask;
                    return null;
                case Kind.YesNo:
                    return (value & command.mask) != 0 ? 0xFF : (int?)null;
                default:
                    return known ? value : (int?)null;
            }
        }

        // Special commands: address byte 0xC1 with the command in the instance byte, 0xC7 = DTR1:DTR0.
        private int? Special(byte address, byte command, byte data)
        {
            bool selected = initialised && search == RandomAddress;
            if (address == 0xC7)
            {
                variables["DTR1"] = command;
                variables["DTR0"] = data;
            }
            if (address != 0xC1)
            {
                return null;
            }
            switch (command)
            {
                case 0x00: // TERMINATE
                    initialised = withdrawn = false;
                    break;
                case 0x01: // INITIALISE (part 103): 0xFF all, else the short address
                    if (data == 0xFF || data == ShortAddress)
                    {
                        initialised = true;
                        withdrawn = false;
                    }
                    break;
                case 0x02: // RANDOMISE
                    RandomAddress = initialised ? Randomise() : RandomAddress;
                    break;
                case 0x03: // COMPARE
                    return initialised && !withdrawn && RandomAddress <= search ? 0xFF : (int?)null;
                case 0x04: // WITHDRAW
                    withdrawn |= selected;
                    break;
                case 0x05: case 0x06: case 0x07: // SEARCHADDRH/M/L
                    int shift = 8 * (0x07 - command);
                    search = (search & ~(0xFF << shift)) | (data << shift);
                    break;
                case 0x08: // PROGRAM SHORT ADDRESS
                    ShortAddress = selected && (data < 64 || data == 0xFF) ? data : ShortAddress;
                    break;
                case 0x09: // VERIFY SHORT ADDRESS
                    return initialised && ShortAddress == data ? 0xFF : (int?)null;
                case 0x0A: // QUERY SHORT ADDRESS
                    return selected ? ShortAddress : (int?)null;
                case 0x20: case 0x21: // WRITE MEMORY LOCATION (0x21: no reply) to bank DTR1 at DTR0, DTR0 advances
                    int offset = variables["DTR0"];
                    if (!writeEnabled)
                    {
                        return null;
                    }
                    variables["DTR0"] = Math.Min(offset + 1, 0xFF);
                    if (variables["DTR1"] != 0 && banks.TryGetValue(variables["DTR1"], out byte[] bank) && offset > 1 && offset < bank.Length)
                    {
                        bank[offset] = data;
                        return command == 0x20 ? data : (int?)null;
                    }
                    break;
                case 0x30: case 0x31: case 0x32: // DTR0, DTR1, DTR2
                    variables["DTR" + (command - 0x30)] = data;
                    break;
            }
            return null;
        }

        // Sets the variables the bus file gives the element (RESET restores them the same way).
        private static Dictionary<string, int> Restore(Dictionary<string, int> vars, XmlElement source)
        {
            foreach (XmlAttribute attribute in source.Attributes)
            {
                if (attribute.Name != "ShortAddress" && attribute.Name != "RandomAddress" && attribute.Name != "Groups")
                {
                    vars[attribute.Name] = Number(attribute.Value);
                }
            }
            return vars;
        }

        private void LoadBanks(Func<int, bool> which)
        {
            foreach (XmlElement bank in element.SelectNodes("MemoryBank"))
            {
                int number = Number(bank.GetAttribute("Number"));
                if (which(number))
                {
                    banks[number] = bank.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
                }
            }
        }

        private static int Number(string text)
        {
            text = text.Trim();
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(text, 16) : int.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
