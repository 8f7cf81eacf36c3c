/*
 * Drives the Setup tab of a connected form: it sets controls and target cells, presses the write
 * buttons and reads the resulting registers back from the unit. SetControl picks the control and
 * trigger modes and types a target through the grid's editing control, so the same parse and
 * commit path runs as by hand. Each test starts from Connect, which resets the unit, and checks
 * registers by address through Reg, reading 512 and 496 as 32 bits. The last test feeds register
 * lines straight to the form's loader to see which lines it skips.
 */
using System.Windows.Forms;
using Xunit;
using static GarvoRio.Tests.TestSupport;
using static GarvoRio.Tests.UnitAtWorkTests;

namespace GarvoRio.Tests
{
    /// <summary>The register lines the Setup tab builds from its controls and writes to the unit.</summary>
    public class SetupTests
    {
        /// <summary>
        /// control and trigger are combo indices; row and column name the Setup cell that receives
        /// the target.
        /// </summary>
        static void SetControl(RenbeLor.MainForm form, int control, int trigger, int row, string column, int target)
        {
            Get<ComboBox>(form, "comboBoxSetup_ControllMode").SelectedIndex = control;
            Get<ComboBox>(form, "comboBoxSetup_TriggerMode").SelectedIndex = trigger;
            // The target is typed into the cell's editor, as by hand.
            var grid = Get<DataGridView>(form, "dataGridView_Setup");
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) makes the grid host its editing control; until then EditingControl
            // is null.
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = target.ToString();
            Assert.True(grid.EndEdit());
            // Catches a value that the edit did not commit to the cell.
            Assert.Equal(target.ToString(), grid.CurrentCell.Value.ToString());
        }

