using System.IO;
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
                File.WriteAllText(path, shipped.Replace("Voltage=2231", ""));
                Assert.False(Settings.ParseIniFile());
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }
    }
}
