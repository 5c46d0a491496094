/*
 * Tests the control-device views opened from the device tree after a scan with devices 10-11. One
 * test changes and deletes device short addresses through the grid and follows the change into the
 * tree. Another reads and writes a device's parameters and checks the result on the bus device. A
 * third writes a memory bank byte through the grid's context menu. Views are found by their tree
 * node name, and for single devices by the Address of the node's tag.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Part001
{
    public class ControlDeviceTests
    {
        [Fact]
        public void ControlDevicesChangeAndDeleteShortAddressesAndTheTreeFollows()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlDevices");
                DataGridView grid = DaliHost.Find<DataGridView>(view, "dataGridViewChangeAddress");
                // Column 1 holds the new address. Row 0, the device at 10, moves to 12, and row 1,
                // the device at 11, gets 255, which deletes its address.
                grid.Rows[0].Cells[1].Value = "12";
                grid.Rows[1].Cells[1].Value = "255";
                DaliHost.Find<Button>(view, "buttonStartChangeAddresses").PerformClick();
                // The change runs in a background worker, so the bus is checked only after every
                // worker of the view is idle.
                DaliHost.WaitForWorkers(view);
                // The terminal keeps its device order, so the addresses read 12 and then 255.
                Assert.Equal(new byte[] { 12, 255 }, host.Terminal.Devices.Select(d => d.ShortAddress));
                TreeNode[] nodes = DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes).Where(n => n.Name == "ControlDevice").ToArray();
                // A device at 255 gets no tree node, so one node remains, named after its new
                // address.
                Assert.Equal("Control Device A12", Assert.Single(nodes).Text);
                Assert.Single(host.Messages); // the question before deleting
            }
        }

        [Fact]
        public void ControlDeviceReadsAndWritesItsParameters()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                // The tag is read as dynamic so its Address property is resolved at run time. This
                // opens the device at 11.
                Control view = host.Open("ControlDevice", t => ((dynamic)t).Address == 11);
                DaliHost.Find<Button>(view, "buttonRead").PerformClick();
                // These values come from the sample device at address 11 after the read.
                Assert.Equal("2.0", DaliHost.Find<TextBox>(view, "textBoxVersion").Text);
                Assert.Equal("0", DaliHost.Find<TextBox>(view, "textBoxOperationMode").Text);
                Assert.True(DaliHost.Find<CheckBox>(view, "checkBoxPowerCycleNotification").Checked);
                Assert.Equal("TRUE", DaliHost.Find<TextBox>(view, "textBoxPowerCycleSeen").Text);

                // The three edits are sent together by the Write button and checked afterwards on
                // the bus device.
                DaliHost.Find<TextBox>(view, "textBoxOperationMode").Text = "128";
                DaliHost.Find<CheckBox>(view, "checkBoxPowerCycleNotification").Checked = false;
                DaliHost.Find<CheckBox>(view, "checkBoxApplicationController").Checked = true;
                DaliHost.Find<Button>(view, "buttonWrite").PerformClick();
                // Devices[1] is the device at address 11, the second in the terminal's list.
                Standin.DaliDevice device = host.Terminal.Devices[1];
                Assert.Equal(128, device.Variable("OperatingMode"));
                Assert.Equal(0, device.Variable("PowerCycleNotification"));
                // With application controller set and power cycle notification cleared, the
                // device's Status must read 0x28.
                Assert.Equal(0x28, device.Variable("Status"));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ControlDeviceBankOffsetIsWrittenThroughTheGridMenuThatStaysShutOnAnEmptyGrid()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                // This opens the device at address 10, which is Devices[0] below.
                Control view = host.Open("ControlDevice", t => ((dynamic)t).Address == 10);
                DaliHost.Find<TabControl>(view, "tabControlControlDevice").SelectedIndex = 1;
                DataGridView grid = DaliHost.Find<DataGridView>(view, "dataGridViewMemoryBank");
                grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(5, 5)); // no row: the menu stays shut
                Assert.False(grid.ContextMenuStrip.Visible);

                // Index 1 selects memory bank 1, the bank that Memory(1, 2) reads below.
                DaliHost.Find<ComboBox>(view, "comboBoxMemoryBank").SelectedIndex = 1;
                DaliHost.Click(view, "buttonReadMemoryBank");
                // The current cell selects the offset and value that the menu's write uses: row 2,
                // column 2.
                grid.CurrentCell = grid.Rows[2].Cells[2];
                grid.Rows[2].Cells[2].Value = "85"; // lock byte
                grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(5, 5));
                grid.ContextMenuStrip.Items[1].PerformClick(); // write value
                // 85 decimal is 0x55, stored at offset 2 of bank 1.
                Assert.Equal(0x55, host.Terminal.Devices[0].Memory(1, 2));
                Assert.Empty(host.Messages);
            }
        }
    }
}
