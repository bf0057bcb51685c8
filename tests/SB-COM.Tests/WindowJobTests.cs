/*
 * Runs the Production Test and Monitoring jobs on a Bench and reads their windows while the
 * background loop fills them. Each callback passed to Run executes with the job's window open. It
 * waits with Bench.WaitFor until the loop has written a known value, then checks texts and
 * colours. It ends the job by its button or by closing the window, after which the log and message
 * boxes are checked.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeTia;
using Xunit;

namespace SB_COM.Tests
{
    // Production Test and Monitoring: their windows, filled by frmMain's BackgroundWorker.
    public class WindowJobTests
    {
        [Fact]
        public void ProductionTestShowsTheTargetUntilItsButtonOrClosingStopsIt()
        {
            using (Bench bench = new Bench())
            {
                // The device at address 3 reports values that show protection as NOK on red; the
                // one at address 2 later shows OK.
                bench.Set("nudAddressRenteNia", 3);
                Prodtest prodtest = null;
                bench.Run("Production Test (CB)", () =>
                {
                    prodtest = Application.OpenForms.OfType<Prodtest>().Single();
                    // Waiting for the current first means a read has been shown before the other
                    // fields are checked.
                    Bench.WaitFor(() => prodtest.txtValueI.Text == "173.6A");
                    Assert.Equal("Prodtest V01, SNR: 0  00000", prodtest.Text);
                    Assert.Equal("700.1V", prodtest.txtValueU.Text);
                    Assert.Equal("30.1°C", prodtest.txtValueT1.Text);
                    Assert.Equal("31.2°C", prodtest.txtValueT2.Text);
                    Assert.Equal("ON", prodtest.txtValueMS.Text);
                    Assert.Equal(Color.Lime, prodtest.txtValueMS.BackColor);
                    Assert.Equal("NOK", prodtest.txtValueProtect.Text);
                    Assert.Equal(Color.Red, prodtest.txtValueProtect.BackColor);
                    Assert.Equal("Production Test running", prodtest.txtCustomMessage.Text);
                    // The button stops the loop but leaves the window open, so the second run goes
                    // on updating this same prodtest.
                    prodtest.btnOK.PerformClick();
                });
                Assert.Equal("Production Test stopped", prodtest.txtCustomMessage.Text);
                Assert.Contains("MT> Bus scanned 0 times", bench.Log);

                bench.Set("nudAddressRenteNia", 2);
                bench.Run("Production Test (CB)", () =>
                {
                    Bench.WaitFor(() => prodtest.txtValueI.Text == "35.3A");
                    Assert.Equal("OK", prodtest.txtValueProtect.Text);
                    prodtest.Close();
                });
                // Neither run raised a message box.
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void MonitoringShowsEachTickedDeviceUntilItsWindowCloses()
        {
            using (Bench bench = new Bench())
            {
                bench.Run("Monitoring", () =>
                {
                    measure monitor = Application.OpenForms.OfType<measure>().Single();
                    // Addresses 2, 3 and 5 hold a 108, a 116 and a 124; the slot at address 7 ends
                    // up red with no model name and no values.
                    monitor.nudAdrDevA.Value = 2;
                    monitor.nudAdrDevB.Value = 3;
                    monitor.nudAdrDevC.Value = 5;
                    monitor.nudAdrDevD.Value = 7;
                    monitor.enDevA.Checked = monitor.enDevB.Checked = monitor.enDevC.Checked = monitor.enDevD.Checked = true;
                    // The condition needs both C's 24th current and D's red address box, so both
                    // slots have been handled before anything is checked.
                    Bench.WaitFor(() => monitor.txtCurrC24.Text != "" && monitor.nudAdrDevD.BackColor == Color.Red);

                    Assert.Equal("Device A: StringBloxx 108", monitor.grpDevA.Text);
                    Assert.Equal(Color.Lime, monitor.nudAdrDevA.BackColor);
                    // Channel 9 of the 108 and channel 17 of the 116 stay empty, since those
                    // models have 8 and 16 channels.
                    Assert.Equal(new[] { "35.3A", "612.3V", "21.61kW", "23.5°C", "-2.0°C", "-0.3A", "8.8A", "" },
                        new[] { monitor.txtValueI, monitor.txtValueU, monitor.txtValueP, monitor.txtTemper1, monitor.txtTemper2,
                            monitor.txtCurr3, monitor.txtCurr8, monitor.txtCurr9 }.Select(l => l.Text));
                    Assert.Equal("Device B: StringBloxx 116", monitor.grpDevB.Text);
                    Assert.Equal(new[] { "173.6A", "121.5kW", "11.6A", "" },
                        new[] { monitor.txtBValueI, monitor.txtBValueP, monitor.txtCurrB16, monitor.txtCurrB17 }.Select(l => l.Text));
                    Assert.Equal("Device C: StringBloxx 124", monitor.grpDevC.Text);
                    Assert.Equal(new[] { "800.5V", "7.250kW", "46.2°C", "22.4A" },
                        new[] { monitor.txtCValueU, monitor.txtCValueP, monitor.txtCTemper2, monitor.txtCurrC24 }.Select(l => l.Text));
                    Assert.Equal("Device D", monitor.grpDevD.Text);
                    Assert.Equal("", monitor.txtDValueI.Text);

                    // untick B, wait until the loop has passed D once more, then change B's address
                    monitor.enDevB.Checked = false;
                    // D turns red again on a later pass, so turning it white and waiting for red
                    // proves that a pass has run since B was unticked.
                    monitor.nudAdrDevD.BackColor = Color.White;
                    Bench.WaitFor(() => monitor.nudAdrDevD.BackColor == Color.Red);
                    // After unticking, B's fields stay blank even once its address changes, while
                    // A still shows its current.
                    monitor.nudAdrDevB.Value = 4;
                    Assert.Equal(new[] { "", "", "" },
                        new[] { monitor.txtBValueI, monitor.txtBTemper1, monitor.txtCurrB1 }.Select(l => l.Text));
                    Assert.Equal("35.3A", monitor.txtValueI.Text);
                    monitor.Close();
                });
                Assert.Contains("MT> Finished execution of selected action!", bench.Log);
            }
        }
    }
}
