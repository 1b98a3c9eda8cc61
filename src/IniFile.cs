using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DA_CharGenMorphCompiler
{
    /// <summary>
    ///     The Key=Value lines of one [Section] of an ini file.
    /// </summary>
    public class IniSection : Dictionary<String, String>
    {
    }

    /// <summary>
    ///     A plain ini file: [Section] lines, each followed by its Key=Value lines.
    /// </summary>
    public class IniFile : Dictionary<String, IniSection>
    {
        private readonly String s_path;

        public IniFile(String path)
        {
            s_path = path;
        }

        public bool Exists()
        {
            return File.Exists(s_path);
        }

        public void Load()
        {
            // Clearing first means a reload keeps no section that the file no longer holds.
            Clear();
            IniSection section = null;
            foreach (var s_line in File.ReadAllLines(s_path))
            {
                var s_trimmed = s_line.Trim();
                var i_equals = s_trimmed.IndexOf('=');
                if (s_trimmed.StartsWith("[") && s_trimmed.EndsWith("]"))
                {
                    section = new IniSection();
                    // A repeated [Section] header replaces the earlier one, so only the keys under
                    // its last header survive.
                    this[s_trimmed.Substring(1, s_trimmed.Length - 2)] = section;
                }
                else if (section != null && i_equals > 0)
                {
                    // Lines before the first header, lines with no '=' and lines that start with
                    // '=' are dropped. The value is everything after the first '=', and spaces
                    // around it stay: "a = b=c" gives key "a " and value " b=c". A repeated key
                    // keeps its last value.
                    section[s_trimmed.Substring(0, i_equals)] = s_trimmed.Substring(i_equals + 1);
                }
            }
        }

        public void Save()
        {
            var sb = new StringBuilder();
            foreach (var section in this)
            {
                sb.AppendLine("[" + section.Key + "]");
                foreach (var pair in section.Value)
                {
                    sb.AppendLine(pair.Key + "=" + pair.Value);
                }
            }
            // The whole file is rewritten, so any line that Load dropped is gone from it.
            File.WriteAllText(s_path, sb.ToString());
        }
    }
}
