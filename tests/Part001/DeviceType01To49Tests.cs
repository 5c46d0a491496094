/*
 * Drives the panels of several device types on the sample bus. Each test creates a DaliHost,
 * scans, opens a panel by its tree-node name, and then works it by clicking named buttons,
 * switching tab pages and editing grid cells. Expected values come from the gear objects in
 * host.Terminal, read with Value(type, opcode) or Value(type, opcode, index), so the checks follow
 * whatever the bus file holds. Each test ends by asserting that host.Messages is empty, so any
 * message the panel raised fails it.
 */
using System.Linq;
using System.Windows.Forms;
using Standin;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The panels of device types 1, 2, 3, 5, 49 and 4 on the sample bus.</summary>
    public class DeviceType01To49Tests
    {
        [Fact]
        public void EmergencyPanelRunsTestsReadsStatusAndWritesParameters()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGearDeviceType1");
                DaliGear gear = host.Terminal.Gears.Single(g => g.ShortAddress == 2);
                // Inhibit is clicked before the function test starts. After both clicks, the two
                // low bits of the gear's type-1 value at 0xFD must both be set, and after the two
                // reset buttons both must be clear.
                DaliHost.Click(view, "buttonInhibit");
                DaliHost.Click(view, "buttonStartFunctionTest");
                Assert.Equal(0x03, gear.Value(1, 0xFD) & 0x03);
                DaliHost.Click(view, "buttonReLightResetInhibit");
                DaliHost.Click(view, "buttonResetFunctionTestDoneFlag");
                Assert.Equal(0, gear.Value(1, 0xFD) & 0x03);
                DaliHost.Click(view, "buttonRead");
                // The text box must equal the gear's 0xF1 value in plain decimal, as ToString
                // gives it.
                Assert.Equal(gear.Value(1, 0xF1).ToString(), DaliHost.Find<TextBox>(view, "textBoxBatteryCharge").Text);

                TabControl tabs = DaliHost.Find<TabControl>(view, "tabControlControlGearDT1");
                tabs.SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadStatus");
                // Single fails unless exactly one status row's first cell contains the label, and
                // that row's second cell must hold the string "TRUE".
                DataGridViewRow batteryCharged = DaliHost.Find<DataGridView>(view, "dataGridViewStatus").Rows.Cast<DataGridViewRow>()
                    .Single(r => r.Cells[0].Value.ToString().Contains("Battery Fully Charged"));
                Assert.Equal("TRUE", batteryCharged.Cells[1].Value);

                tabs.SelectedIndex = 2;
                DaliHost.Click(view, "buttonReadParameters");
                DataGridView parameters = DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
                // Parameter rows are taken by position: row 7 shows the value at 0xF2 index 5, row
                // 0 is written to 0xF6, and row 3 is written to 0xF2 index 7.
                Assert.Equal(gear.Value(1, 0xF2, 5).ToString(), parameters.Rows[7].Cells[1].Value.ToString());
                parameters.Rows[0].Cells[1].Value = "200";
                parameters.Rows[3].Cells[1].Value = "6";
                DaliHost.Click(view, "buttonWriteParameters");
                Assert.Equal(200, gear.Value(1, 0xF6));
                Assert.Equal(6, gear.Value(1, 0xF2, 7));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void InformationPanelsOpenForTheirGears()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                foreach (int type in new[] { 2, 3, 5, 49 })
                {
                    Control view = host.Open("ControlGearDeviceType" + type);
                    // Open selects the panel's node, whose parent is the gear node. The gear is
                    // the one whose short address gives that node text's ending, for example " A2"
                    // for address 2, and it must list the type.
                    string gear = DaliHost.Find<TreeView>(host.Control, "treeViewDevices").SelectedNode.Parent.Text;
                    Assert.Contains(type, host.Terminal.Gears.Single(g => gear.EndsWith(" A" + g.ShortAddress)).DeviceTypes);
                    // The label must end in the type as two digits: 2 gives "02" and 49 gives
                    // "49".
                    Assert.EndsWith(type.ToString("00"), DaliHost.Find<Label>(view, "labelDeviceType").Text);
                }
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void DimmerPanelReadsValuesAndWritesTheDimmingCurve()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGearDeviceType4");
                DaliGear gear = host.Terminal.Gears.Single(g => g.ShortAddress == 3);
                DaliHost.Click(view, "buttonRead");
                // StartsWith checks only the raw value and the opening bracket, not what the
                // bracket holds.
                Assert.StartsWith(gear.Value(4, 0xF3) + " (", DaliHost.Find<TextBox>(view, "textBoxRMSSupplyVoltage").Text);
                Assert.Equal(gear.Value(4, 0xF8) + " (1500 mA)", DaliHost.Find<TextBox>(view, "textBoxLoadRating").Text); // 150 mA steps

                TabControl tabs = DaliHost.Find<TabControl>(view, "tabControlControlGearDT4");
                tabs.SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadParameters");
                tabs.SelectedIndex = 0;
                tabs.SelectedIndex = 1; // shows the values the read kept in the model
                DataGridView parameters = DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
                Assert.Equal("Standard", parameters.Rows[0].Cells[1].Value);
                // The read showed "Standard" in this row; writing "Linear" must store 1 at 0xEE.
                parameters.Rows[0].Cells[1].Value = "Linear";
                DaliHost.Click(view, "buttonWriteParameters");
                Assert.Equal(1, gear.Value(4, 0xEE));
                Assert.Empty(host.Messages);
            }
        }
    }
}
