/*
 * Static lookup tables for the main form: display strings, the numeric values paired with them by
 * position, and the names and header texts of the setup table's columns. Several groups of arrays
 * are parallel, so an entry's index in one array picks the matching entry in the others. Both
 * arrays in each name/value pair have the same length, and any edit to one array must be mirrored
 * in its partner. The integer index arrays pick out subsets of setup columns for each control mode
 * and input kind.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using Timer = System.Windows.Forms.Timer;
using libEDSsharp;
using MelteRix;
using static RenbeLor.MainForm;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Being a struct, each assignment or pass of a MotorInfo copies both strings, so changes
        /// to a copy don't reach the original.
        /// </summary>
        private struct MotorInfo
        {
            public string MotorModel { get; set; }
            public string MotorProcessor { get; set; }
        }

        private struct MotorError
        {
            public string MotorErrorHexCode { get; set; }
            public string MotorErrorTitle { get; set; }
            public string MotorErrorInfoText { get; set; }
        }

        /// <summary>
        /// Unlike the two structs above, this is a class, so instances are shared by reference.
        /// </summary>
        private class NameValueType
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        /// <summary>
        /// Each member before size numbers one column from zero, and size equals the count of those
        /// members (five), so it can size arrays indexed by this enum.
        /// </summary>
        private enum columnid_trig : int
        {
            Register = 0,
            Operator = 1,
            Value = 2,
            Filter = 3,
            Type = 4,
            size = 5,
        }

        private static String[] stringSetupHomingMode = {
            "No homing",
            "Torque homing",
            "Sensor homing input 4" };

        private static String[] stringSetupHomingDir = {
            "Positive",
            "Negative" };

        private static String[] stringSetupHomingTrigger = {
            "Digital",
            "Analog" };

        private static String[] stringSetupControllMode = {
            "Position",
            "Speed",
            "Torque" };

        /// <summary>
        /// This array and stringSetupColumnHeaderText both have 21 entries, and the same index
        /// gives a column's name and its header text. Reordering one array without the other would
        /// put the wrong headers on the columns.
        /// </summary>
        private static String[] stringSetupColumnName = {
            "ID",
            "Used_Pos",
            "Used_Speed",
            "Used_Torque",
            "In4",
            "In3",
            "In2",
            "In1",
            "In_Ana",
            "Command_Pos",
            "Command_Speed",
            "Command_Torque",
            "Target_Pos_Bin",
            "Target_Speed_Bin",
            "Target_Torque_Bin",
            "Target_Pos_Ana_0V",
            "Target_Pos_Ana_5V",
            "Target_Speed_Ana_0V",
            "Target_Speed_Ana_5V",
            "Target_Torque_Ana_0V",
            "Target_Torque_Ana_5V"};

        private static String[] stringSetupColumnHeaderText = {
            "ID",
            "Used?",
            "Used?",
            "Used?",
            "In4",
            "In3",
            "In2",
            "In1",
            "Input",
            "Command",
            "Command",
            "Command",
            "Target Pos [Deg]",
            "Target Speed [RPM]",
            "% of peak torque Nm [%]",
            "Target Pos at 0V [Deg]",
            "Target Pos at max Voltage [Deg]",
            "Target Speed at 0V [RPM]",
            "Target Speed at max Voltage [RPM]",
            "% of peak torque at 0V [%]",
            "% of peak torque at max Voltage [%]"};

        /// <summary>
        /// Each row spells its own row index in binary across four strings, with the last string as
        /// the lowest bit; for example, row 3 is 0,0,1,1.
        /// </summary>
        private static String[,] stringSetupRunningTriggerBin = {
            {"0","0","0","0"},
            {"0","0","0","1"},
            {"0","0","1","0"},
            {"0","0","1","1"},
        };

        /// <summary>
        /// This array and the two that follow all have 16 entries indexed in step. Only the first
        /// entry carries 0V and 5V values, "0" and "100".
        /// </summary>
        private static String[] stringSetupControllAnaInput = {
            "Analog In1",
            "Digital In2 is used to change direction",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used",
            "Not used"
        };

        private static String[] stringSetupControllAna0V = {
            "0","", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
        };

        private static String[] stringSetupControllAna5V = {
            "100","", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
        };

        private static String[] stringSetupControllCommand = {
            "Absolut",
            "Relative"
        };

        /// <summary>
        /// These are indexes into stringSetupColumnName. For position with binary input,
        /// {0,1,6,7,9,12} gives ID, Used_Pos, In2, In1, Command_Pos and Target_Pos_Bin.
        /// </summary>
        private static int[] setupColumnPosBinIndex = { 0, 1, 6, 7, 9, 12 };
        /// <summary>
        /// The analog set keeps ID and In_Ana (8) and adds the two position voltage columns, 15 and
        /// 16.
        /// </summary>
        private static int[] setupColumnPosAnaIndex = { 0, 8, 15, 16 };

        /// <summary>
        /// The speed and torque sets follow the position pattern, with each mode-specific index
        /// moved to that mode's own column.
        /// </summary>
        private static int[] setupColumnSpeedBinIndex = { 0, 2, 6, 7, 10, 13 };
        private static int[] setupColumnSpeedAnaIndex = { 0, 8, 17, 18 };

        private static int[] setupColumnTorqueBinIndex = { 0, 3, 6, 7, 11, 14 };
        private static int[] setupColumnTorqueAnaIndex = { 0, 8, 19, 20 };

        private static Color colorEnabled = Color.DarkGreen;
        private static Color colorDisabled = Color.Red;

        //trigger recording
        private static String[] recModeNames = { "Single", "Trigger", "Continuous", "Only download" };
        /// <summary>
        /// Positions line up with recModeNames. The last value comes from SmRecorder rather than
        /// RegRecState.
        /// </summary>
        private static ushort[] recModeValues = { (ushort)RegRecState.Single, (ushort)RegRecState.Trigger, (ushort)RegRecState.Continuous, SmRecorder.recModeDownload };

        private static String[] triggerPosNames = { "0%", "20%", "40%", "60%", "80%", "100%" };
        /// <summary>
        /// Each 20% step in triggerPosNames maps to 100 units here, so 100% is 500.
        /// </summary>
        private static ushort[] triggerPosValues = { 0, 100, 200, 300, 400, 500 };

        private static String[] triggerTimeNames = { "0.25s", "0.5s", "1s", "2s", "4s", "8s", "16s", "32s", "64s", "128s" };

        /// <summary>
        /// Each value is one less than a power of two, from 2^0−1 up to 2^9−1, paired by index with
        /// triggerTimeNames.
        /// </summary>
        private static ushort[] triggerTimeValues = { 0, 1, 3, 7, 15, 31, 63, 127, 255, 511 };

        private static String[] runModeNames = { "Torque", "Position", "Speed" };
        private static ushort[] runModeValues = { (ushort)SmMode.OPENLOOP_TORQUE, (ushort)SmMode.RAMP_POSITION, (ushort)SmMode.RAMP_SPEED };

        private static String[] targetSourceNames = { "Register", "Analog 1", "Analog 2", "Analog 3", "Analog 4", "Encoder", "Step/Direction" };
        private static ushort[] targetSourceValues = { 0, 1, 2, 3, 4, 5, 6 };

        private static String[] intervalNames = { "Fast (250ms)", "Normal (1s)", "Slow (4s)" };
        /// <summary>
        /// Values are in milliseconds and match the figures shown in intervalNames.
        /// </summary>
        private static ushort[] intervalValues = { 250, 1000, 4000 };
    }
}
