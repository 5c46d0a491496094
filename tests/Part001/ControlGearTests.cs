/*
 * Tests drive the control gear view through its buttons, grids and grid context menus, then check
 * the result both in the view and in the gear object held by the host's terminal, through its
 * variables, memory and group bits. Each test builds a host with ScanGears set, and Open scans,
 * opens the view whose model has the requested short address, selects a tab and hands back the
 * matching gear. The tests finish by checking host.Messages, which holds the error messages the
 * view raised: empty when all went well, or the exact messages expected.
 */
using System.Linq;
using System.Windows.Forms;
using Standin;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The view of one control gear (ControlGear, tree nodes "ControlGear").</summary>
    public class ControlGearTests
    {
        [Fact]
        public void CommandButtonsDriveTheGearAndReadValuesShowsItsStatus()
        {
            using (DaliHost host = new DaliHost { ScanGears = "1" })
            {
                Control view = Open(host, 1, 0, out DaliGear gear);
                DaliHost.Click(view, "buttonRecallMaxLevel");
                DaliHost.Click(view, "buttonStepDown");
                // Recall to maximum, then one step down: with the maximum of 254 that the
                // parameter test reads, the level is 254 - 1 = 253.
                Assert.Equal(253, gear.Variable("ActualLevel"));
                DaliHost.Find<ComboBox>(view, "comboBoxScene").SelectedIndex = 1;
                DaliHost.Click(view, "buttonGoToScene");
                DaliHost.Click(view, "buttonRead");
                Assert.Equal("100 (0x64)", DaliHost.Find<TextBox>(view, "textBoxActualLevel").Text);
                Assert.Equal("2.0", DaliHost.Find<TextBox>(view, "textBoxVersion").Text);
                Assert.Equal("FALSE", DaliHost.Find<TextBox>(view, "textBoxLampFailure").Text);
                // Range(3, 6) yields offsets 3 to 8 of memory bank 0; each byte is shifted in from
                // the right, so offset 3 ends up as the highest of the 48 bits and offset 8 as the
                // lowest.
                long gtin = Enumerable.Range(3, 6).Aggregate(0L, (n, offset) => n << 8 | (long)gear.Memory(0, offset));
                Assert.Equal(gtin.ToString(), DaliHost.Find<LinkLabel>(view, "linkLabelGTIN").Text);
                DaliHost.Click(view, "buttonOff");
                Assert.Equal(0, gear.Variable("ActualLevel"));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ParametersAreReadAndWrittenOneRowThroughTheGridMenuAndAnOutOfRangeValueIsReverted()
        {
            using (DaliHost host = new DaliHost { ScanGears = "1" })
            {
                Control view = Open(host, 1, 1, out DaliGear gear);
                DataGridView grid = Read(view, "dataGridViewParameters", "buttonReadParameters");
                DataGridViewRow max = Row(view, grid, "rowMaxLevel"), powerOn = Row(view, grid, "rowPowerOnLevel"), fadeRate = Row(view, grid, "rowFadeRate");
                Assert.Equal((byte)254, max.Cells[1].Value);
                Assert.Equal("LED", Row(view, grid, "rowLightSourceTypes").Cells[2].Value);
                max.Cells[1].Value = "200";
                powerOn.Cells[1].Value = "100";
                fadeRate.Cells[1].Value = ((DataGridViewComboBoxCell)fadeRate.Cells[1]).Items[9]; // fade rate 10
                DaliHost.Click(view, "buttonWriteParameters");
                // Select takes gear.Variable as a method group, so the three names are looked up
                // in order and compared with 200, 100 and 10.
                Assert.Equal(new int?[] { 200, 100, 10 }, new[] { "MaxLevel", "PowerOnLevel", "FadeRate" }.Select(gear.Variable));

                DataGridViewRow min = Row(view, grid, "rowMinLevel");
                grid.CurrentCell = min.Cells[1];
                min.Cells[1].Value = "20";
                grid.ContextMenuStrip.Items[1].PerformClick(); // write parameter
                Assert.Equal(20, gear.Variable("MinLevel"));

                grid.CurrentCell = max.Cells[1];
                grid.BeginEdit(true);
                // 0 is outside the allowed range of 1 to 254, so the edit is rejected and the cell
                // goes back to what it held before.
                grid.EditingControl.Text = "0"; // max level 1..254
                grid.EndEdit();
                // The expected value is the string "200" typed at the top of the test, not a byte,
                // because writing did not read the parameters back.
                Assert.Equal("200", max.Cells[1].Value);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void GroupsAndScenesAreReadChangedAndWritten()
        {
            using (DaliHost host = new DaliHost { ScanGears = "1" })
            {
                Control view = Open(host, 1, 2, out DaliGear gear);
                DataGridView groups = DaliHost.Find<DataGridView>(view, "dataGridViewGroups");
                groups.CurrentCell = groups.Rows[3].Cells[1];
                // Before any read the current cell is empty, and ContextMenuStripGroups_Opening
                // disables Write Group for an empty cell.
                groups.ContextMenuStrip.Show(groups, new System.Drawing.Point(5, 5)); // not read yet: Write Group disabled
                Assert.False(groups.ContextMenuStrip.Items[1].Enabled);
                groups.ContextMenuStrip.Close();
                DaliHost.Click(view, "buttonReadGroups");
                Assert.Equal(true, groups.Rows[0].Cells[1].Value);
                groups.Rows[0].Cells[1].Value = false;
                groups.Rows[5].Cells[1].Value = true;
                DaliHost.Click(view, "buttonWriteGroups");
                // The bulk write sends Add or Remove for every row holding a boolean, so with only
                // row 5 true the group bits are 1 << 5 = 32.
                Assert.Equal(1 << 5, gear.Groups);
                groups.CurrentCell = groups.Rows[3].Cells[1];
                groups.Rows[3].Cells[1].Value = true;
                groups.ContextMenuStrip.Show(groups, new System.Drawing.Point(5, 5));
                // ToolStripMenuItemWriteGroup_Click takes the group from the current row, 3, and
                // adds it, giving 32 | 8 = 40.
                groups.ContextMenuStrip.Items[1].PerformClick(); // write group 3
                Assert.Equal(1 << 5 | 1 << 3, gear.Groups);

                DaliHost.Find<TabControl>(view, "tabControlControlGear").SelectedIndex = 3;
                DataGridView scenes = Read(view, "dataGridViewScenes", "buttonReadScenes");
                // Scene 1 holds 100, the same level the first test reaches by going to scene 1.
                Assert.Equal((byte)100, scenes.Rows[1].Cells[1].Value);
                scenes.Rows[2].Cells[1].Value = "77";
                DaliHost.Click(view, "buttonWriteScenes");
                Assert.Equal(77, gear.Variable("Scene2"));
                // The bulk write also rewrites scene 1 with the 100 it read, so that scene keeps
                // its level.
                Assert.Equal(100, gear.Variable("Scene1"));
                Assert.Empty(host.Messages);

                int powerSupplyFault = 0x0100; // status word of the terminal: its DALI power supply failed
                // With this status set, each write that follows fails; its worker stores the
                // exception in e.Result, and RunWorkerCompleted shows the message.
                host.Terminal.VbRegSyncWriteReq(0, 1, 0, 1, ref powerSupplyFault);
                DaliHost.Click(view, "buttonWriteScenes");
                DaliHost.Find<TabControl>(view, "tabControlControlGear").SelectedIndex = 2;
                DaliHost.Click(view, "buttonWriteGroups");
                // Two identical messages are expected, one from the scene write and one from the
                // group write.
                Assert.Equal(new[] { "Power supply unit fault detected", "Power supply unit fault detected" }, host.Messages);
            }
        }

        [Fact]
        public void MemoryBankOffsetsAreWrittenOnlyWhenUnlockedReadSinglyAndTheBankIsReset()
        {
            using (DaliHost host = new DaliHost { ScanGears = "0" })
            {
                Control view = Open(host, 0, 4, out DaliGear gear);
                DaliHost.Find<ComboBox>(view, "comboBoxMemoryBank").SelectedIndex = 207;
                DataGridView grid = Read(view, "dataGridViewMemoryBank", "buttonReadMemoryBank");
                Assert.Equal(8, grid.Rows.Count);
                Assert.Equal((byte)0x32, grid.Rows[4].Cells[2].Value);
                Write(grid, 4, "7");
                // Offset 2 must hold 0x55 before other offsets of this bank can be written, so
                // this first write is refused.
                Assert.Equal("Write access not possible", host.Messages.Single()); // offset 2 does not hold 0x55
                // 85 is 0x55, so this write unlocks the bank and the write to offset 4 that
                // follows succeeds.
                Write(grid, 2, "85");
                Write(grid, 4, "7");
                Assert.Equal(7, gear.Memory(207, 4));

                grid.Rows[4].Cells[2].Value = "1";
                // Reading one value replaces the typed 1 with the 7 stored in the gear.
                grid.ContextMenuStrip.Items[0].PerformClick(); // read value
                Assert.Equal((byte)7, grid.Rows[4].Cells[2].Value);
                grid.Rows[5].Cells[2].Value = "9";
                DaliHost.Click(view, "buttonWriteMemoryBank");
                Assert.Equal(9, gear.Memory(207, 5));
                DaliHost.Click(view, "buttonResetMemoryBank");
                // After the reset, offset 2 is no longer 0x55 and offsets 4 and 5 hold 0x32 and
                // 0x55 again, with offset 4 back at the value read at the start.
                Assert.Equal(new int?[] { 0xFF, 0x32, 0x55 }, new[] { 2, 4, 5 }.Select(offset => gear.Memory(207, offset)));
                Assert.Equal(0, grid.Rows.Count);
                // With the grid empty after the reset there is no row to act on, so the menu does
                // not open.
                grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(5, 5)); // no row: the menu stays shut
                Assert.False(grid.ContextMenuStrip.Visible);
                // The only message is the refused write from earlier.
                Assert.Single(host.Messages);
            }
        }

        /// <summary>Scans, opens the gear at that short address and selects the tab.</summary>
        private static Control Open(DaliHost host, int address, int tab, out DaliGear gear)
        {
            host.Scan();
            // The predicate picks the tree node whose model has the requested short address.
            Control view = host.Open("ControlGear", t => ((AldeLio.Model.ControlGear)t).Address == address);
            DaliHost.Find<TabControl>(view, "tabControlControlGear").SelectedIndex = tab;
            gear = host.Terminal.Gears.Single(g => g.ShortAddress == address);
            return view;
        }

        private static DataGridView Read(Control view, string grid, string button)
        {
            DaliHost.Click(view, button);
            return DaliHost.Find<DataGridView>(view, grid);
        }

        /// <summary>
        /// The value of the view's member named by field, cast to int, is used as the grid row
        /// index, so the test does not depend on the row order.
        /// </summary>
        private static DataGridViewRow Row(Control view, DataGridView grid, string field) => grid.Rows[(int)DaliHost.Field(view, field)];

        /// <summary>Writes one memory bank offset through the grid's menu, as a right click on its row does.</summary>
        private static void Write(DataGridView grid, int offset, string value)
        {
            grid.CurrentCell = grid.Rows[offset].Cells[2];
            // The value is set directly on the cell, with no edit, before the menu's write item
            // sends it.
            grid.Rows[offset].Cells[2].Value = value;
            grid.ContextMenuStrip.Items[1].PerformClick();
        }
    }
}
