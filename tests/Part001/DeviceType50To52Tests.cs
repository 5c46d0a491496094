/*
 * Checks the memory-bank panels of gear 0, with ScanGears set to "0". Read scans, opens the named
 * panel, clicks Read parameters, waits for the panel's workers and only then returns the parameter
 * grid, so the grid is filled when callers assert. Number builds the expected value from
 * consecutive bank bytes, high byte first: bytes 0x01, 0x23 and 0x45 give ((1 << 8 | 0x23) << 8) |
 * 0x45 = 0x012345 = 74565.
 */
using System.Linq;
using System.Windows.Forms;
using Standin;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The panels of device types 50, 51 and 52 of the gear at short address 0 on the sample bus.</summary>
    public class DeviceType50To52Tests
    {
        [Fact]
        public void MemoryBank1PanelReadsTheLuminaireData()
        {
            using (DaliHost host = new DaliHost { ScanGears = "0" })
            {
                DataGridView grid = Read(host, "ControlGearDeviceType50", out _, out DaliGear gear);
                // Each cell must show the bank number followed by its unit: row 1 uses bytes 21 to
                // 22 of bank 1 with " W", and row 7 uses bytes 33 to 34 with " K".
                Assert.Equal($"{Number(gear, 1, 21, 22)} W", grid.Rows[1].Cells[1].Value);
                Assert.Equal($"{Number(gear, 1, 33, 34)} K", grid.Rows[7].Cells[1].Value);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void EnergyPanelReadsBanks202To204()
        {
            using (DaliHost host = new DaliHost { ScanGears = "0" })
            {
                DataGridView grid = Read(host, "ControlGearDeviceType51", out _, out DaliGear gear);
                Assert.Equal($"{Number(gear, 202, 5, 10)} Wh", grid.Rows[0].Cells[1].Value);
                Assert.Equal($"{Number(gear, 203, 12, 15)} VA", grid.Rows[3].Cells[1].Value);
                Assert.Equal($"{Number(gear, 204, 12, 15)} W", grid.Rows[5].Cells[1].Value);
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void DiagnosticsPanelReadsAndWritesTheResettableStartCounter()
        {
            using (DaliHost host = new DaliHost { ScanGears = "0" })
            {
                DataGridView grid = Read(host, "ControlGearDeviceType52", out Control view, out DaliGear gear);
                // The row is found by its exact label, not by position; Single fails if no row or
                // several rows match.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Light Source Start Counter Resettable");
                Assert.Equal(Number(gear, 206, 4, 6).ToString(), row.Cells[1].Value);
                grid.CurrentCell = row.Cells[1];
                // After the offset write, bytes 4 to 6 of bank 206 must read back as 74565, and
                // byte 2 must hold 0xFF.
                row.Cells[1].Value = "74565";
                DaliHost.Invoke(view, "ToolStripMenuItemWriteMemoryBankOffset_Click");
                Assert.Equal(74565, Number(gear, 206, 4, 6));
                Assert.Equal(0xFF, gear.Memory(206, 2));
                Assert.Empty(host.Messages);
            }
        }

        private static DataGridView Read(DaliHost host, string node, out Control view, out DaliGear gear)
        {
            host.Scan();
            view = host.Open(node);
            gear = host.Terminal.Gears.Single(g => g.ShortAddress == 0);
            DaliHost.Find<Button>(view, "buttonReadParameters").PerformClick();
            DaliHost.WaitForWorkers(view);
            return DaliHost.Find<DataGridView>(view, "dataGridViewParameters");
        }

        /// <summary>The bytes from..to of a bank, high byte first.</summary>
        private static long Number(DaliGear gear, int bank, int from, int to) =>
            Enumerable.Range(from, to - from + 1).Aggregate(0L, (n, offset) => n << 8 | (long)gear.Memory(bank, offset));
    }
}
