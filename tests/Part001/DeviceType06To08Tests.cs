/*
 * Exercises the panels of device types 6, 7 and 8 with the same pattern: scan, open the panel,
 * click buttons or edit grid cells, then compare with the values the gears hold. The LED test
 * first edits a copy of the sample bus. It sets the 0xF0 query value of gear 0's type 6 to 0x04,
 * saves the result to the temporary folder and passes that path to the host, leaving the sample
 * file untouched. Every test checks that host.Messages stays empty.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Standin;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The panels of device types 6, 7 and 8 on the sample bus.</summary>
    public class DeviceType06To08Tests
    {
        [Fact]
        public void LedPanelSwitchesTheCurrentProtectorAndWritesCurveAndFastFadeTime()
        {
            // The gear's features: load decrease detection (bit 2) only.
            XmlDocument bus = Bus.Load("bus-dali.xml");
            ((XmlElement)bus.SelectSingleNode("//ControlGear[@ShortAddress='0']/DeviceType[@Type='6']/Query[@Opcode='0xF0']")).SetAttribute("Value", "0x04");
            // The file name is fixed, so each run overwrites the file left by the previous one.
            string busFile = Path.Combine(Path.GetTempPath(), "bus-dali-features.xml");
            bus.Save(busFile);
            using (DaliHost host = new DaliHost(busFile: busFile))
            {
                host.Scan();
                Control view = host.Open("ControlGearDeviceType6");
                DaliGear gear = host.Terminal.Gears.Single(g => g.ShortAddress == 0);
                // The sample bus also holds an unaddressed type-6 gear at short address 255. The
                // final check shows that writing to gear 0 leaves that gear's 0xEE value at 0.
                DaliGear unaddressed = host.Terminal.Gears.Single(g => g.ShortAddress == 255 && g.DeviceTypes.Contains(6));
                DaliHost.Click(view, "buttonReferenceSystemPower");
                DaliHost.Click(view, "buttonDisableCurrentProtector");
                // Disabling leaves no value at 0xFB (Value returns null) and Read then shows
                // "FALSE"; enabling stores 0xFF there.
                Assert.Null(gear.Value(6, 0xFB));
                DaliHost.Click(view, "buttonRead");
                Assert.Equal("FALSE", DaliHost.Find<TextBox>(view, "textBoxCurrentProtectionEnabled").Text);
                DaliHost.Click(view, "buttonEnableCurrentProtector");
                Assert.Equal(0xFF, gear.Value(6, 0xFB));

                DaliHost.Find<TabControl>(view, "tabControlControlGearDT6").SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadParameters");
                DataGridView parameters = DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
                Assert.Equal("100 ms", parameters.Rows[2].Cells[1].Value);
                // Row 5's third column shows the feature text that follows from the edited 0xF0
                // value.
                Assert.Equal("Load decrease detection is supported", parameters.Rows[5].Cells[2].Value);
                parameters.Rows[0].Cells[1].Value = "Linear";
                // The write must turn "Linear" in row 0 into 1 at 0xEE, and "300 ms" in row 1 into
                // 12 at 0xFD.
                parameters.Rows[1].Cells[1].Value = "300 ms";
                DaliHost.Click(view, "buttonWriteParameters");
                Assert.Equal(1, gear.Value(6, 0xEE));
                Assert.Equal(12, gear.Value(6, 0xFD));
                Assert.Equal(0, unaddressed.Value(6, 0xEE));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void SwitchingPanelReadsStatusAndWritesThresholds()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGearDeviceType7");
                DaliGear gear = host.Terminal.Gears.Single(g => g.ShortAddress == 4);
                DaliHost.Click(view, "buttonRead");
                // After Read, the text box shows "Up Switch-On" for the state the sample bus gives
                // gear 4.
                Assert.Equal("Up Switch-On", DaliHost.Find<TextBox>(view, "textBoxLastThresholdActedUpon").Text);

                DaliHost.Find<TabControl>(view, "tabControlControlGearDT7").SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadParameters");
                DataGridView parameters = DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
                Assert.Equal(gear.Value(7, 0xF3).ToString(), parameters.Rows[1].Cells[1].Value.ToString());
                // Row 1 must show the value at 0xF3. The write must store row 0's "100" at 0xF2
                // and row 3's "50" at 0xF5.
                parameters.Rows[0].Cells[1].Value = "100";
                parameters.Rows[3].Cells[1].Value = "50";
                DaliHost.Click(view, "buttonWriteParameters");
                Assert.Equal(100, gear.Value(7, 0xF2));
                Assert.Equal(50, gear.Value(7, 0xF5));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ColourPanelStepsActivatesAndWritesLimitsAndScenes()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGearDeviceType8");
                DaliGear gear = host.Terminal.Gears.Single(g => g.ShortAddress == 1);
                DaliHost.Click(view, "buttonColourTemperatureStepCooler");
                // One cooler step must leave 369 at 0xFA index 2. Read shows it in decimal with
                // four hex digits in brackets, since 369 is 0x0171.
                Assert.Equal(369, gear.Value(8, 0xFA, 2));
                DaliHost.Click(view, "buttonRead");
                Assert.Equal("369 Mirek (0x0171)", DaliHost.Find<TextBox>(view, "textBoxColourTemperatureMirek").Text);

                TabControl tabs = DaliHost.Find<TabControl>(view, "tabControlControlGearDT8");
                tabs.SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadParameters");
                DataGridView parameters = DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
                parameters.Rows[1].Cells[1].Value = "250";
                // The edited cell is made current before the single-parameter write handler is
                // called by name through DaliHost.Invoke. The activate handler follows, after
                // which 250 must sit at 0xFA index 2.
                parameters.CurrentCell = parameters.Rows[1].Cells[1];
                DaliHost.Invoke(view, "ToolStripMenuItemWriteParameter_Click");
                DaliHost.Invoke(view, "ButtonActivate_Click");
                Assert.Equal(250, gear.Value(8, 0xFA, 2));
                parameters.Rows[2].Cells[1].Value = "300";
                parameters.Rows[7].Cells[1].Value = "160";
                DaliHost.Click(view, "buttonWriteParameters");
                // The full write puts row 2's "300" at 0xFA index 0x1A3 and row 7's "160" at index
                // 0x80.
                Assert.Equal(300, gear.Value(8, 0xFA, 0x1A3));
                Assert.Equal(160, gear.Value(8, 0xFA, 0x80));

                tabs.SelectedIndex = 2;
                // On the third tab page, setting row 1 of the scene grid to "200" must reach 0xFA
                // index 0x1B1.
                DaliHost.Find<DataGridView>(view, "dataGridViewScenes").Rows[1].Cells[1].Value = "200";
                DaliHost.Click(view, "buttonWriteScenes");
                Assert.Equal(200, gear.Value(8, 0xFA, 0x1B1));
                Assert.Empty(host.Messages);
            }
        }
    }
}
