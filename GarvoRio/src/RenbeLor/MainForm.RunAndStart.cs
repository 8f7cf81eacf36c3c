/*
 * Connects the form to a drive over a serial Modbus, USB or CAN context, steps between devices on
 * that bus, and shows live readings from the connected device. buttonConnect_Click opens the
 * context, scans for a first device and hands off to OnDeviceConnect. OnDeviceConnect reads the
 * identity registers, picks a register file, rebuilds the tabs and starts threadUpdateStartFunc,
 * which polls registers in the background and posts the converted values to labels through
 * MayBeginInvoke. The handlers share context, device, runner, threadUpdateStart and its Run and
 * Pause flags. Any path that closes or reopens device first aborts and joins the poll thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PrinoNo;
using Utils;
using System.IO.Ports;
using System.Text;
using System.Net.NetworkInformation;
using static System.Windows.Forms.DataFormats;
using System.IO;
using System.Collections.Generic;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passes the four selected channel registers to runner and clears it. Does nothing until
        /// runner exists. The defaulted parameters let code call it with no arguments.
        /// </summary>
        private void comboBoxRunCh_SelectionChanged(object sender = null, EventArgs e = null)
        {
            if (runner == null) return;
            runner.setInputRegisters(readComboboxRunCh());
            runner.Clear();
        }


        /// <summary>
        /// Takes the SmRegistry bound to each of the four channel combos and looks it up again by
        /// its desc through GetRegistry. The returned array therefore holds the registry's own
        /// entries, not the objects bound to the combos. The loop bound of 4 matches the array
        /// length.
        /// </summary>
        private SmRegistry[] readComboboxRunCh()
        {
            var registers = new SmRegistry[] {
                (SmRegistry)comboBoxRunCh1.SelectedValue,
                (SmRegistry)comboBoxRunCh2.SelectedValue,
                (SmRegistry)comboBoxRunCh3.SelectedValue,
                (SmRegistry)comboBoxRunCh4.SelectedValue
                    };

            for (int i=0; i<4; i++) registers[i] = GetRegistry(registers[i].desc);
            return registers;
        }


        /// <summary>
        /// Keeps the numeric box and the track bar in step. The track bar runs from -100 to 100
        /// percent of 32767. Setting the other control raises this handler again, and the Ignore
        /// flag makes that nested call return at once.
        /// </summary>
        private void RunTarget_ValueChanged(object sender, EventArgs e = null)
        {
            if (RunTarget_ValueChanged_Ignore) return;
            RunTarget_ValueChanged_Ignore = true;
            double value;
            if (sender.GetType() == typeof(NumericUpDown))
            {
                NumericUpDown nud = (NumericUpDown)sender;
                value = (double)nud.Value;
                // Example: 16384 gives 16384*100/32767 = 50.0015, which becomes 50. 40000 gives
                // about 122, which the clamp below cuts to 100.
                int trackBarValue = System.Convert.ToInt32(value * 100 / 32767);
                if (trackBarValue < -100) trackBarValue = -100;
                if (trackBarValue > 100) trackBarValue = 100;
                trackBarRunTarget.Value = trackBarValue;
            }
            else if (sender.GetType() == typeof(TrackBar))
            {
                TrackBar tb = (TrackBar)sender;
                // tb.Value * 32767 is integer math that stays within int range for ±100; dividing
                // by 100.0 keeps the fraction. Example: 50 gives 16383.5.
                value = tb.Value * 32767 / 100.0;
                numericUpDownRunTarget.Value = (decimal)value;
            }
            else
            {
                MessageBox.Show("Unsupported type!", "RunTarget_ValueChanged()");
                return;
            }
            RunTarget_ValueChanged_Ignore = false;

            // Writes to the device only while a run is active; otherwise the value stays in the
            // controls. The value written is the one from the control that raised the event, not
            // the rounded value copied into the other control.
            if (runIsStarted) GetRegistry("TargetInput").Write(device, value);
        }


        /// <summary>
        /// Converts the selected value to int and uses it as runner.updateInterval. Senders that
        /// are not a ComboBox, or a null runner, change nothing.
        /// </summary>
        private void comboBoxRunInterval_SelectedIndexChanged(object sender, EventArgs e = null)
        {
            if (sender.GetType() != typeof(ComboBox)) return;
            ComboBox cb = (ComboBox)sender;
            if (runner != null) runner.updateInterval = System.Convert.ToInt32(cb.SelectedValue);
        }

        /// <summary>
        /// Picks the CSV log path. OverwritePrompt is off because the code below asks its own
        /// question, which offers to append. Cancelling either dialog leaves textBoxRunLogFile
        /// unchanged.
        /// </summary>
        private void RunLogPath_Click(object sender = null, EventArgs e = null)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.FileName = textBoxRunLogFile.Text;
			saveFileDialog.OverwritePrompt = false;
            saveFileDialog.RestoreDirectory = false;
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
			
            // Check if exist and confirm override or append if so
            if (System.IO.File.Exists(saveFileDialog.FileName))
            {
                // OK means append and accept the path. Cancel returns and keeps the earlier path.
                var result = MessageBox.Show(string.Format("File {0} already exits.\nDo you want to append data to this file?\nAnswer no to keep old log file setting.",
                    saveFileDialog.FileName), "Append data to file?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK) return;
            }

            textBoxRunLogFile.Text = saveFileDialog.FileName;
            // Puts the caret at the last character so the file-name end of a long path scrolls
            // into view.
            textBoxRunLogFile.Select(textBoxRunLogFile.Text.Length - 1, 0);
        }


        /// <summary>
        /// Checking the box copies the path into runner.logFile and starts logging only when the
        /// path is non-empty. It also locks the path controls, so the file cannot change while
        /// logging runs.
        /// </summary>
        private void checkBoxRunLogEnabled_CheckedChanged(object sender, EventArgs e = null)
        {
            if (runner == null) return;
            if (sender.GetType() == typeof(CheckBox))
            {
                CheckBox cb = (CheckBox)sender;
                if (cb.CheckState == CheckState.Checked)
                {
                    runner.logFile = textBoxRunLogFile.Text;
                    // An empty path sets the box back to Unchecked. That raises this handler again
                    // through its else branch, which unlocks the controls and clears
                    // loggingEnabled.
                    if (runner.logFile.Length > 0)
                    {
                        runner.loggingEnabled = true;
                        buttonRunLogPath.Enabled = false;
                        textBoxRunLogFile.Enabled = false;
                    }
                    else cb.CheckState = CheckState.Unchecked;
                }
                else
                {
                    buttonRunLogPath.Enabled = true;
                    textBoxRunLogFile.Enabled = true;
                    runner.loggingEnabled = false;
                }
            }
        }


        /// <summary>
        /// Reads temperature, speed and torque, converts them and posts the text to the run labels
        /// with MayBeginInvoke, so it can be called off the UI thread. Read results are not checked
        /// here.
        /// </summary>
        private void RunDataUpdate_Callback()
        {
            // Read run data
            GetRegistry("TempMotor").Read(device, out double temp);
            GetRegistry("MotorSpeed").Read(device, out double speed);
            GetRegistry("MotorTorque").Read(device, out double torque);

            // Unit conversions: raw temperature is in 1/100 °C (2534 gives 25.3 °C). Speed times
            // 60/256 turns raw 256 into 60 rpm. Raw torque divided by 1000 gives Nm.
            temp = temp / 100.0;
            speed = speed * 60 / 256;
            torque = torque / 1000.0;
            // 0.1047 is about 2π/60 and turns rpm into rad/s. Example: 2 Nm at 1500 rpm gives
            // 2*1500*0.1047 = 314.1 W.
            double power = torque * speed * 0.1047; // Mechanical, don't include driver loss

            // Update GUI  
            this.MayBeginInvoke(delegate
            {
                labelRunTempValue.Text = string.Format("{0:F1} °C", temp);
                labelRunSpeedValue.Text = string.Format("{0:F0} rpm", speed);
                labelRunTorqueValue.Text = string.Format("{0:F2} Nm", torque);
                labelRunPowerValue.Text = string.Format("{0:F1} W", power);
            });
        }


        /// <summary>
        /// Fills the baud, CAN adapter, CAN bit-rate and CAN channel lists as drop-down-only
        /// combos. Each list is given its data before any selection is made.
        /// </summary>
        private void MainForm_Init_Start(object sender, EventArgs e)
        {
            // Port baud ComboBox
            comPortBaudRate.Items.Clear();
            comPortBaudRate.Items.Add(4800);
            comPortBaudRate.Items.Add(9600);
            comPortBaudRate.Items.Add(19200);
            comPortBaudRate.Items.Add(38400);
            comPortBaudRate.Items.Add(57600);
            comPortBaudRate.Items.Add(115200);
            comPortBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            // The baud items must exist before ComboRegLoad runs. 57600 is passed to it along with
            // the combo.
            ComboRegLoad(comPortBaudRate, 57600);

            // CAN interface
            comboBox_canAdapter.DataSource = new List<NameValueType>() {
                new NameValueType() { Name = "Kvaser", Value = 0 }
            };
            comboBox_canAdapter.SelectedIndex = 0;
            comboBox_canAdapter.DisplayMember = "Name";
            comboBox_canAdapter.ValueMember = "Value";
            comboBox_canAdapter.DropDownStyle = ComboBoxStyle.DropDownList;

            comboBox_canRate.DataSource = new List<NameValueType>() {
                new NameValueType() { Name = "50 kbit/s", Value = 50000 },
                new NameValueType() { Name = "125 kbit/s", Value = 125000 },
                new NameValueType() { Name = "250 kbit/s", Value = 250000 },
                new NameValueType() { Name = "500 kbit/s", Value = 500000 },
                new NameValueType() { Name = "800 kbit/s", Value = 800000 },
                new NameValueType() { Name = "1 mbit/s", Value = 1000000 },
            };
            // Index 2 selects the 250 kbit/s entry.
            comboBox_canRate.SelectedIndex = 2;
            comboBox_canRate.DisplayMember = "Name";
            comboBox_canRate.ValueMember = "Value";
            comboBox_canRate.DropDownStyle = ComboBoxStyle.DropDownList;

            comboBox_canChannel.DataSource = new List<NameValueType>() {
                new NameValueType() { Name = "Channel 0", Value = 0 },
                new NameValueType() { Name = "Channel 1", Value = 1 },
                new NameValueType() { Name = "Channel 2", Value = 2 },
                new NameValueType() { Name = "Channel 3", Value = 3 }
            };
            comboBox_canChannel.DisplayMember = "Name";
            comboBox_canChannel.ValueMember = "Value";
            comboBox_canChannel.DropDownStyle = ComboBoxStyle.DropDownList;

            // Only a call with a real sender resets the connect button and the device fields. A
            // call with a null sender leaves them as they are.
            if (sender != null)
            {
                buttonConnect.Text = "Connect";

                DeviceAddress_NoDevice();
            }
            if (!device.isOpen)
                toolStripStatusLabelConnection.Text = StringStatusDisconnected();

        }


        /// <summary>
        /// Aborts the two background threads if they are alive, then saves the port and baud
        /// selections.
        /// </summary>
        private void MainForm_FormClosing_Start(object sender, FormClosingEventArgs e)
        {
            // Stop logging thread
            if (threadUpdateRegs != null)
					if (threadUpdateRegs.IsAlive)
					{
						threadUpdateRegsRun = true;
						threadUpdateRegs.Abort();
					}

            // Kill threads
            if (threadUpdateStart != null)
                if (threadUpdateStart.IsAlive)
                {
                    threadUpdateStartRun = true;
                    threadUpdateStart.Abort();
                }

            // Save ports
            try
            {
                // Saving is skipped when nothing is selected. Any exception from saving is
                // swallowed so the form can still close.
                if (comPortSelection.SelectedIndex >= 0)
                    ComboRegSave(comPortSelection);
                if (comPortBaudRate.SelectedIndex >= 0)
                    ComboRegSave(comPortBaudRate);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Switches every control that needs an open device, including the setup controls handled
        /// by enableConnectedControlsSetup.
        /// </summary>
        private void enableConnectedControls(bool connected)
        {
            groupBoxRegisters.Enabled = connected;
            buttonScanNext.Enabled = connected;
            buttonScanPrev.Enabled = connected;
            enableConnectedControlsSetup(connected);
            button_burn_flash.Enabled = connected;
            button_eventWrite_motor.Enabled = connected;
            button_eventRead_motor.Enabled = connected;
        }

        /// <summary>
        /// Toggles the connection: if the context is open, it disconnects. Otherwise it opens a
        /// context for the selected transport, replaces device, locks the connection settings,
        /// scans for a first device and finishes in OnDeviceConnect.
        /// </summary>
        private void buttonConnect_Click(object sender = null, EventArgs e = null)
        {
            if (context.isOpen)
            {
                Disconnect();
                return;
            }
            // The address box is reset to 0 before any attempt. OnDeviceConnect later shows the
            // real address.
            textBoxAddress.Text = "0";
            MelteRix.SmResult result = MelteRix.SmResult.RESULT_ERROR;
            if (radioButton_serial.Checked)
                result = context.ContextModbusDevice(comPortSelection.CodedText, (int)comPortBaudRate.SelectedItem);
            else if (radioButton_usb.Checked)
                result = context.ContextUsb();
            else if (radioButton_can.Checked)
                result = context.ContextCan((int)comboBox_canChannel.SelectedValue, (int)comboBox_canRate.SelectedValue);
            else
            {
                toolStripStatusLabelConnection.Text = "Select connection method (Modbus, CAN or USB)  before connecting";
                return;
            }

            // On a failed bus open the status shows an error and the GUI stays in its disconnected
            // state.
            if (result != MelteRix.SmResult.RESULT_OK)
            {
                toolStripStatusLabelConnection.Text = "Could not connect bus";
                return;
            }

            // Close device, create new
            device.Close();
            // The old device object is closed before it is replaced by one bound to the newly
            // opened context.
            device = new MelteRix.DalleNoDevice(context);
            // Update GUI
            groupBoxConnection.Enabled = false;
            buttonConnect.Text = "Disconnect";
            enableConnectedControls(true);

            // Set a suitable time out and scan
            context.SetTimeout(busTimeout);
            toolStripStatusLabelConnection.ForeColor = SystemColors.ControlText;
            // Forces a repaint, because the scan below blocks the UI thread.
            this.Update();
            int nextAddress = 0;
            bool found = false;

            // Non-USB buses are scanned upward from context.MinDeviceAddress. USB opens USB index
            // 1 and takes the address the device reports.
            if (context.currentContextType != MelteRix.DalleNoContext.ContextType.USB)
                found = ScanForNextDevice(context.MinDeviceAddress, context, out nextAddress);
            else
                found = ScanForUsbDevice(out nextAddress);

            if (found)
            {
                // The second argument is the USB index; ScanForUsbDevice also probes index 1.
                device.Open(nextAddress, 1);
                OnDeviceConnect();
            }
            else
            {
                // The message is built before Disconnect, because Disconnect overwrites the status
                // label through DeviceAddress_NoDevice.
                var status = string.Format(stringStatusNotFound, context.desription);
                Disconnect();
                toolStripStatusLabelConnection.Text = status;

                // Clearing the Run flag makes any poll loop still running end at its next check.
                threadUpdateStartRun = false;
            }
        }


        /// <summary>
        /// Closes the device before destroying its context, resets the identity fields and status,
        /// disables device controls and unlocks the connection settings.
        /// </summary>
        private void Disconnect()
        {
            device.Close();
            context.Destroy();
            buttonConnect.Text = "Connect";
            DeviceAddress_NoDevice();
            enableConnectedControls(false);

            buttonConnect.Enabled = true;
            groupBoxConnection.Enabled = true;
        }


        /// <summary>
        /// Probes one address and reports each step on the status bar, repainting at once because
        /// it runs on the UI thread. It returns true on a hit and leaves the probe open; callers
        /// close it.
        /// </summary>
        private bool checkDevice(int indexToProbe, MelteRix.DalleNoDevice probe, int indexToProbeUSB = 0)
        {
            if (context.currentContextType == MelteRix.DalleNoContext.ContextType.USB)
            {
                // On USB the probe is opened only if it is not already open, so across a scan loop
                // it stays on one USB index.
                toolStripStatusLabelConnection.Text = string.Format("Probing USB #{0} {1} address {2}", indexToProbeUSB, probe.bridgeMode?"bridge":"", indexToProbe);
                this.Update();
                // Open and try to read only the device address register
                if (!probe.isOpen)
                    probe.Open(indexToProbe, indexToProbeUSB);

                if (probe.isOpen)
                {
                    UInt16 address;
                    // A USB hit needs a successful read of REG_ADDRESS that returns the probed
                    // address. Example: probing 5 and reading back 5 with RESULT_OK counts;
                    // reading 3, or a failed read, does not.
                    MelteRix.SmResult result = probe.Get16((int)MelteRix.CommonRegisters.REG_ADDRESS, out address, indexToProbe);
                    if ((address == indexToProbe) && (result == MelteRix.SmResult.RESULT_OK))
                    {
                        toolStripStatusLabelConnection.Text = string.Format("Found device at USB #{0} bridge address {1}", indexToProbeUSB, indexToProbe);
                        this.Update();
                        return true;
                    }
                }
            }
            else
            {
                // On other buses a successful open at the address counts as a hit.
                toolStripStatusLabelConnection.Text = string.Format("Probing device address {0}", indexToProbe);
                this.Update();
                probe.Open(indexToProbe, 0);
                if (probe.isOpen)
                {
                    toolStripStatusLabelConnection.Text = string.Format("Found device at address {0}", indexToProbe);
                    this.Update();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans upward from from to context.MaxDeviceAddress inclusive and returns the first
        /// address that answers; next stays -1 when none does. Example: from 4 probes 4, 5, ...
        /// until checkDevice returns true.
        /// </summary>
        private bool ScanForNextDevice(int from, MelteRix.DalleNoContext context, out int next)
        {
            next = -1;
            if (from <= 0) return false; // Don't scan broadcast address

            // Create temporary device object
            MelteRix.DalleNoDevice probe = new MelteRix.DalleNoDevice(context);
            // Start scan
            for (int i = from; i <= context.MaxDeviceAddress; i++)
            {
                if (checkDevice(i, probe))
                {
                    next = i;
                    probe.Close();
                    return true;
                }
            }
            probe.Close();
            return false;
        }
        /// <summary>
        /// USB scan. In bridge mode it walks addresses on the current USB index, then the following
        /// indexes from address 1, and keeps going while Open(1, nextUSB) succeeds. Otherwise it
        /// only tries the next USB index at address 0. nextUSB is passed by ref, so the caller
        /// learns which index was used.
        /// </summary>
        private bool ScanForNextDevice(int from, MelteRix.DalleNoContext context, out int next, ref int nextUSB)
        {
            next = -1;
            if (from <= 0) return false; // Don't scan broadcast address

            // Create temporary device object
            MelteRix.DalleNoDevice probe = new MelteRix.DalleNoDevice(context);
            // if bridgemode run through more usb-devices
            if (device.bridgeMode)
            {
                probe.bridgeMode = true;
                // Start scan
                do
                {
                    for (int i = from; i <= context.MaxDeviceAddress; i++)
                    {
                        if (checkDevice(i, probe, nextUSB))
                        {
                            next = i;
                            probe.Close();
                            return true;
                        }
                    }
                    nextUSB++;
                    from = 1;
                    probe.Close();
                    // On a non-USB context the scan stops after one pass over the current USB
                    // index.
                    if (context.currentContextType != MelteRix.DalleNoContext.ContextType.USB)
                        break;
                } while (probe.Open(1, nextUSB) == MelteRix.SmResult.RESULT_OK);
            }
            else // not bridgemode, only scan in selected one usb-device
            {
                // The pre-increment tries the following index: nextUSB 1 tries 2. The ref value
                // stays advanced even when the open fails.
                if (probe.Open(0, ++nextUSB) == MelteRix.SmResult.RESULT_OK)
                {
                    next = probe.deviceAddress;
                    probe.Close();
                    return true;
                }
            }
            probe.Close();
            return false;
        }

        /// <summary>
        /// Scans downward from from to 1. Address 0 is never probed, and from at or below 0 returns
        /// false at once.
        /// </summary>
        private bool ScanForPrevDevice(int from, MelteRix.DalleNoContext context, out int next)
        {
            next = -1;
            if (from <= 0) return false; // Don't scan broadcast address

            // Create temporary device object
            MelteRix.DalleNoDevice probe = new MelteRix.DalleNoDevice(context);
            // Start scan
            for (int i = from; i > 0; i--)
            {
                if (checkDevice(i, probe))
                {
                    next = i;
                    probe.Close();
                    return true;
                }
            }
            probe.Close();
            return false;
        }

        /// <summary>
        /// Reverse USB scan. In bridge mode it walks addresses downward, then steps to the previous
        /// USB index and restarts from context.MaxDeviceAddress. A from of 0 passes the check; the
        /// address loop then runs zero times and the scan moves straight to the previous index.
        /// </summary>
        private bool ScanForPrevDevice(int from, MelteRix.DalleNoContext context, out int next, ref int nextUSB)
        {
            next = -1;
            if (from < 0) return false; // Don't scan broadcast address

            // Create temporary device object
            MelteRix.DalleNoDevice probe = new MelteRix.DalleNoDevice(context);
            // if bridgemode run through more usb-devices
            if (device.bridgeMode)
            {
                probe.bridgeMode = true;
                // Start scan
                do
                {
                    for (int i = from; i > 0; i--)
                    {
                        if (checkDevice(i, probe, nextUSB))
                        {
                            next = i;
                            probe.Close();
                            return true;
                        }
                    }
                    nextUSB--;
                    from = context.MaxDeviceAddress;
                    probe.Close();
                    // Reaching USB index 0 ends the scan, so this path only visits indexes 1 and
                    // above.
                    if (nextUSB == 0)
                    {
                        probe.Close();
                        return false;
                    }

                    if (context.currentContextType != MelteRix.DalleNoContext.ContextType.USB)
                        break;
                } while (probe.Open(1, nextUSB) == MelteRix.SmResult.RESULT_OK);
            }
            else // not bridgemode, only scan in selected one usb-device
            {
                // Without bridge mode, only the previous index is tried, at address 0. Example:
                // nextUSB 2 tries index 1.
                if (probe.Open(0, --nextUSB) == MelteRix.SmResult.RESULT_OK)
                {
                    next = probe.deviceAddress;
                    probe.Close();
                    return true;
                }
            }
            probe.Close();
            return false;
        }


        /// <summary>
        /// Opens address 0 on USB index 1 and reports the address the device itself gives. The
        /// probe is closed on both outcomes.
        /// </summary>
        private bool ScanForUsbDevice(out int address)
        {
            address = -1;

            // Create temporary device object
            MelteRix.DalleNoDevice probe = new MelteRix.DalleNoDevice(context);
            // Start scan
            if (probe.Open(0,1) == MelteRix.SmResult.RESULT_OK)
            {
                address = probe.deviceAddress;
                probe.Close();
                return true;
            }
            probe.Close();
            return false;
        }

        /// <summary>
        /// Steps to the neighbouring device in the direction of the clicked button. Needs both
        /// context and device open. Stops polling, closes device and, on USB, redetects bridge
        /// mode. It then scans and reopens either the found device or the previous one, and
        /// finishes in OnDeviceConnect.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            if (!context.isOpen || !device.isOpen) return;
            // Temporarily pause any threadUpdateStart items
            threadUpdateStartRun = false;
            threadUpdateStartPause = true;
            if (threadUpdateStart != null)
                if (threadUpdateStart.IsAlive)
                {
                    threadUpdateStart.Abort();
                    threadUpdateStart.Join();
                }
            device.Close();
            if (context.currentContextType == MelteRix.DalleNoContext.ContextType.USB)
            {
                MelteRix.DalleNoDevice usbTestDevice = new MelteRix.DalleNoDevice(context);
                if (!usbTestDevice.isOpen)
                {
                    // Opens a separate test device at address 0 on the current USB index, so the
                    // firmware register can be read directly.
                    usbTestDevice.Open(0,device.usbAddress);
                }

                if (usbTestDevice.isOpen)
                {
                    UInt16 firmwareVersion;
                    MelteRix.SmResult result = usbTestDevice.Get16((int)MelteRix.CommonRegisters.REG_VER_FIRMWARE, out firmwareVersion,0);

                    // Bridge mode needs a successful read and a value of at least 0x300. Example:
                    // 0x0301 sets it; 0x02FF or a failed read clears it.
                    if ((firmwareVersion >= 0x300) && (result == MelteRix.SmResult.RESULT_OK))
                    {
                        device.bridgeMode = true;
                    }
                    else
                    {
                        device.bridgeMode = false;
                    }

                }

                usbTestDevice.Close();
            }
            int nextAddress = 0;

            // usbAddress stays 0 on non-USB contexts, so the reopen below uses index 0 there.
            int usbAddress = 0;
            bool found = false;
            // Any sender other than buttonScanPrev scans forward. Both directions start one
            // address away from the current device.
            if (((Button)sender).Name == "buttonScanPrev")
                if (context.currentContextType == MelteRix.DalleNoContext.ContextType.USB)
                {
                    usbAddress = device.usbAddress;
                    found = ScanForPrevDevice(device.deviceAddress - 1, context, out nextAddress, ref usbAddress);
                }
                else
                    found = ScanForPrevDevice(device.deviceAddress - 1, context, out nextAddress);
            else
                if (context.currentContextType == MelteRix.DalleNoContext.ContextType.USB)
                {
                    usbAddress = device.usbAddress;
                    found = ScanForNextDevice(device.deviceAddress + 1, context, out nextAddress, ref usbAddress);
                }
            else
                found = ScanForNextDevice(device.deviceAddress + 1, context, out nextAddress);

            if (found)
            {
                device.Open(nextAddress,usbAddress);
                textBoxAddress.Text = nextAddress.ToString();
            }
            else
            {
                toolStripStatusLabelConnection.Text = "Found no other device in search direction";
                this.Update();
                System.Threading.Thread.Sleep(1000);
                // When nothing is found, the message stays visible for a second and then the
                // previous device is reopened, so the session continues where it was.
                device.Open(device.deviceAddress, device.usbAddress);
            }
            OnDeviceConnect();
        }

        /// <summary>
        /// Resets the identity fields to "-" and greys the status text.
        /// </summary>
        private void DeviceAddress_NoDevice()
        {
            textBoxDeviceModel.Text = "-";
            textBoxDeviceHardware.Text = "-";
            textBoxDeviceFirmware.Text = "-";
            textBoxDeviceSerial.Text = "-";
            textBoxDeviceVerParam.Text = "-";

            toolStripStatusLabelConnection.Text = StringStatusDisconnected();
            toolStripStatusLabelConnection.ForeColor = colorDisabled;
        }


        /// <summary>
        /// Loads a newly opened device into the form. It stops polling, checks the link by reading
        /// the model name, fills the identity fields and picks a register file. It then saves and
        /// rebuilds the tabs and restarts the poll thread on success. A failed model read
        /// disconnects with the plain disconnected status.
        /// </summary>
        private void OnDeviceConnect(object sender = null, EventArgs e = null)
        {  
            // Temporarily pause any threadUpdateStart items
            threadUpdateStartRun = false;
            threadUpdateStartPause = true;
            if (threadUpdateStart != null)
                if (threadUpdateStart.IsAlive)
                {
                    threadUpdateStart.Abort();
                    threadUpdateStart.Join();
                }


            // Check communication health
            MelteRix.SmResult result = device.GetString((int)MelteRix.CommonRegisters.REG_MODEL_NAME, out string model);
            if (result != MelteRix.SmResult.RESULT_OK)
            {
                Disconnect();
                return;
            }
            textBoxAddress.Text = device.deviceAddress.ToString();
            result = device.GetString((int)MelteRix.CommonRegisters.REG_SERIAL_NUMBER, out string serial);
            textBoxDeviceSerial.Text = serial;
            textBoxDeviceModel.Text = model;
            textBoxDeviceHardware.Text = device.VersionToString(MelteRix.CommonRegisters.REG_VER_HARDWARE);
            textBoxDeviceFirmware.Text = device.VersionToString(MelteRix.CommonRegisters.REG_VER_FIRMWARE);
            textBoxDeviceVerParam.Text = device.VersionToString(MelteRix.CommonRegisters.REG_VER_PARAMETERS);
            // Set register file
            string file = string.Format("PrinoNo_p{0}.dat", device.VersionToString(MelteRix.CommonRegisters.REG_VER_PARAMETERS));
            if (File.Exists(file)) registersFile = file;
            else
            {
                registersFile = "PrinoNo_Default.dat";
                // A missing file falls back to the default register file. The modal message blocks
                // the UI until it is closed.
                MessageBox.Show(string.Format("Could not find register file ''{0}''\nPlease visit DalleNo website and download latest register files or the latest version of GarvoRio.", file), "View manual");
            }

            // result here comes from the serial-number read. A failed serial read therefore
            // disconnects after the register file has already been chosen.
            if (result != MelteRix.SmResult.RESULT_OK)
            {
                var status = string.Format("Failed to connect to {0} address {1}", context.desription, device.deviceAddress);
                Disconnect();
                toolStripStatusLabelConnection.Text = status;
                toolStripStatusLabelConnection.ForeColor = colorDisabled;
            }
            else
            {
                // Read registers
                Utils.FileHandler.ReadRegistersToDataTable(registersFile, out device.registerMap, out DataTable table);

                // On success the register map is loaded from registersFile, and the status names
                // the USB index and bridge mode on USB, or uses stringStatusConnected on other
                // buses.
                if (context.currentContextType == MelteRix.DalleNoContext.ContextType.USB)
                {
                    if (device.bridgeMode)
                        toolStripStatusLabelConnection.Text = string.Format("Connected to USB #{0} bridge address {1} ({2})", device.usbAddress, device.deviceAddress, registersFile);
                    else
                        toolStripStatusLabelConnection.Text = string.Format("Connected to USB #{0} address {1} ({2})", device.usbAddress, device.deviceAddress, registersFile);
                }
                else
                    toolStripStatusLabelConnection.Text = string.Format(stringStatusConnected, context.desription, device.deviceAddress, registersFile);
                toolStripStatusLabelConnection.ForeColor = colorEnabled;
            }

            // Update controls
            MainForm_FormClosing(null, null); // Save controls registry
            MainForm_InitTabs(null, null); // Create controls again

            // Start stream thread
            if (result == MelteRix.SmResult.RESULT_OK)
            {
                // Blocks the UI thread for 250 ms and then starts a new background poll thread.
                // Run is set before Start, so the thread's outer loop condition holds on its first
                // check.
                System.Threading.Thread.Sleep(250);
                threadUpdateStart = new System.Threading.Thread(threadUpdateStartFunc);
                threadUpdateStart.IsBackground = true;
                threadUpdateStartRun = true;
                threadUpdateStart.Start();
            }
        }

        /// <summary>
        /// Background poll. It clears Pause, which OnDeviceConnect set, names the thread once, and
        /// reads the analog full scale before looping. The outer loop runs while Run is set and
        /// device is open; the inner loop runs while not paused. An abort returns at once; any
        /// other exit clears the labels.
        /// </summary>
        private void threadUpdateStartFunc()
        {
            threadUpdateStartPause = false;
            // The name is set only while it is null; a thread's Name can be assigned only once.
            if (System.Threading.Thread.CurrentThread.Name == null)
            { System.Threading.Thread.CurrentThread.Name = "threadUpdateStartFunc"; }
            ushort analogFullScale = 0;
            device.Get16(142, out analogFullScale, 0);
            // A full-scale value of 0 is replaced by 500, which also keeps the division below
            // finite.
            if (analogFullScale == 0)
            {
                analogFullScale = 500;
            }
            try
            {
                while (threadUpdateStartRun && device != null && device.isOpen)
                {
                    while (threadUpdateStartPause == false && threadUpdateStartRun && device != null && device.isOpen)
                    {
                        // The reads are joined with ||, so they stop at the first failure and all
                        // ten values are assigned only when every read succeeds.
                        if (
                            GetRegistry("TempMotor").Read(device, out double temp) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("MotorSpeed").Read(device, out double speed) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("MotorTorque").Read(device, out double torque) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Supply").Read(device, out double supply) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("MotorPosition").Read(device, out double motorPosition) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Analog1").Read(device, out double analog1) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Analog2").Read(device, out double analog2) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Analog3").Read(device, out double analog3) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Analog4").Read(device, out double analog4) != MelteRix.SmResult.RESULT_OK
                            || GetRegistry("Input").Read(device, out double inputint) != MelteRix.SmResult.RESULT_OK )
                        {
                            break; // If reading fails, exit loop, try to reset connection
                        }
                        // Same conversions as RunDataUpdate_Callback. Supply is in 1/100 V (2400
                        // gives 24.0 V). Position raw 1024 divided by 11.378 gives 90.0.
                        temp = temp / 100.0;
                        speed = speed * 60 / 256;
                        torque = torque / 1000.0;
                        double power = torque * speed * 0.1047; // Mechanical, don't include driver loss
                        supply = supply / 100.0;
                        motorPosition = (motorPosition / 11.378);
                        // Analog scale: counts per volt = 65535 / (reg 142 / 100), reg 142 being the
                        // full scale in 1/100 V. With 500 (the fallback when reg 142 reads 0): 500
                        // / 100 = 5, range = 13107, so 65535 counts show as 5.00 V; 330 gives a
                        // 3.30 V full scale.
                        double range = (65535 / (analogFullScale / 100.0));
                        analog1 = analog1 / range;
                        analog2 = analog2 / range;
                        analog3 = analog3 / range;
                        analog4 = analog4 / range;
                        // Convert.ToInt32 rounds the double to the nearest integer before the bits
                        // are split.
                        int input = System.Convert.ToInt32(inputint);
                        int dn = 0;
                        int[] inputBits = new int[11];

                        // Splits the input word into bits, LSB first, so inputBits[k] is input bit
                        // k. Example: 0b101 gives [1,0,1,0,...]. Bits above 10 would overflow the
                        // 11-entry array and throw; negative values leave all zeros.
                        while (input > 0)
                        {
                            int hold = input % 2;
                            input = input / 2;
                            inputBits[dn] = hold;
                            dn = dn + 1;
                        }

                        // The variables are declared inside the loop body, so each posted delegate
                        // keeps its own iteration's values. Only inputBits 0 to 7 are shown.
                        this.MayBeginInvoke(delegate
                        {
                            // Run tab
                            labelStartTempValue.Text = string.Format("{0:F1} °C", temp);
                            labelStartSpeedValue.Text = string.Format("{0:F0} rpm", speed);
                            labelStartTorqueValue.Text = string.Format("{0:F2} Nm", torque);
                            labelStartPowerValue.Text = string.Format("{0:F1} W", power);
                            labelStartVoltageValue.Text = string.Format("{0:F1} V", supply);
                            labelStartPositionValue.Text = string.Format("{0:F1} °", motorPosition);
                            startAnalog1.Text = string.Format("{0:F2} V", analog1);
                            startAnalog2.Text = string.Format("{0:F2} V", analog2);
                            startAnalog3.Text = string.Format("{0:F2} V", analog3);
                            startAnalog4.Text = string.Format("{0:F2} V", analog4);
                            startDigital1.Text = string.Format("{0:F0}", inputBits[0]);
                            startDigital2.Text = string.Format("{0:F0}", inputBits[1]);
                            startDigital3.Text = string.Format("{0:F0}", inputBits[2]);
                            startDigital4.Text = string.Format("{0:F0}", inputBits[3]);
                            startDigital5.Text = string.Format("{0:F0}", inputBits[4]);
                            startDigital6.Text = string.Format("{0:F0}", inputBits[5]);
                            startDigital7.Text = string.Format("{0:F0}", inputBits[6]);
                            startDigital8.Text = string.Format("{0:F0}", inputBits[7]);

                        });
                        System.Threading.Thread.Sleep(250); // Repeat at 4Hz
                    }
                    // A pause, or a failed read that broke the inner loop, waits one second here
                    // before the inner loop is tried again. When the outer loop ends, or a
                    // non-abort exception is caught, the labels below are cleared.
                    System.Threading.Thread.Sleep(1000); // Repeat at 1Hz
                }
            }
            catch (System.Threading.ThreadAbortException)
            { return; }
            catch (Exception)
            { }

            // Send empty data
           this.MayBeginInvoke(delegate
            {
                // Run tab
                labelStartTempValue.Text = string.Format("- °C");
                labelStartSpeedValue.Text = string.Format("- rpm");
                labelStartTorqueValue.Text = string.Format("- Nm");
                labelStartPowerValue.Text = string.Format("- W");
                labelStartVoltageValue.Text = string.Format("- V");
                labelStartPositionValue.Text = string.Format("- °");
                startAnalog1.Text = string.Format("- V");
                startAnalog2.Text = string.Format("- V");
                startAnalog3.Text = string.Format("- V");
                startAnalog4.Text = string.Format("- V");
                // Digital inputs are blanked with a single space rather than "-".
                startDigital1.Text = string.Format(" ");
                startDigital2.Text = string.Format(" ");
                startDigital3.Text = string.Format(" ");
                startDigital4.Text = string.Format(" ");
                startDigital5.Text = string.Format(" ");
                startDigital6.Text = string.Format(" ");
                startDigital7.Text = string.Format(" ");
                startDigital8.Text = string.Format(" ");
            });

        }
    }
}
