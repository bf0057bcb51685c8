/*
 * Runs the Upgrade Firmware action on a Bench and checks its log and message boxes. With the
 * working flasher, the program is started, exits with 0, and the device is awaited while it boots.
 * With a missing or failing flasher, the action ends in the error message box and no boot wait is
 * logged.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CydeTia;
using Xunit;

namespace SB_COM.Tests
{
    public class UpgradeFirmwareTests
    {
        [Fact]
        public void UpgradeFirmwareRunsTheFlasherAndFindsTheDeviceAgain()
        {
            using (Bench bench = new Bench())
            {
                bench.Set("nudAddressRenteNia", 2);
                bench.Run("Upgrade Firmware");
                Assert.Contains("MT> Path of firmware image: " + Application.StartupPath + "\\FWFlasher.exe", bench.Log);
                Assert.Contains("MT> Exit Code of upgrade process: 0", bench.Log);
                Assert.Contains("MT> Wait while device is booting ...", bench.Log);
                Assert.Contains("MT> Finished execution of selected action!", bench.Log);
                // Success raises no message box at all.
                Assert.Empty(bench.Messages);
            }
        }

        [Theory]
        [InlineData("NoFlasher.exe", null, "File not found: ")]
        [InlineData("FailingFlasher.sh", "#!/bin/sh\nexit 3\n", "MT> Exit Code of upgrade process: 3")]
        public void UpgradeFirmwareEndsInAnErrorWithoutAWorkingFlasher(string flasher, string script, string reported)
        {
            string path = Path.Combine(Application.StartupPath, flasher);
            if (script != null)
            {
                File.WriteAllText(path, script);
                // The script must carry the execute bit for Process to start it directly, which
                // ties this case to a Unix host.
                Process.Start("chmod", "+x " + path).WaitForExit();
            }
            using (Bench bench = new Bench())
            {
                Settings.FileNameProg = flasher;
                bench.Run("Upgrade Firmware");
                Bench.WaitFor(() => bench.Messages.Contains("Action has been terminated because an error has occurred!"));
                // The reason may appear in a message box or in the log, so both are searched as
                // one string.
                Assert.Contains(reported, string.Join("\n", bench.Messages) + bench.Log);
                Assert.DoesNotContain("MT> Wait while device is booting ...", bench.Log);
            }
        }
    }
}
