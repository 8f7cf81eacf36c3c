using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using MelteRix;
using PrinoNo;
using ZedGraph;
using System.Windows.Forms.DataVisualization.Charting;
using static System.Net.Mime.MediaTypeNames;
using Application = System.Windows.Forms.Application;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Button = System.Windows.Forms.Button;
using DockStyle = System.Windows.Forms.DockStyle;
using Control = System.Windows.Forms.Control;
using ComboBox = System.Windows.Forms.ComboBox;
using TextBox = System.Windows.Forms.TextBox;
using TabControl = System.Windows.Forms.TabControl;
using System.Linq;
using System.Management;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Repaints now so the cleared log and the notice show before the blocking run below. If
        /// the icd3cmd path does not exist, nothing runs and the button stays yellow.
        /// </summary>
        private void buttonPCBAstart_Click(object sender, EventArgs e)
        {
            resetButtonColor();
            buttonPCBAstart.BackColor = Color.Yellow;
            comPortUsed = comPortComboPCBAtest.CodedText;
            // Built from the motor type and hex path labels. For example, type A and path
            // C:\fw.hex give "/PA /FC:\fw.hex /M /L".
            string cmdArgs = string.Format(@"/P{0} /F{1} /M /L", labelPCBAmotorType.Text, labelPCBAhexfilePath.Text);
            richTextBoxPCBAHexTest.Clear();
            richTextBoxPCBAHexTest.AppendText(cmdArgs + Environment.NewLine);
            richTextBoxPCBAHexTest.AppendText("Running icd3cmd.exe, loading .hex file into processor. This can take a while." + Environment.NewLine);
            Refresh();
            if (File.Exists(labelPCBAicd3cmdPath.Text))
            {
                icd3cmdProcess?.Dispose();
                icd3cmdProcess = new Process();

                icd3cmdProcess.StartInfo.FileName = labelPCBAicd3cmdPath.Text;
                icd3cmdProcess.StartInfo.Arguments = cmdArgs;
                icd3cmdProcess.StartInfo.UseShellExecute = false;
                icd3cmdProcess.StartInfo.RedirectStandardOutput = true;
                icd3cmdProcess.StartInfo.RedirectStandardError = true;
                icd3cmdProcess.StartInfo.CreateNoWindow = true;
                icd3cmdProcess.EnableRaisingEvents = true;

                // Exited fires only because EnableRaisingEvents is set above. Onicd3cmdExit then
                // reports pass or fail.
                icd3cmdProcess.Exited += Onicd3cmdExit;

                icd3cmdProcess.Start();
                // Both streams are read to the end and the exit is awaited on the UI thread, so
                // the window does not respond until programming ends. The error stream is read
                // alongside, so a full error pipe cannot stall the tool.
                var stdErrorRead = icd3cmdProcess.StandardError.ReadToEndAsync();
                string stdOutput = icd3cmdProcess.StandardOutput.ReadToEnd();
                richTextBoxPCBAHexTest.AppendText(stdOutput);
                string stdError = stdErrorRead.Result;
                richTextBoxPCBAHexTest.AppendText(stdError);
                richTextBoxPCBAHexTest.ScrollToCaret();
                icd3cmdProcess.WaitForExit();
            }

        }

        private void Onicd3cmdExit(object sender, System.EventArgs e)
        {
            string outPutString = ""; 
            // Exit code 0 is the only pass. Any other code marks programming as failed.
            if (icd3cmdProcess.ExitCode == 0)
            {
                outPutString += "*****************************************************" + Environment.NewLine;
                outPutString += "Programming of PCBA passed OK!" + Environment.NewLine;
                this.MayBeginInvoke(() => buttonPCBAstart.BackColor = Color.Green);
            }
            else
            {
                outPutString += "*****************************************************" + Environment.NewLine;
                outPutString += "An error have occured in icd3cmd.exe please check text above." + Environment.NewLine;
                outPutString += "*****************************************************" + Environment.NewLine;
                outPutString += "Programming of PCBA failed!" + Environment.NewLine;
                this.MayBeginInvoke(() => buttonPCBAstart.BackColor = Color.Red);
            }
            // Exited can be raised off the UI thread, so the colour and the log text are queued
            // through MayBeginInvoke.
            this.MayBeginInvoke(delegate () 
            { 
                richTextBoxPCBAHexTest.AppendText(outPutString); 
                richTextBoxPCBAHexTest.ScrollToCaret(); 
            });
        }

        private void buttonPCBATestPCBAJig_Click(object sender, EventArgs e)
        {
            resetButtonColor();
            richTextBoxPCBAHexTest.Clear();
            buttonPCBATestPCBAJig.BackColor = Color.Yellow;
            // The PCBA tab's own port combo decides comPortUsed for this check.
            comPortUsed = comPortComboPCBAtest.CodedText;
            

            // The argument to readMotorErrorPCB differs per button: 301 here, 300 for standalone,
            // 0 for a plain error read. Only this handler turns the returned flag into a pass or
            // fail colour.
            string outPutString = "";

            (string outputFromReadMotorErrorPCB, bool errorPCBA) = readMotorErrorPCB(301);
            outPutString += outputFromReadMotorErrorPCB;

            outPutString += "*****************************************************" + Environment.NewLine;
            if (errorPCBA)
            {
                outPutString += "PCBA test failed!" + Environment.NewLine;
                buttonPCBATestPCBAJig.BackColor = Color.Red;
            }
            else
            { 
                outPutString += "PCBA test passed OK!" + Environment.NewLine;
                buttonPCBATestPCBAJig.BackColor = Color.Green;
            }
            this.MayBeginInvoke(delegate ()
            {
                richTextBoxPCBAHexTest.AppendText(outPutString);
                richTextBoxPCBAHexTest.ScrollToCaret();
            }); 
        }

        private void buttonTestCode_Click(object sender, EventArgs e)
        {

        }

        private void buttonPCBAreadError_Click(object sender, EventArgs e)
        {
            // Only shows the error text. The returned flag is not used and no button colour is
            // set.
            resetButtonColor();
            comPortUsed = comPortComboPCBAtest.CodedText;
            string outPutString = "";
            (string outputFromReadMotorErrorPCB, bool errorPCBA) = readMotorErrorPCB(0);
            outPutString += outputFromReadMotorErrorPCB;

            this.MayBeginInvoke(delegate ()
            {
                richTextBoxPCBAHexTest.AppendText(outPutString);
                richTextBoxPCBAHexTest.ScrollToCaret();
            });
        }

        private void buttonPCBATestPCBAStandalone_Click(object sender, EventArgs e)
        {
            resetButtonColor();
            comPortUsed = comPortComboPCBAtest.CodedText;
            string outPutString = "";
            outPutString += readMotorErrorPCB(300).Item1;

            this.MayBeginInvoke(delegate ()
            {
                richTextBoxPCBAHexTest.AppendText(outPutString);
                richTextBoxPCBAHexTest.ScrollToCaret();
            });
        }

        void MainForm_Init_Position(object sender, EventArgs e)
        {
            // Each combo gets its own copy of the table. Bound to one shared table, the four
            // combos would share one current row and change together.
            comboBoxPosCh1.DataSource = dtRegisterSelections.Copy();
            comboBoxPosCh1.ValueMember = "data_type";
            comboBoxPosCh1.DisplayMember = "register_name";
            // Label colours match recorder channels 0 to 3, so each label shows its trace colour
            // in the plot.
            labelPosCh1.BackColor = SmRecorder.channelColors[0];

            comboBoxPosCh2.DataSource = dtRegisterSelections.Copy();
            comboBoxPosCh2.ValueMember = "data_type";
            comboBoxPosCh2.DisplayMember = "register_name";
            labelPosCh2.BackColor = SmRecorder.channelColors[1];

            comboBoxPosCh3.DataSource = dtRegisterSelections.Copy();
            comboBoxPosCh3.ValueMember = "data_type";
            comboBoxPosCh3.DisplayMember = "register_name";
            labelPosCh3.BackColor = SmRecorder.channelColors[2];

            comboBoxPosCh4.DataSource = dtRegisterSelections.Copy();
            comboBoxPosCh4.ValueMember = "data_type";
            comboBoxPosCh4.DisplayMember = "register_name";
            labelPosCh4.BackColor = SmRecorder.channelColors[3];

            ComboFill(comboBoxPosTime, triggerTimeNames, triggerTimeValues);

            // These values are saved again in MainForm_FormClosing_Position; keep both lists in
            // step.
            NumericRegLoad(numericUpDownPos1, 0);
            NumericRegLoad(numericUpDownPos2, 0);
            ComboRegLoad(comboBoxPosTime, "4s");

            // load mux from reg XML definition
            ComboRegLoad(comboBoxPosCh1, GetRegistry("MotorPosition").desc);
            ComboRegLoad(comboBoxPosCh2, GetRegistry("MotorSpeed").desc);
            ComboRegLoad(comboBoxPosCh3, GetRegistry("MotorTorque").desc);
            ComboRegLoad(comboBoxPosCh4, GetRegistry("RampSpeed").desc);
            NumericRegLoad(numericUpDownPosCh1Scale, 1);
            NumericRegLoad(numericUpDownPosCh2Scale, 1);
            NumericRegLoad(numericUpDownPosCh3Scale, 1);
            NumericRegLoad(numericUpDownPosCh4Scale, 1);

            // The poll thread only starts once the Position tab is selected, and it starts
            // uninhibited.
            threadUpdatePosRun = false;
            threadUpdatePosInhibit = false;
        }

        void MainForm_FormClosing_Position(object sender, FormClosingEventArgs e)
        {
            // Any running recording is aborted before the settings are saved.
            buttonPosStop_Click();
            NumericRegSave(numericUpDownPos1);
            NumericRegSave(numericUpDownPos2);
            ComboRegSave(comboBoxPosTime);
            ComboRegSave(comboBoxPosCh1);
            ComboRegSave(comboBoxPosCh2);
            ComboRegSave(comboBoxPosCh3);
            ComboRegSave(comboBoxPosCh4);
            NumericRegSave(numericUpDownPosCh1Scale);
            NumericRegSave(numericUpDownPosCh2Scale);
            NumericRegSave(numericUpDownPosCh3Scale);
            NumericRegSave(numericUpDownPosCh4Scale);
        }

        void PosTab_Leave(object sender = null, EventArgs e = null)
        {
            // Writes Mode 1 only while posIsStarted is set.
            if (posIsStarted)
                GetRegistry("Mode").Write(device, (int)RegMode.Reset);
        }

        void PositionSettingsEnable(bool enable)
        {
            buttonPosReset.Enabled = enable;
            numericUpDownPos1.Enabled = enable;
            numericUpDownPos2.Enabled = enable;
            comboBoxPosTime.Enabled = enable;
            // While a move is recorded both Go buttons read "Abort", matching the abort branch in
            // buttonPosStart_Click.
            buttonPosGo1.Text = enable ? "Go" : "Abort";
            buttonPosGo2.Text = enable ? "Go" : "Abort";
            groupBoxPositionCtrlSettings.Enabled = enable;
            groupBoxPositionDiagram.Enabled = enable;
        }

        void buttonPosStart_Click(object sender, EventArgs e)
        {
            // The Tag must name a NumericUpDown in the same parent as the button; that control
            // supplies the move target. A non-Button sender, or a Button without a Tag, is
            // ignored.
            if (sender.GetType() != typeof(Button))
                return;

            Button btn = (Button)sender;
            if (btn.Tag == null)
                return;

            // A second click on either Go button during a recording aborts it instead of starting
            // a new move.
            if (position != null && position.isRecording)
            {
                position.Abort();
                return;
            }

            // check that there is nothing in event handler, print warning. Without an open device
            // nothing is set up or started.
            if (device != null && device.isOpen)
            { 
                bool skip = false;
                // Scans EventDstReg1 to EventDstReg20 and prompts at most once. Yes sets skip so
                // later non-zero registers pass silently. No cancels the start before any setting
                // is written. The scan is skipped when no device is open.
                for (int i = 1; i < 21; i++)
                {
                    int evtReg = 0;
                    string evtRegMember = "EventDstReg" + i.ToString();
                    GetRegistry(evtRegMember).Read(device, out evtReg);
                    if (evtReg != 0 && skip==false)
                    {
                        DialogResult res = System.Windows.Forms.MessageBox.Show("Events/Setup detected in registers. This can lead to unintended motions. \nWe recommend that you do a factory reset before using this function. \nDo you wish to continue anyway?",
                                                                                "Events/Setup detected", 
                                                                                MessageBoxButtons.YesNo);
                        if (res == DialogResult.Yes)
                        {
                            skip = true;
                        }
                        else if (res == DialogResult.No)
                        {
                            return;
                        }
                            
                    }
                }
            }
            else
                return;

            //configure control
            threadUpdatePosInhibit = true;
            // Position polling was paused just above and stays paused until PositionFinished, so
            // the poll thread does not read while the move is set up and recorded.
            int controlkp = Convert.ToInt32(numericUpDownPosKp.Value);
            int controlki = Convert.ToInt32(numericUpDownPosKi.Value);
            int controlkd = Convert.ToInt32(numericUpDownPosKd.Value);
            int controllimit = Convert.ToInt32(numericUpDownPosLimit.Value);
            int controldelay = Convert.ToInt32(numericUpDownPosDelay.Value);
            device.Regulator(controlkp, controlki, controlkd, controllimit, controldelay);

            int controlfriction = Convert.ToInt32(numericUpDownPosFriction.Value);
            int controlinertia = Convert.ToInt32(numericUpDownPosInertia.Value);
            device.Feedforward(controlfriction, controlinertia);

            int ramracc = Convert.ToInt32(numericUpDownPosAccel.Value);
            int ramdec = Convert.ToInt32(numericUpDownPosDecel.Value);
            int ramvel = Convert.ToInt32(numericUpDownPosSpeed.Value);
            device.Ramp(ramvel, ramracc, ramdec, 0);

            device.TargetSettings((int)SmTargetFlags.ABS, (int)SmTargetConditionMask.STOP_TIME, 0, Int32.MinValue, Int32.MaxValue, 0, 0);
            device.TargetSource((int)SmTargetSource.COMMAND);

            // recorder configure
            RegRecState trigger = RegRecState.Trigger;
            RegStatus armcond = RegStatus.STATUS_MOVING;
            ushort startOffset = 100;
            ushort nSamples = comboBox_GetSelectedUInt16(comboBoxPosTime);

            SmRegistry[] mux = new SmRegistry[SmRecorder.numChannels];
            // SelectedValue comes from the data_type column and must hold an SmRegistry, or the
            // cast throws.
            mux[0] = (SmRegistry)comboBoxPosCh1.SelectedValue;
            mux[1] = (SmRegistry)comboBoxPosCh2.SelectedValue;
            mux[2] = (SmRegistry)comboBoxPosCh3.SelectedValue;
            mux[3] = (SmRegistry)comboBoxPosCh4.SelectedValue;
            NumericUpDown[] ch = { numericUpDownPosCh1Scale, numericUpDownPosCh2Scale, numericUpDownPosCh3Scale, numericUpDownPosCh4Scale };

            // Each start replaces the recorder, so Stop, Save and Abort act on the latest run
            // only.
            position = new SmRecorder(zgPosition, device, GetRegistry("RecOffset"), ch, this);
            position.SetFinishedCallback(PositionFinished);

            position.SetProgressBar(toolStripProgressBarCommon.ProgressBar);
            position.Initiate(trigger, armcond, mux, startOffset, nSamples);
            
            // Blocks the UI thread until the recorder reports recording, so the move below starts
            // only after recording is running, or until the recorder has already finished.
            do { Thread.Sleep(10); } while (!position.isRecording && !position.isFinished);

            NumericUpDown targetUpDown = (NumericUpDown)btn.Parent.Controls[btn.Tag.ToString()];

            device.Target(Convert.ToInt32(targetUpDown.Value));
            // The target is written before Mode(21). The settings stay locked until
            // PositionFinished unlocks them.
            device.Mode((int)SmMode.RAMP_POSITION);
            PositionSettingsEnable(false);
        }

        /// <summary>
        /// Recorder finish callback: unlocks the settings, clears the progress bar and lets the
        /// poll thread read the position again.
        /// </summary>
        void PositionFinished()
        {
            PositionSettingsEnable(true);
            toolStripProgressBarCommon.Value = 0;
            threadUpdatePosInhibit = false;
        }

        void buttonPosStop_Click(object sender = null, EventArgs e = null)
        {
            if (position != null)
                position.Abort();
        }

        void buttonPosSaveData_Click(object sender, EventArgs e)
        {
            if (position != null)
                position.SaveToFile();
        }

        void buttonPositionLoad_Click(object sender = null, EventArgs e = null)
        {
            NumericTagPull(numericUpDownPosKi);
            NumericTagPull(numericUpDownPosKp);
            NumericTagPull(numericUpDownPosKd);
            NumericTagPull(numericUpDownPosLimit);
            NumericTagPull(numericUpDownPosDelay);
            NumericTagPull(numericUpDownPosFriction);
            NumericTagPull(numericUpDownPosInertia);
            NumericTagPull(numericUpDownPosSpeed);
            NumericTagPull(numericUpDownPosAccel);
            NumericTagPull(numericUpDownPosDecel);
        }

        /// <summary>
        /// Uses the same ten controls as buttonPositionLoad_Click. The flash write runs only after
        /// all ten are pushed.
        /// </summary>
        void buttonPosWrite_Click(object sender = null, EventArgs e = null)
        {
            NumericTagPush(numericUpDownPosKi);
            NumericTagPush(numericUpDownPosKp);
            NumericTagPush(numericUpDownPosKd);
            NumericTagPush(numericUpDownPosLimit);
            NumericTagPush(numericUpDownPosDelay);
            NumericTagPush(numericUpDownPosFriction);
            NumericTagPush(numericUpDownPosInertia);
            NumericTagPush(numericUpDownPosSpeed);
            NumericTagPush(numericUpDownPosAccel);
            NumericTagPush(numericUpDownPosDecel);
            buttonFlashWrite_Click();
        }

        /// <summary>
        /// Writes Mode 1 twice, 100 ms apart. Does nothing if the Mode register is not defined.
        /// </summary>
        void buttonPosReset_Click(object sender = null, EventArgs e = null)
        {
            SmRegistry mode = GetRegistry("Mode");
            if (mode != null)
            {
                mode.Write(device, (int)RegMode.Reset);
                Thread.Sleep(100);
                mode.Write(device, (int)RegMode.Reset);
            }
        }

        void ThreadUpdateMotorPositionFunc()
        {
            long dval;
            int nErrors = 0;
            SmRegistry mp = GetRegistry("MotorPosition");
            if (mp == null)
                return;

            // Polls MotorPosition every 100 ms. Stops when threadUpdatePosRun is cleared, the
            // device closes, or reads fail maxErrors times in a row.
            while (threadUpdatePosRun && device != null && device.isOpen)
            {
                // Only consecutive failures count, since any good read resets nErrors. At the
                // limit the connect handler runs synchronously on the UI thread and polling ends.
                // For example, with maxErrors at 5 that is about half a second of failed reads.
                if (nErrors >= maxErrors)
                {
                    this.MayInvoke(delegate () { buttonConnect_Click(); });
                    threadUpdatePosRun = false;
                    return;
                }

                // While inhibited, no read is made and nErrors is left unchanged, so a long move
                // never counts toward the limit.
                if (!threadUpdatePosInhibit)
                {
                    SmResult res = mp.Read(device, out dval);
                    if (res == SmResult.RESULT_OK)
                    {
                        nErrors = 0;
                        // The display update is queued; this thread keeps polling without waiting
                        // for it.
                        this.MayBeginInvoke(delegate () { numericUpDownPosCurrent.Value = dval; });
                    }
                    else
                        nErrors++;
                }
                Thread.Sleep(100);
            }
        }
    }
}
