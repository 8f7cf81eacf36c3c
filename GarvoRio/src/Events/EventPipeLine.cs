/*
 * Moves a motor's event program between an in-memory SmEventsProgram and the device registers. The
 * constructor loads a register map for the given version and reads the address of slot 1 for each
 * of six register kinds. It then builds one EventPipe per event slot, placing each slot's
 * registers at that base plus the slot index. Upload sends each entry to the pipe chosen by its
 * EventID, and download reads every pipe in order to rebuild the list. Both therefore depend on
 * the addresses laid out at construction.
 */
using PrinoNo;
using System;
using System.Collections.Generic;
using MelteRix;

namespace Events
{
    class EventPipeLine
    {
        /// <summary>
        /// One pipe per event slot, indexed by slot number; the list index is the EventID used by
        /// upload and the ID assigned on download.
        /// </summary>
        private List<EventPipe> pipes;
        private string registerVersion;

        public EventPipeLine(string registerVersion)
        {
            this.registerVersion = registerVersion;
            SmRegistersDataType registerMap = new SmRegistersDataType();
            // The map is filled from the definitions file for this version and is used only to
            // find the six base addresses; it is not kept after the constructor.
            Utils.FileHandler.ReadNewRegistersDefinition(registerVersion, registerMap);

            UInt16 firstTrgReg = 0;
            UInt16 firstDstReg = 0;

            UInt16 firstCntrl = 0;

            UInt16 firstTrgData = 0;

            UInt16 firstSrcData = 0;
            UInt16 firstSrcReg = 0;


            // Each lookup gives the address of slot 1 of one register kind. The bool result is
            // ignored, so a name absent from the map is not reported here.
            registerMap.regNameToAdr.TryGetValue("EventTrgReg1", out firstTrgReg);
            registerMap.regNameToAdr.TryGetValue("EventTrgData1", out firstTrgData);
            registerMap.regNameToAdr.TryGetValue("EventDstReg1", out firstDstReg);
            registerMap.regNameToAdr.TryGetValue("EventSrcData1", out firstSrcData);
            registerMap.regNameToAdr.TryGetValue("EventSrcReg1", out firstSrcReg);
            registerMap.regNameToAdr.TryGetValue("EventControl1", out firstCntrl);

            pipes = new List<EventPipe> { };
            // Slot i uses base + i for every kind: with EventControl1 at 600, slot 2's control
            // register is 602. The layout relies on each kind's registers being numbered
            // consecutively in the map.
            for (UInt16 i = 0; i < DalleNoCommon.numberOfEvents; i++)
            {
                pipes.Add(new EventPipe());

                pipes[i].EventControl.modbus_register = (UInt16)(firstCntrl+i);

                pipes[i].EventDstReg.modbus_register = (UInt16)(firstDstReg+i);
                pipes[i].EventSrcData.modbus_register = (UInt16)(firstSrcData+i);
                pipes[i].EventSrcReg.modbus_register = (UInt16)( firstSrcReg+i);

                pipes[i].EventTrgData.modbus_register = (UInt16)( firstTrgData+i);
                pipes[i].EventTrgReg.modbus_register = (UInt16)(firstTrgReg+i);

                

            }
        }

        public bool UploadEventsProgramToMotor(SmEventsProgram toSend, DalleNoDevice currentDevice)
        {
            // A closed device is rejected before any register is written. A true result only says
            // the device was open, because the results of the individual writes are not collected.
            if (currentDevice.isOpen == false)
            {
                return false;
            }


            foreach (SmTriggerAndEvent ev in toSend.eventsList)
            {
                // EventID selects the pipe, so it must be below the number of pipes or the list
                // indexer throws. Two entries with the same ID write the same registers, and the
                // later entry's values are written last.
                pipes[ev.EventID].SendTriggerEventToMotor(ev, currentDevice);
            }

            return true;
        }

        public bool DownloadEventsProgramFromMotor(SmEventsProgram rec, DalleNoDevice currentDevice)
        {
            // The caller's list is emptied and refilled in slot order, so on return each entry's
            // position and EventID agree. No open check is made here; each pipe's read handles a
            // closed device by returning an entry with isValid false.
            rec.eventsList.Clear();
            for (int i = 0; i < pipes.Count; i++)
            {
                var toRead = pipes[i].ReadTriggerEventFromMotor(currentDevice);
                toRead.EventID = (UInt16)i;
                rec.eventsList.Add(toRead);
            }

            return true;
        }

        

        /// <summary>
        /// Holds the six registers that describe one event slot. They are created with address 0
        /// and type uns16 and receive their real addresses from the EventPipeLine constructor.
        /// </summary>
        private class EventPipe
        {
            public SmRegistry EventControl;
            public SmRegistry EventTrgReg;
            public SmRegistry EventTrgData;
            public SmRegistry EventSrcReg;
            public SmRegistry EventSrcData;
            public SmRegistry EventDstReg;
            
            public EventPipe()
            {
                string s = "uns16";
                UInt16 u = 0;
                EventControl = new SmRegistry(u, " ", s);
                EventTrgReg = new SmRegistry(u, " ", s);
                EventTrgData = new SmRegistry(u, " ", s);
                EventSrcReg = new SmRegistry(u, " ", s);
                EventSrcData = new SmRegistry(u, " ", s);
                EventDstReg = new SmRegistry(u, " ", s);
            }

            public bool SendTriggerEventToMotor(SmTriggerAndEvent toSend, DalleNoDevice currentDevice)
            {
                // The trigger's operation, filter and type and the event's operation are combined
                // into one control word, which is written before the other five registers.
                int EventControlValue = Event.eventControlCalculator(
                    toSend.Trg.Oper,
                    toSend.Trg.Filter,
                    toSend.Trg.TriggerType,
                    toSend.Event.Oper);

                EventControl.Write(currentDevice, EventControlValue);
                EventTrgReg.Write(currentDevice, (long)toSend.Trg.Reg);
                EventTrgData.Write(currentDevice, (long)toSend.Trg.Data);
                EventSrcReg.Write(currentDevice, (long)toSend.Event.SrcReg);

                EventSrcData.Write(currentDevice, toSend.Event.SrcData);
                EventDstReg.Write(currentDevice, toSend.Event.DstReg);

                return true;
            }

            public SmTriggerAndEvent ReadTriggerEventFromMotor(DalleNoDevice currentDevice)
            {
                SmTriggerAndEvent returnVal = new SmTriggerAndEvent();
                if (currentDevice.isOpen == false)
                {
                    returnVal.isValid = false;
                    return returnVal;
                }

                UInt16 eventControlWord = 0;
                // The control word is decoded into the trigger and event fields first. The
                // remaining five registers are then read straight into the same object through out
                // arguments.
                EventControl.Read(currentDevice, out eventControlWord);
                Event.convertEventControlRegister(eventControlWord, ref returnVal);
                EventTrgReg.Read(currentDevice, out returnVal.Trg.Reg);

                EventTrgData.Read(currentDevice, out returnVal.Trg.Data);

                EventDstReg.Read(currentDevice, out returnVal.Event.DstReg);

                EventSrcReg.Read(currentDevice, out returnVal.Event.SrcReg);

                EventSrcData.Read(currentDevice, out returnVal.Event.SrcData);

                return returnVal;
            }
        }
    }
}
