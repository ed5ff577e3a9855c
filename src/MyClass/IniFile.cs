/*
 * Keeps key=value settings in one INI file, rereading the whole file on every read and rewriting
 * it on every write. Nothing is cached, so changes made to the file between calls are seen. Reads
 * and writes both locate a line the same way: FindSection finds the header, then FindKey scans
 * from the line after it up to the next line that starts with '['.
 */
using System.Collections.Generic;
using System.IO;

namespace TalviVia.MyClass
{
    /// <summary>
    /// Reads and writes key=value lines under [section] headers of one INI file.
    /// </summary>
    class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, FindSection(lines, section), key);
            // The value is everything after the first '=', trimmed: "BAUDRATE = 115200" gives
            // "115200". A missing file, section or key gives defaultValue.
            return index < 0 ? defaultValue : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        public void WriteString(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex < 0)
            {
                // A new section is appended at the end of the file.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int index = FindKey(lines, sectionIndex, key);
                if (index < 0)
                {
                    // A new key goes straight after its header, becoming the first key of the
                    // section.
                    lines.Insert(sectionIndex + 1, key + "=" + value);
                }
                else
                {
                    lines[index] = key + "=" + value;
                }
            }
            // Every other line, including blank lines and comments, is written back as it was
            // read.
            File.WriteAllLines(path, lines);
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        private static int FindSection(List<string> lines, string section)
        {
            // Spaces around the header are ignored, but case is not. If a header appears twice,
            // the first one wins.
            return lines.FindIndex(line => line.Trim() == "[" + section + "]");
        }

        /// <summary>
        /// The line of key inside the section that starts at sectionIndex, or -1.
        /// </summary>
        private static int FindKey(List<string> lines, int sectionIndex, string key)
        {
            // A sectionIndex of -1 stops the loop at once. Key matching trims spaces and is
            // case-sensitive. equals > 0 skips lines that have no '=' or have an empty key.
            for (int i = sectionIndex + 1; sectionIndex >= 0 && i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                int equals = lines[i].IndexOf('=');
                if (equals > 0 && lines[i].Substring(0, equals).Trim() == key)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
