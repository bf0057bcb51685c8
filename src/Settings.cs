/*
 * Holds the program-wide configuration as static properties and fills them from Settings.ini in
 * the executable's folder. ParseIniFile reads the General, RenteNia, StringBloxx108,
 * StringBloxx116 and StringBloxx124 sections key by key. It converts each value to int, double or
 * string and writes it straight into the matching property, so other code reads Settings.X after a
 * successful call. The call returns false when the file is missing or any read or conversion
 * throws, and true otherwise. Properties the parser never touches keep their type defaults (0, 0.0
 * or null) unless other code assigns them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Globalization;
using System.Windows.Forms.VisualStyles;
using Global;

namespace CydeTia
{
public static class Settings
{

    /// <summary>
    /// Although declared as int, every property that ParseIniFile loads through Convert.ToInt16
    /// only accepts values from -32768 to 32767; anything larger in the ini makes the whole parse
    /// fail.
    /// </summary>
    public static int TimeBetweenSteps { get; set; }
    public static int AddressA104 { get; set; }
    public static int AddressD105 { get; set; }
    public static int AddressD101 { get; set; }
    public static int AddressRenteNia { get; set; }
    public static int MinusOffset108 { get; set; }
    public static int MinusOffset116 { get; set; }
    public static int FirstRegisterGain108 { get; set; }
    public static int FirstRegisterGain116 { get; set; }
    public static int FirstRegisterGain124 { get; set; }
    public static int FirstRegisterOffset108 { get; set; }
    public static int FirstRegisterOffset116 { get; set; }
    public static int CalibrationStatus108 { get; set; }
    public static int CalibrationStatus116 { get; set; }
    public static int CalibrationStatus124 { get; set; }
    public static int ProgrammingMode108 { get; set; }
    public static int ProgrammingMode116 { get; set; }
    /// <summary>
    /// Shunt and the other double settings are read from the ini with a '.' decimal point and
    /// parsed in the current culture after the point is swapped for the local separator.
    /// </summary>
    public static double Shunt { get; set; }
    public static int RegisterDeviceID { get; set; }
    /// <summary>
    /// COMPort is the raw text of General/COM, stored without any check of its format.
    /// </summary>
    public static string COMPort { get; set; }
    public static string FileNameProg { get; set; }
    public static string UpgradeControl { get; set; }
    public static int ProdTestEnable { get; set; }
    public static int FastMeasurement108 { get; set; }
    public static int FastMeasurement116 { get; set; }
    public static int TimeoutCOMPort { get; set; }
    public static int TimeoutCalibrationStatus { get; set; }
    public static double Factor { get; set; }
    /// <summary>
    /// Channels is not loaded by ParseIniFile.
    /// </summary>
    public static int Channels { get; set; }
    /// <summary>
    /// These Min/Max pairs come from the General section; the parser does not check that each
    /// minimum is below its maximum.
    /// </summary>
    public static double MinOffsetCurrent { get; set; }
    public static double MaxOffsetCurrent { get; set; }
    public static double MinOffsetVoltage { get; set; }
    public static double MaxOffsetVoltage { get; set; }
    public static double MinOffsetTemperature { get; set; }
    public static double MaxOffsetTemperature { get; set; }
    public static double MinGainCurrent { get; set; }
    public static double MaxGainCurrent { get; set; }
    public static double MinGainVoltage { get; set; }
    public static double MaxGainVoltage { get; set; }
    public static double MinSupplyVoltage { get; set; }
    public static double MaxSupplyVoltage { get; set; }
    /// <summary>
    /// FaNumber and SerialNumber are parsed with Convert.ToInt32, so unlike most integer settings
    /// they accept the full int range.
    /// </summary>
    public static int FaNumber { get; set; }
    public static int SerialNumber { get; set; }
    /// <summary>
    /// TesterNumber is kept as text exactly as read from General/TesterNumber.
    /// </summary>
    public static string TesterNumber { get; set; }
    public static int RegisterFaNumber116 { get; set; }
    public static int RegisterSnrNumber116 { get; set; }
    public static int RegisterFaNumber108 { get; set; }
    public static int RegisterSnrNumber108 { get; set; }
    /// <summary>
    /// Each setting ending in 108 or 116 is read from the StringBloxx108 or StringBloxx116 section
    /// under the same key name; for example, RelaisControl108 comes from
    /// StringBloxx108/RelaisControl.
    /// </summary>
    public static int RelaisControl108 { get; set; }
    public static int RelaisControl116 { get; set; }
    public static int DelayTimeB { get; set; }
    public static int FirmwareDate124 { get; set; }
    public static int FirmwareDate116 { get; set; }
    public static int FirmwareDate108 { get; set; }
    public static int FirmwareVersion124 { get; set; }
    public static int FirmwareVersion116 { get; set; }
    public static int FirmwareVersion108 { get; set; }
    /// <summary>
    /// The register properties for 108, 116 and 124 come from identically named keys in their own
    /// sections, so the three variants can use different register maps.
    /// </summary>
    public static int FirstRegisterCurrent108 { get; set; }
    public static int RegisterTotalCurrent108 { get; set; }
    public static int RegisterVoltage108 { get; set; }
    public static int RegisterPower108 { get; set; }
    public static int FirstRegisterTemperature108 { get; set; }
    public static int FirstRegisterCurrent116 { get; set; }
    public static int RegisterTotalCurrent116 { get; set; }
    public static int RegisterVoltage116 { get; set; }
    public static int RegisterPower116 { get; set; }
    public static int FirstRegisterTemperature116 { get; set; }
    public static int FirstRegisterCurrent124 { get; set; }
    public static int RegisterTotalCurrent124 { get; set; }
    public static int RegisterVoltage124 { get; set; }
    public static int RegisterPower124 { get; set; }
    public static int FirstRegisterTemperature124 { get; set; }

    /// <summary>
    /// These five register properties come from the RenteNia section, under the keys
    /// TemperatureRaw, TemperatureReal, FirmwareDate, FirmwareVersion and ModbusAddress.
    /// </summary>
    public static int RegisterRawTemp { get; set; }
    public static int RegisterRealTemp { get; set; }
    public static int RegisterAppDate { get; set; }
    public static int RegisterAppVersion { get; set; }
    public static int RegisterModbusAdr { get; set; }
    /// <summary>
    /// DigitalInput, TemperatureRaw, TemperatureReal, ulAppdate and ulAppVersion are not loaded by
    /// ParseIniFile.
    /// </summary>
    public static int DigitalInput { get; set; }
    public static int TemperatureRaw { get; set; }
    public static double TemperatureReal { get; set; }
    public static uint ulAppdate { get; set; }
    public static uint ulAppVersion { get; set; }
    /// <summary>
    /// uiAdrToSet is read from RenteNia/ModbusAdrSet.
    /// </summary>
    public static int uiAdrToSet { get; set; }

    /// <summary>
    /// uiStopAction is not loaded by ParseIniFile.
    /// </summary>
    public static int uiStopAction { get; set; }
    /// <summary>
    /// uiScanMode and uiLineCountTable come from the General keys ScanMode and LineCntTable.
    /// </summary>
    public static int uiScanMode { get; set; }
    public static int uiLineCountTable { get; set; }

    /// <summary>
    /// uiPortTCPIP is parsed with Convert.ToInt32 from General/PortNr and is not range-checked
    /// against valid port numbers; AddressTCPIP is the raw text of General/IPAddress.
    /// </summary>
    public static int uiPortTCPIP { get; set; }
    public static string AddressTCPIP { get; set; }

    /// <summary>
    /// Returns true only when every listed key was read and converted. Values are stored as they
    /// are read, so a failure partway through leaves the earlier properties updated and the later
    /// ones at their previous values.
    /// </summary>
    public static bool ParseIniFile() // reading configuration data from ini file
    {
        // The path is built from the executable's folder with a backslash separator, not from the
        // current working directory, so starting the program from another directory still finds
        // the file.
        if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\Settings.ini"))
            return false;

        // local object for parsing ini file
        IniFile ini = new IniFile(System.Windows.Forms.Application.StartupPath + "\\Settings.ini");

        // A single try covers every read. Any exception, whether a FormatException for non-numeric
        // or empty text or an OverflowException for out-of-range numbers, ends the parse at that
        // key.
        try
        {
            // save Settings directly to Settings class
            Settings.AddressA104 = System.Convert.ToInt16(ini.ReadValue("General", "AddressA104"));
            Settings.AddressD105 = System.Convert.ToInt16(ini.ReadValue("General", "AddressD105"));
            Settings.AddressD101 = System.Convert.ToInt16(ini.ReadValue("General", "AddressD101"));
            Settings.AddressRenteNia = System.Convert.ToInt16(ini.ReadValue("General", "AddressRenteNia"));
            // TimeBetweenSteps and DelayTimeB are plain Int16 numbers from General; any unit they
            // carry is not shown here.
            Settings.TimeBetweenSteps = System.Convert.ToInt16(ini.ReadValue("General", "TimeBetweenSteps"));
            Settings.RegisterDeviceID = System.Convert.ToInt16(ini.ReadValue("General", "RegisterDeviceId"));
            Settings.TimeoutCOMPort = System.Convert.ToInt16(ini.ReadValue("General", "TimeoutCOMPort"));
            Settings.TimeoutCalibrationStatus = System.Convert.ToInt16(ini.ReadValue("General", "TimeoutCalibrationStatus"));
            // These two use ToInt32, so values above 32767 are valid here while they would fail
            // for the neighbouring settings.
            Settings.FaNumber = System.Convert.ToInt32(ini.ReadValue("General", "FaNumber"));
            Settings.SerialNumber = System.Convert.ToInt32(ini.ReadValue("General", "SerialNumber"));
            Settings.DelayTimeB = System.Convert.ToInt16(ini.ReadValue("General", "DelayTimeB"));
            // FileNameProg and UpgradeControl are copied as raw strings; the property
            // UpgradeControl is filled from the key FWUpgrade.
            Settings.FileNameProg = ini.ReadValue("General", "FileNameProg");
            Settings.UpgradeControl = ini.ReadValue("General", "FWUpgrade");
            // The property names differ from the ini keys: ScanMode fills uiScanMode and
            // LineCntTable fills uiLineCountTable.
            Settings.uiScanMode = System.Convert.ToInt16(ini.ReadValue("General", "ScanMode"));
            Settings.uiLineCountTable = System.Convert.ToInt16(ini.ReadValue("General", "LineCntTable"));
            Settings.AddressTCPIP = ini.ReadValue("General", "IPAddress");
            // The port is parsed as Int32, so a value such as 502 or 50200 is accepted even though
            // 50200 would overflow Int16.
            Settings.uiPortTCPIP = System.Convert.ToInt32(ini.ReadValue("General", "PortNr"));
            // ProdTestEnable is filled from the abbreviated key ProdTst.
            Settings.ProdTestEnable = System.Convert.ToInt16(ini.ReadValue("General", "ProdTst"));


            // The RenteNia section only supplies register numbers and the address to set, not
            // measured values.
            Settings.RegisterRawTemp = System.Convert.ToInt16(ini.ReadValue("RenteNia", "TemperatureRaw"));
            Settings.RegisterRealTemp = System.Convert.ToInt16(ini.ReadValue("RenteNia", "TemperatureReal"));
            Settings.RegisterAppDate = System.Convert.ToInt16(ini.ReadValue("RenteNia", "FirmwareDate"));
            Settings.RegisterAppVersion = System.Convert.ToInt16(ini.ReadValue("RenteNia", "FirmwareVersion"));
            Settings.RegisterModbusAdr = System.Convert.ToInt16(ini.ReadValue("RenteNia", "ModbusAddress"));
            // ModbusAdrSet is read into uiAdrToSet, separately from the register number
            // RegisterModbusAdr.
            Settings.uiAdrToSet = System.Convert.ToInt16(ini.ReadValue("RenteNia", "ModbusAdrSet"));

            // The same key name, such as FaNumberAdr, is read once from each StringBloxx section
            // and stored in a separate property per variant.
            Settings.RegisterFaNumber116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FaNumberAdr"));
            Settings.RegisterSnrNumber116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "SnrNumberAdr"));
            Settings.RegisterFaNumber108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FaNumberAdr"));
            Settings.RegisterSnrNumber108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "SnrNumberAdr"));

            Settings.RelaisControl108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "RelaisControl"));
            Settings.RelaisControl116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "RelaisControl"));
            // MinusOffset, RelaisControl, FirstRegisterOffset, ProgrammingMode and FastMeasurement
            // are read only for 108 and 116; StringBloxx124 has no such keys here.
            Settings.MinusOffset108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "MinusOffset"));
            Settings.MinusOffset116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "MinusOffset"));

            Settings.FirstRegisterOffset108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirstRegisterOffset"));
            Settings.FirstRegisterOffset116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirstRegisterOffset"));
            Settings.FirstRegisterGain108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirstRegisterGain"));
            Settings.FirstRegisterGain116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirstRegisterGain"));
            // For 124 only the gain register start is read, with no matching offset register.
            Settings.FirstRegisterGain124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "FirstRegisterGain"));

            // The calibration status register is read for all three variants.
            Settings.CalibrationStatus108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "CalibrationStatus"));
            Settings.CalibrationStatus116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "CalibrationStatus"));
            Settings.CalibrationStatus124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "CalibrationStatus"));

            Settings.ProgrammingMode108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "ProgrammingMode"));
            Settings.ProgrammingMode116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "ProgrammingMode"));

            Settings.FastMeasurement108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FastMeasurement"));
            Settings.FastMeasurement116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FastMeasurement"));

            // Each variant has its own block of five register numbers: first current, total
            // current, voltage, power and first temperature.
            Settings.FirstRegisterCurrent108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirstRegisterCurrent"));
            Settings.RegisterTotalCurrent108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "TotalCurrent"));
            Settings.RegisterVoltage108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "Voltage"));
            Settings.RegisterPower108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "Power"));
            Settings.FirstRegisterTemperature108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirstRegisterTemperature"));

            Settings.FirstRegisterCurrent116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirstRegisterCurrent"));
            Settings.RegisterTotalCurrent116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "TotalCurrent"));
            Settings.RegisterVoltage116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "Voltage"));
            Settings.RegisterPower116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "Power"));
            Settings.FirstRegisterTemperature116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirstRegisterTemperature"));

            Settings.FirstRegisterCurrent124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "FirstRegisterCurrent"));
            Settings.RegisterTotalCurrent124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "TotalCurrent"));
            Settings.RegisterVoltage124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "Voltage"));
            Settings.RegisterPower124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "Power"));
            Settings.FirstRegisterTemperature124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "FirstRegisterTemperature"));

            // The firmware date and version register numbers must also fit in Int16, or the parse
            // fails.
            Settings.FirmwareDate108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirmwareDate"));
            Settings.FirmwareDate116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirmwareDate"));
            Settings.FirmwareDate124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "FirmwareDate"));
            Settings.FirmwareVersion108 = System.Convert.ToInt16(ini.ReadValue("StringBloxx108", "FirmwareVersion"));
            Settings.FirmwareVersion116 = System.Convert.ToInt16(ini.ReadValue("StringBloxx116", "FirmwareVersion"));
            Settings.FirmwareVersion124 = System.Convert.ToInt16(ini.ReadValue("StringBloxx124", "FirmwareVersion"));


            // COM is read late, so a conversion failure in any earlier key leaves COMPort
            // unchanged.
            Settings.COMPort = ini.ReadValue("General", "COM");
            // The ini uses '.' as the decimal point. With a German culture "0.001" becomes "0,001"
            // and parses as 0.001, while with an English culture Replace changes nothing. A null
            // value from ReadValue would throw at Replace and make the method return false.
            Settings.Shunt = System.Convert.ToDouble(ini.ReadValue("General", "Shunt").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.Factor = System.Convert.ToDouble(ini.ReadValue("General", "Factor").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MinOffsetCurrent = System.Convert.ToDouble(ini.ReadValue("General", "MinOffsetCurrent").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxOffsetCurrent = System.Convert.ToDouble(ini.ReadValue("General", "MaxOffsetCurrent").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MinOffsetVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MinOffsetVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxOffsetVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MaxOffsetVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MinOffsetTemperature = System.Convert.ToDouble(ini.ReadValue("General", "MinOffsetTemperature").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxOffsetTemperature = System.Convert.ToDouble(ini.ReadValue("General", "MaxOffsetTemperature").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));

            // Same decimal-point handling as above, for the gain limits.
            Settings.MinGainCurrent = System.Convert.ToDouble(ini.ReadValue("General", "MinGainCurrent").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxGainCurrent = System.Convert.ToDouble(ini.ReadValue("General", "MaxGainCurrent").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MinGainVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MinGainVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxGainVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MaxGainVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));

            // The supply-voltage limits are parsed the same way.
            Settings.MinSupplyVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MinSupplyVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            Settings.MaxSupplyVoltage = System.Convert.ToDouble(ini.ReadValue("General", "MaxSupplyVoltage").Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator));
            // TesterNumber is assigned last, so it changes only when every earlier conversion
            // succeeded.
            Settings.TesterNumber = ini.ReadValue("General", "TesterNumber");
        }
        catch
        {
            // The exception type and the failing key are discarded, and the caller sees only
            // false.
            return false;	// error
        }


        // Reaching this point means every key in the list was converted and stored.
        return true;
    }

}

}
