/*
 * Drives the Setup tab of the main form. It builds an editable grid of per-input targets, keeps
 * the tab's controls across sessions, and reads and writes settings files made of
 * "reg;description;type;value" lines. It also turns the grid and combo boxes into event-table
 * register text, which is sent to the motor by pushing each value through the Registers grid.
 * Event_Control_Bin and Event_Control_Ana produce the text that Setup_Load parses back.
 * Setup_Control_Init must have built dataGridView_Setup first, because the other methods reach its
 * cells by column name and row index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using zedgraph = ZedGraph;
using Microsoft.Win32;
using System.Drawing;
using System.Threading;
using Events;
using MelteRix;
using System.Text.RegularExpressions;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs at form start-up for the Setup tab. Each combo box is filled before ComboRegLoad is
        /// called on it, with the first entry of its list passed as the second argument, so that
        /// entry is already in the list. The NumericRegLoad calls pass 0, 200 and 0.2 in the same
        /// way.
        /// </summary>
        private void MainForm_Init_Setup(object sender, EventArgs e)
        {
            // The default step of 45 is the increment buttonSetup_PosRight_Click adds to the
            // position target label.
            numericUpDownSetup_PosStepSize.Value = 45;

            SetupTab_Update();

            //Add items to homing mode and direction combo boxes
            comboBoxSetup_HomingMode.Items.Clear();
            // The list was cleared just above, so running this again does not add a second copy of
            // each entry.
            comboBoxSetup_HomingMode.Items.Add(stringSetupHomingMode[0]);
            comboBoxSetup_HomingMode.Items.Add(stringSetupHomingMode[1]);
            comboBoxSetup_HomingMode.Items.Add(stringSetupHomingMode[2]);
            ComboRegLoad(comboBoxSetup_HomingMode, stringSetupHomingMode[0]);

            comboBoxSetup_HomingDir.Items.Clear();
            comboBoxSetup_HomingDir.Items.Add(stringSetupHomingDir[0]);
            comboBoxSetup_HomingDir.Items.Add(stringSetupHomingDir[1]);

            ComboRegLoad(comboBoxSetup_HomingDir, stringSetupHomingDir[0]);

            NumericRegLoad(numericUpDownSetup_HomingOffset, 0);
            NumericRegLoad(numericUpDownSetup_HomingSpeed1, 200);
            NumericRegLoad(numericUpDownSetup_HomingTorq1, Convert.ToDecimal(0.2));

            // The grid is built only while it has no rows, so a second call keeps the existing
            // columns and rows instead of inserting them again. HomingTab_ResetValues also runs
            // only on that first build.
            if (dataGridView_Setup.Rows.Count == 0)
            {
                Setup_Control_Init();
                HomingTab_ResetValues();
            }

            // Every entry of stringSetupControllMode is added. Event_Control_Bin and
            // Event_Control_Ana compare the selected text with entries 0, 1 and 2.
            comboBoxSetup_ControllMode.Items.Clear();
            for (int i = 0; i < stringSetupControllMode.Length; i++)
            {
                comboBoxSetup_ControllMode.Items.Add(stringSetupControllMode[i]);
            }

            ComboRegLoad(comboBoxSetup_ControllMode, stringSetupControllMode[0]);

            // Setup_Save and Setup_LoadToMotor compare this combo's selected text with "Digital"
            // and "Analog" to pick the event block.
            comboBoxSetup_TriggerMode.Items.Clear();
            comboBoxSetup_TriggerMode.Items.Add(stringSetupHomingTrigger[0]);
            comboBoxSetup_TriggerMode.Items.Add(stringSetupHomingTrigger[1]);

            ComboRegLoad(comboBoxSetup_TriggerMode, stringSetupHomingTrigger[0]);
        }

        /// <summary>
        /// On closing, a running setup first gets RegMode.Reset written to the Mode register. Then
        /// the settings and homing controls and the two mode combos are handed one by one to
        /// NumericRegSave or ComboRegSave.
        /// </summary>
        private void MainForm_FormClosing_Setup(object sender, FormClosingEventArgs e)
        {
            if (motorSetupRunning)
            {
                GetRegistry("Mode").Write(device, (int)RegMode.Reset);
            }

            NumericRegSave(numericUpDownSetup_SettingsSpeed);
            NumericRegSave(numericUpDownSetup_SettingsTorque);
            NumericRegSave(numericUpDownSetup_SettingsMaxAcc);
            NumericRegSave(numericUpDownSetup_SettingsMaxDec);
            ComboRegSave(comboBoxSetup_HomingMode);
            ComboRegSave(comboBoxSetup_HomingDir);
            NumericRegSave(numericUpDownSetup_HomingOffset);
            NumericRegSave(numericUpDownSetup_HomingSpeed1);
            NumericRegSave(numericUpDownSetup_HomingTorq1);
            ComboRegSave(comboBoxSetup_ControllMode);
            ComboRegSave(comboBoxSetup_TriggerMode);
        }

        private void SetupSettingsEnable(bool enable)
        {

        }

        /// <summary>
        /// Marks the motor setup as not running when the tab is entered
        /// </summary>
        private void SetupTab_Enter(object sender = null, EventArgs e = null)
        {
            motorSetupRunning = false;
        }

        /// <summary>
        /// Switches the motor to mode 0 and sets the target to zero if the setup is running
        /// </summary>
        private void SetupTab_Leave(object sender = null, EventArgs e = null)
        {
            if (motorSetupRunning)
            {
                // Nothing is sent unless motorSetupRunning is set. The mode is written before the
                // target is set to zero.
                GetRegistry("Mode").Write(device, (int)RegMode.Off);
                device.Target(0);
            }
        }

        /// <summary>
        /// Initialise the datagridview controll table with the columns needed
        /// </summary>
        private void Setup_Control_Init()
        {
            // Make columns
            int col_index = 0;

            // col_index is both the insertion position and the index into
            // stringSetupColumnHeaderText, so the header array must list its texts in the same
            // order as stringSetupColumnName. It advances for every name, including a name that
            // matches no case and inserts no column.
            foreach (var columnName in stringSetupColumnName)
            {
                switch (columnName)
                {
                    // The ID column and the four digital input columns are narrow read-only text
                    // columns.
                    case "ID":
                    case "In4":
                    case "In3":
                    case "In2":
                    case "In1":
                    {
                        var column = new DataGridViewTextBoxColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.ReadOnly = true;
                            column.Visible = true;
                            column.Width = 30;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }

                    // The analog input column is wider to fit the text taken from
                    // stringSetupControllAnaInput.
                    case "In_Ana":
                    {
                        var column = new DataGridViewTextBoxColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.ReadOnly = true;
                            column.Visible = true;
                            column.Width = 190;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);

                        break;
                    }

                    // The binary target columns leave ReadOnly at its default, so the per-row
                    // targets typed here are the values Event_Control_Bin scales and writes.
                    case "Target_Pos_Bin":
                    case "Target_Speed_Bin":
                    case "Target_Torque_Bin":
                    {

                        var column = new NumericUpDownColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.Visible = true;
                            column.Width = 160;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }

                    // The 5V columns are editable at column level, but the loop further down locks
                    // cells 15 to 20 in every row and reopens only row 0.
                    case "Target_Pos_Ana_5V":
                    case "Target_Speed_Ana_5V":
                    case "Target_Torque_Ana_5V":
                    {
                        var column = new NumericUpDownColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.ReadOnly = false;
                            column.Visible = true;
                            column.Width = 200;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }

                    // The 0V columns are read-only. Event_Control_Ana reads row 0 of the selected
                    // mode's 0V column as its offset.
                    case "Target_Pos_Ana_0V":
                    case "Target_Speed_Ana_0V":
                    case "Target_Torque_Ana_0V":
                    {
                        var column = new DataGridViewTextBoxColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.ReadOnly = true;
                            column.Visible = true;
                            column.Width = 145;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }

                    // These check boxes mark which rows Event_Control_Bin turns into events, one
                    // column per control mode.
                    case "Used_Pos":
                    case "Used_Speed":
                    case "Used_Torque":
                    {
                        var column = new DataGridViewCheckBoxColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.Visible = true;
                            column.Width = 40;
                        }
                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }

                    // Each command cell offers the two stringSetupControllCommand entries. Entry 1
                    // makes a row a direct signed target in Event_Control_Bin, and any other value
                    // makes it a sequence target.
                    case "Command_Torque":
                    case "Command_Pos":
                    case "Command_Speed":
                    {
                        var column = new DataGridViewComboBoxColumn();
                        {
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.HeaderText = stringSetupColumnHeaderText[col_index];
                            column.Name = columnName;
                            column.Visible = true;
                            column.Width = 100;
                            column.Items.Add(stringSetupControllCommand[0]);
                            column.Items.Add(stringSetupControllCommand[1]);
                        }

                        dataGridView_Setup.Columns.Insert(col_index, column);
                        break;
                    }
                }
                // Increment column index
                col_index = col_index + 1;
            }

            // One grid row is made for each first-dimension entry of stringSetupRunningTriggerBin.
            // GetUpperBound(0) is the last index, hence the <=.
            for (int row = 0; row <= stringSetupRunningTriggerBin.GetUpperBound(0); row++) // grid[Horizontal RowCounter, Vertical ColumnCounter]
            {
                // CreateCells assigns its values by position, so their order must follow the
                // column order built above. The order is: the row index, three true check values,
                // four trigger texts, the analog input text, three commands set to entry 0, three
                // binary targets of "0", then the 0V/5V pairs for position, speed and torque.
                var newRow = (DataGridViewRow) dataGridView_Setup.RowTemplate.Clone();
                {
                    newRow.CreateCells(dataGridView_Setup,
                        row,
                        true,
                        true,
                        true,
                        stringSetupRunningTriggerBin[row, 0],
                        stringSetupRunningTriggerBin[row, 1],
                        stringSetupRunningTriggerBin[row, 2],
                        stringSetupRunningTriggerBin[row, 3],
                        stringSetupControllAnaInput[row],
                        stringSetupControllCommand[0],
                        stringSetupControllCommand[0],
                        stringSetupControllCommand[0],
                        "0",
                        "0",
                        "0",
                        stringSetupControllAna0V[row],
                        stringSetupControllAna5V[row],
                        stringSetupControllAna0V[row],
                        stringSetupControllAna5V[row],
                        stringSetupControllAna0V[row],
                        stringSetupControllAna5V[row]
                    );
                }

                dataGridView_Setup.Rows.Add(newRow);

                // Rows after index 3 start with cell 1 cleared. Cell 1 is the column Setup_Load
                // reaches as stringSetupColumnName[1], and Setup_Load resets only rows 0 to 3 when
                // it reads a digital file.
                if (row > 3)
                {
                    dataGridView_Setup.Rows[row].Cells[1].Value = false;
                }
            }


            // Cells 15 to 20 are the six analog 0V/5V target cells, and every row gets them grey
            // and read-only. The lines below reopen only the three 5V cells of row 0, because
            // Event_Control_Ana reads its maximum from row 0 and Setup_Load writes the loaded
            // maximum back there.
            for (var col = 15; col <= 20; col++)
            {
                for (var row = 0; row <= stringSetupRunningTriggerBin.GetUpperBound(0); row++)
                {

                    dataGridView_Setup.Rows[row].Cells[col].Style.BackColor = Color.LightGray;
                    dataGridView_Setup.Rows[row].Cells[col].ReadOnly = true;

                }
            }

            dataGridView_Setup.Rows[0].Cells["Target_Pos_Ana_5V"].Style.BackColor = Color.White;
            dataGridView_Setup.Rows[0].Cells["Target_Speed_Ana_5V"].Style.BackColor = Color.White;
            dataGridView_Setup.Rows[0].Cells["Target_Torque_Ana_5V"].Style.BackColor = Color.White;
            dataGridView_Setup.Rows[0].Cells["Target_Pos_Ana_5V"].ReadOnly = false;
            dataGridView_Setup.Rows[0].Cells["Target_Speed_Ana_5V"].ReadOnly = false;
            dataGridView_Setup.Rows[0].Cells["Target_Torque_Ana_5V"].ReadOnly = false;

            // These run last, once every column and row exists.
            Setup_Control_Hide();
            Setup_Control_Pos_Bin();
        }

        /// <summary>
        /// Every motor-writing button of the tab, plus the position Go button, follows the
        /// connection flag.
        /// </summary>
        private void enableConnectedControlsSetup(bool connected)
        {
            button_Setup_WriteToMotor.Enabled = connected;
            button_Setup_WriteSettingsToMotor.Enabled= connected;
            button_Setup_WriteHomingToMotor.Enabled= connected;
            button_Setup_WriteControlToMotor.Enabled = connected;
            button_Setup_WriteToMemory.Enabled = connected;
            button_Setup_StopMotor.Enabled = connected;
            buttonSetup_PosGo.Enabled = connected;
        }
        /// <summary>
        /// Loads a file to setup the parameters for the program
        /// </summary>
        private void Setup_Load()
        {
            var fileStream = default(Stream);
            var openFileDialog1 = new OpenFileDialog();
            var RegLines = new List<string>();
            // EventSettings gathers the event-table values read from the file, keyed by the row
            // number in each register name. resetEvent runs before any value is stored.
            var EventSettings = new Event();

            EventSettings.resetEvent();
            // seqTargets holds SeqTarget1 to SeqTarget20 at indexes 0 to 19. homeDoneMode stays -1
            // unless a HomeDoneMode line is read, which selects the fallback after the read loop.
            int[] seqTargets = new int[20];
            int homeDoneMode = -1;
            // The column names and factor start in position mode. Every branch after the read
            // assigns them again.
            var    columnUsed     = stringSetupColumnName[1];
            var    columnTarget   = "Target_Pos_Bin";
            var    columnTarget5V = "Target_Pos_Ana_5V";
            var    columnCommand  = "Command_Pos";
            decimal columnFactor = 1;
            openFileDialog1.Filter = @"CSV files (*.csv|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = false;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The reader takes over the returned stream and disposes it at the end of its
                // using block.
                if ((fileStream = openFileDialog1.OpenFile()) != null)
                {
                    // Refresh redraws the form after the dialog closes and before the file is
                    // read.
                    Refresh();
                    using (var reader = new StreamReader(fileStream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Lines are trimmed. Blank lines and lines starting with '#', such as
                            // the two header lines Setup_Save writes, are skipped.
                            line = line.Trim();
                            if (!string.IsNullOrEmpty(line))
                            {
                                if (line[0] != '#')
                                {
                                    // Only lines with exactly four ';'-separated fields whose
                                    // fourth field is an integer are used. Field 1 is the register
                                    // name and field 3 the value; fields 0 and 2 are not read. Any
                                    // other line is dropped without notice.
                                    var tokens = line.Split(';');

                                    var parsedValue = 0;
                                    var parsed = tokens.Length == 4 && Int32.TryParse(tokens[3], out parsedValue);
                                    if (parsed && tokens.Length == 4)
                                    {
                                        if (tokens[1] == "RampSpeedMax")
                                        {
                                            // Raw values are converted to the units the controls
                                            // show, here x*60/256, so 2560 becomes 600. Assigning
                                            // a Value outside a NumericUpDown's Minimum and
                                            // Maximum throws ArgumentOutOfRangeException.
                                            numericUpDownSetup_SettingsSpeed.Value = Convert.ToDecimal(parsedValue) * 60 / 256;
                                        }
                                        else if (tokens[1] == "MotorTorqueMax")
                                        {
                                            // The torque value is divided by 1000, so 500 becomes
                                            // 0.5.
                                            numericUpDownSetup_SettingsTorque.Value = Convert.ToDecimal(parsedValue) / 1000;
                                        }
                                        else if (tokens[1] == "RampAccMax")
                                        {
                                            // The value is multiplied by 3.75, so 100 becomes 375.
                                            // RampDecMax below uses the same factor.
                                            numericUpDownSetup_SettingsMaxAcc.Value = Convert.ToDecimal(parsedValue) * Convert.ToDecimal(3.75);
                                        }
                                        else if (tokens[1] == "RampDecMax")
                                        {
                                            numericUpDownSetup_SettingsMaxDec.Value = Convert.ToDecimal(parsedValue) * Convert.ToDecimal(3.75);
                                        }

                                        // A HomeSequence1 value of 0 selects homing mode entry 0.
                                        // Any other value is decoded from its hex digits below.
                                        if (tokens[1] == "HomeSequence1" && parsedValue == 0)
                                        {
                                            comboBoxSetup_HomingMode.SelectedIndex = comboBoxSetup_HomingMode.FindString(stringSetupHomingMode[0]);
                                        }
                                        else if (tokens[1] == "HomeSequence1" && parsedValue != 0)
                                        {
                                            // Single characters of the uppercase hex text choose
                                            // the entries. Index 3 picks mode entry 1 for '1' or
                                            // entry 2 for '5'; index 2 picks direction 0 for '8'
                                            // or 1 for 'C'. For 4737 the text is "1281", which
                                            // gives mode 1 and direction 0. Any other character
                                            // leaves that combo unchanged.
                                            var homeSequenceHex = parsedValue.ToString("X");
                                            if (homeSequenceHex[3] == '1')
                                            {
                                                comboBoxSetup_HomingMode.SelectedIndex = comboBoxSetup_HomingMode.FindString(stringSetupHomingMode[1]); ;
                                            }
                                            else if (homeSequenceHex[3] == '5')
                                            {
                                                comboBoxSetup_HomingMode.SelectedIndex = comboBoxSetup_HomingMode.FindString(stringSetupHomingMode[2]);
                                            }

                                            if (homeSequenceHex[2] == '8')
                                            {
                                                comboBoxSetup_HomingDir.SelectedIndex = comboBoxSetup_HomingDir.FindString(stringSetupHomingDir[0]);
                                            }
                                            else if (homeSequenceHex[2] == 'C')
                                            {
                                                comboBoxSetup_HomingDir.SelectedIndex = comboBoxSetup_HomingDir.FindString(stringSetupHomingDir[1]);
                                            }
                                        }

                                        if (tokens[1] == "HomeOffset32")
                                        {
                                            // The offset is converted as x*360/4096, so 1024
                                            // becomes 90. HomeSpeed and HomeTorque use the same
                                            // factors as RampSpeedMax and MotorTorqueMax.
                                            numericUpDownSetup_HomingOffset.Value = Convert.ToDecimal(parsedValue) * 360 / 4096;
                                        }
                                        else if (tokens[1] == "HomeSpeed")
                                        {
                                            numericUpDownSetup_HomingSpeed1.Value = Convert.ToDecimal(parsedValue) * 60 / 256;
                                        }
                                        else if (tokens[1] == "HomeTorque")
                                        {
                                            numericUpDownSetup_HomingTorq1.Value = Convert.ToDecimal(parsedValue) / 1000;
                                        }
                                        else if (tokens[1] == "HomeDoneMode")
                                        {
                                            // The value is only recorded here. It picks the
                                            // control mode after the whole file has been read.
                                            homeDoneMode = parsedValue;
                                        }

                                        // Event register names carry the event row number, and the
                                        // first run of digits is taken, so "EventSrcReg12" is
                                        // stored for row 12. A name with no digits gives an empty
                                        // match, and Int32.Parse then throws FormatException.
                                        if (tokens[1].StartsWith("EventControl"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventControl(regnr, parsedValue);
                                        }
                                        else if (tokens[1].StartsWith("EventTrgReg"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventTrgReg(regnr, parsedValue);
                                        }
                                        else if (tokens[1].StartsWith("EventTrgData"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventTrgData(regnr, parsedValue);
                                        }
                                        else if (tokens[1].StartsWith("EventSrcReg"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventSrcReg(regnr, parsedValue);
                                        }
                                        else if (tokens[1].StartsWith("EventSrcData"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventSrcData(regnr, parsedValue);
                                        }
                                        else if (tokens[1].StartsWith("EventDstReg"))
                                        {
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            EventSettings.setEventDstReg(regnr, parsedValue);
                                        }

                                        //Get Sequence targets
                                        else if (tokens[1].StartsWith("SeqTarget"))
                                        {
                                            // SeqTargetN goes to seqTargets[N-1], so N must be 1
                                            // to 20. Event_Control_Bin numbers these names in the
                                            // order it meets sequence rows.
                                            var regnr = Int32.Parse(Regex.Match(tokens[1], @"\d+").Value);
                                            seqTargets[regnr - 1] = parsedValue;
                                        }
                                    }
                                }
                            }


                        }
                        reader.Close();
                        fileStream.Close();

                        // Without a HomeDoneMode line, the value comes from the source data of
                        // event row 19, which is where Event_Control_Bin and Event_Control_Ana put
                        // the control-mode code.
                        if (homeDoneMode == -1)
                        {
                            homeDoneMode = EventSettings.getEventSrcData(19);
                        }

                        // The control mode picks the grid columns and the same factor
                        // Event_Control_Bin multiplied by, so dividing by it below turns register
                        // values back into grid units. Any code other than the speed and torque
                        // ones falls to position mode.
                        if (homeDoneMode == (int)SmMode.RAMP_SPEED)
                        {
                            comboBoxSetup_ControllMode.SelectedIndex = comboBoxSetup_ControllMode.FindString(stringSetupControllMode[1]);
                            columnUsed = stringSetupColumnName[2];
                            columnTarget = "Target_Speed_Bin";
                            columnTarget5V = "Target_Speed_Ana_5V";
                            columnCommand = "Command_Speed";
                            columnFactor = Convert.ToDecimal(4.267);
                        }
                        else if (homeDoneMode == (int)SmMode.OPENLOOP_TORQUE)
                        {
                            comboBoxSetup_ControllMode.SelectedIndex = comboBoxSetup_ControllMode.FindString(stringSetupControllMode[2]);
                            columnUsed = stringSetupColumnName[3];
                            columnTarget = "Target_Torque_Bin";
                            columnTarget5V = "Target_Torque_Ana_5V";
                            columnCommand = "Command_Torque";
                            columnFactor = Convert.ToDecimal(327.67);
                        }
                        else
                        {
                            comboBoxSetup_ControllMode.SelectedIndex = comboBoxSetup_ControllMode.FindString(stringSetupControllMode[0]);
                            columnUsed = stringSetupColumnName[1];
                            columnTarget = "Target_Pos_Bin";
                            columnTarget5V = "Target_Pos_Ana_5V";
                            columnCommand = "Command_Pos";
                            columnFactor = Convert.ToDecimal(11.378);
                        }

                        // Event_Control_Ana puts register 170 as row 1's source, while
                        // Event_Control_Bin puts 145 there, so this value tells which of the two
                        // produced the file.
                        if (EventSettings.getEventSrcReg(1) == 170)
                        {
                            comboBoxSetup_TriggerMode.SelectedIndex = comboBoxSetup_TriggerMode.FindString(stringSetupHomingTrigger[1]);
                            // Row 4's source data is non-zero when Event_Control_Ana split a large
                            // maximum into row 2 and a factor of 100 in row 4. Multiplying
                            // restores it, so 1500 and 100 give 150000. Otherwise row 2's value
                            // alone is the maximum.
                            if (EventSettings.getEventSrcData(4) != 0)
                            {
                                dataGridView_Setup.Rows[0].Cells[columnTarget5V].Value = Convert.ToInt64((Convert.ToDecimal(EventSettings.getEventSrcData(2)) * EventSettings.getEventSrcData(4)));
                            }
                            else
                            {
                                dataGridView_Setup.Rows[0].Cells[columnTarget5V].Value = Convert.ToInt64((Convert.ToDecimal(EventSettings.getEventSrcData(2))));
                            }
                        }
                        else
                        {
                        comboBoxSetup_TriggerMode.SelectedIndex = comboBoxSetup_TriggerMode.FindString(stringSetupHomingTrigger[0]);
                        // Rows 0 to 3 are reset to command entry 0 and unchecked first, so the
                        // rows marked by the file's events end up checked.
                        for (var index = 0; index <= 3; index++)
                        {
                            dataGridView_Setup.Rows[index].Cells[columnCommand].Value = stringSetupControllCommand[0];
                               dataGridView_Setup.Rows[index].Cells[columnUsed].Value = false;
                        }
                        var i = 0;
                        // Event_Control_Bin writes one event per used grid row from row 2 upward
                        // and keeps rows 18 to 20 for fixed entries, so rows 2 to 17 are scanned.
                        // A row whose destination register is 0 is treated as empty.
                        for (var regnr = 2; regnr <= 17; regnr++)
                        {
                            if (EventSettings.getEventDstReg(regnr) != 0)
                            {
                                    // The trigger data is the grid row index, because
                                    // Event_Control_Bin triggers each per-row event on register
                                    // 620 being equal to that index.
                                    dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnUsed].Value = true;

                                    var commStr = EventSettings.eventControlInterpreter(regnr);

                                  
                                    // Source register 450 with a sign marks a direct target. The
                                    // fourth field from eventControlInterpreter restores the sign
                                    // before dividing, so with factor 11.378, source data 1024 and
                                    // "-" give -90. Convert.ToInt64 rounds to the nearest integer,
                                    // with ties going to even.
                                    if (EventSettings.getEventSrcReg(regnr) == 450 && commStr[3] == "+")
                                    {
                                        dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnCommand].Value = stringSetupControllCommand[1];
                                        dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnTarget].Value = Convert.ToInt64(Convert.ToDecimal(EventSettings.getEventSrcData(regnr)) / columnFactor);  
                                    }
                                    else if (EventSettings.getEventSrcReg(regnr) == 450 && commStr[3] == "-")
                                    {
                                        dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnCommand].Value = stringSetupControllCommand[1];
                                        dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnTarget].Value = Convert.ToInt64(Convert.ToDecimal( - EventSettings.getEventSrcData(regnr)) / columnFactor);
                                    }
                                    else
                                    {
                                        // Any other used event is a sequence target. i counts
                                        // these in row order, matching how Event_Control_Bin
                                        // numbered SeqTarget1, SeqTarget2 and so on, so
                                        // seqTargets[i] belongs to this grid row.
                                        dataGridView_Setup.Rows[EventSettings.getEventTrgData(regnr)].Cells[columnTarget].Value = Convert.ToInt64( Convert.ToDecimal(seqTargets[i])/ columnFactor);
                                        i = i + 1;
                                    }
                                
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SAVE a file with the current Motor settings in the gui
        /// </summary>
        private void Setup_Save()
        {
            var fileStream = default(Stream);
            var saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = @"CSV files (*.csv|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = false;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((fileStream = saveFileDialog1.OpenFile()) != null)
                {
                    var streamWriter = new StreamWriter(fileStream);
                    string output = null;
                    // Both opening lines start with '#', so Setup_Load and Setup_LoadStringToMotor
                    // skip them. The column header is written without a trailing line break.
                    output = string.Format("#SMTOOL{0}033{1}", splitters[0], Environment.NewLine);
                    output += string.Format("#reg{0}description{0}type{0}value", splitters[0]);

                    output += SetupTab_Registers();
                    output += HomingTab_Registers();

                    // The trigger combo's text picks the event block. With any other text, the
                    // file holds only the setup and homing registers.
                    if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
                    {
                        output += Event_Control_Bin();
                    }
                    else if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
                    {
                        output += Event_Control_Ana();
                    }
                    streamWriter.Write(output);
                    streamWriter.Close();
                    fileStream.Close();
                }
                
            }
        }
        /// <summary>
        /// LOAD all settings from GUI into the motor
        /// </summary>
        private void Setup_LoadToMotor()
        {
            // SW the motor in to motor commisioning
            LongEvent(() => {GetRegistry("Mode").Write(device, 7);}, 5000);
            // A fixed 100 ms pause follows the mode change before the OutputControl registers are
            // written directly.
            Thread.Sleep(100);

            string output = null;

            // The text is the same as what Setup_Save writes, minus the #SMTOOL line, and is
            // parsed in memory instead of going to a file. The '#' header line is skipped there.
            output = "#reg;description;type;value";

            output += SetupTab_Registers();
            output += HomingTab_Registers();

            if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Digital")
            {
                output += Event_Control_Bin();

                // For digital triggering all four OutputControl registers get 4. For analog
                // triggering OutputControl1 gets 0 and the other three get 4. These writes go to
                // the device before the event text is pushed.
                GetRegistry("OutputControl1").Write(device, 4);
                GetRegistry("OutputControl2").Write(device, 4);
                GetRegistry("OutputControl3").Write(device, 4);
                GetRegistry("OutputControl4").Write(device, 4);
            }
            else if (comboBoxSetup_TriggerMode.SelectedItem.ToString().Trim() == "Analog")
            {
                output += Event_Control_Ana();

                GetRegistry("OutputControl1").Write(device, 0);
                GetRegistry("OutputControl2").Write(device, 4);
                GetRegistry("OutputControl3").Write(device, 4);
                GetRegistry("OutputControl4").Write(device, 4);
            }

            // Each register line of the text is written through the Registers grid.
            Setup_LoadStringToMotor(output);
        }

        private void Setup_LoadStringToMotor(string inStr)
        {
            string output = null;
            // Convert string to stream
            using (var stringReader = new System.IO.StringReader(inStr))
            {
                var count = 0;
                string line;
                var parseErrors = new List<string>();
                // The grid shows every row, so its rows match the table's; the poll thread of the
                // Registers tab sets the filter again.
                dtRegisters.DefaultView.RowFilter = "";

                // Parse stream and write to registers
                while ((line = stringReader.ReadLine()) != null)
                {
                    count++;
                    output += string.Format("{2}Line {0}: {1}", count, line, Environment.NewLine);

                    line = line.Trim();
                    // Lines starting with '#' are skipped. Everything else must be a register
                    // line.
                    if (line[0] != '#')
                    {
                        // A line needs exactly four fields split on splitters, and the first must
                        // be an integer register number. Otherwise the line is added to
                        // parseErrors and skipped. Field 3 is the value that gets written.
                        var tokens = line.Split(splitters);

                        if (tokens.Length != 4)
                        {
                            parseErrors.Add(string.Format("Wrong number of tokens on line {0}", line));
                            continue;
                        }

                        int regNr = -1;
                        try
                        {
                            regNr = int.Parse(tokens[0]);
                        }
                        catch (Exception ex)
                        {
                            parseErrors.Add(string.Format("Wrong format for register \"{0}\": {1}", tokens[0], ex.Message));
                            continue;
                        }

                        // Registers are looked up by number in dtRegisters. The grid row at the
                        // same index is then written.
                        var row = dtRegisters.Rows.Find(regNr);

                        // Rows.Find looks the number up in the table's primary key. When nothing
                        // is found, IndexOf receives null and returns -1, which the check below
                        // handles.
                        var rowIndex = dtRegisters.Rows.IndexOf(row);

                        if (rowIndex < 0)
                        {
                            parseErrors.Add(string.Format("Could not find register {0}({1}) in table", tokens[0], regNr));
                            continue;
                        }
                        var dgvRow = dataGridViewRegisters.Rows[rowIndex];
                        // The raw fourth field goes into the row's dec cell as text, and
                        // PushRowDec is then called on that grid row.
                        dgvRow.Cells["dec"].Value = tokens[3];
                        PushRowDec(dgvRow);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the event-table text for digital triggering. Each checked grid row of the
        /// selected mode becomes one event triggered when register 620 equals the row's index, and
        /// rows 1 and 18 to 20 get fixed entries. Returns the sequence register lines followed by
        /// loadEventRegister's text.
        /// </summary>
        private string Event_Control_Bin()
        {
            var EventSettings = new Event();
            EventSettings.resetEvent();
            // Initiate cell at 1 as this is the timing delay before writing setup text in the pdo
            int cell = 1;
            string output = null;
            string columnTarget = "Target_Pos_Bin";
            var columnControll = "Used_Pos";
            var columnCommand = "Command_Pos";
            decimal commandFactor = 1;
            // If the selected text matches none of the three modes, controlMode stays 0, the
            // factor stays 1 and the position columns are used.
            int controlMode = 0;

            // Get the control mode bin settings
            if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[0]) // 0 ="Position Loop"
            {
                columnControll = "Used_Pos";
                columnTarget = "Target_Pos_Bin";
                columnCommand = "Command_Pos";
                commandFactor = Convert.ToDecimal(11.378); // 4096/360
                controlMode = (int)SmMode.RAMP_POSITION;
            }
            else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[1])
            {
                columnControll = "Used_Speed";
                columnTarget = "Target_Speed_Bin";
                columnCommand = "Command_Speed";
                commandFactor = Convert.ToDecimal(4.267); // 256/60
                controlMode = (int)SmMode.RAMP_SPEED;
            }
            else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[2])
            {
                columnControll = "Used_Torque";
                columnTarget = "Target_Torque_Bin";
                columnCommand = "Command_Torque";
                commandFactor = Convert.ToDecimal(327.67); // 32767/100
                controlMode = (int)SmMode.OPENLOOP_TORQUE;
            }

            // Variable setting on event controll start from cell 1. 
            EventSettings.updateEventRow(1, 0, "Always", 0, "None", "Active", 145, "AND", 3, 620);
            // Row 1 is always active and writes to register 620, the register every later row
            // compares with its grid index. After this step, cell points at row 2, the first
            // per-row event.
            cell = cell + 1;

            int i = 0; // Row counter for the varaible setting grid
            int j = 1; // Register counter for the variable setup

            string sequenceSettingsText = null;
            // SeqControl (500) and SeqIndex (501) are written as 0. Each line starts with a
            // newline, so it follows the header text directly.
            sequenceSettingsText += string.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 500, "SeqControl", "uns16", 0);
            sequenceSettingsText += string.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 501, "SeqIndex", "uns16", 0);
           
            foreach (DataGridViewRow row in dataGridView_Setup.Rows)
            {
                var valueControll = (DataGridViewCheckBoxCell)row.Cells[columnControll];

                // An unchecked row produces no event and no sequence register, but i still
                // advances so later rows keep their grid index.
                if (Convert.ToBoolean(valueControll.Value))// cell to check if setup is being used
                {
                    // The target is multiplied by the mode factor and rounded away from zero. In
                    // position mode, 90 gives 1024.02, stored as 1024; in torque mode, 50 gives
                    // 16383.5, stored as 16384. int.Parse throws if the cell does not hold an
                    // integer.
                    int val = int.Parse(dataGridView_Setup.Rows[i].Cells[columnTarget].Value.ToString());
                    decimal value = Math.Round(val * commandFactor, 0, MidpointRounding.AwayFromZero);
                    int num = Convert.ToInt32(value);

                    // A row showing command entry 1 becomes an edge-triggered event that writes
                    // its value straight to register 450. The sign is carried by the "+" or "-"
                    // operator and the magnitude by the data, so -1024 is stored as "-" with 1024.
                    if (((dataGridView_Setup.Rows[i].Cells[columnCommand] as DataGridViewComboBoxCell).FormattedValue.ToString()) == stringSetupControllCommand[1])
                    {
                        if (num >= 0)
                        {
                            EventSettings.updateEventRow(cell, 620, "=", i, "None", "Edge", 450, "+", num, 450);
                            cell = cell + 1;
                        }
                        else
                        {
                            EventSettings.updateEventRow(cell, 620, "=", i, "None", "Edge", 450, "-", -num, 450);
                            cell = cell + 1;
                        }
                    }
                    else
                    {

                        // Other rows become active events copying register 508+2j into 450, and
                        // the value itself goes into that register as SeqTarget j. For example,
                        // j=1 uses 510 and j=2 uses 512. Setup_Load pairs these with its sequence
                        // counter in the same order.
                        EventSettings.updateEventRow(cell, 620, "=", i, "None", "Active", 508 + (j * 2), "+", 0, 450);
                        cell = cell + 1;
                  
                        var seqTargetName = string.Format("SeqTarget{0}",j);
                        sequenceSettingsText += string.Format("{0}{1};{2};{3};{4}", Environment.NewLine, 508 + (j * 2),seqTargetName,"int32",  num);
                        j = j + 1;

                    }
                    
                }
                i = i + 1;
            }

            // Row 20 is written with source data 0 here, while the analog version writes 1.
            EventSettings.updateEventRow(20, 145, "NOR", 65531, "None", "Edge", 0, "Value", 0, 400);

            // In the first homing mode, rows 18 and 19 run on the same trigger and write 0 to
            // register 200 and controlMode to 400. Setup_Load reads row 19's source data as the
            // control-mode fallback. In other modes, only row 19 writes 70 to 400.
            if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[0])
            {

                EventSettings.updateEventRow(18, 145, "AND", 4, "None", "Edge", 0, "Value", 0, 200);
                EventSettings.updateEventRow(19, 145, "AND", 4, "None", "Edge", 0, "Value", controlMode, 400);
            }
            else
            {
                //trigger on estop if not automatic
                EventSettings.updateEventRow(19, 145, "AND", 4, "None", "Edge", 0, "Value", 70, 400);
            }

            // In the returned text, the sequence register lines come before the event registers.
            output += sequenceSettingsText;
            output += EventSettings.loadEventRegister();
            
            return output;
        }

        /// <summary>
        /// Control via analog input
        /// </summary>
        /// <returns></returns>
        private string Event_Control_Ana()
        {
            // Builds always-active event rows that work on register 510. Row 1 copies register 170
            // in, row 2 multiplies by |max| (with row 4 added when the value is large), row 3
            // divides by the mode's scale factor, and row 5 moves the result to register 450.
            // Further rows set register 453, a speed-mode limit, row 20 and the homing entries.
            var EventSettings = new Event();
            EventSettings.resetEvent();

            string output = null;
            string columnTarget0V = "Target_Pos_Ana_0V";
            string columnTarget5V = "Target_Pos_Ana_5V";
            // If no mode matches, the scale factor stays 1, controlMode stays 0 and the position
            // columns are read.
            int  scaleFactor = 1;
            int controlMode = 0;

            // Get the control mode bin settings
            if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[0]) // 0 ="Position Loop"
            {
                columnTarget0V = "Target_Pos_Ana_0V";
                columnTarget5V = "Target_Pos_Ana_5V";
                scaleFactor = 5759;
                controlMode = (int)SmMode.RAMP_POSITION;
            }
            else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[1])
            {
                columnTarget0V = "Target_Speed_Ana_0V";
                columnTarget5V = "Target_Speed_Ana_5V";
                scaleFactor = 15359;
                controlMode = (int)SmMode.RAMP_SPEED;
            }
            else if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[2])
            {
                columnTarget0V = "Target_Torque_Ana_0V";
                columnTarget5V = "Target_Torque_Ana_5V";
                scaleFactor = 200;
                controlMode = (int)SmMode.OPENLOOP_TORQUE;
            }

            // offset and max come from row 0's 0V and 5V cells for the selected mode. int.Parse
            // throws if either holds text that is not an integer.
            int offset = int.Parse(dataGridView_Setup.Rows[0].Cells[columnTarget0V].Value.ToString());
            int max = int.Parse(dataGridView_Setup.Rows[0].Cells[columnTarget5V].Value.ToString());
            int metric = Math.Abs(offset) + Math.Abs(max);

            // Variable setting only on first row active as it is a computation for the position reference (first row is analog input)

            // Scale register if above 65535 by factor 100 to protect registry
            if(max >= 65535 || max <= -65535)
            {
                // Integer division drops the last two digits, so 150099 becomes 1500. Row 2 then
                // multiplies by 1500 and row 4 by 100, for 150000 in all, which is the pair
                // Setup_Load multiplies back together.
                int maxScaled = max / 100;
                EventSettings.updateEventRow(2, 0, "Always", 0, "None", "Active", 510, "*", Math.Abs(maxScaled), 510);
                EventSettings.updateEventRow(4, 0, "Always", 0, "None", "Active", 510, "*", 100, 510);
            }
            else 
            { 
                // Below that size, row 2 carries |max| alone and row 4 is not written.
                EventSettings.updateEventRow(2, 0, "Always", 0, "None", "Active", 510, "*", Math.Abs(max), 510);
            }

            // Rows 1, 3 and 5 are set after row 2 here, but the row number passed to
            // updateEventRow fixes each entry's place in the table.
            EventSettings.updateEventRow(1, 0, "Always", 0, "None", "Active", 170, "+", 0, 510);
            EventSettings.updateEventRow(3, 0, "Always", 0, "None", "Active", 510, "/", scaleFactor, 510);
            EventSettings.updateEventRow(5, 0, "Always", 0, "None", "Active", 510, "+", 0, 450);

            // Negative inpust are subtracted in event control so an absolute value is needed for the offset
            if (max >= 0)
            {
                // The sign of max picks the entries for register 453. For max ≥ 0, rows 10 and 11
                // set it to 1 and subtract 2 while register 145 AND 2 holds. Otherwise rows 10 to
                // 12 set 0, subtract 1, and add 2 under that same condition.
                EventSettings.updateEventRow(10, 0, "Always", 0, "None", "Active", 0, "Value", 1, 453);
                EventSettings.updateEventRow(11, 145, "AND", 2, "None", "Active", 453, "-", 2, 453);
            }
            else
            {
                EventSettings.updateEventRow(10, 0, "Always", 0, "None", "Active", 0, "Value", 0, 453); 
                EventSettings.updateEventRow(11, 0, "Always", 0, "None", "Active", 453, "-", 1, 453);
                EventSettings.updateEventRow(12, 145, "AND", 2, "None", "Active", 453, "+", 2, 453);
            }

            // Special rule for speed mode to limit value when change in direction
            if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[1]) // Speed
            {//Ramp Status
                // Only in speed mode, row 15 writes 0 to register 450 while register 170 is below
                // 500.
                EventSettings.updateEventRow(15, 170, "<", 500, "None", "Active", 0, "Value", 0, 450);
            }

            // Row 20 writes 1 to register 400 while its condition is active.
            EventSettings.updateEventRow(20, 145, "NOR", 65531, "None", "Active", 0, "Value", 1, 400);

            // In the first homing mode, row 17 writes to register 200: register 450 plus 0 in
            // position mode, otherwise the value 0. Row 19 writes the control-mode code to
            // register 400, which Setup_Load reads back. In the other homing modes, row 19 writes
            // 70.
            if (comboBoxSetup_HomingMode.SelectedItem.ToString().Trim() == stringSetupHomingMode[0])
            {

                if (comboBoxSetup_ControllMode.SelectedItem.ToString().Trim() == stringSetupControllMode[0]) // 0 ="Position Loop"
                {
                    EventSettings.updateEventRow(17, 145, "AND", 4, "None", "Edge", 450, "+", 0, 200);
                }
                else
                {
                    EventSettings.updateEventRow(17, 145, "AND", 4, "None", "Edge", 0, "Value", 0, 200);
                }


                EventSettings.updateEventRow(19, 145, "AND", 4, "None", "Edge", 0, "Value", controlMode, 400);


           }
            else
            {
                //trigger on estop if not automatic
                EventSettings.updateEventRow(19, 145, "AND", 4, "None", "Edge", 0, "Value", 70, 400);
            }

            output += EventSettings.loadEventRegister();

           return output;
        }

        /// <summary>
        /// Adds the step, rounded to one decimal with banker's rounding (45.25 becomes 45.2), to
        /// the number shown in labelSetup_PosTarget. For example, "90" plus the default step of 45
        /// shows "135". decimal.Parse uses the current culture and throws if the label does not
        /// hold a number.
        /// </summary>
        private void buttonSetup_PosRight_Click(object sender, EventArgs e)
        {
            decimal angle = numericUpDownSetup_PosStepSize.Value;
            angle = decimal.Round(angle, 1);
            labelSetup_PosTarget.Text = (angle + decimal.Parse(labelSetup_PosTarget.Text)).ToString() ;
        }
    }
}
