using System;
using System.Collections.Generic;
using System.IO;

namespace Global
{
/// <summary>
/// Reads an ini file: [Section] lines, then Key=Value lines; ';' and '#' start a comment line.
/// Section and key names are compared without regard to case.
/// </summary>
public class IniFile
{
    private Dictionary<string, Dictionary<string, string>> _sections =
        new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

    public IniFile(string path)
    {
        // Stays null until the first [Section] header, so Key=Value lines above it are dropped.
        Dictionary<string, string> section = null;
        foreach (string rawLine in File.ReadAllLines(path))
        {
            string line = rawLine.Trim();
            if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                continue;
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                string name = line.Substring(1, line.Length - 2).Trim();
                // A repeated header reopens the same dictionary, so its keys merge; a later
                // duplicate key overwrites the earlier value.
                if (!_sections.TryGetValue(name, out section))
                {
                    section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    _sections[name] = section;
                }
                continue;
            }
            int equals = line.IndexOf('=');
            // equals > 0 skips lines without '=' and lines whose key would be empty.
            if (section != null && equals > 0)
                section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
        }
    }

    /// <summary>
    /// Value of key in section; "" where the section or the key is absent.
    /// </summary>
    public string ReadValue(string section, string key)
    {
        Dictionary<string, string> keys;
        string value;
        if (_sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
            return value;
        return "";
    }
}
}
