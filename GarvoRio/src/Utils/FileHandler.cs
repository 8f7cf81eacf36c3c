/*
 * Reads register definition files from disk in three ways. One scans the current directory for
 * *.dat files and collects the NN.NN version ids in their names. Another fills two DataTables from
 * a comma- or semicolon-separated .dat file. If a .eds file with the same base name exists, it
 * then uses libEDSsharp to add CAN index, subindex and data type to the matching rows. A third
 * rebuilds the address, name and type dictionaries of a register map from a versioned .dat file.
 */
using libEDSsharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using PrinoNo;

namespace Utils
{
    class FileHandler
    {
        /// <summary>
        /// Returns the version ids found in the names of the *.dat files in the current directory.
        /// A name such as "PrinoNo_p01.05.dat" yields "01.05". Names with fewer than five
        /// characters, or without the NN.NN ending, are skipped.
        /// </summary>
        static public List<string> GetAvailableRegisterDefinitions()
        {
            string[] fileNames = Directory.GetFiles(Directory.GetCurrentDirectory(),"*.dat");
            var result = new List<string>();
            
            foreach (var name in fileNames)
            {
                var baseName = Path.GetFileNameWithoutExtension(name);
                if (baseName.Length >= 5)
                {
                    // The pattern spans five characters, so it matches only when the whole tail is
                    // digit, digit, dot, digit, digit.
                    string to_check = baseName.Substring(baseName.Length - 5);
                    if (Regex.Match(to_check, "[0-9]{2}\\.[0-9]{2}$").Success)
                    {
                        result.Add(to_check);
                    }
                }             
            }
            // The file system's order is not sorted everywhere; callers take the last as newest.
            result.Sort(StringComparer.Ordinal);
            return result;
        }

        public static void ReadRegistersToDataTable(string file_path, out DataTable dtRegisters, out DataTable dtRegisterSelections)
        {
            // dtRegisters lists every register in the file, while dtRegisterSelections keeps only
            // those flagged as selectable.
            dtRegisters          = new DataTable("dtRegisters");
            dtRegisters.Columns.Add(new DataColumn("modbus_register", typeof(UInt16)));
            dtRegisters.Columns.Add(new DataColumn("register_name",   typeof(String)));
            // This column stores the SmRegistry object itself, so later changes to that object,
            // such as the CAN type update, are seen through the row.
            dtRegisters.Columns.Add(new DataColumn("data_type",       typeof(SmRegistry)));
            dtRegisters.Columns.Add(new DataColumn("dec",             typeof(String)));
            dtRegisters.Columns.Add(new DataColumn("hex",             typeof(String)));
            dtRegisters.Columns.Add(new DataColumn("can_index",       typeof(UInt16)));
            dtRegisters.Columns.Add(new DataColumn("can_subindex",    typeof(Byte)));          
            dtRegisters.Columns["modbus_register"].ReadOnly = true;
            dtRegisters.Columns["register_name"].ReadOnly   = true;
            dtRegisters.Columns["data_type"].ReadOnly       = true;
            dtRegisters.Columns["register_name"].Caption    = "Register name";
            dtRegisters.Columns["data_type"].Caption        = "Type";
            dtRegisters.Columns["dec"].Caption              = "Value (dec/string)";
            dtRegisters.Columns["hex"].Caption              = "Value (hex)";
            dtRegisters.Columns["modbus_register"].Caption  = "Modbus register";
            dtRegisters.Columns["can_index"].Caption        = "CAN index";
            dtRegisters.Columns["can_subindex"].Caption     = "CAN sub.";
 

            dtRegisterSelections = new DataTable("dtRegisterSelections");
            dtRegisterSelections.Columns.Add(new DataColumn("modbus_register", typeof(UInt16)));
            dtRegisterSelections.Columns.Add(new DataColumn("register_name", typeof(String)));
            dtRegisterSelections.Columns.Add(new DataColumn("data_type", typeof(SmRegistry)));
            
            // With the address as primary key, adding a row whose address is already present makes
            // Rows.Add throw a ConstraintException.
            dtRegisters.PrimaryKey          = new DataColumn[] { dtRegisters.Columns["modbus_register"] };
            dtRegisterSelections.PrimaryKey = new DataColumn[] { dtRegisterSelections.Columns["modbus_register"] };
            
            
            // Append Modbus data
            AppendModbusData(file_path, dtRegisters, dtRegisterSelections);

            // Append CAN data
            var can_file_path = Path.ChangeExtension(file_path, ".eds");
            // CAN data is optional: without an .eds file beside the .dat file, the CAN columns
            // stay unset.
            if (File.Exists(can_file_path))
            {
                AppendCanData(can_file_path, dtRegisters);
            }
        }

