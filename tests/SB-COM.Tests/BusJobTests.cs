/*
 * Runs each bus action end to end. Every test builds a fresh Bench, sets the form's numeric fields
 * and runs an action chosen in cmbCalibrationMode. It then checks labels, tableSensor cells, the
 * log, picture colours, message boxes and the registers DeviceBus now holds. The expected texts
 * follow from the register values in the data files, so a change on either side means changing
 * these assertions. Two helpers read a status picture's colour and a table cell by row and column.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SB_COM.Tests
{
    // The bus jobs through frmMain, against the device stand-in and its devices.txt:
    // RenteNia at 1, StringBloxx 108 at 2, 116 at 3, 124 at 5.
    public class BusJobTests
    {
        [Fact]
        public void StartFillsTheFieldsAndLists()
        {
            using (Bench bench = new Bench())
            {
                Assert.Equal("TCP-IP", bench.Get<ComboBox>("cmbCOMPorts").SelectedItem);
                Assert.Equal("127.0.0.1", bench.Text("txtBoxAddressTCPIP"));
                Assert.Equal(10, bench.Get<NumericUpDown>("nudAddressA104").Value);
                // The action list must appear in exactly this order.
                Assert.Equal(new[] { "Continuous Test", "Scan Bus", "Set Bus Address", "Read Target Data", "Calibrate Offset",
                        "Upgrade Firmware", "Production Test (CB)", "Monitoring" },
                    bench.Get<ComboBox>("cmbCalibrationMode").Items.Cast<string>());
                // Row 0 holds the table headers.
                Assert.Equal("I-Sum", Cell(bench, 0, 4).Text);
            }
        }

        [Fact]
        public void ReadTargetDataOfARenteNia()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 1);
                bench.Run("Read Target Data");
                Assert.Equal("Address: 1", bench.Text("txtAddress"));
                Assert.Equal("Date of FW: 15.03.2024", bench.Text("txtFirmwareDate"));
                Assert.Equal("Version of FW: 03.04.0102", bench.Text("txtVersion"));
                Assert.Equal("Serial-Nr.: 4711  01001", bench.Text("txtSnr"));
                Assert.Equal("ADC Raw Val: 0A5CH", bench.Text("txtParam5"));
                // The reading is in signed tenths, so -12.50 requires a register value of -125.
                Assert.Equal("Temperature:  -12.50 °C", bench.Text("txtParam6"));
                // 0105H has bits 0, 2 and 8 set, which are inputs 1, 3 and 9 (bit 0 = input 1).
                Assert.Equal("Digital In: 0105H", bench.Text("txtParam7"));
                Assert.Equal(OK, Color(bench, "picParam7"));
                Assert.Contains("MT> Finished execution of selected action!", bench.Log);
            }
        }

        [Fact]
        public void ReadTargetDataOfAStringBloxx124UsesItsOwnAndThe116Registers()
        {
            using (Bench bench = new Bench())
            {
                // Address 5 has the 124 ID: date, version, temperatures and current use its own
                // registers, while the serial numbers come from the 116 registers that ByModel
                // returns for it.
                bench.Set("nudAddressRenteNia", 5);
                bench.Run("Read Target Data");
                Assert.Equal("Date of FW: 31.12.2025", bench.Text("txtFirmwareDate"));
                Assert.Equal("Version of FW: 03.09.0400", bench.Text("txtVersion"));
                Assert.Equal("Serial-Nr.: 4714  01004", bench.Text("txtSnr"));
                Assert.Equal("Temperature 1: 45.50 °C", bench.Text("txtParam5"));
                Assert.Equal("Temperature 2:  46.20 °C", bench.Text("txtParam6"));
                Assert.Equal("Main Switch: OFF, Protect: OK", bench.Text("txtParam7"));
                // 510.00 A comes from a total-current register of 5100 in tenths.
                Assert.Equal("I-Total: 510.00 A", bench.Text("txtParam8"));
                Assert.Equal(OK, Color(bench, "picParam8"));
            }
        }

        [Fact]
        public void ScanBusShowsEveryAddressAndCountsTheActiveTargets()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 2);
                // Scans addresses 2 to 6, which fill rows 1 to 5; of these only 2, 3 and 5 answer.
                bench.Set("nudAddressA104", 6);
                bench.Run("Scan Bus");
                // After a single scan, an answering address shows 1 / 1 and a silent one 1 / 0, on
                // a red background.
                Assert.Equal("2 (108)\r\n1 / 1", Cell(bench, 1, 1).Text);
                Assert.Equal("28.10.2023\r\n01.05.0201", Cell(bench, 1, 2).Text);
                Assert.Equal("4713\r\n01003", Cell(bench, 2, 3).Text);
                Assert.Equal("173.60 A", Cell(bench, 2, 4).Text);
                Assert.Equal("4 (ERR)\r\n1 / 0", Cell(bench, 3, 1).Text);
                Assert.Equal(System.Drawing.Color.Red, Cell(bench, 3, 1).BackColor);
                Assert.Equal("5 (124)\r\n1 / 1", Cell(bench, 4, 1).Text);
                Assert.Equal("6 (ERR)\r\n1 / 0", Cell(bench, 5, 1).Text);
                // Row 6 stays empty, because the scan ends at address 6 in row 5.
                Assert.Equal("", Cell(bench, 6, 1).Text);
                Assert.Equal("Number of active Targets: 3", bench.Text("txtStatusAll"));
                Assert.Equal(bench.Get<ProgressBar>("pbScan").Maximum, bench.Get<ProgressBar>("pbScan").Value);
                Assert.Contains("MT> Scanned Addresses: 5 | Targets detected: 3", bench.Log);
            }
        }

        [Fact]
        public void ContinuousTestRepeatsTheScanUntilTheCyclesOrStop()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 1);
                bench.Set("nudAddressA104", 2);
                bench.Set("nudTimeBetweenSteps", 0);
                // In Continuous Test, nudAddressD101 sets the number of cycles and
                // nudTimeBetweenSteps the pause between them.
                bench.Set("nudAddressD101", 3);
                bench.Run("Continuous Test");
                Assert.Equal("2 (108)\r\n3 / 3", Cell(bench, 2, 1).Text);
                Assert.Contains("MT> Bus scanned 3 times", bench.Log);

                bench.Set("nudTimeBetweenSteps", 1);
                bench.Set("nudAddressD101", 1000);
                // With 1000 cycles only btnStop ends the run; it is pressed once the second scan
                // shows, so the log reports 2 or 3 scans depending on whether a third had begun.
                bench.Run("Continuous Test", () =>
                {
                    Bench.WaitFor(() => Cell(bench, 2, 1).Text.EndsWith("2 / 2"));
                    bench.Get<Button>("btnStop").PerformClick();
                });
                Assert.Matches("MT> Bus scanned [23] times", bench.Log);
            }
        }

        [Fact]
        public void SetBusAddressMovesTheOneDeviceAndReadsIt()
        {
            // One device only, since the broadcast address write moves every device on the bus.
            using (Bench bench = new Bench("one-device.txt"))
            {
                bench.Set("nudAddressRenteNia", 4);
                // While this flag is set, a control touched from a worker thread throws, and the
                // action fails.
                Control.CheckForIllegalCrossThreadCalls = true; // the worker may change no control itself
                try
                {
                    bench.Run("Set Bus Address");
                }
                finally
                {
                    // The flag is static, so it is reset even on failure to keep it from affecting
                    // later tests.
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                Assert.Equal(4, bench.Bus.Devices.Single().Address);
                Assert.Equal("Address: 4", bench.Text("txtAddress"));
                Assert.Equal("Serial-Nr.: 4711  01001", bench.Text("txtSnr"));
                Assert.Equal("Temperature:  -12.50 °C", bench.Text("txtParam6"));
                Assert.Contains("MT> Finished execution of selected action!", bench.Log);
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void CalibrateOffsetEntersProgrammingModeZeroesAndPollsTheStatus()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 3);
                bench.Run("Calibrate Offset");
                // Devices[2] is the third device of the file, the 116 model at address 3; both
                // registers hold the 1 written by the calibration steps.
                Assert.Equal(1, bench.Bus.Devices[2].Registers[1241]);
                Assert.Equal(1, bench.Bus.Devices[2].Registers[1240]);
                Assert.Contains("MT> offset calibration finished OK! 10", bench.Log);
                Assert.Empty(bench.Messages);
            }
        }

        [Fact]
        public void CalibrateOffsetFailsWhileTheStatusStaysPending()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 5);
                bench.Run("Calibrate Offset");
                // Address 5's status register never reads 0, so CheckCalibrationStatus keeps
                // returning false.
                Assert.Contains("MT> Failed to check calibration state!", bench.Log);
                // WaitFor gives the error box time to open and for Bench's timer to record its
                // text.
                Bench.WaitFor(() => bench.Messages.Contains("Action has been terminated because an error has occurred!"));
            }
        }

        /// <summary>
        /// The green of a passed check, compared as RGB only.
        /// </summary>
        private static readonly System.Drawing.Color OK = System.Drawing.Color.FromArgb(0, 192, 0);

        private static System.Drawing.Color Color(Bench bench, string picture)
        {
            System.Drawing.Color pixel = ((System.Drawing.Bitmap)bench.Get<PictureBox>(picture).Image).GetPixel(0, 0);
            // The pixel is rebuilt without alpha so that Color equality, which also compares alpha
            // and names, matches the unnamed OK colour.
            return System.Drawing.Color.FromArgb(pixel.R, pixel.G, pixel.B);
        }

        private static Label Cell(Bench bench, int row, int column)
        {
            // GetControlFromPosition takes the column first, then the row.
            return (Label)bench.Get<TableLayoutPanel>("tableSensor").GetControlFromPosition(column, row);
        }
    }
}
