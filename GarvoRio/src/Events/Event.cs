/*
 * Keeps an in-memory program of event rows and converts between readable trigger settings and the
 * packed 16-bit control word each row stores. Every row of the static table holds a control word
 * plus five plain numbers: trigger register, trigger data, source register, source data and
 * destination. Public row methods take 1-based indexes. eventControlCalculator packs operator,
 * filter and type names into nibbles by their position in the static string arrays.
 * convertEventControlRegister and eventControlInterpreter decode a word back into those names.
 * loadEventRegister writes the whole table as "address;name;uns16;value" text, one block of
 * addresses per column.
 */
using System;
using System.Linq;
using PrinoNo;
using MelteRix;

namespace Events
{
    /// <summary>
    /// Holds a 20-event program in memory and encodes and decodes the 16-bit event control word.
    /// </summary>
    class Event
    {
        #region Expression Definitions

        // "Constants" 
        public static string[] filters = new string[] { "None", "0.5ms", "2ms", "4ms", "8ms", "16ms", "32ms", "64ms", "128ms", "256ms", "512ms", "1.02s", "2.05s", "4.10s", "8.19s", "16.4s" };
        /// <summary>
        /// The position in each of these arrays is the nibble value stored in the control word.
        /// Reordering them changes what is sent to the device.
        /// </summary>
        public static string[] types = new string[] { "Active", "Edge", "Repeat" };
        /// <summary>
        /// Exactly 16 operators, one for every value of a 4-bit field.
        /// </summary>
        public static string[] operators = new string[] { "Always", "=", "!=", "<", ">", "OR", "NOR", "AND", "NAND", "XOR", "NXOR", "+", "-", "*", "/", "Value" };

        #endregion

        #region Names

        // "Constants" 
       
        public static string[] EventControl = {
   "EventControl1","EventControl2","EventControl3","EventControl4","EventControl5", "EventControl6", "EventControl7",
   "EventControl8","EventControl9","EventControl10","EventControl11","EventControl12", "EventControl13", "EventControl14",
   "EventControl15","EventControl16","EventControl17","EventControl18","EventControl19", "EventControl20"
        };
        /// <summary>
        /// Position i in each name array names row i+1, and loadEventRegister pairs it with the
        /// table value at that same position.
        /// </summary>
        public static string[] EventTrgReg = {
   "EventTrgReg1","EventTrgReg2","EventTrgReg3","EventTrgReg4",
   "EventTrgReg5","EventTrgReg6","EventTrgReg7","EventTrgReg8","EventTrgReg9","EventTrgReg10","EventTrgReg11","EventTrgReg12","EventTrgReg13","EventTrgReg14",
   "EventTrgReg15","EventTrgReg16","EventTrgReg17","EventTrgReg18","EventTrgReg19","EventTrgReg20"

        };
        /// <summary>
        /// This array and the three after it are private, and loadEventRegister is the only code
        /// here that reads them.
        /// </summary>
        static string[] EventTrgData = {
   "EventTrgData1","EventTrgData2","EventTrgData3","EventTrgData4",
   "EventTrgData5","EventTrgData6","EventTrgData7","EventTrgData8","EventTrgData9","EventTrgData10","EventTrgData11","EventTrgData12",
   "EventTrgData13","EventTrgData14","EventTrgData15","EventTrgData16","EventTrgData17","EventTrgData18","EventTrgData19","EventTrgData20"
        };
        /// <summary>
        /// Names for column 3, the source register, written from address 740.
        /// </summary>
        static string[] EventSrcReg = {
    "EventSrcReg1","EventSrcReg2","EventSrcReg3","EventSrcReg4","EventSrcReg5","EventSrcReg6","EventSrcReg7","EventSrcReg8","EventSrcReg9","EventSrcReg10",
    "EventSrcReg11","EventSrcReg12","EventSrcReg13","EventSrcReg14","EventSrcReg15","EventSrcReg16","EventSrcReg17","EventSrcReg18","EventSrcReg19","EventSrcReg20"
        };

        /// <summary>
        /// Names for column 4, the source data, written from address 760.
        /// </summary>
        static string[] EventSrcData = {
    "EventSrcData1","EventSrcData2","EventSrcData3","EventSrcData4","EventSrcData5","EventSrcData6","EventSrcData7","EventSrcData8","EventSrcData9","EventSrcData10",
    "EventSrcData11","EventSrcData12","EventSrcData13","EventSrcData14","EventSrcData15","EventSrcData16","EventSrcData17","EventSrcData18","EventSrcData19","EventSrcData20"
        };
        /// <summary>
        /// Names for column 5, the destination, written from address 780.
        /// </summary>
        static string[] EventDstReg = {
    "EventDstReg1","EventDstReg2","EventDstReg3","EventDstReg4","EventDstReg5","EventDstReg6","EventDstReg7","EventDstReg8","EventDstReg9","EventDstReg10",
    "EventDstReg11","EventDstReg12","EventDstReg13","EventDstReg14","EventDstReg15","EventDstReg16","EventDstReg17","EventDstReg18","EventDstReg19","EventDstReg20"
        };
        #endregion