        [Fact]
        public void WriteAllWritesTheSettingsHomingAndControlLinesWhateverTheRegisterFilter()
        {
            var form = Connect();
            try
            {
                // A filter on the Registers tab leaves the grid fewer rows than the table.
                Select(form, "tabRegisters");
                // "Ramp" leaves five rows, and the test waits for them before switching tabs, so
                // the write below runs while the grid is filtered.
                Get<TextBox>(form, "textBoxRegisterFilter").Text = "Ramp";
                Assert.True(WaitFor(() => Get<DataGridView>(form, "dataGridViewRegisters").Rows.Count == 5));
                Select(form, "tabSetup");
                Get<NumericUpDown>(form, "numericUpDownSetup_SettingsSpeed").Value = 3000;
                Get<ComboBox>(form, "comboBoxSetup_HomingMode").SelectedIndex = 1;
                Get<ComboBox>(form, "comboBoxSetup_HomingDir").SelectedIndex = 0;
                Get<NumericUpDown>(form, "numericUpDownSetup_HomingOffset").Value = 90;
                SetControl(form, 0, 0, 1, "Target_Pos_Bin", 90);
                // One click writes the settings, homing and control lines, checked below at their
                // addresses.
                Click(form, "button_Setup_WriteToMotor");

                Assert.Equal(12800, Reg(form, 321));
                Assert.Equal(61569, Reg(form, 480));
                Assert.Equal(1024, Reg(form, 496, true));
                Assert.Equal(21, Reg(form, 494));
                Assert.Equal(0x7000, Reg(form, 680));
                Assert.Equal(1024, Reg(form, 512, true));
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Each row gives control and trigger index, grid row and target column, the typed target,
        /// then the expected registers 150, 740, the target register (512 read wide, or 762) and
        /// 494; trigger 0 uses row 1 and 512, trigger 1 uses row 0 and 762.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 1, "Target_Pos_Bin", 90, 4, 145, 512, 1024, 21)]
        [InlineData(1, 0, 1, "Target_Speed_Bin", 1000, 4, 145, 512, 4267, 33)]
        [InlineData(2, 0, 1, "Target_Torque_Bin", 50, 4, 145, 512, 16384, 40)]
        [InlineData(0, 1, 0, "Target_Pos_Ana_5V", 100, 0, 170, 762, 5759, 21)]
        [InlineData(1, 1, 0, "Target_Speed_Ana_5V", 100, 0, 170, 762, 15359, 33)]
        [InlineData(2, 1, 0, "Target_Torque_Ana_5V", 100, 0, 170, 762, 200, 40)]
        public void WriteControlWritesTheLinesOfEachControlAndTriggerMode(int control, int trigger, int row, string column, int target,
            int output1, int eventSrcReg1, int reg, int value, int homeDoneMode)
        {
            var form = Connect();
            try
            {
                Select(form, "tabSetup");
                // Index 0 is the no-homing case that the last assertion relies on.
                Get<ComboBox>(form, "comboBoxSetup_HomingMode").SelectedIndex = 0;
                SetControl(form, control, trigger, row, column, target);
                Click(form, "button_Setup_WriteControlToMotor");

                Assert.Equal(output1, Reg(form, 150));
                Assert.Equal(eventSrcReg1, Reg(form, 740));
                // Only 512 is read as 32 bits; 762 is a 16-bit read.
                Assert.Equal(value, Reg(form, reg, reg == 512));
                Assert.Equal(homeDoneMode, Reg(form, 494));
                // With no homing, event 19 writes the control mode to Mode (400).
                Assert.Equal(homeDoneMode, Reg(form, 778));
            }
            finally { Close(form); }
        }

        [Fact]
        public void UsedBoxLocksItsOwnModesTargetSoAnotherModeStillWrites()
        {
            var form = Connect();
            try
            {
                Select(form, "tabSetup");
                Get<ComboBox>(form, "comboBoxSetup_HomingMode").SelectedIndex = 0;
                Get<ComboBox>(form, "comboBoxSetup_TriggerMode").SelectedIndex = 0;
                Get<ComboBox>(form, "comboBoxSetup_ControllMode").SelectedIndex = 2;
                var grid = Get<DataGridView>(form, "dataGridView_Setup");
                // Clearing Used_Torque on row 2 locks that row's torque target: read-only, emptied
                // and greyed, while row 1's torque target stays white.
                grid.Rows[2].Cells["Used_Torque"].Value = false;
                Assert.True(grid.Rows[2].Cells["Target_Torque_Bin"].ReadOnly);
                Assert.Null(grid.Rows[2].Cells["Target_Torque_Bin"].Value);
                Assert.Equal(System.Drawing.Color.LightGray, grid.Rows[2].Cells["Target_Torque_Bin"].Style.BackColor);
                Assert.Equal(System.Drawing.Color.White, grid.Rows[1].Cells["Target_Torque_Bin"].Style.BackColor);
                // Row 2's position target keeps 0, so the lock touches only its own mode's column.
                Assert.Equal("0", grid.Rows[2].Cells["Target_Pos_Bin"].Value.ToString());

                // A fraction typed into a used target is refused, and the cell keeps its number.
                grid.CurrentCell = grid.Rows[1].Cells["Target_Torque_Bin"];
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "1.5";
                grid.EndEdit();
                Assert.Equal("0", grid.Rows[1].Cells["Target_Torque_Bin"].Value.ToString());

                // Control mode 0 still writes its position target, so the torque lock on row 2
                // blocks no other mode.
                SetControl(form, 0, 0, 1, "Target_Pos_Bin", 90);
                Click(form, "button_Setup_WriteControlToMotor");
                Assert.Equal(1024, Reg(form, 512, true));
                // 778 gets 21, the value the theory above expects at 494 for control mode 0.
                Assert.Equal(21, Reg(form, 778));
            }
            finally { Close(form); }
        }

        [Fact]
        public void LoadingRegisterLinesSkipsMalformedAndUnknownLinesAndWritesTheRest()
        {
            var form = Connect();
            try
            {
                // Lines split on \n: 322 has no value, 3x has no valid address and 999 names no
                // known register, so only 321 and 323 are written.
                Call(form, "Setup_LoadStringToMotor", string.Join("\n",
                    "#reg;description;type;value",
                    "321;RampSpeedMax;int16;20000",
                    "322;RampAccMax;int16",
                    "3x;RampDecMax;int16;7",
                    "999;Unknown;uns16;5",
                    "323;RampDecMax;int16;300"));
                Assert.Equal(20000, Reg(form, 321));
                // 322 keeps the 200 it has after Connect, so the short line wrote nothing.
                Assert.Equal(200, Reg(form, 322));
                // 323 gets 300, not 7, so the malformed 3x line never reached RampDecMax.
                Assert.Equal(300, Reg(form, 323));
            }
            finally { Close(form); }
        }
    }
}
