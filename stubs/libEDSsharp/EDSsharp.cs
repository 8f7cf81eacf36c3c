// Stand-in for the libEDSsharp library (CANopen EDS reader), which no package registry serves.
// It holds only what GarvoRio calls: EDSsharp.Loadfile, ods, and ODentry with its name, index,
// subindex, data type and subobjects. Loadfile reads the INI sections "[2032]" (object, hex
// index) and "[2032sub1]" (subobject) with the keys ParameterName and DataType (hex CANopen code).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace libEDSsharp
{
    /// <summary>CANopen data type codes (CiA 301).</summary>
    public enum DataType
    {
        UNKNOWN = 0,
        INTEGER8 = 0x0002,
        INTEGER16 = 0x0003,
        INTEGER32 = 0x0004,
        UNSIGNED8 = 0x0005,
        UNSIGNED16 = 0x0006,
        UNSIGNED32 = 0x0007,
        VISIBLE_STRING = 0x0009,
    }

    /// <summary>One object or subobject of the object dictionary.</summary>
    public class ODentry
    {
        public string parameter_name;
        public UInt16 Index;
        public byte Subindex;
        public DataType datatype;
        public SortedDictionary<UInt16, ODentry> subobjects = new SortedDictionary<UInt16, ODentry>();
    }

    /// <summary>Reads an EDS file into its object dictionary.</summary>
    public class EDSsharp
    {
        public SortedDictionary<UInt16, ODentry> ods = new SortedDictionary<UInt16, ODentry>();

        public void Loadfile(string filename)
        {
            ODentry current = null;
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = Section(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }
                int eq = line.IndexOf('=');
                if (current == null || eq < 0)
                    continue;
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                if (key.Equals("ParameterName", StringComparison.OrdinalIgnoreCase))
                    current.parameter_name = value;
                else if (key.Equals("DataType", StringComparison.OrdinalIgnoreCase))
                    current.datatype = (DataType)ParseNumber(value);
            }
        }

        // "2032" gives the object 0x2032, "2032sub1" its subobject 1; other sections give null.
        private ODentry Section(string name)
        {
            string lower = name.ToLowerInvariant();
            int sub = lower.IndexOf("sub");
            UInt16 index;
            if (!UInt16.TryParse(sub < 0 ? lower : lower.Substring(0, sub), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out index))
                return null;
            ODentry parent;
            if (!ods.TryGetValue(index, out parent))
            {
                parent = new ODentry { Index = index };
                ods.Add(index, parent);
            }
            if (sub < 0)
                return parent;
            byte subindex;
            if (!byte.TryParse(lower.Substring(sub + 3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out subindex))
                return null;
            ODentry entry = new ODentry { Index = index, Subindex = subindex };
            parent.subobjects[subindex] = entry;
            return entry;
        }

        private static int ParseNumber(string value)
        {
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
