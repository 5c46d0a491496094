using System.Linq;
using System.Windows.Forms;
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
                Assert.Equal("B1 (0x4231)", DaliHost.Find<Label>(host.Control, "labelFirmwareValue").Text);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ScanListsTheGearsWithTheirDeviceTypesAndTheDevicesWithTheirInstances()
        {
            using (DaliHost host = new DaliHost())
            {
                host.Scan();
                TreeNode[] nodes = DaliHost.Nodes(DaliHost.Find<TreeView>(host.Control, "treeViewDevices").Nodes).ToArray();
                Assert.Equal(8, nodes.Count(n => n.Name == "ControlGear"));
                Assert.Contains(nodes, n => n.Name == "ControlGearDeviceType8");
                Assert.Equal(2, nodes.Count(n => n.Name == "ControlDevice"));
                Assert.Contains(nodes, n => n.Name == "ControlDeviceInstanceType3");
                Assert.Empty(host.Messages);
            }
        }
    }
}
