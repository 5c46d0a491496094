// Stand-in for a DALI control gear (IEC 62386-102 with the device types of parts 202-209 and
// 250-253) on the bus of the simulated KL6821: answers from the bus file and from what was written.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Standin
{
    /// <summary>
    /// One control gear, built from a &lt;ControlGear&gt; element of the bus file. Its variables are kept
    /// by the query that answers them: key = device type (0 = part 102), query opcode and selector
    /// (DTR0 for the queries that select with it). A value wider than a byte answers its high byte and
    /// leaves the lower bytes in the DTRs listed in <see cref="Wide"/>.
    /// </summary>
    public class DaliGear
    {
        private const int Mask = 255;
        private static readonly Random Random = new Random();

        /// <summary>Bus-file attributes and <see cref="Variable"/> names of the part 102 variables.</summary>
        private static readonly Dictionary<string, int> Names = new Dictionary<string, int>
        {
            ["Status"] = Key(0, 0x90), ["Version"] = Key(0, 0x97), ["PhysicalMinimum"] = Key(0, 0x9A),
            ["LightSourceType"] = Key(0, 0x9F), ["ActualLevel"] = Key(0, 0xA0), ["MaxLevel"] = Key(0, 0xA1),
            ["MinLevel"] = Key(0, 0xA2), ["PowerOnLevel"] = Key(0, 0xA3), ["SystemFailureLevel"] = Key(0, 0xA4),
            ["FadeTime"] = Key(0, 0xA5, 1), ["FadeRate"] = Key(0, 0xA5, 2), ["ExtendedFadeTime"] = Key(0, 0xA8),
        }.Concat(Enumerable.Range(0, 16).Select(n => new KeyValuePair<string, int>("Scene" + n, Key(0, 0xB0 + n))))
         .ToDictionary(p => p.Key, p => p.Value);

        /// <summary>Queries whose value is selected by DTR0: 202 QUERY TEST TIMING, 209 QUERY COLOUR VALUE.</summary>
        private static readonly int[] Selected = { Key(1, 0xF2), Key(8, 0xFA) };

        /// <summary>Multi-byte answers: the DTRs ('0', '1') that take the lower bytes, high to low.</summary>
        private static readonly Dictionary<int, string> Wide = new Dictionary<int, string>
        {
            [Key(4, 0xF0)] = "01", [Key(4, 0xF1)] = "1", [Key(4, 0xF7)] = "0", [Key(8, 0xFA)] = "0",
        };

        /// <summary>Device-type commands (after ENABLE DEVICE TYPE) that are no queries.</summary>
        private static readonly Dictionary<int, Action<DaliGear>> Commands = new Dictionary<int, Action<DaliGear>>
        {
            // 202 emergency lighting: emergency mode 0xFA, emergency status 0xFD, tests done at once
            [Key(1, 0xE0)] = g => g.Bits(Key(1, 0xFA), 0xF0, 0x01),    // REST
            [Key(1, 0xE1)] = g => g.Bits(Key(1, 0xFD), 0xFF, 0x01),    // INHIBIT
            [Key(1, 0xE2)] = g => g.Bits(Key(1, 0xFD), 0xFE, 0x00),    // RE-LIGHT/RESET INHIBIT
            [Key(1, 0xE3)] = g => g.Bits(Key(1, 0xFD), 0xFF, 0x02),    // START FUNCTION TEST
            [Key(1, 0xE4)] = g => g.Bits(Key(1, 0xFD), 0xFF, 0x04),    // START DURATION TEST
            [Key(1, 0xE5)] = g => g.Bits(Key(1, 0xFA), 0xCF, 0x00),    // STOP TEST
            [Key(1, 0xE6)] = g => g.Bits(Key(1, 0xFD), 0xFD, 0x00),    // RESET FUNCTION TEST DONE FLAG
            [Key(1, 0xE7)] = g => g.Bits(Key(1, 0xFD), 0xFB, 0x00),    // RESET DURATION TEST DONE FLAG
            [Key(1, 0xE8)] = g => g.vars[Key(1, 0xF4)] = g.vars[Key(1, 0xF5)] = 0, // RESET LAMP TIME
            [Key(1, 0xE9)] = g => g.vars[Key(1, 0xF6)] = g.dtr0,       // STORE DTR AS EMERGENCY LEVEL
            [Key(1, 0xEA)] = g => g.delay = g.delay & 0x00FF | g.dtr0 << 8, // SET TEST DELAY TIME HIGH BYTE
            [Key(1, 0xEB)] = g => g.delay = g.delay & 0xFF00 | g.dtr0,      // SET TEST DELAY TIME LOW BYTE
            [Key(1, 0xEC)] = g => g.Interval(4, 0),                    // SET FUNCTION TEST INTERVAL
            [Key(1, 0xED)] = g => g.Interval(5, 2),                    // SET DURATION TEST INTERVAL
            [Key(1, 0xEE)] = g => g.vars[Key(1, 0xF2, 6)] = g.dtr0,    // SET TEST EXECUTION TIMEOUT
            [Key(1, 0xEF)] = g => g.vars[Key(1, 0xF2, 7)] = g.dtr0,    // SET PROLONG TIME
            [Key(1, 0xF0)] = g => g.Bits(Key(1, 0xFD), 0xFF, 0x40),    // START IDENTIFICATION
            // 205 incandescent lamp dimmer
            [Key(4, 0xE1)] = g => g.vars[Key(4, 0xEE)] = g.dtr0,       // SELECT DIMMING CURVE
            // 207 LED modules
            [Key(6, 0xE0)] = g => { },                                 // REFERENCE SYSTEM POWER
            [Key(6, 0xE1)] = g => g.vars[Key(6, 0xFB)] = 0xFF,         // ENABLE CURRENT PROTECTOR
            [Key(6, 0xE2)] = g => g.vars.Remove(Key(6, 0xFB)),         // DISABLE CURRENT PROTECTOR (query: no = no answer)
            [Key(6, 0xE3)] = g => g.vars[Key(6, 0xEE)] = g.dtr0,       // SELECT DIMMING CURVE
            [Key(6, 0xE4)] = g => g.vars[Key(6, 0xFD)] = g.dtr0,       // SET FAST FADE TIME
            // 208 switching function
            [Key(7, 0xE1)] = g => g.vars[Key(7, 0xF2)] = g.dtr0,       // STORE DTR AS UP SWITCH-ON THRESHOLD
            [Key(7, 0xE2)] = g => g.vars[Key(7, 0xF3)] = g.dtr0,       // ... UP SWITCH-OFF
            [Key(7, 0xE3)] = g => g.vars[Key(7, 0xF4)] = g.dtr0,       // ... DOWN SWITCH-ON
            [Key(7, 0xE4)] = g => g.vars[Key(7, 0xF5)] = g.dtr0,       // ... DOWN SWITCH-OFF
            // 209 colour control (colour temperature): colour value selector 2 = Tc, 0x80-0x83 limits,
            // 0xC2 temporary Tc, 0xE2 report Tc; 0x100 + part 102 query = colour stored with that level
            [Key(8, 0xE2)] = g => { if (g.Get(Key(8, 0xFA, 0xC2)) != 0xFFFF) g.Copy(Key(8, 0xFA, 0xC2), Key(8, 0xFA, 2)); }, // ACTIVATE (MASK: no change)
            [Key(8, 0xE7)] = g => g.vars[Key(8, 0xFA, 0xC2)] = g.dtr1 << 8 | g.dtr0, // SET TEMPORARY COLOUR TEMPERATURE
            [Key(8, 0xE8)] = g => g.Step(-1, 0x80),                                 // COLOUR TEMPERATURE STEP COOLER
            [Key(8, 0xE9)] = g => g.Step(1, 0x82),                                  // COLOUR TEMPERATURE STEP WARMER
            [Key(8, 0xEE)] = g => g.Copy(Key(8, 0xFA, 0xE2), Key(8, 0xFA, 0xC2)),  // COPY REPORT TO TEMPORARY
            [Key(8, 0xF2)] = g => g.vars[Key(8, 0xFA, new[] { 0x80, 0x82, 0x81, 0x83 }[g.dtr2 & 3])] = g.dtr1 << 8 | g.dtr0, // STORE Tc LIMIT
            [Key(8, 0xF3)] = g => g.Bits(Key(8, 0xF7), 0xFE, g.dtr0 & 1),          // STORE GEAR FEATURES/STATUS
        };

        private readonly Dictionary<int, int> vars = new Dictionary<int, int>();
        private readonly Dictionary<int, byte[]> banks = new Dictionary<int, byte[]>();
        private readonly Dictionary<int, byte[]> fileBanks = new Dictionary<int, byte[]>();
        private readonly List<int> types;
        private int dtr0, dtr1, dtr2, groups, search = 0xFFFFFF, enabledType = -1, nextType, lastActive = 254, delay;
        private bool initialised, withdrawn, writeEnabled;

        public DaliGear(XmlElement element)
        {
            Reset();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (Names.TryGetValue(attribute.Name, out int key))
                {
                    vars[key] = Number(attribute.Value);
                }
            }
            if (!element.HasAttribute("MinLevel"))
            {
                vars[Names["MinLevel"]] = Get(Names["PhysicalMinimum"]) ?? 1;
            }
            ShortAddress = element.HasAttribute("ShortAddress") ? Number(element.GetAttribute("ShortAddress")) : Mask;
            RandomAddress = element.HasAttribute("RandomAddress") ? Number(element.GetAttribute("RandomAddress")) : 0xFFFFFF;
            groups = Numbers(element.GetAttribute("Groups")).Sum();
            types = element.SelectNodes("DeviceType").Cast<XmlElement>().Select(t => Number(t.GetAttribute("Type"))).OrderBy(t => t).ToList();
            foreach (XmlElement type in element.SelectNodes("DeviceType"))
            {
                int dt = Number(type.GetAttribute("Type"));
                if (type.HasAttribute("Version"))
                {
                    vars[Key(dt, 0xFF)] = Number(type.GetAttribute("Version"));
                }
                foreach (XmlElement query in type.SelectNodes("Query"))
                {
                    int selector = query.HasAttribute("Selector") ? Number(query.GetAttribute("Selector")) : 0;
                    vars[Key(dt, Number(query.GetAttribute("Opcode")), selector)] = Number(query.GetAttribute("Value"));
                }
            }
            foreach (XmlElement bank in element.SelectNodes("MemoryBank"))
            {
                int number = Number(bank.GetAttribute("Number"));
                fileBanks[number] = Numbers(bank.InnerText, 16).Select(b => (byte)b).ToArray();
                banks[number] = fileBanks[number].ToArray();
            }
        }

        #region read access for the tests and the host

        /// <summary>Short address 0..63, 255 = none.</summary>
        public int ShortAddress { get; internal set; }

        public int RandomAddress { get; private set; }

        /// <summary>The device types, ascending.</summary>
        public IReadOnlyList<int> DeviceTypes => types;

        public int Dtr0 => dtr0;

        public int Dtr1 => dtr1;

        public int Dtr2 => dtr2;

        /// <summary>Group membership, bit g = group g.</summary>
        public int Groups => groups;

        /// <summary>A part 102 variable by its bus-file name (e.g. "MaxLevel", "Scene3"); null = not known.</summary>
        public int? Variable(string name)
        {
            lock (vars) return Get(Names[name]);
        }

        /// <summary>A device-type variable by the query that answers it; null = not known (no answer).</summary>
        public int? Value(int deviceType, int opcode, int selector = 0)
        {
            lock (vars) return Get(Key(deviceType, opcode, selector));
        }

        /// <summary>A byte of a memory bank; null where the gear has none.</summary>
        public int? Memory(int bank, int offset)
        {
            lock (vars) return banks.TryGetValue(bank, out byte[] bytes) && offset < bytes.Length ? bytes[offset] : (int?)null;
        }

        #endregion

        /// <summary>Runs one 16-bit forward frame; returns the backward frame or null (no answer).</summary>
        internal int? Execute(byte address, byte opcode)
        {
            lock (vars) return Frame(address, opcode);
        }

        private int? Frame(byte address, byte opcode)
        {
            int dt = enabledType;
            enabledType = -1;
            if (address >= 0xA0 && address <= 0xCB && (address & 1) == 1)
            {
                return Special(address, opcode);
            }
            bool addressed = address >= 0xFE || (address >= 0xFC && ShortAddress == Mask)
                || (address < 0x80 && address >> 1 == ShortAddress) || (address >= 0x80 && address < 0xA0 && (groups >> ((address >> 1) & 0x0F) & 1) == 1);
            if (!addressed)
            {
                return null;
            }
            if ((address & 1) == 0)
            {
                // DIRECT ARC POWER CONTROL; 0xFF = stop fading
                if (opcode != 0xFF)
                {
                    Level(opcode == 0 ? 0 : Math.Max(Math.Min(opcode, Get(Names["MaxLevel"]) ?? 254), Get(Names["MinLevel"]) ?? 1));
                }
                return null;
            }
            if (opcode >= 0xE0)
            {
                if (dt < 0 || !types.Contains(dt))
                {
                    return null;
                }
                if (Commands.TryGetValue(Key(dt, opcode), out Action<DaliGear> command))
                {
                    command(this);
                    return null;
                }
                return Answer(dt, opcode, Selected.Contains(Key(dt, opcode)) ? dtr0 : 0);
            }
            if (opcode < 0x90)
            {
                writeEnabled &= opcode == 0x81;
                Command(opcode);
                return null;
            }
            return Query(opcode);
        }

        /// <summary>Gives the gear a new random address (RANDOMISE, and the terminal's own addressing).</summary>
        internal int Randomise() => RandomAddress = Random.Next(0xFFFFFF);

        private int? Special(int command, int data)
        {
            bool selected = initialised && RandomAddress == search;
            switch (command)
            {
                case 0xA1: initialised = withdrawn = false; break;                            // TERMINATE
                case 0xA3: dtr0 = data; break;                                                // DTR0
                case 0xA5:                                                                    // INITIALISE
                    if (data == 0 || (data == 0xFF && ShortAddress == Mask) || data == (ShortAddress << 1 | 1))
                    {
                        initialised = true;
                        withdrawn = false;
                    }
                    break;
                case 0xA7: if (initialised) Randomise(); break;                               // RANDOMISE
                case 0xA9: return initialised && !withdrawn && RandomAddress <= search ? 0xFF : (int?)null; // COMPARE
                case 0xAB: withdrawn |= selected; break;                                      // WITHDRAW
                case 0xB1: search = search & 0x00FFFF | data << 16; break;                    // SEARCHADDRH
                case 0xB3: search = search & 0xFF00FF | data << 8; break;                     // SEARCHADDRM
                case 0xB5: search = search & 0xFFFF00 | data; break;                          // SEARCHADDRL
                case 0xB7: if (selected) ShortAddress = data == 0xFF ? Mask : data >> 1 & 0x3F; break; // PROGRAM SHORT ADDRESS
                case 0xB9: return initialised && ShortAddress == (data == 0xFF ? Mask : data >> 1 & 0x3F) ? 0xFF : (int?)null; // VERIFY SHORT ADDRESS
                case 0xBB: return selected ? (ShortAddress == Mask ? Mask : ShortAddress << 1 | 1) : (int?)null; // QUERY SHORT ADDRESS
                case 0xC1: enabledType = data; break;                                         // ENABLE DEVICE TYPE
                case 0xC3: dtr1 = data; break;                                                // DTR1
                case 0xC5: dtr2 = data; break;                                                // DTR2
                case 0xC7:                                                                    // WRITE MEMORY LOCATION
                case 0xC9: return WriteMemory(data) && command == 0xC7 ? data : (int?)null;   // ... - NO REPLY
            }
            return null;
        }

        private void Command(int opcode)
        {
            int actual = Get(Names["ActualLevel"]) ?? 0, max = Get(Names["MaxLevel"]) ?? 254, min = Get(Names["MinLevel"]) ?? 1;
            int? target = opcode switch
            {
                0x2A => Names["MaxLevel"], 0x2B => Names["MinLevel"], 0x2C => Names["SystemFailureLevel"], 0x2D => Names["PowerOnLevel"],
                0x2E => Names["FadeTime"], 0x2F => Names["FadeRate"], 0x30 => Names["ExtendedFadeTime"],
                >= 0x40 and <= 0x4F => Key(0, opcode + 0x70), _ => (int?)null,
            };
            if (target != null)
            {
                // configuration commands store DTR0; part 209 stores the temporary colour with the level
                vars[target.Value] = dtr0;
                int query = target.Value >> 12 & 0xFF;
                if (types.Contains(8) && (query == 0xA3 || query == 0xA4 || query >= 0xB0))
                {
                    Copy(Key(8, 0xFA, 0xC2), Key(8, 0xFA, 0x100 | query));
                }
                return;
            }
            switch (opcode)
            {
                case 0x00: Level(0); break;                                                    // OFF
                case 0x01: case 0x03: if (actual > 0 && actual < max) Level(actual + 1); break; // UP, STEP UP
                case 0x02: case 0x04: if (actual > min) Level(actual - 1); break;              // DOWN, STEP DOWN
                case 0x05: Level(max); break;                                                  // RECALL MAX LEVEL
                case 0x06: Level(min); break;                                                  // RECALL MIN LEVEL
                case 0x07: Level(actual <= min ? 0 : actual - 1); break;                       // STEP DOWN AND OFF
                case 0x08: Level(actual == 0 ? min : Math.Min(actual + 1, max)); break;        // ON AND STEP UP
                case 0x0A: Level(lastActive); break;                                           // GO TO LAST ACTIVE LEVEL
                case >= 0x10 and <= 0x1F:                                                      // GO TO SCENE
                    int scene = Get(Key(0, opcode + 0xA0)) ?? Mask;
                    if (scene != Mask) Level(scene);
                    break;
                case 0x20: Reset(); break;                                                     // RESET
                case 0x21: dtr0 = actual; break;                                               // STORE ACTUAL LEVEL IN DTR0
                case 0x24: ResetMemoryBank(dtr0); break;                                       // RESET MEMORY BANK
                case >= 0x50 and <= 0x5F: vars[Key(0, opcode + 0x60)] = Mask; break;           // REMOVE FROM SCENE
                case >= 0x60 and <= 0x6F: groups |= 1 << (opcode & 0x0F); break;               // ADD TO GROUP
                case >= 0x70 and <= 0x7F: groups &= ~(1 << (opcode & 0x0F)); break;            // REMOVE FROM GROUP
                case 0x80: if (dtr0 == 0xFF || (dtr0 & 0x81) == 1) ShortAddress = dtr0 == 0xFF ? Mask : dtr0 >> 1; break; // SET SHORT ADDRESS
                case 0x81: writeEnabled = true; break;                                         // ENABLE WRITE MEMORY
            }
        }

        private int? Query(int opcode)
        {
            if (types.Contains(8) && (opcode == 0xA3 || opcode == 0xA4 || (opcode >= 0xB0 && opcode <= 0xBF)))
            {
                // part 209: the colour stored with the level becomes the report colour (none stored: MASK)
                vars[Key(8, 0xFA, 0xE2)] = Get(Key(8, 0xFA, 0x100 | opcode)) ?? 0xFFFF;
            }
            switch (opcode)
            {
                case 0x90:                                                                     // QUERY STATUS: lamp on, short address missing
                    return Get(Key(0, 0x90)) is int status ? status & ~0x44 | ((Get(Names["ActualLevel"]) ?? 0) > 0 ? 0x04 : 0) | (ShortAddress == Mask ? 0x40 : 0) : (int?)null;
                case 0x98: return dtr0;
                case 0x99:                                                                     // QUERY DEVICE TYPE
                    nextType = 0;
                    return types.Count == 0 ? 254 : types.Count == 1 ? types[0] : Mask;
                case 0x9C: return dtr1;
                case 0x9D: return dtr2;
                case 0xA5: return Get(Names["FadeTime"]) << 4 | Get(Names["FadeRate"]);        // QUERY FADE TIME/FADE RATE
                case 0xA7: return nextType < types.Count ? types[nextType++] : 254;            // QUERY NEXT DEVICE TYPE
                case 0xC0: return groups & 0xFF;
                case 0xC1: return groups >> 8;
                case 0xC2: return RandomAddress >> 16;
                case 0xC3: return RandomAddress >> 8 & 0xFF;
                case 0xC4: return RandomAddress & 0xFF;
                case 0xC5:                                                                     // READ MEMORY LOCATION
                    if (!banks.TryGetValue(dtr1, out byte[] bank)) return null;
                    int offset = dtr0;
                    dtr0 = Math.Min(dtr0 + 1, 0xFF);
                    return offset <= bank[0] && offset < bank.Length ? bank[offset] : (int?)null;
                default: return Answer(0, opcode, 0);
            }
        }

        private int? Answer(int dt, int opcode, int selector)
        {
            if (!vars.TryGetValue(Key(dt, opcode, selector), out int value))
            {
                return null;
            }
            Wide.TryGetValue(Key(dt, opcode), out string dtrs);
            dtrs = dtrs ?? "";
            for (int i = dtrs.Length - 1, shift = 0; i >= 0; i--, shift += 8)
            {
                if (dtrs[i] == '0') dtr0 = value >> shift & 0xFF;
                else dtr1 = value >> shift & 0xFF;
            }
            return value >> (8 * dtrs.Length) & 0xFF;
        }

        private bool WriteMemory(int data)
        {
            if (!writeEnabled || dtr1 == 0 || !banks.TryGetValue(dtr1, out byte[] bank))
            {
                return false;
            }
            int offset = dtr0;
            dtr0 = Math.Min(dtr0 + 1, 0xFF);
            // offset 0 is read only, offsets above 2 are locked unless the lock byte (offset 2) is 0x55
            if (offset == 0 || offset > bank[0] || offset >= bank.Length || (offset > 2 && bank[2] != 0x55))
            {
                return false;
            }
            bank[offset] = (byte)data;
            return true;
        }

        /// <summary>RESET: the reset values of part 102.</summary>
        private void Reset()
        {
            foreach (string name in new[] { "ActualLevel", "PowerOnLevel", "SystemFailureLevel", "MaxLevel" })
            {
                vars[Names[name]] = 254;
            }
            vars[Names["MinLevel"]] = Get(Names["PhysicalMinimum"]) ?? 1;
            vars[Names["FadeTime"]] = vars[Names["ExtendedFadeTime"]] = 0;
            vars[Names["FadeRate"]] = 7;
            for (int n = 0; n < 16; n++)
            {
                vars[Key(0, 0xB0 + n)] = Mask;
            }
            groups = 0;
            search = RandomAddress = 0xFFFFFF;
        }

        /// <summary>RESET MEMORY BANK (0 = all): back to the bus-file contents; bank 0 stays.</summary>
        private void ResetMemoryBank(int number)
        {
            foreach (KeyValuePair<int, byte[]> bank in fileBanks.Where(b => b.Key != 0 && (number == 0 || b.Key == number)))
            {
                banks[bank.Key] = bank.Value.ToArray();
            }
        }

        private void Level(int level)
        {
            vars[Names["ActualLevel"]] = level;
            lastActive = level > 0 ? level : lastActive;
        }

        private void Bits(int key, int and, int or) => vars[key] = ((Get(key) ?? 0) & and) | or;

        private void Copy(int from, int to)
        {
            if (vars.TryGetValue(from, out int value))
            {
                vars[to] = value;
            }
        }

        private void Interval(int selector, int delaySelector)
        {
            // 202: the interval takes DTR0, the test delay time set before becomes the time to the next test
            vars[Key(1, 0xF2, selector)] = dtr0;
            vars[Key(1, 0xF2, delaySelector)] = delay >> 8;
            vars[Key(1, 0xF2, delaySelector + 1)] = delay & 0xFF;
        }

        private void Step(int step, int limitSelector)
        {
            if (vars.TryGetValue(Key(8, 0xFA, 2), out int tc))
            {
                int limit = Get(Key(8, 0xFA, limitSelector)) ?? tc + step;
                vars[Key(8, 0xFA, 2)] = step < 0 ? Math.Max(tc + step, limit) : Math.Min(tc + step, limit);
            }
        }

        private int? Get(int key) => vars.TryGetValue(key, out int value) ? value : (int?)null;

        private static int Key(int deviceType, int opcode, int selector = 0) => deviceType << 20 | opcode << 12 | selector;

        private static int Number(string text) => Numbers(text).Single();

        /// <summary>Numbers separated by blanks, decimal or 0x-hexadecimal (or all hexadecimal with fromBase 16).</summary>
        private static IEnumerable<int> Numbers(string text, int fromBase = 10) =>
            text.Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(s.Substring(2), 16) : Convert.ToInt32(s, fromBase));
    }
}