        private static void AppendModbusData(string file_path, DataTable dtRegisters, DataTable dtRegisterSelections)
        {
            using (var reader = new StreamReader(file_path))
            {
                while (true)
                {
                    string format_error = "Row had more than 4 entries";
                    DataRow newRow;
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    if (line.StartsWith("#"))
                    {
                        continue;
                    }
                    // Each non-comment line must split on ';' or ',' into exactly four fields:
                    // address, name, type and a selectable flag. Any other count throws
                    // FileLoadException, including the single field produced by an empty line.
                    var words = line.Split(new char[] { ';', ',' });
                    if (words.Length != 4)
                    {
                        throw new FileLoadException(format_error);
                    }
                    // UInt16.Parse throws on an address that is not a number or is out of the
                    // 16-bit range.
                    SmRegistry toDTable = new SmRegistry(UInt16.Parse(words[0]), words[1], words[2]);

                    // try and add it to the table visualized to the user with *all* modbus registers configured
                    newRow = dtRegisters.NewRow();
                    newRow["modbus_register"] = toDTable.modbus_register;
                    newRow["register_name"] = toDTable.desc;
                    newRow["data_type"] = toDTable;
                    dtRegisters.Rows.Add(newRow);


                    // Only a flag of exactly "1" puts the register into the selection table.
                    if (words[3] == "1")
                    {
                        bool isLWBit = toDTable.data_type == SmRegistry.IntTypes.uns32 || toDTable.data_type == SmRegistry.IntTypes.int32;

                        SmRegistry toSelect;

                        // For uns32 and int32 registers the selection entry uses the next address,
                        // so a 32-bit register at 100 is listed at 101; other types keep their own
                        // address. Under unchecked arithmetic an address of 65535 would become 0.
                        if (isLWBit)
                        { 
                            toSelect = new SmRegistry((UInt16)(toDTable.modbus_register + 1), toDTable.desc, toDTable.data_type.ToString()); 
                        }
                        else
                        {
                            toSelect = new SmRegistry(toDTable.modbus_register, toDTable.desc, toDTable.data_type.ToString());
                        }

                        
                        newRow = dtRegisterSelections.NewRow();
                        newRow["modbus_register"] = toSelect.modbus_register;
                        // The display text is the name, then the address padded to three
                        // characters, then the type: name "Pos" at address 7 with type uns16 gives
                        // "Pos -   7 (uns16)".
                        newRow["register_name"] = string.Format("{1} - {0,3} ({2})", toSelect.modbus_register, toSelect.desc, toSelect.data_type.ToString());
                        newRow["data_type"] = toSelect;
                        dtRegisterSelections.Rows.Add(newRow);
                    }
                }
            }
        }