        /// <summary>
        /// Each mask covers one nibble and the four do not overlap. convertEventControlRegister
        /// ANDs with one mask and then shifts right by 0, 4, 8 or 12.
        /// </summary>
        [Flags]
        enum EventControlBitmasks
        {
            // Trigger operator  == 1111
            TriggerOperator = 0x000f,
            // Trigger filter  == 1111  0000
            TriggerFilter = 0x00f0,
            // Trigger type == 1111 0000 0000
            TriggerType = 0x0F00,
            // event operator == 0xF000
            EventOperator = 0xF000

        };
        
        /// <summary>
        /// Static, so every Event instance shares one 20 x 6 table. Columns are control, trigger
        /// register, trigger data, source register, source data, destination.
        /// </summary>
        private static int[,] savedEventList = new int[DalleNoCommon.numberOfEvents, 6];


     
        /// <summary>
        /// RowIndex is 1-based, from 1 to 20. Any other value throws IndexOutOfRangeException.
        /// </summary>
        public void updateEventRow(int RowIndex, int TriggerRegister, string TriggerOperator, int Triggervalue, string TriggerFilter, string TriggerType, int Register, string Operator, int Value, int Destination)
        {
            // The names are packed here, so the table keeps only the numeric code. A name that
            // matches no array entry counts as index 0.
            savedEventList[RowIndex - 1, 0] = eventControlCalculator(TriggerOperator, TriggerFilter, TriggerType, Operator);
            savedEventList[RowIndex - 1, 1] = TriggerRegister;
            savedEventList[RowIndex - 1, 2] = Triggervalue;
            savedEventList[RowIndex - 1, 3] = Register;
            savedEventList[RowIndex - 1, 4] = Value;
            savedEventList[RowIndex - 1, 5] = Destination;
        }


        /// <summary>
        /// The getters and setters below all use the same 1-based row rule as updateEventRow, and
        /// column 0 is always the packed control word.
        /// </summary>
        public int getEventControl(int RowIndex)    //GetControl
        {
            return savedEventList[RowIndex - 1, 0];
        }

        public int getEventTrgReg(int RowIndex) //GetTriggerRegister
        {
            return savedEventList[RowIndex - 1, 1];
        }

        public int getEventTrgData(int RowIndex) //GetTriggerValue
        {
            return savedEventList[RowIndex - 1, 2];
        }

        public int getEventSrcReg(int RowIndex) //GetSource Register
        {
            return savedEventList[RowIndex - 1, 3];
        }

        public int getEventSrcData(int RowIndex)    //GetSource Value
        {
            return savedEventList[RowIndex - 1, 4];
        }
        public int getEventDstReg(int RowIndex)    //GetDestination
        {
            return savedEventList[RowIndex - 1, 5];
        }

        /// <summary>
        /// This stores a raw word without checking it, unlike updateEventRow. A word whose type
        /// nibble is above 2, such as 0x0324, later shows a blank type in eventControlInterpreter.
        /// </summary>
        public void setEventControl(int RowIndex, int Value)
        {
             savedEventList[RowIndex - 1, 0] = Value;
        }

        public void setEventTrgReg(int RowIndex, int Value)
        {
             savedEventList[RowIndex - 1, 1] =Value;
        }
        

        public void setEventTrgData(int RowIndex,int Value)
        {
            savedEventList[RowIndex - 1, 2] = Value;
        }

        public void setEventSrcReg(int RowIndex, int Value)
        {
            savedEventList[RowIndex - 1, 3] = Value;
        }

        public void setEventSrcData(int RowIndex, int Value)
        {
            savedEventList[RowIndex - 1, 4] = Value;
        }
        public void setEventDstReg(int RowIndex, int Value)
        {
            savedEventList[RowIndex - 1, 5] = Value;
        }

        /// <summary>
        /// A zeroed row has control word 0, which decodes as "Always", "None", "Active", "Always".
        /// </summary>
        public void resetEventRow (int RowIndex)
        {
            savedEventList[RowIndex-1,0] = 0;
            savedEventList[RowIndex-1,1] = 0;
            savedEventList[RowIndex-1,2] = 0;
            savedEventList[RowIndex-1,3] = 0;
            savedEventList[RowIndex-1,4] = 0;
            savedEventList[RowIndex-1,5] = 0;
        }

