// Stand-in for the KL6821 DALI terminal: answers the handshakes of its process image (DALI frames,
// terminal parameters, random addressing) at once and runs the frames on the simulated bus of the
// bus file (control gears: DaliGear, control devices: DaliDevice).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Standin
{
    /// <summary>
    /// The DALI terminal: control word CW, status word SW, OUT[0..1], IN[0..1].
    /// The bus file: &lt;Bus Firmware="0x4231"&gt; with &lt;ControlGear&gt;, &lt;ControlDevice&gt; and
    /// &lt;TerminalParameter Number="p" Word0="w" Word1="w"/&gt; elements.
    /// </summary>
    public class DaliTerminal : TerminalStandIn
    {
        private readonly List<DaliGear> gears;
        private readonly List<DaliDevice> devices;

        // Terminal parameters, two words each; defaults: power supply on, DI1 rising = OFF,
        // DI2 rising = RECALL MAX LEVEL (both enabled), no watchdog command.
        private readonly Dictionary<int, ushort[]> parameters = new Dictionary<int, ushort[]>
        {
            [48] = new ushort[] { 0, 0 }, [64] = new ushort[] { 0x00FF, 0 }, [65] = new ushort[] { 0, 0 },
            [66] = new ushort[] { 0x05FF, 0 }, [67] = new ushort[] { 0, 0 }, [80] = new ushort[] { 0x0001, 0x0001 },
            [96] = new ushort[] { 0, 0 }, [97] = new ushort[] { 0, 0 },
        };

        private ushort lastControl;

        public DaliTerminal(XmlDocument deviceXml, XmlDocument busXml)
            : base(deviceXml, busXml, 2)
        {
            XmlElement bus = busXml.DocumentElement;
            gears = bus.SelectNodes("ControlGear").Cast<XmlElement>().Select(e => new DaliGear(e)).ToList();
            devices = bus.SelectNodes("ControlDevice").Cast<XmlElement>().Select(e => new DaliDevice(e)).ToList();
            foreach (XmlElement parameter in bus.SelectNodes("TerminalParameter"))
            {
                parameters[ParseNumber(parameter.GetAttribute("Number"))] = new[] { (ushort)ParseNumber(parameter.GetAttribute("Word0")), (ushort)ParseNumber(parameter.GetAttribute("Word1")) };
            }
        }

        public IReadOnlyList<DaliGear> Gears => gears;

        public IReadOnlyList<DaliDevice> Devices => devices;

        /// <summary>Word 0 or 1 of a terminal parameter as the terminal keeps it.</summary>
        public int TerminalParameter(int parameter, int word)
        {
            lock (Sync)
            {
                return parameters.TryGetValue(parameter, out ushort[] words) ? words[word] : 0;
            }
        }

        protected override void OnOutputsWritten()
        {
            ushort control = ControlWord, changed = (ushort)(control ^ lastControl), status = StatusWord;
            lastControl = control;
            if ((control & 0x4000) != 0)
            {
                // terminal parameter: number in CW bits 0-5 and 8-11, 0x0040 = write
                if ((status & 0x4000) == 0)
                {
                    int number = (control & 0x3F) | ((control & 0x0F00) >> 2);
                    if ((control & 0x0040) != 0)
                    {
                        parameters[number] = new[] { Output(0), Output(1) };
                    }
                    else
                    {
                        ushort[] words = parameters.TryGetValue(number, out ushort[] value) ? value : new ushort[2];
                        SetInput(0, words[0]);
                        SetInput(1, words[1]);
                    }
                    StatusWord = (ushort)(status | 0x4000);
                }
                return;
            }
            status &= 0xBFFF;
            int frameType = (control >> 8) & 7;
            if ((changed & 0x0001) != 0 && (frameType == 1 || frameType == 3))
            {
                status = Frame(frameType, status);
            }
            if ((changed & 0x0002) != 0)
            {
                // reply word taken: mirror the acknowledge bit, no more words
                status = (ushort)((status & ~0x0012) | ((control & 0x0002) << 3));
            }
            if ((changed & 0x0008) != 0)
            {
                if ((control & 0x0008) == 0)
                {
                    Addressing();
                }
                status = (ushort)((status & ~0x0008) | (control & 0x0008));
            }
            StatusWord = status;
        }

        /// <summary>Runs the frame in OUT on the bus, toggles SW bit 0 and hands over the answer.</summary>
        private ushort Frame(int frameType, ushort status)
        {
            ushort first = Output(0);
            IEnumerable<int?> answers = frameType == 1
                ? gears.Select(g => g.Execute((byte)first, (byte)(first >> 8))).ToList()
                : new[] { DaliDevice.Execute(devices, (byte)first, (byte)(first >> 8), (byte)Output(1)) };
            List<int> distinct = answers.Where(a => a != null).Select(a => a.Value).Distinct().ToList();
            status = (ushort)((status & ~0x0006) ^ 0x0001);
            if (distinct.Count == 1)
            {
                SetInput(0, (ushort)distinct[0]);
                status |= 0x0002;
            }
            else if (distinct.Count > 1)
            {
                status |= 0x0004; // different answers at once: collision
            }
            return status;
        }

        /// <summary>
        /// Random addressing by the terminal: OUT[0] = flags (0x01 new installation) | start address &lt;&lt; 8;
        /// with frame type 3 (24 bit) in CW bits 8-10 it addresses the control devices, else the gears.
        /// </summary>
        private void Addressing()
        {
            int flags = Output(0) & 0xFF, next = Output(0) >> 8, count = 0, error = 0;
            List<(Func<int> ShortAddress, Action<int> Set, Func<int> Randomise)> units = ((ControlWord >> 8) & 7) == 3
                ? devices.Select(d => ((Func<int>)(() => d.ShortAddress), (Action<int>)(a => d.ShortAddress = (byte)a), (Func<int>)d.Randomise)).ToList()
                : gears.Select(g => ((Func<int>)(() => g.ShortAddress), (Action<int>)(a => g.ShortAddress = a), (Func<int>)g.Randomise)).ToList();
            if ((flags & 0x01) != 0)
            {
                units.ForEach(u => u.Set(255));
            }
            foreach (var unit in units.Where(u => u.ShortAddress() == 255).OrderBy(u => u.Randomise()).ToList())
            {
                while (next < 64 && units.Any(u => u.ShortAddress() == next))
                {
                    next++;
                }
                if (next > 63)
                {
                    error = 224; // no free short address
                    break;
                }
                unit.Set(next++);
                count++;
            }
            SetInput(0, (ushort)(error != 0 ? 0x0800 | error : 0x0400 | count));
        }
    }
}
