/*
 * Drives the ConfigKL6821 control through DaliHost on the sample bus. The tests check the header
 * and firmware shown at start, text and monitoring words with language id 7, and the options tab
 * writing terminal parameters. They also check the product links, COM registration in the
 * registry, the forwarding of Click and the device tree after a scan. Each test that shows the
 * control wraps a new host in using, which disposes its dialog timer and form. Messages stays
 * empty when no message box opened.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AldeLio;
using Microsoft.Win32;
using Xunit;

namespace Tests.Part001
{
    public class ConfigKL6821Tests
    {
        [Fact]
        public void StartFillsTheHeaderAndReadsTheFirmware()
        {
            using (DaliHost host = new DaliHost())
            {
                Assert.Equal("KL6821", DaliHost.Find<Label>(host.Control, "labelTypeValue").Text);
                // The hex value is the two character codes of "B1", 0x42 and 0x31.
                Assert.Equal("B1 (0x4231)", DaliHost.Find<Label>(host.Control, "labelFirmwareValue").Text);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void GermanFallsBackToEnglishAndTheMonitoringWordsReachTheCoupler()
        {
            using (DaliHost host = new DaliHost(7))
            {
                // The register is polled while messages are pumped, for at most 5 seconds, because
                // the words are not yet written right after start.
                DaliHost.WaitUntil(() => host.Terminal.Register(0, 99, 0) != 0, 5);
                Assert.Equal("Scan Devices", DaliHost.Find<Button>(host.Control, "buttonScanDevices").Text);
                // 4096 + 1792 is 5888, the expected first word.
                Assert.Equal(4096 + 1792, host.Terminal.Register(0, 99, 0));
                Assert.Equal(1, host.Terminal.Register(0, 99, 1));
                Assert.Equal(5000, host.Terminal.Register(0, 99, 2));
            }
        }

        [Fact]
        public void OptionsTabReadsAndWritesTheTerminalParameters()
        {
            using (DaliHost host = new DaliHost())
            {
                // Selecting tab 1 starts background reads of the parameters, so the combo boxes
                // are checked only after the workers finish.
                DaliHost.Find<TabControl>(host.Control, "tabControlMain").SelectedIndex = 1;
                DaliHost.WaitForWorkers(host.Control);
                ComboBox watchdog = DaliHost.Find<ComboBox>(host.Control, "comboBoxWatchdog");
                Assert.Equal(1, DaliHost.Find<ComboBox>(host.Control, "comboBoxDI1RisingEdge").SelectedIndex);

                // The change is written at once; parameters 96 and 97 are read back without
                // waiting.
                watchdog.SelectedIndex = 2;
                Assert.Equal(0x05FF, host.Terminal.TerminalParameter(96, 0));
                Assert.Equal(1, host.Terminal.TerminalParameter(97, 0));
                Assert.Equal(0, host.Terminal.Register(1, 0, 31));

                DaliHost.Find<CheckBox>(host.Control, "checkBoxPowerSupply").Checked = false;
                // The mask 3 keeps the two low bits of parameter 48. With the box cleared they
                // read 1.
                Assert.Equal(1, host.Terminal.TerminalParameter(48, 0) & 3);

                // Default values resets parameter 97 and the low bits of parameter 48 to 0.
                DaliHost.Find<Button>(host.Control, "buttonDefaultValues").PerformClick();
                Assert.Equal(0, host.Terminal.TerminalParameter(97, 0));
                Assert.Equal(0, host.Terminal.TerminalParameter(48, 0) & 3);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ProductLinksHoldTheirPages()
        {
            using (DaliHost host = new DaliHost(7))
            {
                // LinkData holds the target as a string, and the test needs an https address.
                Assert.StartsWith("https://", (string)DaliHost.Find<LinkLabel>(host.Control, "linkLabelProductDatabase").Links[0].LinkData);
                // With language id 7 the product link contains the "/de-de/" path segment.
                Assert.Contains("/de-de/", (string)DaliHost.Find<LinkLabel>(host.Control, "linkLabelProduct").Links[0].LinkData);
            }
        }

        [Fact]
        public void RegisterAddsTheControlKeysAndUnregisterRemovesThem()
        {
            // The "B" format gives the GUID in braces, the form used under
            // HKEY_CLASSES_ROOT\CLSID.
            string key = @"CLSID\" + typeof(ConfigKL6821).GUID.ToString("B");
            ConfigKL6821.Register(typeof(ConfigKL6821));
            Assert.NotNull(Registry.ClassesRoot.OpenSubKey(key + @"\Control"));
            // The default value of the TypeLib subkey must name the type library GUID.
            Assert.Equal("{46eda9e9-6336-4baf-b280-ee14ddeb6c37}", Registry.ClassesRoot.OpenSubKey(key + @"\TypeLib").GetValue(string.Empty));
            ConfigKL6821.Unregister(typeof(ConfigKL6821));
            // OpenSubKey returns null for a key that no longer exists, which shows Unregister
            // removed it.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(key + @"\Control"));
        }

        [Fact]
        public void ClickReachesTheHost()
        {
            using (DaliHost host = new DaliHost())
            {
                int clicks = 0;
                // ConfigKL6821 has its own parameterless Click event, separate from the
                // EventArgs-based one of Control.
                host.Control.Click += () => clicks++;
                // OnClick is protected, so reflection raises it. The control must pass it on to
                // its own Click event exactly once.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(host.Control, new object[] { EventArgs.Empty });
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ScanListsTheGearsWithTheirDeviceTypesAndTheDevicesWithTheirInstances()
        {
            using (DaliHost host = new DaliHost())
            {
                // The timer answers the filter dialog with gears 0-9 and devices 10-11.
                host.Scan();
                TreeNode[] nodes = DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes).ToArray();
                // Only eight nodes appear because two gears on the sample bus hold short address
                // 255, as the address tests show.
                Assert.Equal(8, nodes.Count(n => n.Name == "ControlGear"));
                Assert.Contains(nodes, n => n.Name == "ControlGearDeviceType8");
                // One node appears for each control device, at addresses 10 and 11.
                Assert.Equal(2, nodes.Count(n => n.Name == "ControlDevice"));
                Assert.Contains(nodes, n => n.Name == "ControlDeviceInstanceType3");
                Assert.Empty(host.Messages);
            }
        }
    }
}
