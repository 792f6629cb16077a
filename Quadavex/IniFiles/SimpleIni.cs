/*
 * Keeps simple settings in an ini file. The whole file is read on every call, and on every write
 * it is rewritten in full as UTF-8. ReadString and WriteString do all the file work; the integer
 * and bool pairs only convert values and pass through them. Section and key names match without
 * regard to case after trimming. No state is kept between calls, so each read sees the file as it
 * is at that moment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Quadavex.IniFiles
{
    /// <summary>
    /// Reads and writes values of a plain text ini file ("[section]" lines followed by
    /// "key=value" lines). A missing file, section or key gives the default.
    /// </summary>
    public static class SimpleIni
    {
        /// <summary>
        /// Scans the lines in order, and each header line switches inSection on or off, so the
        /// first matching key under any header with that name wins. A key line needs at least one
        /// character before its '='. The value is everything after the first '=', trimmed, so "a =
        /// b=c" gives "b=c" for key a.
        /// </summary>
        public static string ReadString(string file, string section, string key, string defaultValue)
        {
            if (!File.Exists(file))
                return defaultValue;
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = String.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.IndexOf('=') > 0
                         && String.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return defaultValue;
        }

        /// <summary>
        /// Replaces the first matching key line inside the section. If the section lacks the key,
        /// the entry is inserted before the next header; if the section is missing, a header and
        /// the entry are appended. For "[a]", "x=1", "[b]", writing a/y=2 gives "[a]", "x=1",
        /// "y=2", "[b]", and writing c/z=3 appends "[c]", "z=3".
        /// </summary>
        public static void WriteString(string file, string section, string key, string value)
        {
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file, Encoding.UTF8)) : new List<string>();
            // A null value is written as "key=", which ReadString reads back as an empty string.
            string entry = key + "=" + (value ?? String.Empty);
            int sectionLine = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Any header reached after the section was found means the section ended
                    // without the key, so the entry goes in just before that header.
                    if (sectionLine >= 0)
                    {
                        lines.Insert(i, entry);
                        File.WriteAllLines(file, lines.ToArray(), Encoding.UTF8);
                        return;
                    }
                    if (String.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        sectionLine = i;
                }
                else if (sectionLine >= 0 && line.IndexOf('=') > 0
                         && String.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = entry;
                    File.WriteAllLines(file, lines.ToArray(), Encoding.UTF8);
                    return;
                }
            }
            // Reached at the end of the file: either the section was never found, or it is the
            // last section and lacks the key, so the entry goes at the end.
            if (sectionLine < 0)
                lines.Add("[" + section + "]");
            lines.Add(entry);
            File.WriteAllLines(file, lines.ToArray(), Encoding.UTF8);
        }

        /// <summary>
        /// A value that is not a number gives the default.
        /// </summary>
        public static int ReadInteger(string file, string section, string key, int defaultValue)
        {
            int value;
            // Null is passed as the default, so a missing file, section or key fails TryParse and
            // gives defaultValue; "-12" reads as -12, while "12.0" gives the default.
            return Int32.TryParse(ReadString(file, section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? value : defaultValue;
        }

        public static void WriteInteger(string file, string section, string key, int value)
        {
            WriteString(file, section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// "1" and "true" read as true, "0" and "false" as false, anything else as the default.
        /// </summary>
        public static bool ReadBool(string file, string section, string key, bool defaultValue)
        {
            string value = ReadString(file, section, key, null);
            if (value == "1" || String.Equals(value, "true", StringComparison.OrdinalIgnoreCase))
                return true;
            if (value == "0" || String.Equals(value, "false", StringComparison.OrdinalIgnoreCase))
                return false;
            return defaultValue;
        }

        public static void WriteBool(string file, string section, string key, bool value)
        {
            // Writes 1 or 0, which ReadBool reads back as the same value.
            WriteString(file, section, key, value ? "1" : "0");
        }
    }
}
