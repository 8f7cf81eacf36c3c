/*
 * Runs the tabs that move the unit, record it and store its settings, each from a form that
 * Connect has joined to the unit at address 1. Results are checked in the unit's registers, in
 * recorder data, in log files and in the form's labels. Connect resets the unit with Mode(7) and
 * zeroes register 200 first, so each test starts from the same settings and position. The helpers
 * pick combo entries by text, switch tabs with a pump so the page's handlers run, and read log
 * files while the form may still hold them open. SetupTests reuses Connect, Reg and Select from
 * here.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelteRix;
using RenbeLor;
using Xunit;
using static GarvoRio.Tests.TestSupport;

namespace GarvoRio.Tests
{
    /// <summary>
    /// The tabs that make the unit move, record and store, run from the main form
    /// connected over USB to the stand-in's unit at address 1.
    /// </summary>
    public class UnitAtWorkTests
    {
        /// <summary>Connects over USB and puts the unit back to its factory settings at position 0.</summary>
        internal static MainForm Connect()
        {
            var form = ShowConnected();
            // After Mode(7), RampSpeedMax reads 25600, as the flash test shows at 321; Set32(200,
            // 0) then puts the position back to 0.
            Device(form).Mode(7);
            Device(form).Set32(200, 0);
            return form;
        }

        internal static DalleNoDevice Device(MainForm form) => Get<DalleNoDevice>(form, "device");

        /// <summary>
        /// Return codes are ignored, so a failed read yields 0; a wide read's uint is cast to int,
        /// so values above int.MaxValue come out negative.
        /// </summary>
        internal static int Reg(MainForm form, int reg, bool wide = false)
        {
            if (wide) { Device(form).Get32(reg, out uint v32); return (int)v32; }
            Device(form).Get16(reg, out ushort v16);
            return v16;
        }

        /// <summary>
        /// The pump lets the page's selection handlers and queued updates run before the test goes
        /// on.
        /// </summary>
        internal static void Select(MainForm form, string page)
        {
            Get<TabControl>(form, "tabControlMain").SelectedTab = Get<TabPage>(form, page);
            Pump();
        }

        static void Pick(MainForm form, string combo, string text)
        {
            var c = Get<ComboBox>(form, combo);
            // FindString matches by prefix and gives -1 when nothing matches, which clears the
            // selection instead of failing.
            c.SelectedIndex = c.FindString(text);
        }

        /// <summary>Picks MotorPosition, MotorSpeed, MotorTorque and RampSpeed on a tab's four channels.</summary>
        static void PickChannels(MainForm form, string tab)
        {
            Pick(form, "comboBox" + tab + "Ch1", "MotorPosition");
            Pick(form, "comboBox" + tab + "Ch2", "MotorSpeed");
            Pick(form, "comboBox" + tab + "Ch3", "MotorTorque");
            Pick(form, "comboBox" + tab + "Ch4", "RampSpeed");
        }

        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the form still holds it open; empty
        /// entries, such as after a trailing newline, are dropped.
        /// </summary>
        static string[] Lines(string path)
        {
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void RecorderRecordsTheMovingUnitAndSavesItsSamples()
        {
            var form = Connect();
            try
            {
                // Target 1000 with Mode 33 sets the unit moving; the speed channel reads 1000 by
                // the end of the recording.
                Device(form).Target(1000);
                Device(form).Mode(33);
                Pick(form, "comboBoxRecMode", "Single");
                Pick(form, "comboBoxRecTime", "0.25s");
                PickChannels(form, "Rec");
                Select(form, "tabPageRecorder");
                Click(form, "buttonRecStart");
                var recorder = Get<SmRecorder>(form, "recorder");
                // A single 0.25 s recording ends by itself, and the start button is enabled again
                // afterwards.
                Assert.True(WaitFor(() => recorder.isFinished));
                Assert.True(Get<Button>(form, "buttonRecStart").Enabled);

                var y = Get<double[][]>(recorder, "yData");
                Assert.True(y[0][499] > y[0][0], "the position moves on");
                // Channel 1 (MotorSpeed) ends at 1000, and channel 3 (RampSpeed) matches it sample
                // for sample.
                Assert.Equal(1000, y[1][499]);
                Assert.Equal(y[1], y[3]);

                var path = Path.GetTempFileName();
                Assert.True(recorder.SaveToFile(path));
                var lines = Lines(path);
                // The header plus 500 samples.
                Assert.Equal(501, lines.Length);
                Assert.Equal("Time (s); MotorPosition; MotorSpeed; MotorTorque; RampSpeed", lines[0]);
                // The first row's time is 0, and each value prints with the default formatting of
                // its double.
                Assert.Equal($"0; {y[0][0]}; {y[1][0]}; {y[2][0]}; {y[3][0]}", lines[1]);
                // Samples lie 0.25 s / 500 = 0.5 ms apart, so the last one, index 499, is at
                // 0.2495 s.
                Assert.StartsWith((499 * (250 / 1000.0 / 500.0)).ToString() + "; ", lines[500]);
                File.Delete(path);
            }
            finally { Device(form).Mode(0); Close(form); }
        }

        [Fact]
        public void RecorderStopAbortsAContinuousRecording()
        {
            var form = Connect();
            try
            {
                // A continuous recording does not end by itself, so only Stop finishes it.
                Pick(form, "comboBoxRecMode", "Continuous");
                Pick(form, "comboBoxRecTime", "0.25s");
                Select(form, "tabPageRecorder");
                Click(form, "buttonRecStart");
                var recorder = Get<SmRecorder>(form, "recorder");
                Assert.True(WaitFor(() => recorder.isRecording));
                // While recording, the start button is disabled.
                Assert.False(Get<Button>(form, "buttonRecStart").Enabled);
                Click(form, "buttonRecStop");
                // Stop has to both finish the recorder and re-enable the start button; the wait
                // covers both.
                Assert.True(WaitFor(() => recorder.isFinished && Get<Button>(form, "buttonRecStart").Enabled));
            }
            finally { Close(form); }
        }

        [Fact]
        public void RunMovesTheUnitToTheTrackBarTargetLogsItAndStopsAndResets()
        {
            var form = Connect();
            var path = Path.GetTempFileName();
            // Only the name is kept, so the form creates the log file itself.
            File.Delete(path);
            try
            {
                Pick(form, "comboBoxRunMode", "Position");
                Pick(form, "comboBoxRunTargetSource", "Register");
                Pick(form, "comboBoxRunInterval", "Fast");
                PickChannels(form, "Run");
                // Called directly so the channel picks take effect for the log.
                Call(form, "comboBoxRunCh_SelectionChanged", null, null);
                Get<TextBox>(form, "textBoxRunLogFile").Text = path;
                Get<CheckBox>(form, "checkBoxRunLogEnabled").Checked = true;
                Select(form, "tabPageRun");
                Click(form, "buttonRunStart");
                // Set after Start; track bar 50 puts 16384 into register 450, read as 32 bits.
                Get<TrackBar>(form, "trackBarRunTarget").Value = 50;
                Assert.Equal(16384, Reg(form, 450, true));

                // The channels are read as the log writes them: MotorPosition whole, at 200.
                Assert.True(WaitFor(() => Lines(path).Last().EndsWith("; 16384; 0; 0; 0")));
                Assert.Equal("Date; Time; MotorPosition; MotorSpeed; MotorTorque; RampSpeed", Lines(path)[0]);
                // Some line has a non-zero speed, torque or ramp channel, so the move itself
                // reached the log, not only the rest state.
                Assert.True(Lines(path).Skip(1).Any(l => !l.EndsWith("; 0; 0; 0")), "the move itself is logged");
                // {26.5:F1} formats with the current culture, as the form's label does.
                Assert.Equal($"{26.5:F1} °C", Get<Label>(form, "labelRunTempValue").Text);
                Assert.True(WaitFor(() => Get<Label>(form, "labelRunSpeedValue").Text == "0 rpm"));
                // Pulse is the encoder target with select 1.
                Pick(form, "comboBoxRunTargetSource", "Step/Direction");
                Assert.Equal(6, Reg(form, 452));

                Click(form, "buttonRunStop");
                // Stop leaves Mode at 0; Reset then zeroes both the numeric target and register
                // 450.
                Assert.Equal(0, Reg(form, 400));
                Click(form, "buttonRunReset");
                Assert.Equal(0, Get<NumericUpDown>(form, "numericUpDownRunTarget").Value);
                Assert.Equal(0, Reg(form, 450, true));
            }
            finally { Close(form); File.Delete(path); }
        }

        [Fact]
        public void PositionLoadsTheUnitsSettingsAndRecordsAMoveToTheTarget()
        {
            var form = Connect();
            try
            {
                // Written before the tab is selected, so the page shows the unit's value when it
                // loads its settings.
                Device(form).Set16(300, 77);
                Select(form, "tabPagePosition");
                Assert.Equal(77, Get<NumericUpDown>(form, "numericUpDownPosKp").Value);
                Assert.Equal(25600, Get<NumericUpDown>(form, "numericUpDownPosSpeed").Value);

                Pick(form, "comboBoxPosTime", "2s");
                PickChannels(form, "Pos");
                Get<NumericUpDown>(form, "numericUpDownPos1").Value = 40000;
                // While the move records, the settings group is disabled and Go reads Abort.
                Click(form, "buttonPosGo1");
                Assert.False(Get<GroupBox>(form, "groupBoxPositionCtrlSettings").Enabled);
                Assert.Equal("Abort", Get<Button>(form, "buttonPosGo1").Text);

                var position = Get<SmRecorder>(form, "position");
                Assert.True(WaitFor(() => position.isFinished, 8000));
                Assert.True(Get<GroupBox>(form, "groupBoxPositionCtrlSettings").Enabled);
                // 100 samples of 4 ms before the trigger on STATUS_MOVING, still at the start.
                Assert.Equal(-0.4, Get<double[]>(position, "xData")[0], 6);
                var y = Get<double[][]>(position, "yData");
                // The first 100 samples of channel 0 are still 0, before the trigger.
                Assert.All(y[0].Take(100), v => Assert.Equal(0, v));
                Assert.True(y[1].Max() > 0);
                // A 32-bit channel records its low word, plotted as a signed 16-bit value.
                Assert.Equal(40000 - 65536, y[0][499]);
                // The current-position field catches up with 40000 after the recording ends.
                Assert.True(WaitFor(() => Get<NumericUpDown>(form, "numericUpDownPosCurrent").Value == 40000));

                // Without a unit a Go button starts nothing.
                Select(form, "tabStart");
                // A second Connect click leaves the form without a unit, which the check below
                // needs.
                Click(form, "buttonConnect");
                Call(form, "buttonPosStart_Click", Get<Button>(form, "buttonPosGo1"), EventArgs.Empty);
                // The same recorder object is still there, so no new position recording began.
                Assert.Same(position, Get<SmRecorder>(form, "position"));
            }
            finally { Close(form); }
        }

        [Fact]
        public void FlashStoreKeepsAValueThatReloadBringsBackAndFactoryResets()
        {
            var form = Connect();
            try
            {
                // Both registers are looked up by name through the form, then written straight to
                // its device.
                var mode = (PrinoNo.SmRegistry)Call(form, "GetRegistry", "Mode");
                var speedMax = (PrinoNo.SmRegistry)Call(form, "GetRegistry", "RampSpeedMax");
                var device = Device(form);
                // Each command writes a Mode value inside the form's LongEvent, passed 5000 as its
                // second argument.
                Action<int> command = m => Call(form, "LongEvent", (Action)(() => mode.Write(device, m)), 5000);

                speedMax.Write(device, 20000);
                // With Mode 9, 20000 is kept; 12345 written afterwards is undone by Mode 8, which
                // brings back 20000, and Mode 7 returns 25600.
                command(9);
                // writeToFlash reports success when Mode reads 0 after the store.
                Assert.Equal(0, Reg(form, 400));
                speedMax.Write(device, 12345);
                command(8);
                Assert.Equal(20000, Reg(form, 321));
                command(7);
                Assert.Equal(25600, Reg(form, 321));
                // After these commands inhibitUpdateRegsFile is false again.
                Assert.False(Get<bool>(form, "inhibitUpdateRegsFile"));
            }
            finally { Close(form); }
        }

        [Fact]
        public void SetupJogsTwiceRightAndGoesTo90Degrees()
        {
            var form = Connect();
            try
            {
                Select(form, "tabSetup");
                Click(form, "buttonSetup_PosReset");
                // After PosReset, two PosRight clicks bring the target label to 90.
                Click(form, "buttonSetup_PosRight");
                Click(form, "buttonSetup_PosRight");
                Assert.Equal(90m, decimal.Parse(Get<Label>(form, "labelSetup_PosTarget").Text));
                Click(form, "buttonSetup_PosGo");
                // The label shows one decimal and a degree sign; at 90° register 200 holds 1024.
                Assert.True(WaitFor(() => Get<Label>(form, "labelSetup_PosCurrent").Text == $"{90.0:F1}°"));
                Assert.Equal(1024, Reg(form, 200, true));
                Click(form, "button_Setup_StopMotor");
                // Stop leaves Mode at 0.
                Assert.Equal(0, Reg(form, 400));
            }
            finally { Close(form); }
        }
    }
}
