/*
 * Defines the data of an event program: one trigger/event slot per entry, and a program that holds
 * a fixed number of slots together with the register map their addresses refer to.
 */
using System;
using MelteRix;
using PrinoNo;
using System.Collections.Generic;
using Utils;

namespace Events
{
    public class SmTriggerAndEvent
    {
        public bool isValid;
        public UInt16 EventID;
        public SmEvent Event;
        public SmTrigger Trg;

        public SmTriggerAndEvent()
        { }
    }
    public class SmEventsProgram
    {
        public SmRegistersDataType registerDefinitions;
        public List<SmTriggerAndEvent> eventsList;

        public SmEventsProgram(string regId = "01.05")
        {
            this.registerDefinitions  = new SmRegistersDataType();

            eventsList = new List<SmTriggerAndEvent>();

            // Slots are pre-created with IDs 0 to numberOfEvents-1, so every slot exists before
            // the register definitions for regId are loaded.
            for (int i = 0; i < DalleNoCommon.numberOfEvents; i++)
            {
                SmTriggerAndEvent newEvent = new SmTriggerAndEvent();
                newEvent.EventID = (UInt16)i;
                eventsList.Add(newEvent);                
            }

            FileHandler.ReadNewRegistersDefinition(regId, registerDefinitions);
        }

        public void ChangeRegisterVersion(string regVersion) 
        {
        }
    }
}
