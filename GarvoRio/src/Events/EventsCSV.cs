/*
 * Writes a linked program as text rows of "address;name;type;value" under '#' header lines, and
 * reads such a file back into a fixed-size event list. Reading splits each register name into a
 * trunk and a one-based event number, then stores the value in the matching field of that event.
 * The EventControl value is unpacked into several fields by Event.convertEventControlRegister. The
 * row layout written by LinkedEventsRegType.ToCSV is the one the reader expects.
 */
using Events.Linker;
using MelteRix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Events
{
    class EventsCSV
    {
        private class FileMetaData
        {
            private static readonly string registerVersionTag = "RegisterVersion";
            /// <summary>
            /// It starts with '#', so the reader skips it as a comment line.
            /// </summary>
            static public readonly string registerCSVheader = "#modbus_register,register_name,data_type,value";

            /// <summary>
            /// For example, "01.05" gives "#RegisterVersion:01.05". The reader skips this line too.
            /// </summary>
            static public string GetParameterVersionString(string regid)
            {
                return "#" + registerVersionTag + ":" + regid;
            }

            static public string SearchForRegisterTag(StreamReader sr)
            {
                return "";
            }
        }
        /// <summary>
        /// The whole text is built in memory and written in one call, replacing any existing file.
        /// The method returns true unless an exception is thrown.
        /// </summary>
        public static bool WriteEventsProgramToCSV(string filePath, LinkedSmProgram program)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("#Trigger/events program for a Dalleno motor. \n" +
                " #Exported from GarvoRio \n" +
                "#Export date :" + DateTime.Now.ToString() + "\n" + FileMetaData.GetParameterVersionString(program.regVersion) + "\n" + FileMetaData.registerCSVheader + "\n");
            foreach (LinkedEventsRegType a in program.events)
            {
                strb.Append(a.ToCSV());
            }
            File.WriteAllText(filePath, strb.ToString());
            return true;
        }
        /// <summary>
        /// Returns exactly DalleNoCommon.numberOfEvents entries, indexed by event ID. Events absent
        /// from the file keep their default values.
        /// </summary>
        public static List<SmTriggerAndEvent> ReadEventsProgramFromCSV(String path)
        {
            // The list is filled in advance so that any event number read from the file indexes an
            // existing entry.
            List<SmTriggerAndEvent> eventsList = new List<SmTriggerAndEvent>();
            for (int j = 0; j < DalleNoCommon.numberOfEvents; j++)
            {
                SmTriggerAndEvent newEvent = new SmTriggerAndEvent();
                newEvent.EventID = (ushort)j;
                eventsList.Add(newEvent);
            }
            StreamReader file = new StreamReader(path);
            string line = "";
            string[] words = null;
            // This splits a name such as "EventTrgData12" into "EventTrgData" and "12", which
            // becomes index 11.
            Regex regex = new Regex(@"([a-zA-Z]+)(\d+)");
            // Accepts ';', which the writer uses, as well as ','.
            char[] charSeparators = new char[] { ';', ',' };
            using (file)
            {
                while (!file.EndOfStream)
                {
                    line = file.ReadLine().Trim();
                    // Trimming first means the header line " #Exported..." also counts as a
                    // comment.
                    if (line.Length > 0 && line[0] != '#')
                    {
                        words = line.Split(charSeparators);
                        // Each data row needs at least four fields: address, name, type and value.
                        string type = words[2];
                        if (type == "str" || type == "string")
                            continue;
                        string paramName = words[1];
                        Match m = regex.Match(paramName);
                        if (m.Success)
                        {
                            int value = Convert.ToInt32(words[3]);
                            string nameTrunk = m.Groups[1].Value;
                            // Numbers must run from 1 to numberOfEvents to index the prefilled
                            // list.
                            int num = Convert.ToInt32(m.Groups[2].Value) - 1;
                            // Names with no matching case, and string-typed rows, are ignored.
                            switch (nameTrunk)
                            {
                                case "EventTrgReg":
                                    eventsList[num].Trg.Reg = value;
                                    eventsList[num].EventID = (ushort)num;
                                    break;
                                case "EventTrgData":
                                    eventsList[num].Trg.Data = value;
                                    eventsList[num].EventID = (ushort)num;
                                    break;
                                case "EventSrcReg":
                                    eventsList[num].Event.SrcReg = value;
                                    eventsList[num].EventID = (ushort)num;
                                    break;
                                case "EventSrcData":
                                    eventsList[num].Event.SrcData = value;
                                    eventsList[num].EventID = (ushort)num;
                                    break;
                                case "EventDstReg":
                                    eventsList[num].Event.DstReg = value;
                                    eventsList[num].EventID = (ushort)num;
                                    break;
                                case "EventControl":
                                    {
                                        // The helper takes the entry by reference, so it is read
                                        // into a local and written back, keeping any entry the
                                        // helper puts in its place.
                                        SmTriggerAndEvent T = eventsList[num];
                                        Events.Event.convertEventControlRegister((ushort)value, ref T);
                                        eventsList[num] = T;
                                        eventsList[num].EventID = (ushort)num;
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            return eventsList;
        }
    }
}
