// Stand-in for the firm settings reader of the payroll application's CMN administration module
// (ModuleResource.FirmaKDini.GetProfileInt; the payroll application hosts this .NET layer and is not in this
// repository). ModuleResource.FirmaKDini names the firm's settings file, an ini-style file ("[section]" lines and
// "key=value" lines; ';' starts a comment); a relative name is taken from the application's folder.
// GetProfileInt reads one whole number from it: a missing file, section or key, or a value that is not a number,
// gives a result with an error and the value 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lorvomex.Common.Defs;

namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class FirmaKDini
    {
        public static IResult GetProfileInt(this string iniFile, string section, string key, out int value)
        {
            value = 0;
            CResult result = new CResult("GetProfileInt");
            try
            {
                string path = Path.IsPathRooted(iniFile) ? iniFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, iniFile);
                if (!File.Exists(path))
                {
                    result.Add(new FileNotFoundException(string.Format("Brak pliku ustawień firmy {0}.", path), path));
                    return result;
                }

                bool inSection = false;
                foreach (string rawLine in File.ReadAllLines(path))
                {
                    string line = rawLine.Trim();
                    if (line.Length == 0 || line.StartsWith(";"))
                        continue;
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    int eq = line.IndexOf('=');
                    if (!inSection || eq < 0 || !string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        continue;

                    if (!int.TryParse(line.Substring(eq + 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                        result.Add(new FormatException(string.Format("Wartość [{0}] {1} w pliku {2} nie jest liczbą.", section, key, path)));
                    return result;
                }
                result.Add(new KeyNotFoundException(string.Format("Brak wartości [{0}] {1} w pliku {2}.", section, key, path)));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
    }
}
