/*
 * Checks that Settings.ParseIniFile fills the static Settings from the Settings.ini beside the
 * program, and that a missing key makes it fail. It also checks that order, serial and port
 * numbers above 32767 survive loading and reach the Prodtest title. Each test that edits the file
 * restores the shipped text in a finally block, so later tests parse the original.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydeTia;
using Xunit;

namespace SB_COM.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ShippedSettingsIniFillsSettingsAndAMissingKeyFails()
        {
            Assert.True(Settings.ParseIniFile());
            Assert.Equal("TCP-IP", Settings.COMPort);
            Assert.Equal("127.0.0.1", Settings.AddressTCPIP);
            Assert.Equal(10005, Settings.uiPortTCPIP);
            Assert.Equal("true", Settings.UpgradeControl);
            Assert.Equal(2233, Settings.FirstRegisterTemperature124);
            Assert.Equal(0.1, Settings.Shunt, 3);
            Assert.Equal("T01", Settings.TesterNumber);

            string path = Path.Combine(Application.StartupPath, "Settings.ini");
            string shipped = File.ReadAllText(path);
            try
            {
                // Removing the Voltage=2231 entry leaves that key absent, which ParseIniFile
                // reports by returning false rather than by throwing.
                File.WriteAllText(path, shipped.Replace("Voltage=2231", ""));
                Assert.False(Settings.ParseIniFile());
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }

        [Fact]
        public void OrderSerialAndPortNumbersAbove32767AreLoadedAndShown()
        {
            string path = Path.Combine(Application.StartupPath, "Settings.ini");
            string shipped = File.ReadAllText(path);
            try
            {
                // 32767 is the largest signed 16-bit value, and all three numbers lie above it.
                File.WriteAllText(path, shipped.Replace("FaNumber=0", "FaNumber=40000").Replace("SerialNumber=0", "SerialNumber=40001")
                    .Replace("PortNr=10005", "PortNr=40002"));
                Assert.True(Settings.ParseIniFile());
                Assert.Equal(40001, Settings.SerialNumber);
                Assert.Equal(40002, Settings.uiPortTCPIP);
                using (Bench bench = new Bench())
                {
                    bench.Set("nudAddressRenteNia", 2);
                    bench.Run("Production Test (CB)", () =>
                    {
                        Prodtest prodtest = Application.OpenForms.OfType<Prodtest>().Single();
                        Bench.WaitFor(() => prodtest.txtValueI.Text == "35.3A");
                        // The title shows FaNumber, then SerialNumber, two spaces apart; with the
                        // shipped zeros it reads "SNR: 0  00000".
                        Assert.Equal("Prodtest V01, SNR: 40000  40001", prodtest.Text);
                        prodtest.Close();
                    });
                }
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }
    }
}
