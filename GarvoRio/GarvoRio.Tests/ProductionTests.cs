/*
 * Tests the PCBA Test and Calib Test tabs of Production mode. A static constructor copies the
 * production lists next to the output folder before any test runs. Handlers are driven by clicks
 * or called directly, and the external programmer tool is pointed at a program chosen by the test.
 * OnUnit1 reaches unit 1 over a USB context of its own, to prepare register values or read them
 * back; each test that writes a register puts the old value back in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelteRix;
using Xunit;
using static GarvoRio.Tests.TestSupport;

namespace GarvoRio.Tests
{
    /// <summary>The PCBA Test and Calib Test tabs of Production mode.</summary>
    public class ProductionTests
    {
        /// <summary>
        /// Runs once, before the first test of this class; Init is called before the folders are
        /// prepared.
        /// </summary>
        static ProductionTests()
        {
            // The runner's AppDomain gives BaseDirectory without the trailing separator that the
            // program's own start gives, so MainForm_Init_PCBATest's BaseDirectory + "ProductionFiles\\..."
            // names "<output folder>ProductionFiles"; the lists are copied there.
            Init();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // A directory ending in "/" already joins correctly, so the copy is only needed
            // without it.
            if (!dir.EndsWith("/"))
            {
                Directory.CreateDirectory(dir + "ProductionFiles");
                // Overwrite is true so a second run over the same output folder does not fail on
                // existing files.
                foreach (string f in Directory.GetFiles(Path.Combine(dir, "ProductionFiles")))
                    File.Copy(f, dir + "ProductionFiles/" + Path.GetFileName(f), true);
            }
        }

        static string Log(Form form, string box) { return Get<RichTextBox>(form, box).Text; }

        /// <summary>Uses unit 1 over a USB context of its own, as a jig would.</summary>
        static void OnUnit1(Action<DalleNoDevice> use)
        {
            // Destroy at the end also closes the device opened on this context, as the connection
            // tests show.
            var context = new DalleNoContext();
            context.ContextUsb();
            var device = new DalleNoDevice(context);
            // Address 1 on USB index 0.
            device.Open(1, 0);
            use(device);
            context.Destroy();
        }

        [Theory]
        [InlineData("0x0100", "Error; 'Calibration failed' ")]
        [InlineData("0x002A", "Did not find error code in error code list")]
        public void InitReadsTheProductListAndTheErrorList(string code, string explained)
        {
            var form = ShowForm("Production");
            try
            {
                var type = Get<ComboBox>(form, "comboBoxPCBAmotorType");
                // The first entry, "None chosen", is followed by the products in file order.
                Assert.Equal(new[] { "None chosen", "DN17-24", "DN23-24", "DN23-48", "DN34-48" }, type.Items.Cast<string>().ToArray());
                type.SelectedItem = "DN23-48";
                // Choosing a product shows the chip name the list gives for it.
                Assert.Equal("33EP256MC502", Get<Label>(form, "labelPCBAmotorType").Text);
                // checkErrorList takes the code as hex text; a code that is not in the list gives
                // the "Did not find" text.
                Assert.StartsWith(explained, (string)Call(form, "checkErrorList", code));
            }
            finally { Close(form); }
        }

        [Theory]
        [InlineData(":10000000000102030405060708090A0B0C0D0E0F78\n:00000001FF\n", "Programming of PCBA passed OK!", "Green")]
        [InlineData("not a hex file\n", "Programming of PCBA failed!", "Red")]
        public void ProgramPcbaRunsIcd3cmdAndReportsItsOutcome(string hex, string outcome, string colour)
        {
            string hexFile = Path.Combine(Path.GetTempPath(), "garvorio_test.hex");
            File.WriteAllText(hexFile, hex);
            // The tool's path is five folders up from the output folder, under stubs.
            string icd3cmd = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/icd3cmd.exe"));
            var form = ShowForm("Production");
            try
            {
                Get<ComboBox>(form, "comboBoxPCBAmotorType").SelectedItem = "DN17-24";
                Get<Label>(form, "labelPCBAicd3cmdPath").Text = icd3cmd;
                // The quotes are part of the label text, and the log shows them passed on
                // unchanged after /F.
                Get<Label>(form, "labelPCBAhexfilePath").Text = '"' + hexFile + '"';
                Click(form, "buttonPCBAstart");
                Assert.True(WaitFor(() => Log(form, "richTextBoxPCBAHexTest").Contains(outcome)), Log(form, "richTextBoxPCBAHexTest"));
                string log = Log(form, "richTextBoxPCBAHexTest");
                // DN17-24 makes the tool's first argument /P33EP128MC502.
                Assert.StartsWith("/P33EP128MC502 /F\"" + hexFile + "\" /M /L", log);
                Assert.Contains("icd3cmd stand-in: /P33EP128MC502", log);
                // The start button turns green on success and red on failure.
                Assert.Equal(Color.FromName(colour), Get<Button>(form, "buttonPCBAstart").BackColor);
            }
            finally { Close(form); }

            // The paths saved on close come back on the next start.
            form = ShowForm("Production");
            // A second form reads back the two paths that the first saved when it closed.
            try
            {
                Assert.Equal(icd3cmd, Get<Label>(form, "labelPCBAicd3cmdPath").Text);
                Assert.Equal('"' + hexFile + '"', Get<Label>(form, "labelPCBAhexfilePath").Text);
            }
            finally { Close(form); }
        }

        [Fact]
        public void ProgramPcbaTakesMoreErrorOutputThanAPipeHolds()
        {
            // A tool of the test's own that writes 200 kB to its error stream before it ends.
            string tool = Path.Combine(Path.GetTempPath(), "garvorio_noisy_icd3cmd");
            // The script writes 200000 bytes of 'e' to its error stream, then "done" to its
            // output, and exits with 1. The run must end and log both streams rather than hang on
            // the full error pipe.
            File.WriteAllText(tool, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' e >&2\necho done\nexit 1\n");
            System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
            var form = ShowForm("Production");
            try
            {
                Get<Label>(form, "labelPCBAicd3cmdPath").Text = tool;
                Click(form, "buttonPCBAstart");
                Assert.True(WaitFor(() => Log(form, "richTextBoxPCBAHexTest").Contains("Programming of PCBA failed!")));
                // The output line comes before the error text in the log.
                Assert.Contains("done" + Environment.NewLine + "eeee", Log(form, "richTextBoxPCBAHexTest"));
            }
            finally { Close(form); File.Delete(tool); }
        }

        /// <summary>
        /// The jig test sets mode 301 and the standalone test mode 300; both end after reading
        /// error code 0.
        /// </summary>
        [Theory]
        [InlineData("buttonPCBATestPCBAJig_Click", 301, "PCBA test passed OK!")]
        [InlineData("buttonPCBATestPCBAStandalone_Click", 300, "Additional information; 'The test found no fault'")]
        public void PcbaTestSetsTheTestModeAndReadsErrorCodeZero(string handler, int mode, string end)
        {
            var form = ShowForm("Production");
            try
            {
                // The handler is called directly, with the form as sender.
                Call(form, handler, form, EventArgs.Empty);
                string log = Log(form, "richTextBoxPCBAHexTest");
                Assert.StartsWith("*****", log);
                Assert.Contains("Setting motor to mode " + mode, log);
                Assert.Contains("Error code read from motor; 0x0000" + Environment.NewLine + "Error; 'No error'", log);
                Assert.EndsWith(end + Environment.NewLine, log);
            }
            finally { Close(form); }
        }

        [Theory]
        [InlineData(null, (ushort)4, "Error code read from motor; 0x0004\nError; 'Encoder fault'")]
        [InlineData(@"\\.\COM99", (ushort)0, "Could not connect over modbus to motor")]
        public void ReadMotorErrorPcbFailsOnAnErrorCodeOrNoPort(string port, ushort unitError, string expected)
        {
            var form = ShowForm("Production");
            try
            {
                // Register 415 holds the error code that readMotorErrorPCB reads; 4 is listed as
                // "Encoder fault". It is set back to 0 in finally.
                OnUnit1(d => d.Set16(415, unitError));
                // The port is given the \\.\ prefix around the combo box's choice; COM99 is a port
                // that cannot be opened.
                Set(form, "comPortUsed", port ?? @"\\.\" + Get<ComboBox>(form, "comPortComboPCBAtest").Text);
                var (text, problemFound) = ((string, bool))Call(form, "readMotorErrorPCB", 0);
                Assert.Contains(expected.Replace("\n", Environment.NewLine), text);
                // Both an error code and a failed connection report a problem.
                Assert.True(problemFound);
            }
            finally { OnUnit1(d => d.Set16(415, 0)); Close(form); }
        }

        [Theory]
        [InlineData("radioButtonCalibTestUSB")]
        [InlineData("radioButtonCalibTestSerialPort")]
        public void CalibrationTestWritesTheSerialNumberAndPasses(string link)
        {
            var form = ShowForm("Production");
            try
            {
                var tabs = Get<TabControl>(form, "tabControlMain");
                tabs.SelectedTab = Get<TabPage>(form, "tabPageCalibTest");
                Get<RadioButton>(form, link).Checked = true;
                // The serial number differs by row: "radioButtonCalibTestUSB" has 23 characters,
                // giving "SN-23", and the serial-port row gives "SN-30".
                Get<TextBox>(form, "textBoxCalibTestSerialNumber").Text = "SN-" + link.Length;
                Click(form, "buttonCalibTestStart");
                // Stopped and started again at once, the new run waits for the old one to end.
                Assert.True(WaitFor(() => Log(form, "richTextBoxCalibTestLog").Contains("Calibration starts")));
                // The second click stops the running test, and the serial number is typed again
                // before the restart.
                Click(form, "buttonCalibTestStart");
                Get<TextBox>(form, "textBoxCalibTestSerialNumber").Text = "SN-" + link.Length;
                Click(form, "buttonCalibTestStart");
                // Waits up to 40000 ms for a result and for threadCalibTestRunning to drop, so the
                // log is complete when read.
                Assert.True(WaitFor(() => Log(form, "richTextBoxCalibTestLog").Contains("Test ") && !Get<bool>(form, "threadCalibTestRunning"), 40000));
                string log = Log(form, "richTextBoxCalibTestLog");
                Assert.Contains("Calibration ended", log);
                Assert.Contains("Movement in negative direction done", log);
                Assert.EndsWith("Test passed OK!" + Environment.NewLine, log);
                // After a pass the serial box is emptied, ready for the next unit.
                Assert.Equal("", Get<TextBox>(form, "textBoxCalibTestSerialNumber").Text);

                string serial = "";
                // The string is read back from register 20 over a separate context and compared
                // without its trailing NUL padding.
                OnUnit1(d => d.GetString(20, out serial));
                Assert.Equal("SN-" + link.Length, serial.TrimEnd('\0'));
            }
            finally { OnUnit1(d => d.SetString(20, "STUB-0001")); Close(form); }
        }

        [Fact]
        public void CalibrationTestLeavesAConnectionThatAnotherTabOpened()
        {
            // ShowConnected gives a form whose device is already open from the Start tab.
            var form = ShowConnected();
            try
            {
                Get<TabControl>(form, "tabControlMain").SelectedTab = Get<TabPage>(form, "tabPageCalibTest");
                Click(form, "buttonCalibTestStart");
                Assert.True(WaitFor(() => Log(form, "richTextBoxCalibTestLog").Contains("Test failed!") && !Get<bool>(form, "threadCalibTestRunning")));
                Assert.Contains("A motor is already connected", Log(form, "richTextBoxCalibTestLog"));
                // The failed calibration leaves the device that the other tab opened still open.
                Assert.True(Get<DalleNoDevice>(form, "device").isOpen);
            }
            finally { Close(form); }
        }
    }
}
