/*
 * Reads and writes key=value settings kept under [section] headers in a text file. Each Read and
 * Write call loads the whole file again through ReadLines, so nothing is cached between calls.
 * Section and key names match case-insensitively after trimming. The integer overloads wrap the
 * string ones, using invariant-culture text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// A plain INI file: [section] headers and key=value lines. Every write rewrites the file.
    /// </summary>
    public class IniFile
    {
        private readonly string _fileName;

        public IniFile(string fileName)
        {
            _fileName = fileName;
        }

        public string FileName
        {
            get { return _fileName; }
        }

        private List<string> ReadLines()
        {
            // A missing file gives an empty list, so Read returns the default and Write creates
            // the file.
            return File.Exists(_fileName) ? new List<string>(File.ReadAllLines(_fileName)) : new List<string>();
        }

        private static bool IsSection(string line, out string name)
        {
            string t = line.Trim();
            // Only a trimmed line wrapped in brackets counts, so "[ Main ]" gives "Main".
            name = (t.StartsWith("[") && t.EndsWith("]")) ? t.Substring(1, t.Length - 2).Trim() : null;
            return name != null;
        }

        public string Read(string section, string key, string defaultValue)
        {
            bool inSection = false;
            foreach (string line in ReadLines())
            {
                string name;
                if (IsSection(line, out name))
                {
                    // Each header resets the flag, so a repeated section is searched again and the
                    // first matching key wins.
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                // eq > 0 skips lines without '=' or with an empty key; the value is everything
                // after the first '=', so "a = b=c" gives "b=c".
                if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return defaultValue;
        }

        public int Read(string section, string key, int defaultValue)
        {
            int value;
            // A missing key passes null, which TryParse rejects, so the default comes back, as it
            // does for non-integer text.
            return int.TryParse(Read(section, key, (string)null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void Write(string section, string key, int value)
        {
            Write(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void Write(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int sectionStart = -1, insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string name;
                if (IsSection(lines[i], out name))
                {
                    // The next header after the matching one ends the search, so only the first
                    // copy of a section is updated.
                    if (sectionStart >= 0)
                        break;
                    if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
                        sectionStart = insertAt = i + 1;
                    continue;
                }
                if (sectionStart < 0)
                    continue;
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // The line is rebuilt with the caller's key casing and no spaces around '='.
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(_fileName, lines.ToArray());
                    return;
                }
                // New keys go after the section's last non-blank line: for "[A]", "x=1", "", "[B]"
                // the insert index is 2.
                if (lines[i].Trim().Length > 0)
                    insertAt = i + 1;
            }
            if (sectionStart < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            // Only the insert path creates the folder, because replacing a key means the file was
            // already read.
            string dir = Path.GetDirectoryName(Path.GetFullPath(_fileName));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllLines(_fileName, lines.ToArray());
        }
    }
}