        /// <summary>
        /// savedEventList is static, so this clears the program for every Event instance, not only
        /// this one.
        /// </summary>
        public void resetEvent ()
        {
            for (int eventsCount = 0; eventsCount < DalleNoCommon.numberOfEvents; eventsCount++)
            {
                savedEventList[eventsCount, 0] = 0;
                savedEventList[eventsCount, 1] = 0;
                savedEventList[eventsCount, 2] = 0;
                savedEventList[eventsCount, 3] = 0;
                savedEventList[eventsCount, 4] = 0;
                savedEventList[eventsCount, 5] = 0;
            }

        }

        /// <summary>
        /// This indexes with RowIndex + 1, not - 1 like the public methods.
        /// </summary>
        private void setRow(int RowIndex, int TriggerRegister, string TriggerOperator, int Triggervalue, string TriggerFilter, string TriggerType, int Register, string Operator, int Value, int Destination)
        {
            savedEventList[RowIndex + 1, 0] = eventControlCalculator(TriggerOperator, TriggerFilter, TriggerType, Operator);
            savedEventList[RowIndex + 1, 1] = TriggerRegister;
            savedEventList[RowIndex + 1, 2] = Triggervalue;
            savedEventList[RowIndex + 1, 3] = Register;
            savedEventList[RowIndex + 1, 4] = Value;
            savedEventList[RowIndex + 1, 5] = Destination;
        }

        /// <summary>
        /// Writes all six columns as "address;name;uns16;value" lines at the fixed addresses 680 to
        /// 799. The text starts with a newline because the string begins as null.
        /// </summary>
        public string loadEventRegister()
        {
            string SMEventRegisters = null;
            
            // The text is written column by column rather than row by row. All control words come
            // first from 680, and each later column gets its own block, 20 addresses further on.
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:680 - 699
            {
                // Values are appended as decimal ints. Row 1 holding 0xB124 gives the line
                // "680;EventControl1;uns16;45348".
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (680 + EventRegCount) + ";" + EventControl[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 0];
            }
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:700 - 719
            {
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (700 + EventRegCount) + ";" + EventTrgReg[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 1];
            }
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:720 - 739
            {
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (720 + EventRegCount) + ";" + EventTrgData[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 2];
            }
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:740 - 759
            {
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (740 + EventRegCount) + ";" + EventSrcReg[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 3];
            }
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:760 - 779
            {
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (760 + EventRegCount) + ";" + EventSrcData[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 4];
            }
            for (int EventRegCount = 0; EventRegCount < DalleNoCommon.numberOfEvents; EventRegCount++)  //idx:780 - 799
            {
                SMEventRegisters = SMEventRegisters + Environment.NewLine +
                    (780 + EventRegCount) + ";" + EventDstReg[EventRegCount] + ";" + "uns16" + ";" + savedEventList[EventRegCount, 5];
            }          
            

            return SMEventRegisters;
        }



        /// <summary>
        /// Takes the four names from an SmTriggerAndEvent, so T, T.Trg and T.Event must all be
        /// non-null or member access throws.
        /// </summary>
        public static int eventControlCalculator(SmTriggerAndEvent T)
        {
            return eventControlCalculator(T.Trg.Oper, T.Trg.Filter, T.Trg.TriggerType, T.Event.Oper);
        }

        /// <summary>
        /// Packs four 4-bit indexes into one word: trigger operator in bits 0-3, filter in bits
        /// 4-7, type in bits 8-11, event operator in bits 12-15. For example, "&gt;"=4, "2ms"=2,
        /// "Edge"=1, "+"=11 gives 0xB124.
        /// </summary>
        public static int eventControlCalculator(string TriggerOperator, string TriggerFilter, string TriggerType, string Operator)
        {
            // The -1 start value is always replaced by the packing below.
            int EventControl = -1;

            // Indexes default to 0, so a name not found in its array packs as that array's first
            // entry, for example an unknown filter becomes "None".
            int TrgOperIndex= 0;
            int TrgFilterIndex=0;
            int TrgTypeIndex= 0;
            int destinationOperIndex= 0;


            // extracting the indexes

            for (int operIndex = 0; operIndex < operators.Length; operIndex++)
            {
                // Both operators are looked up in one pass over the same list with no break. The
                // 16 names are distinct, so each can match at most once.
                if (TriggerOperator==operators[operIndex])
                {
                    TrgOperIndex = operIndex;
                }
                if (Operator==operators[operIndex])
                {
                    destinationOperIndex = operIndex;
                }
            }
            // The filter search stops at the first match.
            for (int filtIndex = 0; filtIndex < filters.Length; filtIndex++)
            {
                if (TriggerFilter==filters[filtIndex])
                {
                    TrgFilterIndex = filtIndex;
                    break;
                }
            }

            // types has 3 entries, so a word built here only ever has 0, 1 or 2 in bits 8-11.
            for (int typeIndex = 0; typeIndex < types.Length; typeIndex++)
            {
                if (TriggerType==types[typeIndex])
                {
                    TrgTypeIndex = typeIndex;
                    break;
                }
            }
            // Each multiply by 0x10 moves the inner sum up one nibble: 4 + 16*(2 + 16*(1 + 16*11))
            // = 0xB124. Every index is at most 15, so the result stays within 0..0xFFFF.
            EventControl = TrgOperIndex +
                0x10 * (TrgFilterIndex +
                0x10 * (TrgTypeIndex +
                0x10 * (destinationOperIndex)
                )
                );
          
            


            return EventControl;
        }

