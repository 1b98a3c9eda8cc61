using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DA_CharGenMorphCompiler.ERF
{
    public static class ERF_Functions
    {
        /// <summary>
        ///     Lists the names of the resources packed in one ERF archive. The file starts with
        ///     its version in 16 bytes of UTF-16LE, then the file count as a uint32. Each table
        ///     entry starts with the name, 32 UTF-16LE characters padded with NULs. V2.0 tables
        ///     start at 0x20 with 72-byte entries (name, offset, length); V2.2 tables, the layout of
        ///     the encrypted premium-content archives, start at 0x38 with 76-byte entries (name,
        ///     offset, packed length, length). Only the file data of V2.2 is encrypted.
        /// </summary>
        /// <param name="path">The full path to the .erf file.</param>
        /// <param name="encrypted">True reads the V2.2 layout, false the V2.0 layout.</param>
        public static List<String> GetERFStrings(String path, bool encrypted)
        {
            var i_tableStart = encrypted ? 0x38 : 0x20;
            var i_entrySize = encrypted ? 76 : 72;
            var l_names = new List<String>();
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.BaseStream.Position = 16;
                var i_count = reader.ReadUInt32();
                for (var i = 0; i < i_count; i++)
                {
                    reader.BaseStream.Position = i_tableStart + (long)i * i_entrySize;
                    var s_name = Encoding.Unicode.GetString(reader.ReadBytes(64));
                    var i_nul = s_name.IndexOf('\0');
                    l_names.Add(i_nul == -1 ? s_name : s_name.Substring(0, i_nul));
                }
            }
            return l_names;
        }
    }
}
