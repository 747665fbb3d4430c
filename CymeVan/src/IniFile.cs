using System;
using System.Collections.Generic;
using System.IO;

namespace CymeVan
{
    /// <summary>
    /// Reads and writes "key=value" lines under "[section]" headers of an .ini file.
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        /// <summary>The value of key in section, or an empty string.</summary>
        public string Read(string key, string section)
        {
            string current = null;
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    current = text.Substring(1, text.Length - 2);
                else if (current == section && text.StartsWith(key + "="))
                    return text.Substring(key.Length + 1);
            }
            return string.Empty;
        }

        /// <summary>Sets key in section, adding the section or the key where missing.</summary>
        public void Write(string key, string value, string section)
        {
            var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
            int header = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (header < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(header + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int existing = lines.FindIndex(header + 1, end - header - 1, l => l.Trim().StartsWith(key + "="));
                if (existing >= 0) lines[existing] = key + "=" + value;
                else lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(path, lines);
        }
    }
}