        /// <summary>
        /// This is the inverse of eventControlCalculator. The filter and operator fields always
        /// index within 16 entries. A type nibble above 2 throws, because types has only 3 entries.
        /// </summary>
        public static void convertEventControlRegister(UInt16 registerValue, ref SmTriggerAndEvent returnVal) 
        {
            // The trigger operator is the low nibble and needs no shift, for example 0xB124 &
            // 0x000F = 4, which is ">".
            int TrgOperIndex = registerValue & (int)EventControlBitmasks.TriggerOperator;

            int tempVal = registerValue & (int)EventControlBitmasks.TriggerFilter;
            // 0xB124 & 0x00F0 = 0x20, and shifting right by 4 gives 2, which is "2ms".
            int TrgFiltIndex = tempVal >> 0x4;

            tempVal = registerValue & (int)EventControlBitmasks.TriggerType;
            // 0xB124 & 0x0F00 = 0x100, and shifting right by 8 gives 1, which is "Edge".
            int TrgTypeIndex = tempVal >> 0x8;

            tempVal = registerValue & (int)EventControlBitmasks.EventOperator;
            // 0xB124 & 0xF000 = 0xB000, and shifting right by 12 gives 11, which is "+". Because
            // registerValue is UInt16, this index is never above 15.
            int EventOperIndex = tempVal >> 0xc;

            // returnVal.Trg and returnVal.Event must already be non-null, or these assignments
            // throw.
            returnVal.Trg.Oper = operators[TrgOperIndex];
            returnVal.Trg.Filter = filters[TrgFiltIndex];
            // If this line throws, Trg.Oper and Trg.Filter have already been overwritten, while
            // Event.Oper keeps its old value.
            returnVal.Trg.TriggerType = types[TrgTypeIndex];
            returnVal.Event.Oper = operators[EventOperIndex];
        }

        /// <summary>
        /// Returns the operator, filter, type and event operator as text for a 1-based row. Any
        /// unreadable field stays " ".
        /// </summary>
        public string [] eventControlInterpreter(int RowIndex)
        {
            // Decoding reads the stored word in column 0, not the names that were passed to
            // updateEventRow.
            int EventControl = savedEventList[RowIndex-1, 0];

            string result0 = " ";
            string result1 = " ";
            string result2 = " ";
            string result3 = " ";

            // X4 gives upper-case hex, so character 0 is the event operator and character 3 the
            // trigger operator, matching the bit layout. For example, 0x0124 becomes "0124".
            string valueInHex = EventControl.ToString("X4");
            // The word is padded to 4 hex digits, so one below 0x1000, where the event operator is
            // "Always", decodes too. Only a word above 0xFFFF yields all blanks.
            if (valueInHex.ToCharArray().Count() == 4)
            {
                // The digit string is upper-case to match the X4 output, and IndexOf turns each
                // hex character back into its nibble value.
                var destOper =      "0123456789ABCDEF".IndexOf(valueInHex[0]);
                var trgType =       "0123456789ABCDEF".IndexOf(valueInHex[1]);
                var trgFilt =       "0123456789ABCDEF".IndexOf(valueInHex[2]);
                var trgOper=        "0123456789ABCDEF".IndexOf(valueInHex[3]);

                // For a 4-character string every index is 0..15, so only the type check below can
                // reject a field.
                if (trgOper>=0 && trgOper <= 15)
                result0 = operators[trgOper];

                if (trgFilt >=0 && trgFilt<=0xf)
                result1 = filters[trgFilt];

                // This bound uses types.Length rather than 15, because only nibbles 0..2 have a
                // type name.
                if (trgType >= 0 && trgType < types.Length)
                result2 = types[trgType];

                if (destOper >=0 && destOper <= 15)
                result3 = operators[destOper];

            }
            // The order is trigger operator, filter, type, event operator, which is the reverse of
            // the hex digit order.
            string[] result = { result0, result1, result2, result3 };
            

            return result;
            
        }



    }
}