        private static void AppendCanData(string file_path, DataTable register_table)
        {
            // Maps libEDSsharp's integer types and visible string type to the local type enum;
            // every other EDS type becomes unknown.
            Func<DataType, SmRegistry.IntTypes> convertDataType = (libedsharp_type) =>
            {
                switch (libedsharp_type)
                {
                    case DataType.UNSIGNED8:  return SmRegistry.IntTypes.uns8;
                    case DataType.UNSIGNED16: return SmRegistry.IntTypes.uns16;
                    case DataType.UNSIGNED32: return SmRegistry.IntTypes.uns32;
                    case DataType.INTEGER8:   return SmRegistry.IntTypes.int8;
                    case DataType.INTEGER16:  return SmRegistry.IntTypes.int16;
                    case DataType.INTEGER32:  return SmRegistry.IntTypes.int32;
                    case DataType.VISIBLE_STRING: return SmRegistry.IntTypes.str;
                    default:                  return SmRegistry.IntTypes.unknown;
                }
            };
            Action<ODentry> addCanData = (can_dictionary_entry) =>
            {
                // Rows are matched by exact register name through a DataTable filter expression.
                // Single quotes are doubled to escape them, so A'B becomes 'A''B', and a null name
                // is searched as an empty string.
                DataRow[] foundRows = register_table.Select("register_name='" + (can_dictionary_entry.parameter_name ?? "").Replace("'", "''") + "'");
                // One match fills the CAN columns and overwrites the type on the row's SmRegistry
                // object. No match is ignored, and more than one match throws.
                if (foundRows.Length == 1)
                {
                    foundRows[0]["can_index"] = can_dictionary_entry.Index;
                    foundRows[0]["can_subindex"] = can_dictionary_entry.Subindex;
                    SmRegistry datatype = (SmRegistry)foundRows[0]["data_type"];
                    datatype.data_type = convertDataType(can_dictionary_entry.datatype);
                }
                else if (foundRows.Length > 1)
                {
                    throw new DuplicateNameException("Multiple definitions of register '" + can_dictionary_entry.parameter_name + "'");
                }
            };

            EDSsharp can_file_decoder = new EDSsharp();
            can_file_decoder.Loadfile(file_path);
            foreach (KeyValuePair<UInt16, ODentry> entry in can_file_decoder.ods)
            {
                // An object with subobjects is matched through its subentries only; the parent
                // entry itself is not matched.
                if (entry.Value.subobjects.Count == 0)
                {
                    addCanData(entry.Value);
                }
                else
                {
                    foreach (KeyValuePair<UInt16, ODentry> subentry in entry.Value.subobjects)
                    {
                        addCanData(subentry.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a register map from "PrinoNo_p{regId}.dat", read relative to the
        /// current directory. Entry 0 is always "None" so that an address of 0 means no register.
        /// </summary>
        public static void ReadNewRegistersDefinition(string regId, SmRegistersDataType registerMap)
        {
            // All three maps are cleared and reseeded, so calling this again on the same map
            // replaces its old contents rather than merging with them.
            registerMap.regNameToAdr.Clear();
            registerMap.regAdrToName.Clear();
            registerMap.regAdrToType.Clear();
            registerMap.regAdrToName.Add(0, "None");
            registerMap.regNameToAdr.Add("None", 0);
            registerMap.regAdrToType.Add(0, new SmRegisterDataTypeLabel(SmRegistry.IntTypes.uns16));
            
            registerMap.regVersion = regId;

            String fileName = string.Format("PrinoNo_p{0}.dat", regId);
            // The file name has no directory part, so it is resolved against the current
            // directory.
            StreamReader csvfile = new StreamReader(fileName);

            // The first line is read and discarded, so it is never parsed even if it holds data.
            csvfile.ReadLine();

            String reading = "";
            String[] splitLine=null;

            while (!csvfile.EndOfStream)
            {
                reading = csvfile.ReadLine();
                reading = reading.Trim();
                // Empty lines are skipped. Duplicate names or addresses make Add throw.
                if (reading.Length > 0 && reading[0] != '#')
                {
                    // Fields are split on ';' only: address, name and type label. A line using
                    // address 0 or the name "None" collides with the seeded entry and makes Add
                    // throw.
                    splitLine = reading.Split(';');
                    registerMap.regNameToAdr.Add(splitLine[1], UInt16.Parse(splitLine[0]));
                    registerMap.regAdrToName.Add(UInt16.Parse(splitLine[0]), splitLine[1]);
                    registerMap.regAdrToType.Add(UInt16.Parse(splitLine[0]), new SmRegisterDataTypeLabel(splitLine[2]));
                }
            }

            csvfile.Close();

        }
    }
}
