/*
 * Parses a registry export line by line into sections keyed by bracketed path, each holding
 * entries keyed by value name. Two pieces of state carry from line to line: the current section
 * and the UniqueId from the last ";" line. That UniqueId attaches to the next value line and is
 * then cleared. A dword becomes an int, hex becomes a UInt32[], and anything else becomes an
 * unescaped string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Configurator
{
    /// <summary>
    /// Reads a REGEDIT4 file as DDF.Save writes it.
    /// </summary>
    public class RegFile
    {
        public class Entry
        {
            public string UniqueId = string.Empty;
            public object Value;
        }

        public class Section
        {
            public Dictionary<string, Entry> Entries = new Dictionary<string, Entry>();
        }

        public Dictionary<string, Section> Sections = new Dictionary<string, Section>();

        public RegFile(string filename)
        {
            string[] lines = File.ReadAllLines(filename);
            Section section = null;
            string uniqueId = string.Empty;

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();

                // A hex value goes on over the lines that end in \
                while (line.EndsWith("\\") && i + 1 < lines.Length)
                {
                    // The trailing backslash is dropped and the next trimmed line is appended, so
                    // "hex:01,\" followed by "  02" gives "hex:01,02".
                    line = line.Substring(0, line.Length - 1) + lines[++i].Trim();
                }

                if (line.StartsWith("["))
                {
                    string name = line.Substring(1, line.Length - 2);
                    // A repeated header reuses its existing Section, so its entries merge.
                    if (!Sections.TryGetValue(name, out section))
                    {
                        section = new Section();
                        Sections[name] = section;
                    }
                }
                else if (line.StartsWith(";"))
                {
                    // Save writes the key's UniqueId before its value.
                    uniqueId = line.Substring(1).Trim();
                }
                else if (line.StartsWith("\"") && section != null)
                {
                    // For "\"Size\"=dword:0000000a", split is 5, the name is "Size" and the value
                    // text is "dword:0000000a".
                    int split = line.IndexOf("\"=");
                    Entry entry = new Entry();
                    entry.UniqueId = uniqueId;
                    entry.Value = ParseValue(line.Substring(split + 2));
                    section.Entries[line.Substring(1, split - 1)] = entry;
                    // Cleared so that a comment applies only to the one value after it.
                    uniqueId = string.Empty;
                }
            }
        }

        static object ParseValue(string text)
        {
            if (text.StartsWith("dword:"))
            {
                // Parsed as unsigned and then reinterpreted, so "ffffffff" gives -1.
                return unchecked((int)Convert.ToUInt32(text.Substring(6), 16));
            }

            if (text.StartsWith("hex:"))
            {
                List<UInt32> bytes = new List<UInt32>();
                foreach (string b in text.Substring(4).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    bytes.Add(Convert.ToUInt32(b.Trim(), 16));
                }
                return bytes.ToArray();
            }

            // "text", with \ and " escaped by a \
            StringBuilder value = new StringBuilder();
            // The first and last characters, the quotes, are skipped. A backslash makes the next
            // character literal, so a\\b gives a\b.
            for (int i = 1; i < text.Length - 1; i++)
            {
                if (text[i] == '\\')
                {
                    i++;
                }
                value.Append(text[i]);
            }
            return value.ToString();
        }
    }
}
