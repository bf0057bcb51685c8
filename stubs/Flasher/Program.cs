// STAND-IN for the firmware flasher that Settings.ini's FileNameProg names (FWFlasher.exe beside
// SB-COM_V20.exe): it flashes nothing. It prints what it was asked to do and exits 0, as the
// flasher does after a successful upgrade.
using System;

namespace FWFlasher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("FWFlasher stand-in: no firmware flashed; arguments: "
                + (args.Length == 0 ? "(none)" : string.Join(" ", args))
                + "; folder: " + Environment.CurrentDirectory);
            return 0;
        }
    }
}
