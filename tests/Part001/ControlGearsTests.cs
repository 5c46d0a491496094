/*
 * Tests the ControlGears view on the ten sample gears. It covers level commands for each kind of
 * address selection, a variable write with value checking, random addressing with its rescan and
 * the address grid. It also covers reading and writing the group and scene matrices. Set reads the
 * view's private fields by reflection, where DaliHost.Find searches by control name. Levels lists
 * each gear's ActualLevel in bus order. Row joins one grid row's cell values into a string.
 */
using System.Linq;
using System.Windows.Forms;
using Standin;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The control gear list (ControlGears, the view of the tree root "Control gears").</summary>
    public class ControlGearsTests
    {
        [Fact]
        public void LevelCommandsGoToTheAddressListAndAMalformedListIsRefused()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                // The tab control must fill the view's width to within 10 pixels.
                Assert.InRange(Set<TabControl>(view, "tabControlControlGears").Width, view.Width - 10, view.Width);
                Set<RadioButton>(view, "radioButtonShortAddresses").Checked = true;
                // The range 3-4 is inclusive, so the command reaches short addresses 1, 3 and 4.
                Set<TextBox>(view, "textBoxShortAddresses").Text = "1,3-4";
                DaliHost.Click(view, "buttonRecallMaxLevel");
                Assert.Equal(new[] { 254, 254, 254, 254, 254, 0, 0, 0, 254, 254 }, Levels(host));

                // "1,,3" holds an empty item, so Off is refused with one message box and no level
                // changes. Positions 1 and 3 still read 254 below.
                Set<TextBox>(view, "textBoxShortAddresses").Text = "1,,3";
                DaliHost.Click(view, "buttonOff");
                Assert.Single(host.Messages);
                // Off to the unaddressed gears drops positions 8 and 9, the gears at 255, from 254
                // to 0.
                Set<RadioButton>(view, "radioButtonUnaddressed").Checked = true;
                DaliHost.Click(view, "buttonOff");
                Set<RadioButton>(view, "radioButtonGroupAddresses").Checked = true;
                Set<TextBox>(view, "textBoxGroupAddresses").Text = "0";
                DaliHost.Click(view, "buttonStepDown");
                // Only the first two gears are in group 0, so only they step down from 254 to 253.
                Assert.Equal(new[] { 253, 253, 254, 254, 254, 0, 0, 0, 0, 0 }, Levels(host));
                Set<RadioButton>(view, "radioButtonBroadcast").Checked = true;
                Set<ComboBox>(view, "comboBoxScene").SelectedIndex = 1;
                DaliHost.Click(view, "buttonGoToScene");
                // Only gears 0 and 1 change. Under DALI a scene value of 255 leaves the level as
                // it is, as gear 2's scene 1 shows in the scene test.
                Assert.Equal(new[] { 128, 100, 254, 254, 254, 0, 0, 0, 0, 0 }, Levels(host));
            }
        }

        [Fact]
        public void VariableIsWrittenToTheListedGearsAndItsValueIsChecked()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                Set<RadioButton>(view, "radioButtonShortAddresses").Checked = true;
                Set<TextBox>(view, "textBoxShortAddresses").Text = "1,3";
                ComboBox variables = Set<ComboBox>(view, "comboBoxVariables");
                variables.SelectedIndex = 3; // fade rate, first entry: 358 steps/s = 1
                DaliHost.Click(view, "buttonWrite");
                // Gears 1 and 3 get fade rate 1. Gears 0 and 2 keep 7.
                Assert.Equal(new int?[] { 7, 1, 7, 1 }, host.Terminal.Gears.Take(4).Select(g => g.Variable("FadeRate")));

                variables.SelectedIndex = 2; // max level 1..254, shown in percent; Write only for a valid level
                TextBox value = Set<TextBox>(view, "textBoxVariableValue");
                string Shown() => Set<TextBox>(view, "textBoxVariableValuePercent").Text + " " + Set<Button>(view, "buttonWrite").Enabled;
                value.Text = "1";
                // The percent box shows one decimal place: 1 gives 0.1 and 254 gives 100.0. 0 and
                // non-numeric text clear the box and disable Write.
                Assert.Equal("0.1 True", Shown());
                value.Text = "254";
                Assert.Equal("100.0 True", Shown());
                value.Text = "0";
                Assert.Equal(" False", Shown());
                value.Text = "abc";
                Assert.Equal(" False", Shown());
                variables.SelectedIndex = 63; // colour temperature Tc: A0 has no device type 8, A1 has
                Set<TextBox>(view, "textBoxShortAddresses").Text = "0-1";
                // 4000 K is written as 250, the mirek value 1,000,000 / 4000. Gear 0, without
                // device type 8, causes no message box.
                value.Text = "4000";
                DaliHost.Click(view, "buttonWrite");
                Assert.Empty(host.Messages);
                Assert.Equal(250, host.Terminal.Gears[1].Value(8, 0xFA, 2));
                variables.SelectedIndex = 59; // short address 12
                Set<TextBox>(view, "textBoxShortAddresses").Text = "3";
                // Index 12 of the value list is short address 12.
                Set<ComboBox>(view, "comboBoxSetValue").SelectedIndex = 12;
                DaliHost.Click(view, "buttonWrite");
                Assert.Equal(12, host.Terminal.Gears[3].ShortAddress);
                // After the write the tree shows the new address.
                Assert.Contains(DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes), n => n.Text.EndsWith(" A12"));
            }
        }

        [Fact]
        public void RandomAddressingAddressesTheUnaddressedGearsRescansAndShowsItsError()
        {
            // Answer is Yes, so the confirmation boxes of random addressing are accepted.
            using (DaliHost host = new DaliHost { Answer = DialogResult.Yes })
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                Set<TabControl>(view, "tabControlControlGears").SelectedIndex = 1;
                DaliHost.Click(view, "buttonStartRandomAddressing");
                // The rescan after addressing runs in workers of the main control, so the test
                // waits on host.Control and not on the view.
                DaliHost.WaitForWorkers(host.Control);
                // The two gears that had no address take the free addresses 8 and 9, giving 0 to
                // 9.
                Assert.Equal(Enumerable.Range(0, 10), host.Terminal.Gears.Select(g => g.ShortAddress).OrderBy(a => a));
                Assert.StartsWith("2 ", host.Messages.Single());
                // The rescanned tree holds ten gear nodes, where it held eight before.
                Assert.Equal(10, DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes).Count(n => n.Name == "ControlGear"));

                Set<CheckBox>(view, "checkBoxCompleteNewInstallation").Checked = true;
                // Starting at index 63 leaves too few addresses for the gears, and the run ends
                // with the recorded message.
                Set<ComboBox>(view, "comboBoxStartWithAddress").SelectedIndex = 63;
                DaliHost.Click(view, "buttonStartRandomAddressing");
                Assert.Equal("No free short address available", host.Messages.Last());
            }
        }

        [Fact]
        public void ChangeAddressesInTheGridMovesAndDeletesShortAddresses()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                Set<TabControl>(view, "tabControlControlGears").SelectedIndex = 1;
                Set<TabControl>(view, "tabControlAddressing").SelectedIndex = 1;
                DataGridView grid = Set<DataGridView>(view, "dataGridViewChangeAddress");
                // Rows follow ascending address. Rows 0 and 1 swap addresses 0 and 1, row 2 moves
                // 2 to 20, and row 5 deletes 5 with 255.
                grid.Rows[0].Cells[1].Value = "1";
                grid.Rows[1].Cells[1].Value = "0";
                grid.Rows[2].Cells[1].Value = "20";
                grid.Rows[5].Cells[1].Value = "255";
                DaliHost.Click(view, "buttonStartChangeAddresses");
                Assert.Equal(new[] { 1, 0, 20, 3, 4, 255, 6, 7, 255, 255 }, host.Terminal.Gears.Select(g => g.ShortAddress));
                // The grid is rebuilt in address order. Address 5 is gone and 20 comes last.
                Assert.Equal("0 1 3 4 6 7 20", string.Join(" ", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));
                Assert.Equal(new[] { "A0", "A1", "A3", "A4", "A6", "A7", "A20" }, DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes)
                    .Where(n => n.Name == "ControlGear").Select(n => n.Text.Split(' ').Last()));
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void GroupMatrixIsReadWrittenAndReadBack()
        {
            // The address filter dialog is answered with "0-3", so only gears 0 to 3 get rows in
            // the group grid.
            using (DaliHost host = new DaliHost { FilterAddresses = "0-3" })
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                Set<TabControl>(view, "tabControlControlGears").SelectedIndex = 2;
                DataGridView grid = Set<DataGridView>(view, "dataGridViewGroups");
                DaliHost.Click(view, "buttonReadGroups");
                // Each row joins 16 cells, one per group 0 to 15. Gear 0 is in groups 0 and 1.
                Assert.Equal("1100000000000000", Row(grid, 0));
                grid.Rows[0].Cells[0].Value = "0";
                grid.Rows[3].Cells[5].Value = "1";
                DaliHost.Click(view, "buttonWriteGroups");
                // Bit n stands for group n. Gear 0 keeps only group 1 (0x0002), gear 3 gains group
                // 5 (0x0022 = groups 1 and 5), and gear 4, outside the filter, stays 0.
                Assert.Equal(new[] { 0x0002, 0x0001, 0x0004, 0x0022, 0 }, host.Terminal.Gears.Take(5).Select(g => g.Groups));
                grid.Rows[3].Cells[5].Value = "0";
                DaliHost.Click(view, "buttonReadGroups");
                // Reading overwrites the local edit with the bus state, so group 5 of gear 3 shows
                // 1 again.
                Assert.Equal("0100010000000000", Row(grid, 3));
            }
        }

        [Fact]
        public void SceneMatrixIsReadWrittenAndReadBackInTheRowsOfTheAddresses()
        {
            // Only gear 2 is scanned and filtered, so the scene grid fills only its row.
            using (DaliHost host = new DaliHost { ScanGears = "2", FilterAddresses = "2" })
            {
                host.Scan();
                Control view = host.Open("ControlGears");
                TabControl tabs = Set<TabControl>(view, "tabControlControlGears");
                tabs.SelectedIndex = 3;
                DataGridView grid = Set<DataGridView>(view, "dataGridViewScenes");
                DaliHost.Click(view, "buttonReadScenes");
                // Row 2 belongs to address 2. Scenes 0 and 1 read 255 and scene 15 reads 254.
                Assert.Equal("255 255 254", string.Join(" ", grid.Rows[2].Cells[0].Value, grid.Rows[2].Cells[1].Value, grid.Rows[2].Cells[15].Value));
                grid.Rows[2].Cells[1].Value = "66";
                DaliHost.Click(view, "buttonWriteScenes");
                Assert.Equal(66, host.Terminal.Gears[2].Variable("Scene1"));
                grid.Rows[2].Cells[1].Value = "-";
                DaliHost.Click(view, "buttonReadScenes");
                // The read replaces "-" with the stored value, typed as byte.
                Assert.Equal((byte)66, grid.Rows[2].Cells[1].Value);

                tabs.SelectedIndex = 0;
                tabs.SelectedIndex = 3;
                // Leaving the tab and coming back keeps the values. Row 0, an address that was
                // never read, still shows "-".
                Assert.Equal("- 66", string.Join(" ", grid.Rows[0].Cells[1].Value, grid.Rows[2].Cells[1].Value));
            }
        }

        /// <summary>
        /// Value throws InvalidOperationException when a gear's ActualLevel is null.
        /// </summary>
        private static int[] Levels(DaliHost host) => host.Terminal.Gears.Select(g => g.Variable("ActualLevel").Value).ToArray();

        /// <summary>
        /// Null cell values add nothing to the joined string.
        /// </summary>
        private static string Row(DataGridView grid, int row) => string.Concat(grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field ends in
        /// NullReferenceException.
        /// </summary>
        private static T Set<T>(Control view, string field) => (T)DaliHost.Field(view, field);
    }
}
