/*
 * Turns the editor's event list into register-level form. Each event becomes six registers named
 * from a trunk and a one-based event number, each with its address and data type from the register
 * definitions and its value from the event. LinkedSmProgram holds these together with the register
 * version. ToCSV renders each event as six file rows, and CheckForIntOverFlow tells whether any of
 * its values falls outside the 16-bit range.
 */
using System;
using System.Collections.Generic;

namespace Events.Linker
{
    public class LinkedEventsRegType
    {

        /// <summary>
        /// Each adrVal holds the address of this event's own register, its data type and the value
        /// to write there.
        /// </summary>
        public adrVal EventControl;

        public adrVal EventTrgReg;
        public adrVal EventTrgData;

        public adrVal EventSrcReg;
        public adrVal EventSrcData;

        public adrVal EventDstReg;

        /// <summary>
        /// The one-based number appended to each register name. Event ID 0 becomes "EventTrgReg1".
        /// </summary>
        public ushort ID_oneIndexed;

        public string ToCSV()
        {
            // The field order matches what the reader uses: the name as field 1, the type as field
            // 2 and the value as field 3.
            string row_pattern = "{0};{1};{2};{3}";
            return string.Format(row_pattern, EventControl.adr, "EventControl" + ID_oneIndexed.ToString(), EventControl.datatype.ToString(), EventControl.val) + "\n" +
                string.Format(row_pattern, EventTrgReg.adr, "EventTrgReg" + ID_oneIndexed.ToString(), EventTrgReg.datatype.ToString(), EventTrgReg.val) + "\n" +
                string.Format(row_pattern, EventTrgData.adr, "EventTrgData" + ID_oneIndexed.ToString(), EventTrgData.datatype.ToString(), EventTrgData.val) + "\n" +
                string.Format(row_pattern, EventSrcReg.adr, "EventSrcReg" + ID_oneIndexed.ToString(), EventSrcReg.datatype.ToString(), EventSrcReg.val) + "\n" +
                string.Format(row_pattern, EventSrcData.adr, "EventSrcData" + ID_oneIndexed.ToString(), EventSrcData.datatype.ToString(), EventSrcData.val) + "\n" +
                string.Format(row_pattern, EventDstReg.adr, "EventDstReg" + ID_oneIndexed.ToString(), EventDstReg.datatype.ToString(), EventDstReg.val) + "\n";

        }
    }


    public class LinkedSmProgram
    {
        public string regVersion;
        public List<LinkedEventsRegType> events;

        public LinkedSmProgram()
        {
            events = new List<LinkedEventsRegType>();
        }

    }
    public class EventsLinker
    {
        /// <summary>
        /// Events are linked in list order. Each one's registers are found by name using its
        /// EventID plus 1.
        /// </summary>
        public static LinkedSmProgram LinkSmProgam(SmEventsProgram program)
        {

            LinkedSmProgram linkedProgram = new LinkedSmProgram();
            linkedProgram.regVersion = string.Copy(program.registerDefinitions.regVersion);
            foreach (SmTriggerAndEvent a in program.eventsList)
            {
                LinkedEventsRegType triggerEvent = new LinkedEventsRegType();
                ushort eventID_OneIndexed = (ushort) (a.EventID + 1);
                triggerEvent.ID_oneIndexed = eventID_OneIndexed;
                program.registerDefinitions.regNameToAdr.TryGetValue("EventControl" + eventID_OneIndexed.ToString(), out triggerEvent.EventControl.adr);
                // The control value is computed from the whole event rather than taken from a
                // single field.
                triggerEvent.EventControl.val = Event.eventControlCalculator(a);
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventControl.adr, out triggerEvent.EventControl.datatype);

                program.registerDefinitions.regNameToAdr.TryGetValue("EventTrgReg" + eventID_OneIndexed.ToString(), out triggerEvent.EventTrgReg.adr);
                // Here val is the address of the register the trigger reads, while adr is the
                // address of the event's own configuration register.
                triggerEvent.EventTrgReg.val = a.Trg.Reg;
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventTrgReg.adr, out triggerEvent.EventTrgReg.datatype);

                program.registerDefinitions.regNameToAdr.TryGetValue("EventTrgData" + eventID_OneIndexed.ToString(), out triggerEvent.EventTrgData.adr);
                triggerEvent.EventTrgData.val = a.Trg.Data;
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventTrgData.adr, out triggerEvent.EventTrgData.datatype);

                program.registerDefinitions.regNameToAdr.TryGetValue("EventSrcReg" + eventID_OneIndexed.ToString(), out triggerEvent.EventSrcReg.adr);
                triggerEvent.EventSrcReg.val = a.Event.SrcReg;
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventSrcReg.adr, out triggerEvent.EventSrcReg.datatype);

                program.registerDefinitions.regNameToAdr.TryGetValue("EventSrcData" + eventID_OneIndexed.ToString(), out triggerEvent.EventSrcData.adr);
                triggerEvent.EventSrcData.val = a.Event.SrcData;
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventSrcData.adr, out triggerEvent.EventSrcData.datatype);

                program.registerDefinitions.regNameToAdr.TryGetValue("EventDstReg" + eventID_OneIndexed.ToString(), out triggerEvent.EventDstReg.adr);
                triggerEvent.EventDstReg.val = a.Event.DstReg;
                program.registerDefinitions.regAdrToType.TryGetValue(triggerEvent.EventDstReg.adr, out triggerEvent.EventDstReg.datatype);

                linkedProgram.events.Add(triggerEvent);
            }
            return linkedProgram;
        }

        /// <summary>
        /// Returns true if any of the six values is below 0 or above 65535. For example, -1 from an
        /// unparsable cell or 65536 returns true, and 65535 returns false.
        /// </summary>
        public static bool CheckForIntOverFlow(LinkedEventsRegType T)
        {
            int[] vals = { T.EventControl.val, T.EventDstReg.val, T.EventSrcData.val, T.EventSrcReg.val, T.EventTrgData.val, T.EventTrgReg.val};
            bool anyOverflow = false;
            foreach (int a in vals)
            {
                if(a < 0 || a > UInt16.MaxValue)
                {
                    anyOverflow = true;
                }
            }
            return anyOverflow;
        }

    }
}
