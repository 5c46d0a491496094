/*
 * Runs the SMI control loaded by Host.HostExample.Load against a simulated terminal with three
 * drives. xUnit builds a fresh instance per test, so each test gets its own form and terminal, and
 * the form is disposed afterwards. Helpers find controls by name, pump the message loop until a
 * condition holds, and select drives in the tree. Tests click buttons and compare tree text and
 * text boxes with the terminal's drive fields.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Standin;
using Xunit;

namespace Tests.Part002
{
    /// <summary>
    /// The jobs of the SMI control as the host example joins it to the stand-in (bus-smi.xml:
    /// A0 0x12345678, A1 0x0A0B0C0D, A4 0x00C0FFEE).
    /// </summary>
    public sealed class SmiJobsTests : IDisposable
    {
        private readonly Form form;
        private readonly UserControl control;
        private readonly SmiTerminal terminal;

        public SmiJobsTests()
        {
            // The background workers report back through the message loop of this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form = Host.HostExample.Load("smi", null, 0, out control, out BKDCCOMLib.BkDevice device);
            // The device Load hands back is cast to SmiTerminal so tests can read drive state
            // directly; the cast throws if Load returns another type.
            terminal = (SmiTerminal)device;
            form.Show();
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Searches all nested controls; First throws if no control has the name.
        /// </summary>
        private T Find<T>(string name) where T : Control => (T)control.Controls.Find(name, true).First();

        private TreeNode Devices => Find<TreeView>("treeViewDevices").Nodes["Devices"];

        /// <summary>
        /// Each pass runs Application.DoEvents so worker reports posted through the synchronization
        /// context run on this thread, then sleeps 10 ms. After 20 seconds the assertion fails the
        /// test.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timeout");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void Scan(int drives)
        {
            Find<Button>("buttonScanDevices").PerformClick();
            // The scan counts as done only when the node count matches and the tree is enabled
            // again.
            WaitFor(() => Devices.Nodes.Count == drives && Find<TreeView>("treeViewDevices").Enabled);
        }

        private void Select(int index) => Find<TreeView>("treeViewDevices").SelectedNode = Devices.Nodes[index];

        [Fact]
        public void B01_HeaderShowsTheTerminal()
        {
            Assert.Equal("KL6831", Find<Label>("labelTypeValue").Text);
            Assert.Equal("1", Find<Label>("labelPositionValue").Text);
            Assert.Equal("Intel", Find<Label>("labelFormatValue").Text);
            Assert.Equal("B1 (0x4231)", Find<Label>("labelFirmwareValue").Text);
        }

        [Fact]
        public void B02_ScanListsTheDrivesAndShowsTheSelectedOne()
        {
            Scan(3);
            // Node text is "A", then the address, then " - ", then the drive's number in eight hex
            // digits.
            Assert.Equal(new[] { "A0 - 0x12345678", "A1 - 0x0A0B0C0D", "A4 - 0x00C0FFEE" }, Devices.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Select(1);
            Assert.Equal("7 - WAREMA Renkhoff GmbH", Find<TextBox>("textBoxManufacturerCode").Text);
        }

        [Fact]
        public void B03_CommandButtonsMoveAndReadTheDrive()
        {
            Scan(3);
            Select(0);
            // Down must set drive 0's position to 0xFFFF; Pos1 followed by a read then shows
            // 16384.
            Find<Button>("buttonDown").PerformClick();
            Assert.Equal(0xFFFF, terminal.Drives[0].Position);
            Find<Button>("buttonDrivePos1").PerformClick();
            Find<Button>("buttonPosRead").PerformClick();
            Assert.Equal("16384", Find<TextBox>("textBoxReadPosDec").Text);
            Find<TextBox>("textBoxWritePos2Dec").Text = "1234";
            Find<Button>("buttonWritePos2").PerformClick();
            Assert.Equal(1234, terminal.Drives[0].Pos2);
        }

        [Fact]
        public void B04_RandomAddressingNumbersTheDrivesAndRescans()
        {
            Find<CheckBox>("checkBoxCompleteNewInstallation").Checked = true;
            Find<CheckBox>("checkBoxAscendingAddressingOrder").Checked = true;
            // Answers the offer to rescan with Yes.
            using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Every tick sets DialogResult to Yes on each open form other than the test form.
                // This closes the modal rescan question while WaitFor pumps messages.
                answer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                answer.Start();
                Find<Button>("buttonRandomAddressing").PerformClick();
                WaitFor(() => Devices.Nodes.Count == 3);
            }
            // With ascending order, the addresses follow the numbers: 0x00C0FFEE gets A0,
            // 0x0A0B0C0D gets A1 and 0x12345678 gets A2.
            Assert.Equal(new[] { "A0 - 0x00C0FFEE", "A1 - 0x0A0B0C0D", "A2 - 0x12345678" }, Devices.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void B05_AddressChangeReachesTheDriveAndTheList()
        {
            Scan(3);
            Select(2);
            Find<TextBox>("textBoxNewAddress").Text = "9";
            Find<Button>("buttonChangeAddress").PerformClick();
            Assert.Equal(9, terminal.Drives[2].Address);
            // The new address reaches both drive 2 and its node text, while the number stays the
            // same.
            Assert.Equal("A9 - 0x00C0FFEE", Devices.Nodes[2].Text);
        }

        [Fact]
        public void B06_GroupCommandDrivesOnlyTheGroup()
        {
            Find<ComboBox>("comboBoxAddressType").SelectedIndex = 1;
            Find<TextBox>("textBoxGroup").Text = "0, 4";
            // ValidateChildren raises the Validating events, so the group text is taken before the
            // command. No scan is needed, and drives 0 and 2 move to 2000 while drive 1 keeps
            // 32767.
            control.ValidateChildren();
            Find<TextBox>("textBoxDrivePosDec").Text = "2000";
            Find<Button>("buttonDrivePos").PerformClick();
            Assert.Equal(new[] { 2000, 32767, 2000 }, terminal.Drives.Select(d => d.Position));
        }
    }
}
