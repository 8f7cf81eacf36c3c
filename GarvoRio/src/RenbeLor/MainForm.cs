/*
 * Runs the main form's setup tab and keeps the user's control settings between sessions.
 * MainForm_Load creates the context and the device handle, and the button handlers use that handle
 * to switch modes and send targets. The settings, homing and control buttons each build a text
 * block of semicolon-separated register records, starting with a header line, and pass the block
 * to Setup_LoadStringToMotor. The mode combos decide which DataGridView columns and rows are
 * visible, and every cell edit re-checks the checkbox locks and clamps targets to their limits.
 * The volatile flags stop the polling loops, and the regKey helpers store control values under one
 * current-user registry key.
 */
using System;
using System.Windows.Forms;
using MelteRix;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        #region class

        /// <summary>
        /// Every regKeySave and regKeyLoad call opens this same current-user subkey, so all stored
        /// settings sit side by side under the product name. The trailing backslash is part of the
        /// path.
        /// </summary>
        string regPath = @"Software\" + Application.ProductName + @"\";
        /// <summary>
        /// Starts as "User" and is replaced by the first command-line argument when the args
        /// constructor gets one.
        /// </summary>
        string CommandLineMode = "User";
        private string registersFile = "PrinoNo_Default.dat";

        public readonly string[] eventSources = new string[] { "CSV", "Device" };

        string stringPCBAhexfilePath = "";
        string stringPCBAicd3cmdPath = "";
        string comPortUsed = "";

        char[] splitters = new char[] { ';', ',' };

        string textBoxRegisterFilter_WaterMark = "Type filter query here";

        /// <summary>
        /// context is created in MainForm_Load and device is built from it right after. device is
        /// the handle that the setup handlers, NumericTagPush, NumericTagPull and the setup polling
        /// loop pass to every register read and write.
        /// </summary>
        MelteRix.DalleNoContext context;
        MelteRix.DalleNoDevice device;
        MelteRix.DalleNoDevice deviceCalibTest;
        MelteRix.DalleNoDevice deviceTestMotor;
        System.Data.DataTable dtRegisters;
        System.Data.DataTable dtRegisterSelections;
        Events.Design.EventDesignTable eventDesignTable;
        bool eventTabIsInitalized = false;
        PrinoNo.SmRegistersDataType currentRegisterDefinitions;
        System.Collections.Generic.List<string> registryVersions;
        string previousRegVerFromCombox = "";
        string currentRowFilter = "";
        string ComPortCalibTest = "";
        bool SerialPortCalibTest = false;
        string SerialNumberCalibTest = "";
        bool inhibitUpdateRegsFile = false;
        int inhibitUpdateRegsScroll = 0;
        // Polls of 250 ms.
        int maxErrors = 10;
        // Bus timeout in ms given to SetTimeout.
        int busTimeout = 100;
        System.Collections.Generic.List<MotorInfo> motorModels;
        System.Collections.Generic.List<MotorError> motorErrorList;
        /// <summary>
        /// Go sets this to true only after the target has been sent, and Stop sets it back to
        /// false. Reset leaves it as it is.
        /// </summary>
        bool motorSetupRunning = false;
        bool posIsStarted = false;
        bool runIsStarted = false;
        bool RunTarget_ValueChanged_Ignore = false;
        System.Diagnostics.Process icd3cmdProcess;
        SmRecorder position;
        SmRecorder recorder;
        /// <summary>
        /// runner can be null. The reset handler checks it before calling Clear.
        /// </summary>
        SmRunner runner;
        // {0} connection, {1} address, {2} register file
        string stringStatusConnected = "Connected to {0} address {1} ({2})";
        /// <summary>
        /// StringStatusDisconnected does not show this text alone; it appends the four API version
        /// parts to it.
        /// </summary>
        string stringStatusDisconnected = "Disconnected";
        // {0} connection
        string stringStatusNotFound = "No device found on {0}";

        System.Threading.Thread threadUpdateStart;
        System.Threading.Thread threadUpdateRegs;
        System.Threading.Thread threadUpdatePos;
        System.Threading.Thread threadUpdateSetup;
        System.Threading.Thread threadRunCalibTest;
        /// <summary>
        /// These flags are volatile, so a loop running on another thread sees a change made on the
        /// UI thread. threadUpdateSetupFunc, for example, checks threadUpdateSetupRun on every
        /// pass.
        /// </summary>
        volatile bool threadUpdateStartRun = false;
        volatile bool threadUpdateStartPause = false;
        volatile bool threadUpdateRegsRun = false;
        volatile bool threadUpdatePosRun = false;
        volatile bool threadUpdatePosInhibit = false;
        volatile bool threadUpdateSetupRun = false;
        volatile bool threadCalibTestRunning = false;

        #endregion

        /// <summary>
        /// The parameterless constructor runs first. Only args[0] is used and any further arguments
        /// are ignored. With an empty array CommandLineMode stays "User".
        /// </summary>
        public MainForm(string[] args) : this()
        {
            if (args.Length != 0)
                CommandLineMode = args[0];
        }

        #region private void MainForm_Load(object sender, EventArgs e)
        /// <summary>
        /// context must exist before device, because the device is constructed with it.
        /// MainForm_InitTabs runs last, so the tabs it sets up already see a non-null device. The
        /// title becomes the product name followed by "v" and the product version.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            context = new MelteRix.DalleNoContext();
            device = new MelteRix.DalleNoDevice(context);
            Text = string.Format("{0} v{1}", Application.ProductName, Application.ProductVersion);
            MainForm_InitTabs(sender, e);
        }
        #endregion

        #region private void buttonSetup_PosLeft_Click(object sender, EventArgs e)
        /// <summary>
        /// Moves the position target down by one step. Nothing is sent to the motor here; the new
        /// value takes effect only when Go is pressed.
        /// </summary>
        private void buttonSetup_PosLeft_Click(object sender, EventArgs e)
        {
            decimal decimalStepSize = numericUpDownSetup_PosStepSize.Value;
            // The step is rounded to one decimal so that the target keeps the 0.1 resolution shown
            // in the label.
            decimalStepSize = decimal.Round(decimalStepSize, 1);
            // Example: the label reads 10.0 and the step is 2.25. decimal.Round uses
            // round-half-to-even by default, so the step becomes 2.2 and the label becomes 7.8.
            // decimal.Parse throws FormatException if the label text is not a number under the
            // current culture.
            labelSetup_PosTarget.Text = (decimal.Parse(labelSetup_PosTarget.Text) - decimalStepSize).ToString();
        }
        #endregion 

        #region private void buttonSetup_PosReset_Click(object sender, EventArgs e)
        /// <summary>
        /// Zeroes the target label, empties the runner if there is one, and then writes the reset
        /// mode to the device. Unlike Stop, this does not clear motorSetupRunning.
        /// </summary>
        private void buttonSetup_PosReset_Click(object sender, EventArgs e)
        {
            // The text "0,0" parses only under a culture that uses a comma as the decimal
            // separator. The Left button and the Go button both call decimal.Parse on this label
            // with the current culture.
            labelSetup_PosTarget.Text = "0,0";

            // Calling Clear is skipped when no runner has been created yet.
            if (runner != null)
            {
                runner.Clear();
            }

            // Reset motor
            GetRegistry("Mode").Write(device, (int)RegMode.Reset);
        }
        #endregion

        #region private void button_Setup_StopMotor_Click(object sender, EventArgs e)
        /// <summary>
        /// Stops the motor and marks the setup as not running. No check is made that the device is
        /// open before the write.
        /// </summary>
        private void button_Setup_StopMotor_Click(object sender, EventArgs e)
        {
            // Writing 0 to Mode stops the motor. The Reset button writes 1 instead.
            GetRegistry("Mode").Write(device, (int)RegMode.Off);
            motorSetupRunning = false;
        }
        #endregion

        #region private void buttonSetup_PosGo_Click(object sender, EventArgs e)
        /// <summary>
        /// The target settings, the command source and the ramp-position mode are all set before
        /// Target is called. This way the new target reaches a device that is already in
        /// command-driven position ramping.
        /// </summary>
        private void buttonSetup_PosGo_Click(object sender, EventArgs e)
        {
            decimal decimalPosGo;
            // This does nothing when no device is open, so motorSetupRunning stays unchanged.
            if (device != null && device.isOpen == true)
            {
                decimalPosGo = 0;
                // Setup for Position control mode
                device.TargetSettings((int)SmTargetFlags.ABS, (int)SmTargetConditionMask.STOP_TIME, 0, Int32.MinValue, Int32.MaxValue, 0, 0);
                // Setup target from command
                device.TargetSource((int)SmTargetSource.COMMAND);
                // Start ramp mode
                device.Mode((int)SmMode.RAMP_POSITION);
                // Set position
                decimalPosGo = decimal.Parse(labelSetup_PosTarget.Text) * 4096 / 360;
                // The target is in encoder counts: 4096 counts per full turn, so degrees * 4096 /
                // 360. Example: 90.0 degrees becomes 1024 counts, and 45.5 becomes 517.69, which
                // Convert.ToInt32 rounds to 518 using banker's rounding.
                device.Target(Convert.ToInt32(decimalPosGo));
                // This line is reached only if parsing and conversion succeed. If decimal.Parse or
                // Convert.ToInt32 throws first, the flag keeps its old value.
                motorSetupRunning = true;
            }
        }
        #endregion

        #region private void button_Setup_SaveFile_Click(object sender, EventArgs e)
        /// <summary>
        /// Hands the work to Setup_Save. This handler adds no checks of its own.
        /// </summary>
        private void button_Setup_SaveFile_Click(object sender, EventArgs e)
        {
            Setup_Save();
        }
        #endregion

        #region private void button_Setup_LoadFile_Click(object sender, EventArgs e)
        /// <summary>
        /// Hands the work to Setup_Load. This handler adds no checks of its own.
        /// </summary>
        private void button_Setup_LoadFile_Click(object sender, EventArgs e)
        {
            Setup_Load();
        }
        #endregion
        #region private void button_Setup_WriteToMotor_Click(object sender, EventArgs e)
        private void button_Setup_WriteToMotor_Click(object sender, EventArgs e)
        {
            int verParameters;
            // The version is read from the device on every click, so a motor that has just been
            // connected is checked again.
            GetRegistry("VerParameters").Read(device, out verParameters);
            // 261 is 0x105, which matches the "1.05" in the message. Older parameter versions are
            // refused before anything is written.
            if (verParameters >= 261)
            {
                // The full setup write is done by Setup_LoadToMotor. This handler only adds the
                // version gate in front of it.
                Setup_LoadToMotor();
            }
            else
            {
                MessageBox.Show("Parameter file version is older then 1.05, please update to latest firmware");
            }
        }
        #endregion
        #region private void button_Setup_WriteToMemory_Click(object sender, EventArgs e)
        /// <summary>
        /// Hands the work to writeToFlash. Nothing is checked or built here.
        /// </summary>
        private void button_Setup_WriteToMemory_Click(object sender, EventArgs e)
        {
            writeToFlash();
        }
        #endregion

        #region private void button_Setup_WriteSettingsToMotor_Click(object sender, EventArgs e)
        private void button_Setup_WriteSettingsToMotor_Click(object sender, EventArgs e)
        {
            // string.Format without arguments just returns the joined header
            // "#reg;description;type;value". Each record that follows carries the same four fields
            // in that order.
            string stringAllRegs = null;
            // Each block starts with the header line. Every record that is appended begins with a
            // newline, so the records end up on separate lines under it.
            stringAllRegs = string.Format("#reg" + ";" + "description" + ";" + "type" + ";" + "value"); 
            stringAllRegs += SetupTab_Registers();
            // The whole block is sent in one call: the header plus the four settings records.
            Setup_LoadStringToMotor(stringAllRegs);
        }
        #endregion
        #region private void button_Setup_WriteHomingToMotor_Click(object sender, EventArgs e)
        /// <summary>
        /// Unlike the control write, this handler reads no VerParameters. If HomingTab_Registers
        /// returns null, += leaves the string as it is, so only the header line is sent.
        /// </summary>
        private void button_Setup_WriteHomingToMotor_Click(object sender, EventArgs e)
        {
            string stringAllRegs = null;
            stringAllRegs = string.Format("#reg" + ";" + "description" + ";" + "type" + ";" + "value"); 
            stringAllRegs += HomingTab_Registers();
            Setup_LoadStringToMotor(stringAllRegs);
        }
        #endregion
        #region private void button_Setup_WriteControlToMotor_Click(object sender, EventArgs e)
        private void button_Setup_WriteControlToMotor_Click(object sender, EventArgs e)
        {
            string stringAllRegs = null;
            int verParameters;
            GetRegistry("VerParameters").Read(device, out verParameters);
            // This is the same parameter-version gate as in the full write. The output registers
            // below are written immediately, while the collected string is only sent at the end.
            if (verParameters >= 261)
            {
                stringAllRegs = string.Format("#reg" + ";" + "description" + ";" + "type" + ";" + "value");
                // Set Binary or Analog inputs as parameters
                if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
                {
                    stringAllRegs += Event_Control_Bin();
                    // In digital mode all four outputs are set to 4. In analog mode, below, output
                    // 1 is set to 0 instead.
                    GetRegistry("OutputControl1").Write(device, 4);
                    GetRegistry("OutputControl2").Write(device, 4);
                    GetRegistry("OutputControl3").Write(device, 4);
                    GetRegistry("OutputControl4").Write(device, 4);
                }
                else if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
                {
                    stringAllRegs += Event_Control_Ana();

                    GetRegistry("OutputControl1").Write(device, 0);
                    GetRegistry("OutputControl2").Write(device, 4);
                    GetRegistry("OutputControl3").Write(device, 4);
                    GetRegistry("OutputControl4").Write(device, 4);
                }
                // Set correct Controlmode as HomeDone event based on the general control mode.
                if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[0])
                {
                    // A record is a newline, then the register number in decimal, then the name,
                    // the type and the value. 0x1ee is printed as 494. HomingTab_Registers builds
                    // the same HomeDoneMode record from the same combo.
                    stringAllRegs += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.RAMP_POSITION);
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[1])
                {
                    stringAllRegs += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.RAMP_SPEED);
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[2])
                {
                    stringAllRegs += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.OPENLOOP_TORQUE);
                }
                // Sent after the four output writes. If neither trigger text matches, the block
                // still goes out, holding the header and any HomeDoneMode record.
                Setup_LoadStringToMotor(stringAllRegs);
            }
            else
            {
                MessageBox.Show("Parameter file version is older then 1.05, please update to latest firmware");
            }
        }
        #endregion
        #region private void Setup_Control_Settings()
        /// <summary>
        /// Recomputes which columns and rows of the setup grid are visible for the current pair of
        /// control mode and trigger mode.
        /// </summary>
        private void Setup_Control_Settings()
        {
            // Nothing happens until both combos have a selection. The grid is hidden first and
            // then only the matching columns are shown again.
            if (comboBoxSetup_ControllMode.SelectedIndex != -1 && comboBoxSetup_TriggerMode.SelectedIndex != -1)
            {
                // Hide all columns
                Setup_Control_Hide();
                // Make columns used in setup selction visible
                if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Position" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
                {
                    // The six branches cover every pairing of the three control modes with the two
                    // trigger modes. Text that matches none of them leaves the grid hidden after
                    // the hide step.
                    Setup_Control_Pos_Bin();
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Position" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
                {
                    Setup_Control_Pos_Ana();
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Speed" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
                {
                    Setup_Control_Speed_Bin();
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Speed" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
                {
                    Setup_Control_Speed_Ana();
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Torque" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
                {
                    Setup_Control_Torque_Bin();
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == "Torque" && comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
                {
                    Setup_Control_Torque_Ana();
                }
            }
        }
        #endregion

        #region private void Setup_Control_Hide()
        /// <summary>
        /// The show methods only switch columns and rows on, never off. Hiding everything first is
        /// what removes the columns of the layout shown before.
        /// </summary>
        private void Setup_Control_Hide()
        {
            // Hide all columns
            for (int i = 0; i < dataGridView_Setup.Columns.Count; i++)
            {
                dataGridView_Setup.Columns[i].Visible = false;
            }
            // Hide all rows
            for (int i = 0; i < dataGridView_Setup.Rows.Count; i++)
            {
                dataGridView_Setup.Rows[i].Visible = false;
            }
            // Hide all datagridvew
            dataGridView_Setup.Visible = false;
        }
        #endregion
        #region private void Setup_Control_Pos_Bin()
        /// <summary>
        /// With the columns in stringSetupColumnName order, this shows ID, Used_Pos, In2, In1,
        /// Command_Pos and Target_Pos_Bin, and makes every row visible.
        /// </summary>
        private void Setup_Control_Pos_Bin()
        {
            for (int i = 0; i < setupColumnPosBinIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnPosBinIndex[i]].Visible = true;
            }
            for (int i = 0; i < dataGridView_Setup.Rows.Count; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Pos_Ana()
        /// <summary>
        /// Shows ID, In_Ana, Target_Pos_Ana_0V and Target_Pos_Ana_5V. This layout has no Used?
        /// checkbox column.
        /// </summary>
        private void Setup_Control_Pos_Ana()
        {
            for (int i = 0; i < setupColumnPosAnaIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnPosAnaIndex[i]].Visible = true;
            }
            // The analog layouts show only the first two rows, so the grid must have at least two
            // rows here.
            for (int i = 0; i < 2; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Speed_Bin()
        /// <summary>
        /// Shows ID, Used_Speed, In2, In1, Command_Speed and Target_Speed_Bin, with all rows
        /// visible.
        /// </summary>
        private void Setup_Control_Speed_Bin()
        {
            for (int i = 0; i < setupColumnSpeedBinIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnSpeedBinIndex[i]].Visible = true;
            }
            for (int i = 0; i < dataGridView_Setup.Rows.Count; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Speed_Ana()
        /// <summary>
        /// Shows ID, In_Ana and the two analog speed targets, 17 and 18, on the first two rows
        /// only.
        /// </summary>
        private void Setup_Control_Speed_Ana()
        {
            for (int i = 0; i < setupColumnSpeedAnaIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnSpeedAnaIndex[i]].Visible = true;
            }
            for (int i = 0; i < 2; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Torque_Bin()
        /// <summary>
        /// Shows ID, Used_Torque, In2, In1, Command_Torque and Target_Torque_Bin, with all rows
        /// visible.
        /// </summary>
        private void Setup_Control_Torque_Bin()
        {
            for (int i = 0; i < setupColumnTorqueBinIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnTorqueBinIndex[i]].Visible = true;
            }
            for (int i = 0; i < dataGridView_Setup.Rows.Count; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Torque_Ana()
        /// <summary>
        /// Shows ID, In_Ana and the analog torque targets, 19 and 20, on the first two rows only.
        /// </summary>
        private void Setup_Control_Torque_Ana()
        {
            for (int i = 0; i < setupColumnTorqueAnaIndex.Length; i++)
            {
                dataGridView_Setup.Columns[setupColumnTorqueAnaIndex[i]].Visible = true;
            }
            for (int i = 0; i < 2; i++)
            {
                dataGridView_Setup.Rows[i].Visible = true;
            }
            dataGridView_Setup.Visible = true;
        }
        #endregion
        #region private void Setup_Control_Checkbox_Checker()
        /// <summary>
        /// Runs over every row whether it is visible or not. The target cells of a hidden layout
        /// therefore keep a lock state that matches their checkbox.
        /// </summary>
        private void Setup_Control_Checkbox_Checker()
        {
            // Checkbox columns 1-3 control the target columns 12-14. An unchecked box greys out its
            // column, locks it and clears its value. A checked box unlocks the column and fills an
            // empty cell with "0".
            for (int i = 1; i < 4; i++)
            {
                // index moves in step with the foreach, so Rows[index] is always the same row as
                // row. The cast on the next line throws if column i is not a checkbox column.
                int index = 0;
                foreach (DataGridViewRow row in dataGridView_Setup.Rows)
                {
                    DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)row.Cells[i];
                    // Convert.ToBoolean(null) returns false, so a checkbox that has never been set
                    // counts as unchecked. Its target is then locked and cleared.
                    if (Convert.ToBoolean(checkBoxCell.Value))
                    {
                        dataGridView_Setup.Rows[index].Cells[i + 11].Style.BackColor = System.Drawing.Color.White;
                        dataGridView_Setup.Rows[index].Cells[i + 11].ReadOnly = false;
                        if (dataGridView_Setup.Rows[index].Cells[i + 11].Value == null)
                        {
                            // An unlocked target gets "0" when it is empty, so
                            // Setup_Control_Command_Checker, which runs after this method, has
                            // text to parse.
                            dataGridView_Setup.Rows[index].Cells[i + 11].Value = "0";
                        }
                    }
                    else
                    {
                        dataGridView_Setup.Rows[index].Cells[i + 11].Style.BackColor = System.Drawing.Color.LightGray;
                        dataGridView_Setup.Rows[index].Cells[i + 11].ReadOnly = true;
                        // A cleared cell is never parsed afterwards, because
                        // Setup_Control_Command_Checker reads a target only when its box is
                        // checked.
                        dataGridView_Setup.Rows[index].Cells[i + 11].Value = null;
                    }
                    index++;
                }
            }
        }
        #endregion
        #region private void Setup_Control_Command_Checker()
        /// <summary>
        /// Clamps the binary targets of the rows in use, and then the analog 5V torque of row 0. It
        /// assumes every checked row has a target value and that row 0 has an analog torque value.
        /// </summary>
        private void Setup_Control_Command_Checker()
        {
            int index = 0;
            foreach (DataGridViewRow row in dataGridView_Setup.Rows)
            {
                DataGridViewCheckBoxCell checkBoxCellPos = (DataGridViewCheckBoxCell)row.Cells["Used_Pos"];
                DataGridViewCheckBoxCell checkBoxCellSpeed = (DataGridViewCheckBoxCell)row.Cells["Used_Speed"];
                DataGridViewCheckBoxCell checkBoxCellTorque = (DataGridViewCheckBoxCell)row.Cells["Used_Torque"];

                // Targets are clamped only for rows that are in use with command [1]: position to
                // ±5700 and speed to ±10000. Torque rows are clamped to ±100 whenever they are in
                // use. long.Parse throws if a cell is null or not numeric.
                if (((DataGridViewComboBoxCell)dataGridView_Setup.Rows[index].Cells["Command_Pos"]).FormattedValue.ToString() == stringSetupControllCommand[1] && Convert.ToBoolean(checkBoxCellPos.Value))
                {
                    // Example: a relative position target of 6000 is set back to 5700, and -8000
                    // becomes -5700. A clamp writes an int into the cell, while edits hold text;
                    // ToString reads both forms the same way.
                    long target = long.Parse(dataGridView_Setup.Rows[index].Cells["Target_Pos_Bin"].Value.ToString()); 
                    if (target > 5700)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Pos_Bin"].Value = 5700;
                    }
                    else if (target < -5700)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Pos_Bin"].Value = -5700;
                    }
                }
                if (((DataGridViewComboBoxCell)dataGridView_Setup.Rows[index].Cells["Command_Speed"]).FormattedValue.ToString() == stringSetupControllCommand[1] && Convert.ToBoolean(checkBoxCellSpeed.Value))
                {
                    long target = long.Parse(dataGridView_Setup.Rows[index].Cells["Target_Speed_Bin"].Value.ToString());
                    if (target > 10000)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Speed_Bin"].Value = 10000;
                    }
                    else if (target < -10000)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Speed_Bin"].Value = -10000;
                    }
                }
                // No command check is made here, so both Absolut and Relative torque rows are
                // limited. Example: -150 becomes -100.
                if (Convert.ToBoolean(checkBoxCellTorque.Value))
                {
                    long target = long.Parse(dataGridView_Setup.Rows[index].Cells["Target_Torque_Bin"].Value.ToString());
                    if (target > 100)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Torque_Bin"].Value = 100;
                    }
                    else if (target < -100)
                    {
                        dataGridView_Setup.Rows[index].Cells["Target_Torque_Bin"].Value = -100;
                    }
                }
                index++;
            }
            // Row 0's analog 5V torque is always clamped to ±100, whether or not the row is in
            // use.
            long targetAna = long.Parse(dataGridView_Setup.Rows[0].Cells["Target_Torque_Ana_5V"].Value.ToString());
            // Row 0 is the only analog row that carries values (see stringSetupControllAna0V), so
            // only it is checked.
            if (targetAna > 100)
            {
                dataGridView_Setup.Rows[0].Cells["Target_Torque_Ana_5V"].Value = 100;
            }
            else if (targetAna < -100)
            {
                dataGridView_Setup.Rows[0].Cells["Target_Torque_Ana_5V"].Value = -100;
            }

        }
        #endregion

        #region private void comboBoxSetup_ControllMode_SelectedIndexChanged(object sender, EventArgs e)
        private void comboBoxSetup_ControllMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The layout is rebuilt first, and then the checkbox pass sets the lock state of each
            // target to match its box.
            Setup_Control_Settings();
            Setup_Control_Checkbox_Checker();
        }
        #endregion
        #region private void comboBoxSetup_TriggerMode_SelectedIndexChanged(object sender, EventArgs e)
        private void comboBoxSetup_TriggerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does the same two steps as the control-mode handler, so either combo leaves the grid
            // in the same state.
            Setup_Control_Settings();
            Setup_Control_Checkbox_Checker();
        }
        #endregion
        #region private void dataGridView_Setup_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        /// <summary>
        /// The checks e.RowIndex &gt; -1 leave out header clicks. For checkbox columns 1 to 3,
        /// EndEdit commits the click at once. Without it the new check state would be committed
        /// only when the cell loses focus, and CellValueChanged would be raised late.
        /// </summary>
        private void dataGridView_Setup_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // SINGLE CLICK STARTS THE COMBOBOX IN THE CELL If statement.
            if (e.ColumnIndex == 1 && e.RowIndex > -1)
            {
                if (dataGridView_Setup.Rows[e.RowIndex].Cells[1].IsInEditMode == true)
                {
                    dataGridView_Setup.EndEdit();
                }
            }
            if (e.ColumnIndex == 2 && e.RowIndex > -1)
            {
                if (dataGridView_Setup.Rows[e.RowIndex].Cells[2].IsInEditMode == true)
                {
                    dataGridView_Setup.EndEdit();
                }
            }
            if (e.ColumnIndex == 3 && e.RowIndex > -1)
            {
                if (dataGridView_Setup.Rows[e.RowIndex].Cells[3].IsInEditMode == true)
                {
                    dataGridView_Setup.EndEdit();
                }
            }
        }
        #endregion
        #region private void dataGridView_Setup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        private void dataGridView_Setup_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Triggers check but only after new cell is selected
            if (e.RowIndex != -1)
            {
                // The checkbox pass runs before the clamp. A newly checked target is therefore
                // filled with "0" before Setup_Control_Command_Checker parses it.
                Setup_Control_Checkbox_Checker();
                Setup_Control_Command_Checker();
            }
        }
        #endregion
        #region private void HomingTab_Update()
        /// <summary>
        /// No homing disables all four inputs, Torque homing enables all of them, and Sensor homing
        /// enables all but the torque input. Text that matches none of the modes leaves the enabled
        /// states unchanged.
        /// </summary>
        private void HomingTab_Update()
        {
            if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[0])
            {
                comboBoxSetup_HomingDir.Enabled = false;
                numericUpDownSetup_HomingOffset.Enabled = false;
                numericUpDownSetup_HomingSpeed1.Enabled = false;
                numericUpDownSetup_HomingTorq1.Enabled = false;
            }
            else if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[1])
            {
                comboBoxSetup_HomingDir.Enabled = true;
                numericUpDownSetup_HomingTorq1.Enabled = true;
                numericUpDownSetup_HomingOffset.Enabled = true;
                numericUpDownSetup_HomingSpeed1.Enabled = true;
            }
            else if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[2])
            {
                comboBoxSetup_HomingDir.Enabled = true;
                numericUpDownSetup_HomingTorq1.Enabled = false;
                numericUpDownSetup_HomingOffset.Enabled = true;
                numericUpDownSetup_HomingSpeed1.Enabled = true;
            }
        }
        #endregion
        #region private void HomingTab_ResetValues()
        private void HomingTab_ResetValues()
        {
            // Only speed and torque are reset; direction and offset keep their values. Each value
            // must lie within the control's Minimum and Maximum, or assigning Value throws.
            numericUpDownSetup_HomingSpeed1.Value = 500;
            numericUpDownSetup_HomingTorq1.Value = Convert.ToDecimal(0.5);
        }
        #endregion
        #region private string HomingTab_Registers()
        /// <summary>
        /// Builds the homing record block from the homing combos and numerics. The control-mode
        /// combo adds the HomeDoneMode record. The caller puts the header in front of the block.
        /// </summary>
        private string HomingTab_Registers()
        {
            string stringReturn = null;
            int runtimeRunmode1_Speed = 0;
            int runtimeRunmode2_Speed = 0;
            int runtimeRunmode3_Speed = 0;
            int runtimeRunmode4_Speed = 0;

            int runtimeFlagHomeSequence1 = 0;
            int runtimeFlagHomeSequence2 = 0;

            // Runtime registers
            int tempRuntimeFlagHomeSequence1;
            int tempRuntimeFlagHomeSequence2;
            // Mode [0] zeroes all four sequences and writes no other homing registers. Any other
            // mode writes the full set. If none of the branches match, the method returns null.
            if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[0])
            {
                // Clear all homing sequences
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e0), "HomeSequence1", "uns16", 0b0000000000000000);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e1), "HomeSequence2", "uns16", 0b0000000000000000);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e2), "HomeSequence3", "uns16", 0b0000000000000000);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e3), "HomeSequence4", "uns16", 0b0000000000000000);

            }
            else if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[1] || comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[2])
            {
                int searchThreshold;
                // Only mode [1] and mode [2] reach this point. They differ only in the threshold
                // value: 0b00001 for mode [1] and 0b00101 for mode [2].
                if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[1])
                {
                    searchThreshold = 0b00001;
                }
                else
                {
                    searchThreshold = 0b00101;
                }

                if (comboBoxSetup_HomingDir.SelectedItem.ToString().Trim() == stringSetupHomingDir[0])
                {
                    // Convert.ToInt32 with base 2 reads "1000" as 8 and "0100" as 4. The other
                    // direction gives "1100", which is 12, and "0000", which is 0.
                    runtimeFlagHomeSequence1 = Convert.ToInt32("1000", 2);
                    runtimeFlagHomeSequence2 = Convert.ToInt32("0100", 2);
                }
                else
                {
                    runtimeFlagHomeSequence1 = Convert.ToInt32("1100", 2);
                    runtimeFlagHomeSequence2 = Convert.ToInt32("0000", 2);
                }

                runtimeRunmode1_Speed = 0b0000;
                runtimeRunmode2_Speed = 0b0000;
                runtimeRunmode3_Speed = 0b1111;
                runtimeRunmode4_Speed = 0b0011;

                // Each HomeSequence word packs four 4-bit fields. Bits 0-3 hold the search
                // threshold, bits 4-7 the direction flags, bits 8-11 one runmode and bits 12-15
                // the other. Example for mode [1] with direction [0]: 1 + 8*16 + 0*256 + 15*4096 =
                // 61569. A field value above 15 would spill into the next field.
                tempRuntimeFlagHomeSequence1 = searchThreshold +
                    (runtimeFlagHomeSequence1 * (int)System.Math.Pow(2, 4)) +
                    (runtimeRunmode1_Speed * (int)System.Math.Pow(2, 8)) +
                    (runtimeRunmode3_Speed * (int)System.Math.Pow(2, 12));
                // The second sequence uses runmode 2 and runmode 4 instead of 1 and 3. With
                // direction [0] its direction nibble is 0100, so mode [1] gives 1 + 4*16 + 0 +
                // 3*4096 = 12353.
                tempRuntimeFlagHomeSequence2 = searchThreshold +
                    (runtimeFlagHomeSequence2 * (int)System.Math.Pow(2, 4)) +
                    (runtimeRunmode2_Speed * (int)System.Math.Pow(2, 8)) +
                    (runtimeRunmode4_Speed * (int)System.Math.Pow(2, 12));

                // Homing Source
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e0), "HomeSequence1", "uns16", tempRuntimeFlagHomeSequence1);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e1), "HomeSequence2", "uns16", tempRuntimeFlagHomeSequence2);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e2), "HomeSequence3", "uns16", 0b0000000000000000);
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (0x1e3), "HomeSequence4", "uns16", 0b0000000000000000);

                // The same three-way choice as in the control write. If the control-mode text
                // matches none of them, no HomeDoneMode record is added.
                if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[0])
                {
                    stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.RAMP_POSITION);
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[1])
                {
                    stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.RAMP_SPEED);
                }
                else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[2])
                {
                    stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ee, "HomeDoneMode", "uns16", (int)SmMode.OPENLOOP_TORQUE);
                }

                // The offset is converted from degrees to counts. Convert.ToInt16 throws
                // OverflowException if the result falls outside -32768..32767, which is about
                // ±2880 degrees.
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1f0, "HomeOffset32", "int16", Convert.ToInt16(Decimal.ToDouble(numericUpDownSetup_HomingOffset.Value) * 4096.00 / 360.00));
                // Speed in rpm is scaled by 256/60, so 500 rpm becomes 2133.3, which rounds to
                // 2133.
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1eb, "HomeSpeed", "uns16", Convert.ToInt16(Decimal.ToDouble(numericUpDownSetup_HomingSpeed1.Value) * 256 / 60));
                // HomeAcc is always 1000 and HomeChange always 0. No control on the form sets
                // them.
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ec, "HomeAcc", "uns16", 1000);
                // Torque is scaled by 1000, so the 0.5 reset value is written as 500.
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ed, "HomeTorque", "uns16", Convert.ToInt16(Decimal.ToDouble(numericUpDownSetup_HomingTorq1.Value) * 1000));
                stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 0x1ef, "HomeChange", "uns16", 0);
            }
            // Returns null when the homing-mode text matches none of the three modes.
            return stringReturn;
        }
        #endregion
        #region private void comboBoxSetup_HomingMode_SelectedIndexChanged(object sender, EventArgs e)
        private void comboBoxSetup_HomingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            HomingTab_Update();
        }
        #endregion
        #region private void buttonSetup_HomingResetValues_Click(object sender, EventArgs e)
        private void buttonSetup_HomingResetValues_Click(object sender, EventArgs e)
        {
            HomingTab_ResetValues();
        }
        #endregion
        #region private void SetupTab_Update()
        /// <summary>
        /// Each control is restored from the registry value named after the control. If nothing is
        /// stored or the stored value cannot be parsed, the control gets the default shown here.
        /// </summary>
        private void SetupTab_Update()
        {
            NumericRegLoad(numericUpDownSetup_SettingsSpeed, 6000);
            NumericRegLoad(numericUpDownSetup_SettingsTorque, 1.00m);
            NumericRegLoad(numericUpDownSetup_SettingsMaxAcc, 3750);
            NumericRegLoad(numericUpDownSetup_SettingsMaxDec, 3750);
        }
        #endregion
        #region private string SetupTab_Registers()
        /// <summary>
        /// Builds the four limit records. The first record is assigned with = rather than +=, so it
        /// starts the string, and the caller puts the header in front.
        /// </summary>
        private string SetupTab_Registers()
        {
            string stringReturn = null;
            
            // Write registers for settings
            decimal decimalTempTorq1 = numericUpDownSetup_SettingsTorque.Value * 1000;
            // Decimal.ToInt16 throws OverflowException when the torque is above 32.767. The block
            // is then never built.
            int tempTorq1 = Decimal.ToInt16(decimalTempTorq1);
            // Torque is scaled by 1000: 1.00 becomes 1000. tempTorq1 is not used in the string;
            // the value is computed again here.
            stringReturn = String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (int)SmRegister.MOTOR_TORQUE_MAX, "MotorTorqueMax", "int16", Convert.ToInt32(Decimal.ToDouble(numericUpDownSetup_SettingsTorque.Value * 1000)));
            // rpm * 256 / 60 gives the register unit. Example: the default 6000 rpm becomes 25600.
            stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (int)SmRegister.RAMP_SPEED_MAX, "RampSpeedMax", "int16", Convert.ToInt32(Decimal.ToDouble(numericUpDownSetup_SettingsSpeed.Value) * 256 / 60));
            // The acceleration is divided by 3.75, so the default 3750 becomes 1000. The
            // deceleration on the next line uses the same scaling.
            stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (int)SmRegister.RAMP_ACC_MAX, "RampAccMax", "int16", Convert.ToInt32(Decimal.ToDouble(numericUpDownSetup_SettingsMaxAcc.Value) / 3.75));
            // Convert.ToInt32 rounds the quotient, so 100 divided by 3.75, which is 26.67, is
            // written as 27.
            stringReturn += String.Format("{0}{1};{2};{3};{4}", Environment.NewLine, (int)SmRegister.RAMP_DEC_MAX, "RampDecMax", "int16", Convert.ToInt32(Decimal.ToDouble(numericUpDownSetup_SettingsMaxDec.Value) / 3.75));
            return stringReturn;
        }
        #endregion

        #region private void threadUpdateSetupFunc()
        /// <summary>
        /// Polls the motor position about every 100 ms. It stops when threadUpdateSetupRun is
        /// cleared, when device becomes null or when the device closes. All three conditions are
        /// checked again on every pass.
        /// </summary>
        private void threadUpdateSetupFunc()
        {
            // The thread is named only once, so that it can be recognised while debugging.
            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = "threadUpdateSetupFunc";
            }
            // Show current motor position while the update is running
            while (threadUpdateSetupRun && device != null && device.isOpen)
            {
                double motorPosition;
                GetRegistry("MotorPosition").Read(device, out motorPosition);
                // 11.378 is close to 4096 / 360, which turns encoder counts back into degrees.
                // Example: 2048 counts gives about 180.0 degrees.
                double motorPositionDeg = motorPosition / 11.378;
                // motorPositionDeg is declared inside the loop, so each queued action keeps its
                // own reading. The label text is set inside the action passed to MayBeginInvoke,
                // not directly from the loop. Example: 1024 counts gives 89.998, which F1 shows as
                // 90.0°.
                ControlExtensions.MayBeginInvoke(this, new Action(() =>
                {
                    labelSetup_PosCurrent.Text = string.Format("{0:F1}°", motorPositionDeg);
                }));
                System.Threading.Thread.Sleep(100);
            }
            // The label is blanked when polling stops, so that a stale position is not left on
            // screen.
            ControlExtensions.MayBeginInvoke(this, new Action(() =>
            {
                labelSetup_PosCurrent.Text = " ";
            }));
        }
        #endregion

        #region private string StringStatusDisconnected()
        /// <summary>
        /// Gives the disconnected status followed by "API DLL vA.B.C.D", built from the first four
        /// elements of the version array.
        /// </summary>
        private string StringStatusDisconnected()
        {
            uint[] apiVersion = MelteRix.DalleNoCommon.version;
            return string.Format("{0}, API DLL v{1}.{2}.{3}.{4}", stringStatusDisconnected, apiVersion[0], apiVersion[1], apiVersion[2], apiVersion[3]);
        }
        #endregion

        /// <summary>
        /// Stores one setting under regPath. CreateSubKey opens the key or creates it. The using
        /// block closes the key after the write. A failure is shown as a warning box and is not
        /// rethrown.
        /// </summary>
        private void regKeySave(string keyName, System.Object keyValue)
        {
            // A null value is skipped, so the stored setting is left unchanged.
            if (keyValue == null) 
                return;
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regPath))
                    key.SetValue(keyName, keyValue);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Failed to store setting " + keyName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// OpenSubKey opens the key read-only. The default is returned when the key is missing, and
        /// GetValue also returns it when the value name is missing.
        /// </summary>
        private System.Object regKeyLoad(string keyName, System.Object defaultValue)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath);
            if (key == null)
                return defaultValue;
            using (key)
                return key.GetValue(keyName, defaultValue);
        }

        private int regKeyLoad(string keyName, int defaultValue = 0)
        {
            // The cast to object selects the object overload, so the call does not loop back into
            // this one. An int stored by SetValue is read back as an int, which passes the type
            // check.
            System.Object  o = regKeyLoad(keyName, (System.Object)defaultValue);
            // A stored value of another type falls back to the default instead of failing the
            // cast.
            if (o.GetType() != defaultValue.GetType())
                return defaultValue;
            return (int)o;
        }

        private decimal regKeyLoad(string keyName, decimal defaultValue = 0)
        {
            // When nothing is stored, o is the boxed decimal default. It fails the string check,
            // so the default comes back unchanged.
            System.Object o = regKeyLoad(keyName, (System.Object)defaultValue);
            // Decimals are stored as invariant-culture strings by NumericRegSave and parsed back
            // with the same culture, so the saved value does not depend on regional settings.
            if (o.GetType() != typeof(string))
                return defaultValue;
            decimal val;
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
            // separators. So "1.00" gives 1.00, while "1,000" fails and returns the default.
            if (decimal.TryParse(o as string, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val))
                return val;
            return defaultValue;
        }

        private string regKeyLoad(string keyName, string defaultString = "")
        {
            System.Object o = regKeyLoad(keyName, (System.Object)defaultString);
            // A value stored as a number is not returned as its text; the default string is
            // returned instead.
            if (o.GetType() != defaultString.GetType())
                return defaultString;
            return o as string;
        }

        // Fill combo box from enumerator definition
        private static int ComboFill(System.Windows.Forms.ComboBox comboBox, Type enumType)
        {
            // Enum.GetNames and Enum.GetValues both come back in value order, so the i-th name
            // pairs with the i-th value. The values column is UInt16, so each enum value must fit
            // in 0 to 65535. The return value is the number of rows added.
            int i;
            System.Data.DataTable dt = new System.Data.DataTable(enumType.FullName);
            dt.Columns.Add(new System.Data.DataColumn("names", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("values", typeof(System.UInt16)));
            string[] names = System.Enum.GetNames(enumType);
            var values = System.Enum.GetValues(enumType);
            for (i = 0; i < names.Length; ++i)
            {
                System.Data.DataRow dr = dt.NewRow();
                dr["names"] = names[i];
                dr["values"] = values.GetValue(i);
                dt.Rows.Add(dr);
            }
            comboBox.DataSource = dt;
            comboBox.ValueMember = "values";
            comboBox.DisplayMember = "names";
            return i;
        }

        /// <summary>
        /// names and values are paired by index, as in the parallel arrays such as triggerTimeNames
        /// and triggerTimeValues. For example, "2s" is shown and 7 is the selected value. The
        /// return value is the row count, or -1 when the lengths differ.
        /// </summary>
        private static int ComboFill(System.Windows.Forms.ComboBox comboBox, string[] names, ushort[] values, string tableName = "")
        {
            int i;
            System.Data.DataTable dt = new System.Data.DataTable(tableName);
            dt.Columns.Add(new System.Data.DataColumn("names", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("values", typeof(System.UInt16)));
            // When the lengths differ, -1 is returned before the combo is touched. The DataTable
            // has already been built at that point but is not used.
            if (names.Length != values.Length)
                return -1;
            for (i = 0; i < names.Length; ++i)
            {
                System.Data.DataRow dr = dt.NewRow();
                dr["names"] = names[i];
                dr["values"] = values[i];
                dt.Rows.Add(dr);
            }
            comboBox.DataSource = dt;
            comboBox.ValueMember = "values";
            comboBox.DisplayMember = "names";
            return i;
        }

        private void ComboRegLoad(System.Windows.Forms.ComboBox comboBox, System.Object defaultValue = null)
        {
            if (comboBox.Items.Count <= 0)
                return;
            // The first item is selected before the lookup, so the combo always ends up with a
            // selection, even when no value is stored.
            comboBox.SelectedIndex = 0;

            // Get default value from enumeration
            if (comboBox.SelectedItem.GetType() == typeof(Int32) || comboBox.SelectedItem.GetType() == typeof(UInt16))
            {
                if (defaultValue == null)
                    defaultValue = 0;
            }
            else
            {
                if (defaultValue == null)
                    defaultValue = "";
            }

            System.Object o = regKeyLoad(comboBox.Name, defaultValue);
            // An empty stored value, or text that FindString cannot match, falls back to the first
            // item.
            if (o.ToString() == "")
            {
                comboBox.SelectedIndex = 0;
                return;
            }
            // FindString matches the start of the displayed text and ignores case. A stored
            // "Normal" therefore finds "Normal (1s)", and the saved first word of the text is
            // enough to restore the item.
            int selectedIndex = comboBox.FindString(o.ToString());
            // Restore default if empty
            if (selectedIndex < 0)
                selectedIndex = 0;
            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Text without a space, such as "Step/Direction", is stored whole. Empty text stores "",
        /// which makes ComboRegLoad fall back to the first item.
        /// </summary>
        private void ComboRegSave(System.Windows.Forms.ComboBox combo)
        {
            // Split combo text to [value] [item name] -pair
            string[] t = combo.Text.Split(' ');
            // Store [value]
            regKeySave(combo.Name, t[0]);
        }

        /// <summary>
        /// The registry value name is the control's Name. Assigning a value outside
        /// Minimum..Maximum throws.
        /// </summary>
        private void NumericRegLoad(System.Windows.Forms.NumericUpDown numeric, decimal defaultValue = 0)
        {
            numeric.Value = regKeyLoad(numeric.Name, defaultValue);
        }

        /// <summary>
        /// Invariant culture is used, and decimal keeps its scale, so 1.00 is stored as "1.00" on
        /// any regional setting. The decimal overload of regKeyLoad parses it back the same way.
        /// </summary>
        private void NumericRegSave(System.Windows.Forms.NumericUpDown numeric)
        {
            regKeySave(numeric.Name, numeric.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The Tag holds the registry name. A missing Tag is reported with a message box. A name
        /// that GetRegistry does not find returns RESULT_ERROR without a message.
        /// </summary>
        private MelteRix.SmResult NumericTagPush(System.Windows.Forms.NumericUpDown numeric)
        {
            if (numeric.Tag == null)
            {
                MessageBox.Show("NumericUpDown " + numeric.Name + " does not have the Tag property set.", "NumericTagPush16", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return MelteRix.SmResult.RESULT_ERROR;
            }
            PrinoNo.SmRegistry reg = GetRegistry(numeric.Tag.ToString());
            if (reg == null) {
                return MelteRix.SmResult.RESULT_ERROR;
            }
            // The value is truncated to a whole number before writing. Convert.ToInt64 rounds a
            // decimal to the nearest integer, using banker's rounding.
            return reg.Write(this.device, Convert.ToInt64(numeric.Value));
        }

        private MelteRix.SmResult NumericTagPull(System.Windows.Forms.NumericUpDown numeric)
        {
            if (numeric.Tag == null)
            {
                MessageBox.Show("NumericUpDown " + numeric.Name + " does not have the Tag property set.", "NumericTagPull", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return MelteRix.SmResult.RESULT_ERROR;
            }
            MelteRix.SmResult ret;
            PrinoNo.SmRegistry reg = GetRegistry(numeric.Tag.ToString());
            if (reg == null) {
                return MelteRix.SmResult.RESULT_ERROR;
            }
            long val;
            // The read result is returned, so the caller can tell a failed read even though the
            // control has already been updated.
            ret = reg.Read(this.device, out val);
            // The value is assigned even if the read failed. A value outside the control's
            // Minimum..Maximum makes NumericUpDown throw.
            numeric.Value = val;
            return ret;
        }
    }
}
