/*
 * Finds the family and full names in a TrueType or OpenType file. ReadInfo reads the table count
 * from the offset table and walks the table records until the "name" table. ReadNames walks that
 * table's records and keeps the first family name (nameID 1), every distinct family name, and the
 * first full name (nameID 4). All integers are read big-endian by the two helpers. The result is
 * true only when a family name was found. An IOException gives false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZendaVik.WelteVo.Font
{
    /// <summary>
    /// Reads the family and full names from the name table of a TrueType/OpenType font file.
    /// </summary>
    public class FontInfoReader
    {
        public string Name { get; private set; }

        public string FullName { get; private set; }

        public List<string> Names { get; private set; }

        public bool ReadInfo(string fontFilePath, FontInfo info)
        {
            Names = new List<string>();
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fontFilePath)))
                {
                    // The first 4 bytes hold the version; the table count follows at offset 4.
                    reader.BaseStream.Position = 4;
                    int tables = ReadUInt16(reader);
                    for (int i = 0; i < tables; i++)
                    {
                        // Table records start at 12 and are 16 bytes each: tag, checksum, offset
                        // and length.
                        reader.BaseStream.Position = 12 + 16 * i;
                        string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        reader.ReadBytes(4);
                        long offset = ReadUInt32(reader);
                        if (tag == "name")
                        {
                            ReadNames(reader, offset);
                            break;
                        }
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }
            return Name != null;
        }

        // 0 regular, 1 bold, 2 italic, 3 bold italic (ZendaVik.TelneRex.Decoration).
        public static int GetDecorationFromString(string fullName)
        {
            string name = (fullName ?? string.Empty).ToLowerInvariant();
            // "Arial Bold Italic" gives 1 + 2 = 3, "Oblique" alone gives 2, and a null name gives
            // 0.
            return (name.Contains("bold") ? 1 : 0) + (name.Contains("italic") || name.Contains("oblique") ? 2 : 0);
        }

        private void ReadNames(BinaryReader reader, long tableOffset)
        {
            // The name table header is format, count and string offset; the format is skipped and
            // the string offset is counted from the table start.
            reader.BaseStream.Position = tableOffset + 2;
            int count = ReadUInt16(reader);
            long strings = tableOffset + ReadUInt16(reader);
            for (int i = 0; i < count; i++)
            {
                // Each name record is 12 bytes: platform, encoding, language, nameID, length and
                // offset.
                reader.BaseStream.Position = tableOffset + 6 + 12 * i;
                int platform = ReadUInt16(reader);
                reader.ReadBytes(4);
                int nameId = ReadUInt16(reader);
                int length = ReadUInt16(reader);
                int offset = ReadUInt16(reader);
                if (nameId != 1 && nameId != 4)
                {
                    continue;
                }
                reader.BaseStream.Position = strings + offset;
                byte[] bytes = reader.ReadBytes(length);
                // Platform 1 strings are single-byte and read as ASCII; every other platform is
                // read as UTF-16 big-endian.
                string value = platform == 1 ? Encoding.ASCII.GetString(bytes) : Encoding.BigEndianUnicode.GetString(bytes);
                if (nameId == 1)
                {
                    // The first family name found wins; later ones only add to Names if new.
                    if (Name == null) Name = value;
                    if (!Names.Contains(value)) Names.Add(value);
                }
                else if (FullName == null)
                {
                    FullName = value;
                }
            }
        }

        private static int ReadUInt16(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(2);
            // Bytes 0x01 0x0A give 266.
            return (b[0] << 8) | b[1];
        }

        private static long ReadUInt32(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(4);
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }
    }
}
