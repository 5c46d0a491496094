/*
 * One theory covers five instance views. For each, it scans with ScanGears empty, opens the node
 * and reads, then expects the text box to show the sample value. It then writes "7" and checks
 * that the named variable now holds 7.
 */
using System.Windows.Forms;
using Xunit;

namespace Tests.Part001
{
    public class InstanceTypeTests
    {
        /// <summary>
        /// Each instance view reads a value of the sample bus and writes a new one to the stand-in.
        /// </summary>
        [Theory]
        [InlineData("ControlDeviceInstanceType0", 0, 2, "textBoxEventFilter", "EventFilter0", "255")]
        [InlineData("ControlDeviceInstanceType1", 0, 0, "textBoxShortTimer", "ShortTimer", "25")]
        [InlineData("ControlDeviceInstanceType2", 1, 0, "textBoxDeadtimeTimer", "DeadtimeTimer", "5")]
        [InlineData("ControlDeviceInstanceType3", 0, 1, "textBoxHoldTimer", "HoldTimer", "90")]
        [InlineData("ControlDeviceInstanceType4", 1, 1, "textBoxHysteresis", "Hysteresis", "5")]
        public void InstanceViewReadsAndWrites(string node, int device, int instance, string field, string variable, string value)
        {
            using (DaliHost host = new DaliHost())
            {
                host.ScanGears = "";
                host.Scan();
                Control view = host.Open(node);
                DaliHost.Find<Button>(view, "buttonRead").PerformClick();
                TextBox textBox = DaliHost.Find<TextBox>(view, field);
                Assert.Equal(value, textBox.Text);
                textBox.Text = "7";
                DaliHost.Find<Button>(view, "buttonWrite").PerformClick();
                // device indexes host.Terminal.Devices and instance selects which instance's copy
                // of the variable is read; the DeadtimeTimer case, for example, reads device 1,
                // instance 0.
                Assert.Equal(7, host.Terminal.Devices[device].Variable(variable, instance));
                Assert.Empty(host.Messages);
            }
        }
    }
}
