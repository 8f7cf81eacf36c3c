/*
 * Checks event programs in two ways. One reports integer overflow, found by the linker's check on
 * a linked copy of the program. The other moves a program onto another register map, keeping the
 * register addresses unchanged and accepting the move only if every address the events use exists
 * in the new map. Both return a bool and build a text report through an out string.
 */
using MelteRix;
using PrinoNo;
using System.Collections.Generic;
using Utils;

namespace Events
{
    class EventsCompiler
    {
        public static bool CheckIfTriggerEventIsNop(SmTriggerAndEvent toCheck)
        {
            // Address 0 is the seeded 'None' entry of every register map, so an event with no
            // destination register does nothing.
            return (toCheck.Event.DstReg == 0);
        }

        public static bool CompileLinkAndCheckForErrors(SmEventsProgram program, out string result)
        {
            // The overflow check runs on the linked form of the program, whose events carry the
            // one-based ID used in the report.
            var checkProgram = Linker.EventsLinker.LinkSmProgam(program);

            bool noOverflowFound = true;
            result = "";


            result += " \n Checking for int overflow in the program. Simplified check where it is assumed that all involved registers in the trigger event are unsigned 16 bit integer. If you know that this is not the case, ignore this message. \n \n ";
            foreach (var e in checkProgram.events)
            {
                if (Linker.EventsLinker.CheckForIntOverFlow(e))
                {
                    result += "Integer overflow in trigger/event with ID " + e.ID_oneIndexed + " \n ";
                    noOverflowFound = false;
                }
            }




            // True only when no linked event was flagged. The report always starts with the
            // explanatory note, even when nothing is found.
            return noOverflowFound;

        }

        public static bool PortProgramToAnotherRegDef(SmEventsProgram program, SmRegistersDataType registers, out string result)
        {
            result = "#### \n Trying to map a program with register definitions " + program.registerDefinitions.regVersion + " to " + registers.regVersion + "\n\n";
            bool isValid = true;
            int issues = 0;
            string mapResult;
            // The program's own list is checked against the target map; the issue count is not
            // used further here.
            isValid &= MapEventsListToRegDefByAdr(program.eventsList, registers, program, out mapResult, out issues);
            result += mapResult;
            if (isValid)
                result += "Successfully converted the program.";
            return isValid;
        }

        public static bool MapEventsListToRegDefByAdr(List<SmTriggerAndEvent> eventsList, SmRegistersDataType regsWeConvertTo, SmEventsProgram program, out string result, out int issues)
        {
            string returnVal = "";

            bool isValid = true;
            issues = 0;
            returnVal += "##### \n Checking if register numbers in list of events exist in register map " + regsWeConvertTo.regVersion + ":\n\n";

            //first check that all registers are valid with the current map
            foreach (SmTriggerAndEvent toCheck in eventsList)
            {
                // Only the trigger register, source register and destination register are checked;
                // an address of 0 means no register and is skipped.
                ushort[] list = { (ushort)toCheck.Trg.Reg, (ushort)toCheck.Event.SrcReg, (ushort)toCheck.Event.DstReg };

                {
                    foreach (var r in list)
                    {
                        if (r != 0)
                        {
                            if (!regsWeConvertTo.regAdrToName.TryGetValue(r, out _))
                            {
                                // The name for the message comes from the program's current map;
                                // if that map lacks the address too, the name formats as empty.
                                program.registerDefinitions.regAdrToName.TryGetValue(r, out string name);

                                returnVal += string.Format("Could not find register '{0}-{1}' in registermap {2}\n", r, name, regsWeConvertTo.regVersion);
                                issues++;
                                isValid = false;
                            }
                        }
                    }
                }
            }
            // The program changes only when every address was found: it then points at the new map
            // while keeping the same addresses. On any miss the program stays as it was.
            if (isValid)
            {
                returnVal += "OK\n";
                program.registerDefinitions = regsWeConvertTo;
                program.eventsList = eventsList;
            }

            result = returnVal;
            return isValid;
        }

    }
}
