/*
 * Handles three tabs of the main form: event program design, a motor calibration and movement
 * test, and a PCBA motor error check. The event designer keeps currentRegisterDefinitions,
 * eventDesignTable and the version combo in step. Programs come from a CSV file or from the motor
 * and are mapped or ported to the selected register definition. They must pass
 * prepareProgramForExport before they are written to the motor or to a file. The calibration test
 * runs on a background thread that steps a string-named state machine and posts log text and
 * button colours to the UI through MayBeginInvoke. Both test paths refuse to start while the
 * shared context is already open, and they call context.Destroy after using a connection they
 * opened.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MelteRix;
using Utils;
using System.IO;
using System.Security.Policy;
using System.Net.NetworkInformation;
using System.Resources;
using System.Runtime.InteropServices.ComTypes;
using System.Diagnostics.Eventing;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        #region EventsDesign

        // Commissioning
        private void ComboTagPush(object sender, EventArgs ev = null)
        {
            // The check compares the exact runtime type, so a class derived from ComboBox is
            // rejected too. The error box carries the handler name it was written for as its
            // title.
            if (sender.GetType() != typeof(ComboBox))
            {
                MessageBox.Show("Sender was not of type ComboBox.", "comboBoxTagRegister_SelectedIndexChanged",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ComboBox comboBoxSender = (ComboBox)sender;
            // The Tag must hold the key that GetRegistry resolves to the register this combo
            // writes. Without a Tag the user sees an error and nothing is written.
            if (comboBoxSender.Tag == null)
            {
                MessageBox.Show("ComboBox " + comboBoxSender.Name + " does not have the Tag property set.",
                    "comboBoxTagRegister_SelectedIndexChanged", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // A null register or an empty selection ends the handler silently, with no write and
            // no message.
            PrinoNo.SmRegistry r = GetRegistry(comboBoxSender.Tag.ToString());
            if (r == null) return;
            if (comboBoxSender.SelectedValue == null) return;

            // SelectedValue is boxed, so each branch unboxes with its own exact type before
            // widening to long; unboxing with any other type would throw. Double and decimal go
            // through Convert.ToInt64, which rounds to the nearest whole number with halves going
            // to the even neighbour, so 2.5 gives 2 and 3.5 gives 4. An SmRegistry item writes its
            // modbus_register number, and any other type returns without writing.
            long value;
            if (comboBoxSender.SelectedValue.GetType() == typeof(ushort)) {
                value = (ushort)(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(short)) {
                value = (short)(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(uint)) {
                value = (uint)(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(int)) {
                value = (int)(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(Double)) {
                value = Convert.ToInt64(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(decimal)) {
                value = Convert.ToInt64(comboBoxSender.SelectedValue);
            } else if (comboBoxSender.SelectedValue.GetType() == typeof(PrinoNo.SmRegistry)) {
                value = ((PrinoNo.SmRegistry)comboBoxSender.SelectedValue).modbus_register;
            } else {
                return;
            }

            // The write goes through the form's main device, not the calibration test device.
            r.Write(device, value);
        }

        /// <summary>
        /// Returns the selection as a 16-bit value, with 0 for a wrong sender, no selection or an
        /// unsupported value type, so a caller cannot tell those cases from a real selection of 0.
        /// </summary>
        private ushort comboBox_GetSelectedUInt16(object sender, EventArgs ev = null)
        {
            if (sender.GetType() != typeof(ComboBox))
            {
                MessageBox.Show("Sender was not of type ComboBox.", "comboBoxTagRegister_SelectedIndexChanged",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            ComboBox comboBoxSender = (ComboBox)sender;

            if (comboBoxSender.SelectedIndex < 0)
            {
                return 0;
            }

            ushort value;
            // Signed values are reinterpreted, not range-checked: a short of -1 becomes Int32 -1,
            // and the unchecked cast gives 65535.
            if (comboBoxSender.SelectedValue.GetType() == typeof(ushort) || comboBoxSender.SelectedValue.GetType() == typeof(short))
            {
                value = unchecked((ushort)Convert.ToInt32(comboBoxSender.SelectedValue));
            }
            else if (comboBoxSender.SelectedValue.GetType() == typeof(PrinoNo.SmRegistry))
            {
                value = ((PrinoNo.SmRegistry)comboBoxSender.SelectedValue).modbus_register;
            }
            else {
                MessageBox.Show(comboBoxSender.Name + "\nSelectedValue was not of 16bit (u)int or SmRegistry type", "comboBoxTagRegister_SelectedIndexChanged",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            
            return value;
        }

        // Events and actions
        void MainForm_Init_EventsDesign(Object sender, EventArgs e)
        {
            // The flag makes this setup run only once, however often the init handler fires.
            if (eventTabIsInitalized) return;
            comboBox_events_selRegVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            // The combo is filled in the order FileHandler returns the versions, and the last
            // entry becomes the default. Last() throws on an empty sequence, so at least one
            // register definition must be available.
            registryVersions = FileHandler.GetAvailableRegisterDefinitions();
            foreach (string v in registryVersions)
            {
                comboBox_events_selRegVersion.Items.Add(v);

            }

            string ver_default = registryVersions.Last();
            // The version saved under this combo's Name is reused only while it is still in the
            // list; a stale saved value falls back to the default.
            string ver_load = regKeyLoad(comboBox_events_selRegVersion.Name, ver_default);
            if (registryVersions.Contains(ver_load))
            {
                comboBox_events_selRegVersion.SelectedItem = ver_load;
            } else
            {
                comboBox_events_selRegVersion.SelectedItem = ver_default;
            }
            
            // currentRegisterDefinitions is only replaced after the selection is set. Any
            // version-change handling triggered by setting SelectedItem above therefore sees the
            // value the field held before.
            string selectedRegVer = comboBox_events_selRegVersion.SelectedItem.ToString();
            currentRegisterDefinitions = new PrinoNo.SmRegistersDataType();
            FileHandler.ReadNewRegistersDefinition(selectedRegVer, currentRegisterDefinitions);
            // The design table is built for the same version string the definitions were read for,
            // so the grid and currentRegisterDefinitions start on the same version.
            eventDesignTable = new Events.Design.EventDesignTable(dataGridView_events, selectedRegVer);
            eventTabIsInitalized = true;
        }
        
        // Using new register definition
        void Button_eventRead_file_Click(object sender, EventArgs e)
        {
            string path = getCSVfilePath();
            // An empty path means the dialog was cancelled, and nothing is loaded.
            if (path.Length == 0) return;
            // The CSV events are mapped by register address onto currentRegisterDefinitions and
            // placed into programFromMotor. Only a successful mapping replaces the table contents,
            // so a failed mapping leaves the grid as it was.
            List<Events.SmTriggerAndEvent> eventsFromCSV = global::Events.EventsCSV.ReadEventsProgramFromCSV(path);
            string compilerOutput; int failedCompilations = 0;
            // Create a program
            Events.SmEventsProgram programFromMotor = new Events.SmEventsProgram("01.05");
            // Programs are by default initialized to the latest definition.
            // Here we map from the latest to currently loaded in design program.
            if (!global::Events.EventsCompiler.MapEventsListToRegDefByAdr(eventsFromCSV, currentRegisterDefinitions, programFromMotor, out compilerOutput, out failedCompilations))
            {
                // Errors from mapping are all caught in case of failure.
                Console.WriteLine(compilerOutput);
                MessageBox.Show("Could not map current editor register definitions " + currentRegisterDefinitions.regVersion + " to the events in loaded CSV file. Try with another register version and/or check if the CSV file is correct. Compiler output: \n \n " + compilerOutput);
                return;
            }
            eventDesignTable.LoadProgram(programFromMotor);
            
        }

        void Button_eventRead_motor_Click(object sender, EventArgs e)
        {


            // Nothing is read unless the main device is open; otherwise the user gets the
            // not-connected box.
            if (device.isOpen)
            {
                // The motor's own parameter register version decides which definition the
                // downloaded program uses.
                string registerVersion = device.VersionToString(CommonRegisters.REG_VER_PARAMETERS);
                // A version missing from the installed definitions falls back to "01.05" after a
                // warning. The download then still runs with a definition the editor can load.
                if (!registryVersions.Any(s => s.Equals(registerVersion)))
                {
                    string registerVersionToLoad = "01.05";
                    string msgMainText = string.Format("Motor has register version {0} which doesn't seem to exist in this distribution of GarvoRio. Try to install the newest GarvoRio from http://www.motor-vendor.example, and if this error persides contact support. For now we default to the newest register definition found in this distribution, {1}", registerVersion, registerVersionToLoad);
                    MessageBox.Show(msgMainText);
                    // Default program to last known register defintion we have
                    Console.WriteLine(registerVersion);
                    registerVersion = registerVersionToLoad;
                    
                }

                // Selecting the version keeps the editor on the motor's definition. Storing it as
                // previousRegVerFromCombox means a later failed port reverts to this version.
                comboBox_events_selRegVersion.SelectedItem = registerVersion;
                previousRegVerFromCombox = registerVersion;
                Console.WriteLine("Read event for reg. version " + registerVersion);

                // Pipeline and program are created for the same version, and the downloaded
                // program replaces whatever the table held.
                Events.EventPipeLine pipe = new Events.EventPipeLine(registerVersion);
                Events.SmEventsProgram program = new Events.SmEventsProgram(registerVersion);
                pipe.DownloadEventsProgramFromMotor(program, device);
                eventDesignTable.LoadProgram(program);
            }
            else
                notConnectedWarning();
        }

        void Button_eventWrite_motor_Click(object sender, EventArgs e)
        {
            // Compilation runs before the connection check, so compiler errors are reported even
            // when no motor is connected.
            bool noCompilerErrors = prepareProgramForExport();
            if (!noCompilerErrors) return;
            if (device.isOpen)
            {
                string regVersionOnMotor = this.device.VersionToString(CommonRegisters.REG_VER_PARAMETERS);
                string regVersionOnGUI = eventDesignTable.program.registerDefinitions.regVersion;
                // A version mismatch only produces a warning. The upload still goes ahead with a
                // pipeline built for the GUI's version.
                if (regVersionOnMotor != regVersionOnGUI)
                {
                    string msg = string.Format(" Warning! You are going to upload a program with register definition {0} to a motor having register definition {1}. This could result in undefined behaviour. You should port your program to the corresponding register version by changing the value of the register version combobox. We will upload the program anyway for you.", regVersionOnGUI, regVersionOnMotor);
                    MessageBox.Show(msg);
                }

                Events.EventPipeLine pipe = new Events.EventPipeLine(regVersionOnGUI);
                // The result box reflects only the boolean returned by the upload; no further
                // detail is shown.
                if (pipe.UploadEventsProgramToMotor(eventDesignTable.program, device))
                {
                    MessageBox.Show("Succesfully uploaded events to motor. ");
                }
                else
                {
                    MessageBox.Show("Error when uploading events to motor. ");
                }

            }
            else
                notConnectedWarning();
        }

        void notConnectedWarning()
        {
            MessageBox.Show("No connected DalleNo device found. ");
        }

        void Button_moveEventDown_Click(object sender, EventArgs e)
        {
            eventDesignTable.MoveElementsDown();
        }

        void Button_moveEventUp_Click(object sender, EventArgs e)
        {
            eventDesignTable.MoveElementsUp();
        }
        //Returns false and error messages if it has problems
        bool prepareProgramForExport()
        {
            // The grid is read into eventDesignTable.program first, so the compiler checks what
            // the user sees, including edits not yet pulled into the program.
            eventDesignTable.ReadProgramFromGridView();
            string compilerOutput;
            // On issues the full compiler output is shown and false is returned, and both export
            // handlers then stop before writing anything.
            if (!global::Events.EventsCompiler.CompileLinkAndCheckForErrors(eventDesignTable.program, out compilerOutput))
            {
                MessageBox.Show("Compilation of program in designer completed with issues. Output:  \n \n " + compilerOutput);
                return false;
            }
            return true;
        }

        void Button_eventWrite_file_Click(object sender, EventArgs e)
        {
            // Only write correct files, to motor and to file.
            bool noCompilerErrors = prepareProgramForExport();
            if (!noCompilerErrors) return;
            string selectedRegVer = comboBox_events_selRegVersion.SelectedItem.ToString();
            SaveFileDialog saveBox = new SaveFileDialog();
            saveBox.Filter = "CSV file (*.csv)|*.csv| All Files (*.*)|*.*";
            if (saveBox.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine(saveBox.FileName);
                // The grid is read again after the dialog closes. The program is then linked, and
                // the linked result is what goes into the CSV file.
                eventDesignTable.ReadProgramFromGridView();
                global::Events.EventsCSV.WriteEventsProgramToCSV(saveBox.FileName, global::Events.Linker.EventsLinker.LinkSmProgam(eventDesignTable.program));
            }
        }

        // get csv file, used for script loading.
        string getCSVfilePath()
        {
            // An empty string rather than null is returned on cancel, so callers can test Length
            // directly.
            string path = "";
            try
            {
                OpenFileDialog o = new OpenFileDialog();
                o.Title = "Open CSV File containing properly defined events";
                o.Filter = "CSV Files (*.csv)|*.csv|(*.CSV)|*.CSV";
                if (o.ShowDialog() == DialogResult.OK)
                {
                    path = o.FileName;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return path;
        }

        void Button_clearEventView_Click(object sender, EventArgs e)
        {
            eventDesignTable.ClearAndInitGridLayout();
        }

        void ComboBox_events_selRegVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            handleChangeOfRegisterVersion();
        }

        void handleChangeOfRegisterVersion()
        {

            // SelectedItem must not be null here, since ToString is called on it.
            string selectedRegVer = comboBox_events_selRegVersion.SelectedItem.ToString();
        
            // Nothing is ported when the selection matches the loaded definitions, so selecting
            // the current version again only saves the choice.
            if(  currentRegisterDefinitions != null && currentRegisterDefinitions.regVersion != selectedRegVer)
            {
                PrinoNo.SmRegistersDataType newRegisterDef = new PrinoNo.SmRegistersDataType();
                Console.WriteLine("Changing register version to " + selectedRegVer);
                // The new definition is loaded into a separate object, so
                // currentRegisterDefinitions stays untouched if porting fails.
                FileHandler.ReadNewRegistersDefinition(selectedRegVer, newRegisterDef);

                // read current program first, since its the editors one in the view.
                eventDesignTable.ReadProgramFromGridView();

                string messages;
                // Porting rewrites eventDesignTable.program for newRegisterDef. On failure the
                // combo goes back to previousRegVerFromCombox, and the old definitions stay
                // current.
                if (!global::Events.EventsCompiler.PortProgramToAnotherRegDef(eventDesignTable.program, newRegisterDef, out messages))
                {
                    MessageBox.Show("Failed to port program loaded in table between versions. Conversion output: \n  " + messages);
                    comboBox_events_selRegVersion.SelectedItem = previousRegVerFromCombox;

                } else
                {
                    // After a successful port the new definitions become current, and the grid is
                    // redrawn from the ported program.
                    currentRegisterDefinitions = newRegisterDef;
                    eventDesignTable.Refresh();
                }

            } 
            // These two steps run on every path. After a failed port, it is the reverted version
            // that is saved and remembered as previous.
            ComboRegSave(comboBox_events_selRegVersion);
            previousRegVerFromCombox = comboBox_events_selRegVersion.SelectedItem.ToString();

        }

        void Button_burn_flash_Click(object sender, EventArgs e)
        {
            writeToFlash();
        }

        #endregion
        private void DataGridView_events_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after every finished cell edit, so eventDesignTable applies its value limits
            // before the grid is read for compilation or export.
            eventDesignTable.limitValues();
        }

        #region CalibTest

        void MainForm_Init_CalibTest(Object sender, EventArgs e)
        {
            
        }

        void MainForm_FormClosing_CalibTest(object sender, FormClosingEventArgs e)
        {

        }

        void CalibTestTab_Enter(Object sender = null, EventArgs e = null)
        {
         
        }

        void CalibTestTab_Leave(Object sender = null, EventArgs e = null)
        {

        }

        void buttonCalibTestStart_Click(Object sender, EventArgs e)
        {
                // The same button starts the test and asks a running test to stop. Stopping only
                // clears the flag, and the worker exits at its next loop check; a new start waits
                // for that exit, so two workers never share the context.
                if (!threadCalibTestRunning)
                {
                    // The null-conditional covers the first start, when no thread exists yet. Join
                    // on a thread that has already finished returns at once.
                    threadRunCalibTest?.Join();
                    richTextBoxCalibTestLog.Clear();
                    // The port name, link and serial number are copied on the UI thread because
                    // the worker thread uses them when it opens the connection.
                    ComPortCalibTest = comPortCalibTest.CodedText;
                    SerialPortCalibTest = radioButtonCalibTestSerialPort.Checked;
                    SerialNumberCalibTest = textBoxCalibTestSerialNumber.Text;
                    threadRunCalibTest = new Thread(threadRunCalibTestFunc);
                    // A background thread does not keep the process alive once the form closes.
                    threadRunCalibTest.IsBackground = true;
                    threadRunCalibTest.Start();
                }
                else
                    threadCalibTestRunning = false;
        }

        /// <summary>
        /// Runs one calibration and movement test. It opens the shared context itself, writes the
        /// serial number, and zeroes the error, mode and position registers. It then drives the
        /// state machine one step per loop pass, sleeping sleepTime between passes. Log text goes
        /// to the UI through MayBeginInvoke, and the running flag is cleared at the end so the
        /// start button can begin a new test.
        /// </summary>
        private void threadRunCalibTestFunc()
        {
            deviceCalibTest = new DalleNoDevice(context);
            // The running flag is set here by the worker, not by the click handler, and the loop
            // stops at its next check once a click clears it.
            threadCalibTestRunning = true;
            string outPutString = "";
            int sleepTime = 500;                            // Time in ms between each loop
            ushort moterState = 0;
            ushort errorCode = 0;
            ushort calibMode = (ushort)RegMode.CalibrateSensor;
            ushort moveAbsMode = 33;
            ushort motorSpeed;

            const int TARGET = 1024 * 4;                    // Global target for motor, as in 4 clycles with 1024 counts (default) per cycle
            int moteurCounts = 0;

            // Speed thresholds, traced: the positive move passes when speed + 1000 > 8533, that is
            // a read speed above 7533. The negative move passes when 1000 - speed > 8533, that is
            // a speed below -7533.
            int moteurCountLimit = 1000;                     // The expected B-value when the motor is up at speed
            int acceleration = 200;

            int deceleration = 200;
            int moteurTarget = 8533;                        // Global moteur target position for tests

            bool problemFound = false;
            // States are plain strings matched by the switch. A name that matches no case produces
            // no output, and the loop keeps sleeping until stopped.
            string calibStateMachine = "CalibrationStart";
            bool testIsRunning = true;
            int moterCounter = 0;
            string serialNumber = "";

            serialNumber = SerialNumberCalibTest;
            // Yellow marks a running test; the button turns green on a pass and red on any
            // failure.
            this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Yellow);
            outPutString = outPutString + "*****************************************************" + Environment.NewLine;

            // The test runs only if it can open the context itself; an already open connection
            // fails the test at once.
            if (!context.isOpen)
            {
                // Serial mode connects on the port name copied by the click handler at 57600 baud;
                // otherwise USB is used.
                if (SerialPortCalibTest == true)
                {
                    context.ContextModbusDevice(ComPortCalibTest, 57600);
                }
                else
                {
                    context.ContextUsb();
                }

                // A failed Open sets problemFound, so the state machine loop never starts.
                if (deviceCalibTest.Open(1, 0) == SmResult.RESULT_OK)
                {
                    // An entered serial number is written first. On success the local copy is
                    // cleared so the text box is emptied afterwards; on failure the box keeps the
                    // number for another try.
                    if (serialNumber != "")
                    {
                        if (deviceCalibTest.SetString((int)CommonRegisters.REG_SERIAL_NUMBER, serialNumber) == SmResult.RESULT_OK)
                        {
                            serialNumber = "";
                            // The error, mode and position registers are zeroed before
                            // calibration, so the error code read afterwards comes from this run.
                            deviceCalibTest.Set16((int)CommonRegisters.REG_ERROR, 0);
                            deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, 0);
                            deviceCalibTest.Set32((int)CommonRegisters.REG_MOTOR_POSITION, 0);
                        }
                        else
                        {
                            outPutString = outPutString + "Failed to write to serial number register" + Environment.NewLine;
                            problemFound = true;
                        }
                    }
                    else
                    {
                        // This question is shown from the worker thread; answering No fails the
                        // test before any motion.
                        if (MessageBox.Show("No serial number detected in serial number box, continue without adding a serial number to the motor?",
                            "Warning, no serial number detected!", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            outPutString = outPutString + "Failed to write serial" + Environment.NewLine;
                            problemFound = true;
                        }
                        else
                        {
                            deviceCalibTest.Set16((int)CommonRegisters.REG_ERROR, 0);
                            deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, 0);
                            deviceCalibTest.Set32((int)CommonRegisters.REG_MOTOR_POSITION, 0);
                        }
                    }
                    
                }
                else
                {
                    outPutString = outPutString + "Failed to connect to motor" + Environment.NewLine;
                    problemFound = true;
                }
                if (problemFound)
                {
                    this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Red);
                    outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                    outPutString = outPutString + "Test failed!" + Environment.NewLine;
                }
                // For editing GUI from a thread, can't from the same thread that creates the GUI
                // Textbox for serial number
                this.MayBeginInvoke(() => {
                    textBoxCalibTestSerialNumber.Text = serialNumber;
                    // Text box for prossess
                    richTextBoxCalibTestLog.AppendText(outPutString);
                    richTextBoxCalibTestLog.ScrollToCaret();
                    outPutString = "";
                });

                System.Threading.Thread.Sleep(sleepTime);

                // The loop ends when a terminal state clears testIsRunning, when a step sets
                // problemFound, or when the start button clears threadCalibTestRunning.
                while (testIsRunning && !problemFound && threadCalibTestRunning)
                {
                    outPutString = "";
                    switch (calibStateMachine)
                    {
                        case "CalibrationStart":
                            outPutString = "Calibration starts. Warning, moving parts!" + Environment.NewLine;

                            // Calibration is started by writing the calibration mode and then
                            // setting a target of TARGET, 4096 counts.
                            if (deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, calibMode) == SmResult.RESULT_OK)
                            {
                                deviceCalibTest.Target(TARGET);
                                calibStateMachine = "CalibrationRunning";
                            }
                            else
                            {
                                outPutString = outPutString + "Failed to write to mode register" + Environment.NewLine;
                                problemFound = true;
                                calibStateMachine = "ErrorFound";
                            }
                            break;
                        case "CalibrationRunning":
                            // Calibration is seen as finished once the mode register no longer
                            // holds the calibration mode. This state polls once per pass with no
                            // time limit.
                            if (deviceCalibTest.Get16((int)CommonRegisters.REG_MODE, out moterState, 0) == SmResult.RESULT_OK)
                            {
                                if (moterState != calibMode)
                                {
                                    calibStateMachine = "CalibrationEnded";
                                    outPutString = "Calibration ended" + Environment.NewLine;
                                }
                            }
                            else
                            {
                                outPutString = outPutString + "Failed to read mode register" + Environment.NewLine;
                                problemFound = true;
                                calibStateMachine = "ErrorFound";
                            }
                            break;
                        case "CalibrationEnded":
                            // A non-zero error code after calibration goes to ErrorFound, which
                            // reads the code again and looks up its description.
                            if (deviceCalibTest.Get16((int)CommonRegisters.REG_ERROR, out errorCode, 0) == SmResult.RESULT_OK)
                            {
                                if (errorCode != 0)
                                {
                                    calibStateMachine = "ErrorFound";
                                }
                                else
                                {
                                    outPutString = outPutString + "No error durring calibration" + Environment.NewLine;
                                    calibStateMachine = "RunTestStart";
                                }
                            }
                            else
                            {
                                outPutString = outPutString + "Failed to read Error register" + Environment.NewLine;
                                problemFound = true;
                                calibStateMachine = "ErrorFound";
                            }
                            break;
                        case "RunTestStart":
                            // The counter delays the movement test by one pass: the first pass
                            // only increments it, and the second, about one sleepTime later,
                            // starts the move.
                            moterCounter++;
                            if (moterCounter > 1)
                            {
                                outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                                outPutString = outPutString + "Movement test starts. Warning, moving parts!" + Environment.NewLine;

                                if (deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, moveAbsMode) == SmResult.RESULT_OK)
                                {
                                    // The ramp is set with acceleration and deceleration of 200
                                    // before the positive target of 8533 is given.
                                    deviceCalibTest.Ramp(moteurTarget, acceleration, deceleration, 0);
                                    deviceCalibTest.Target(moteurTarget);
                                    calibStateMachine = "RunTestPosDir";
                                    outPutString = outPutString + "Start movement in positiv direction. Warning, moving parts!" + Environment.NewLine;
                                }
                                else
                                {
                                    outPutString = outPutString + "Failed to write to mode register" + Environment.NewLine;
                                    problemFound = true;
                                    calibStateMachine = "ErrorFound";
                                }
                                moterCounter = 0;
                            }
                            break;
                        case "RunTestPosDir":
                            // Speed is read on every pass but judged only after seven successful
                            // reads (counter above 6), about 3.5 s at 500 ms. Only the last read
                            // value is compared with the threshold.
                            if (deviceCalibTest.Get16((int)CommonRegisters.REG_MOTOR_SPEED, out motorSpeed, 0) == SmResult.RESULT_OK)
                            {
                                moteurCounts = Convert.ToInt32(motorSpeed);
                                moterCounter++;
                                if (moterCounter > 6)
                                {
                                    if ((moteurCounts + moteurCountLimit) > moteurTarget)
                                    {
                                        // The negative of moteurTarget reverses the motion, and
                                        // the counter restarts for the next phase.
                                        deviceCalibTest.Target(-moteurTarget);
                                        calibStateMachine = "RunTestNegDir";
                                        outPutString = outPutString + "Movement in positiv direction done" + Environment.NewLine;
                                        outPutString = outPutString + "Start movement in negative direction. Warning, moving parts!" + Environment.NewLine;
                                        moterCounter = 0;
                                    }
                                    else
                                    {
                                        int time = 2 + 3;
                                        outPutString = outPutString + "Expected speed was not reached in positiv direction within expected time. " + time.ToString() + " seconds" + Environment.NewLine;
                                        calibStateMachine = "ErrorFound";
                                        moterCounter = 0;
                                    }
                                }
                            }
                            else
                            {
                                outPutString = outPutString + "Failed to read mode register" + Environment.NewLine;
                                calibStateMachine = "ErrorFound";
                            }
                            break;
                        case "RunTestNegDir":
                            if (deviceCalibTest.Get16((int)CommonRegisters.REG_MOTOR_SPEED, out motorSpeed, 0) == SmResult.RESULT_OK)
                            {
                                // The raw 16-bit speed is reinterpreted as signed, so a reverse
                                // speed reads negative; for example, 0xE000 becomes -8192. The
                                // positive phase uses the unsigned value instead.
                                moteurCounts = Convert.ToInt32((short)motorSpeed);
                                moterCounter++;
                                // The negative phase gets thirteen successful reads (counter above
                                // 12), about 6.5 s, before it is judged.
                                if (moterCounter > 12)
                                {
                                    if ((moteurCountLimit - moteurCounts) > moteurTarget)
                                    {
                                        // A target of 0 is set, and the stop state then waits
                                        // before the final checks.
                                        deviceCalibTest.Target(0);
                                        calibStateMachine = "RunTestStop";
                                        outPutString = outPutString + "Movement in negative direction done" + Environment.NewLine;
                                        outPutString = outPutString + "Stopping motor. Warning, moving parts!" + Environment.NewLine;
                                        moterCounter = 0;
                                    }
                                    else
                                    {
                                        int time = 2 + 3;
                                        outPutString = outPutString + "Expected speed was not reached in negative direction within expected time. " + time.ToString() + " seconds" + Environment.NewLine;
                                        calibStateMachine = "ErrorFound";
                                        moterCounter = 0;
                                    }
                                }
                            }
                            else
                            {
                                outPutString = outPutString + "Failed to read mode register" + Environment.NewLine;
                                calibStateMachine = "ErrorFound";
                            }
                            break;
                        case "RunTestStop":
                            moterCounter++;
                            // Five passes (counter above 4), about 2.5 s, go by before the mode is
                            // cleared and the error register is read a last time.
                            if (moterCounter > 4)
                            {
                                outPutString = "No error durring movement test" + Environment.NewLine;
                                if (deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, 0) == SmResult.RESULT_OK)
                                {
                                    if (deviceCalibTest.Get16((int)CommonRegisters.REG_ERROR, out errorCode, 0) == SmResult.RESULT_OK)
                                    {
                                        if (errorCode != 0)
                                        {
                                            calibStateMachine = "ErrorFound";
                                        }
                                        else
                                        {
                                            outPutString = outPutString + "No error durring calibration" + Environment.NewLine;
                                            calibStateMachine = "NoError";
                                        }
                                    }
                                    else
                                    {
                                        outPutString = outPutString + "Failed to read Error register" + Environment.NewLine;
                                        calibStateMachine = "ErrorFound";
                                    }
                                }
                                else
                                {
                                    outPutString = outPutString + "Failed to write to mode register" + Environment.NewLine;
                                    problemFound = true;
                                    calibStateMachine = "ErrorFound";
                                }
                                moterCounter = 0;
                            }
                            break;
                            case "NoError":
                            // A pass paints the button green and ends the loop through
                            // testIsRunning.
                            this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Green);
                            outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                            outPutString = outPutString + "Test passed OK!" + Environment.NewLine;
                            testIsRunning = false;
                            break;
                        case "ErrorFound":
                            this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Red);
                            // The code is formatted as "0x" plus four uppercase hex digits, so 18
                            // becomes "0x0012"; this is the form checkErrorList compares against.
                            // A code of 0 adds no lines here.
                            if (deviceCalibTest.Get16((int)CommonRegisters.REG_ERROR, out errorCode, 0) == SmResult.RESULT_OK)
                            {
                                if (errorCode != 0)
                                {
                                    outPutString = outPutString + "Error code read from motor; 0x" + errorCode.ToString("X4") + Environment.NewLine;
                                    outPutString = outPutString + checkErrorList("0x" + errorCode.ToString("X4"));
                                    calibStateMachine = "ErrorFound";
                                }
                            }
                            outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                            outPutString = outPutString + "Test failed!" + Environment.NewLine;
                            testIsRunning = false;
                            break;
                    }
                    // Only non-empty step output is posted, so silent polling passes add nothing
                    // to the log.
                    if (!string.IsNullOrEmpty(outPutString))
                    {
                        // Text box for prossess
                        this.MayBeginInvoke(() => {
                            richTextBoxCalibTestLog.AppendText(outPutString);
                            richTextBoxCalibTestLog.ScrollToCaret();
                            outPutString = "";
                        });
                    }    
                    System.Threading.Thread.Sleep(sleepTime);
                }
                // The mode is cleared on every exit from the loop, including stop requests and
                // failures. The context this test opened is destroyed, so the next test or PCBA
                // read can open a fresh connection.
                deviceCalibTest.Set16((int)CommonRegisters.REG_MODE, 0);
                context.Destroy();
            }
            else
            {
                // In this branch the already open connection is left as it is.
                this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Red);
                outPutString = "A motor is already connected" + Environment.NewLine;
                outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                outPutString = outPutString + "Test failed!" + Environment.NewLine;
            }
            // The flag is false here when a click asked the test to stop, so a stopped test is
            // also logged as failed.
            if (!threadCalibTestRunning)
            {
                this.MayBeginInvoke(() => buttonCalibTestStart.BackColor = Color.Red);
                outPutString = outPutString + "Thread error, program is closing" + Environment.NewLine;
                outPutString = outPutString + "*****************************************************" + Environment.NewLine;
                outPutString = outPutString + "Test failed!" + Environment.NewLine;
            }

            // Text box for prossess
            this.MayBeginInvoke(() => {
                richTextBoxCalibTestLog.AppendText(outPutString);
                richTextBoxCalibTestLog.ScrollToCaret();
                outPutString = "";
            });
            // Clearing the flag last lets the next click start a new worker after joining this
            // one.
            threadCalibTestRunning = false;
        }
        #endregion

        private void radioButtonCalibTestSerialPort_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonCalibTestUSB_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void buttonCalibTestConnectSerial_Click(object sender, EventArgs e)
        {

        }

        private void buttonCalibTestConnectUsb_Click(object sender, EventArgs e)
        {

        }

        #region PCBATest

        void MainForm_Init_PCBATest(Object sender, EventArgs e)
        {
            // Both lists are rebuilt from scratch. The combo gets "None chosen" at index 0, so the
            // model at index i of motorModels sits at combo index i + 1.
            motorModels = new List<MotorInfo>();
            motorErrorList = new List<MotorError>();
            comboBoxPCBAmotorType.Items.Clear();
            string line;
            // Both files are read from ProductionFiles under the application base directory. Each
            // line is trimmed, blank lines and lines starting with '#' are skipped, and the rest
            // are split on ';'.
            string productFile = AppDomain.CurrentDomain.BaseDirectory + "ProductionFiles\\SmProductList01a.csv";
            string errorFile = AppDomain.CurrentDomain.BaseDirectory + "ProductionFiles\\SmTestErrorPcba01a.csv";

            comboBoxPCBAmotorType.Items.Add("None chosen");
            try
            {
                using (StreamReader reader = new StreamReader(productFile))
                {
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        line = line.Trim();
                        if (!string.IsNullOrEmpty(line) && line[0] != '#')
                        {
                            string[] values = line.Split(';');
                            // Column 0 is the model name shown in the combo and column 1 its
                            // processor; for example, "A1;B2" gives model A1 with processor B2. A
                            // line with fewer than two fields throws IndexOutOfRangeException,
                            // which the IOException handler does not catch.
                            comboBoxPCBAmotorType.Items.Add(values[0]);
                            MotorInfo newModel;
                            newModel = new MotorInfo();
                            newModel.MotorModel = values[0];
                            newModel.MotorProcessor = values[1];
                            motorModels.Add(newModel);
                        }
                    }
                }

            }
            catch (IOException)
            {
                // A missing or unreadable file (FileNotFoundException is an IOException) only puts
                // a message in the label. Models read before the error stay in the list.
                labelPCBAmotorType.Text = "Error in reading file '" + "ProductionFiles/SmProductList01a.csv" + "'";
            }

            // The saved selection is restored once the items exist, with "None chosen" as the
            // default.
            ComboRegLoad(comboBoxPCBAmotorType, "None chosen");

            try
            {
                using (StreamReader reader = new StreamReader(errorFile))
                {
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        line = line.Trim();
                        if (!string.IsNullOrEmpty(line) && line[0] != '#')
                        {
                            string[] values = line.Split(';');
                            MotorError newError;
                            newError = new MotorError();
                            // Each error line needs three fields: the hex code, a title and an
                            // information text. checkErrorList compares the code column exactly as
                            // written here.
                            newError.MotorErrorHexCode = values[0];
                            newError.MotorErrorTitle = values[1];
                            newError.MotorErrorInfoText = values[2];
                            motorErrorList.Add(newError);
                        }
                    }
                }

            }
            catch (IOException)
            {
                labelPCBAmotorType.Text = "Error in reading file '" + "ProductionFiles/SmTestErrorPcba01a.csv" + "'";
            }

            // Only the labels are restored here; the path fields are set by the browse buttons.
            labelPCBAicd3cmdPath.Text = regKeyLoad(labelPCBAicd3cmdPath.Name, "No file path choosen yet");
            labelPCBAhexfilePath.Text = regKeyLoad(labelPCBAhexfilePath.Name, "No file path choosen yet");

        }

        void MainForm_FormClosing_PCBATest(Object sender, FormClosingEventArgs e)
        {
            // The label texts are saved as shown, so a placeholder or an error text is saved and
            // restored just like a path.
            regKeySave(labelPCBAicd3cmdPath.Name, labelPCBAicd3cmdPath.Text);
            regKeySave(labelPCBAhexfilePath.Name, labelPCBAhexfilePath.Text);
            ComboRegSave(comboBoxPCBAmotorType);
        }

        void PCBATestTab_Enter(Object sender = null, EventArgs e = null)
        {
            // Disconnect runs on entering and on leaving the tab. readMotorErrorPCB refuses to run
            // while the shared context is open.
            Disconnect();
        }

        void PCBATestTab_Leave(Object sender = null, EventArgs e = null)
        {
            Disconnect();
        }

        void resetButtonColor()
        {
            buttonPCBATestPCBAJig.BackColor = System.Drawing.Color.Transparent;
            buttonPCBAstart.BackColor = System.Drawing.Color.Transparent;
        }

        string checkErrorList(string inHex)
        {
            // Codes are compared as exact, case-sensitive strings, and the first match wins.
            // Callers pass "0x" plus four uppercase hex digits, so a file entry such as "0x12" or
            // "0x00a1" would never match. An unknown code returns a message without a trailing
            // newline.
            foreach (MotorError error in motorErrorList)
            {
                if (error.MotorErrorHexCode == inHex )
                {
                    return "Error; '" + error.MotorErrorTitle + "' " + Environment.NewLine + "Additional information; '" + error.MotorErrorInfoText + "'" + Environment.NewLine;
                }
            }
            return "Did not find error code in error code list";
        }

        (string,bool) readMotorErrorPCB(int mode)
        {
            // Returns the log text and whether a problem was found. problemFound starts true and
            // is cleared only when the error register reads zero and, for a non-zero mode, the
            // motor has also left that mode. Mode 0 skips the mode change and only reads the error
            // code.
            deviceTestMotor = new DalleNoDevice(context);
            string text = "";
            bool problemFound = true;
            bool forcedErrorChange = false;
            ushort motorError = 0;
            text = text + "*****************************************************" + Environment.NewLine;
            if (!context.isOpen)
            {
                // This check always connects over serial on comPortUsed at 57600 baud, while the
                // calibration test can also use USB.
                context.ContextModbusDevice(comPortUsed, 57600);
                
                if (deviceTestMotor.Open(1, 0) == SmResult.RESULT_OK)
                {
                    text = text + "Connect to motor" + Environment.NewLine;
                    if (mode != 0)
                    {
                        if (deviceTestMotor.Set16((int)CommonRegisters.REG_MODE, (ushort)mode) == SmResult.RESULT_OK)
                        {
                            ushort motorMode = (ushort)mode;
                            int numberOfTries = 0;
                            text = text + "Setting motor to mode " + mode + Environment.NewLine;
                            // The error register is cleared after the mode write, so the code read
                            // at the end comes from this run.
                            deviceTestMotor.Set16((int)CommonRegisters.REG_ERROR, 0);
                            System.Threading.Thread.Sleep(250);
                            // After a 250 ms wait the mode is re-read, then polled every 250 ms
                            // for up to maxErrors more reads. The wait is therefore at most about
                            // 250 × (maxErrors + 1) ms; for example, 2.75 s when maxErrors is 10.
                            deviceTestMotor.Get16((int)CommonRegisters.REG_MODE, out motorMode, 0);
                            while (motorMode == (ushort)mode && numberOfTries < maxErrors)
                            {
                                deviceTestMotor.Get16((int)CommonRegisters.REG_MODE, out motorMode, 0);
                                numberOfTries++;
                                System.Threading.Thread.Sleep(250);
                            }
                            // Running out of tries with the motor still in the mode still reads the
                            // error code, but the result then counts as a problem even when the
                            // code is zero.
                            if (motorMode == (ushort)mode)
                            {
                                text = text + "NOTE! Motor did not change from set mode in set time" + Environment.NewLine;
                                forcedErrorChange = true;
                            }
                        }    
                        else
                        {
                            text = text + "Failed to change mode" + Environment.NewLine;
                            // The early return also calls context.Destroy, as the final return
                            // does.
                            context.Destroy();
                            return (text, problemFound);
                        }
                    }

                    if (deviceTestMotor.Get16((int)CommonRegisters.REG_ERROR, out motorError, 0) == SmResult.RESULT_OK)
                    {
                        text = text + "Error code read from motor; 0x" + motorError.ToString("X4") + Environment.NewLine;
                        text = text + checkErrorList("0x" + motorError.ToString("X4"));
                        if (motorError == 0 && forcedErrorChange == false)
                        {
                            problemFound = false;
                        }
                    }
                    else
                    {
                        text = text + "Failed to read Error register";
                    }
                }
                else
                {
                    text = text + "Could not connect over modbus to motor" + Environment.NewLine;
                }
            }
            else
            {
                text = text + "Error. Seems to already be connected to a motor" + Environment.NewLine;
            }
            context.Destroy();
            return (text, problemFound);
        }

        void buttonPCBAicd3cmd_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "icd3cmd file (icd3cmd.exe)|icd3cmd.exe";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = false;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only a file named exactly "icd3cmd.exe" (case-sensitive) is accepted. Any other
                // choice clears the stored path and shows a message, and cancelling changes
                // nothing.
                if (openFileDialog.SafeFileName == "icd3cmd.exe")
                {
                    stringPCBAicd3cmdPath = openFileDialog.FileName;
                    labelPCBAicd3cmdPath.Text = stringPCBAicd3cmdPath;
                }
                else
                {
                    labelPCBAicd3cmdPath.Text = "Not valid file name 'icd3cmd.exe'";
                    stringPCBAicd3cmdPath = "";
                }
            }
        }

        void buttonPCBAhexfilepath_Click(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Hex files (*.hex)|*.hex";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The extension check is case-sensitive, so "M.HEX" is rejected. The stored path
                // is wrapped in double quotes: C:\fw a\m.hex becomes "C:\fw a\m.hex", and the
                // label shows the quoted form.
                if (Path.GetExtension(openFileDialog.FileName) == ".hex")
                {
                    stringPCBAhexfilePath = '"' + openFileDialog.FileName + '"';
                    labelPCBAhexfilePath.Text = stringPCBAhexfilePath;
                }
                else
                {
                    labelPCBAhexfilePath.Text = "Not valid file type";
                    stringPCBAhexfilePath = "";
                }
            }
        }

        void comboBoxPCBAmotorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "None chosen" entry and blanks the label. Otherwise the first model
            // whose name equals the combo text shows its processor, and no match leaves the label
            // unchanged.
            if (comboBoxPCBAmotorType.SelectedIndex == 0)
            {
                labelPCBAmotorType.Text = " ";
            }
            else
            {
                foreach (MotorInfo model in motorModels)
                {
                    if (model.MotorModel == comboBoxPCBAmotorType.Text)
                    {
                        labelPCBAmotorType.Text = model.MotorProcessor;
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
