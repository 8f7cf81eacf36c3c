/*
 * Checks the main form right after it starts in each mode, and the Help menu's manual items. The
 * mode decides which tab pages exist; every mode starts disconnected and fills the Registers grid
 * from the Default file. The Help test puts its own xdg-open script first in PATH, so clicking a
 * manual item writes the address it would open into a file that the test then reads.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GarvoRio.Tests.TestSupport;

namespace GarvoRio.Tests
{
    public class MainFormTests
    {
        [Theory]
        [InlineData("User", new[] { "Start", "Registers", "Recorder", "Run", "Position", "Setup", "Events" })]
        [InlineData("Production", new[] { "PCBA Test", "Calib Test" })]
        [InlineData("R&D", new[] { "Start", "Registers", "Recorder", "Run", "Position", "Setup", "Events", "PCBA Test", "Calib Test" })]
        public void StartShowsTheTabsOfTheModeAndTheDisconnectedStatus(string mode, string[] tabs)
        {
            var form = ShowForm(mode);
            try
            {
                Assert.StartsWith("GarvoRio v", form.Text);
                var tabControl = Get<TabControl>(form, "tabControlMain");
                // The tab captions are compared in order, so a reordered tab fails the test.
                Assert.Equal(tabs, tabControl.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                Assert.True(tabControl.SelectedTab.Visible);
                var status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabelConnection").Text;
                Assert.StartsWith("Disconnected, API DLL v", status);
                // The Registers tab lists the Default file's registers.
                var grid = Get<DataGridView>(form, "dataGridViewRegisters");
                // 197 rows are expected in every mode, including Production, which shows no
                // Registers tab.
                Assert.Equal(197, grid.Rows.Count);
            }
            finally { Close(form); }
        }

        [Theory]
        [InlineData("motorManualToolStripMenuItem", "MotorManual.pdf")]
        [InlineData("softwareManualToolStripMenuItem", "ToolManual.pdf")]
        public void HelpMenuHandsTheManualsAddressToTheOpener(string item, string manual)
        {
            // A stand-in opener in the PATH records the address it is given.
            string bin = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "garvorio-opener");
            string opened = System.IO.Path.Combine(bin, "opened.txt");
            System.IO.Directory.CreateDirectory(bin);
            // The file from an earlier run is deleted so that WaitFor cannot pass on old content.
            System.IO.File.Delete(opened);
            System.IO.File.WriteAllText(System.IO.Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            // The script is made executable, and WaitForExit makes sure of that before the form
            // starts.
            System.Diagnostics.Process.Start("chmod", "+x " + bin + "/xdg-open").WaitForExit();
            string path = System.Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes this script the one found; the old PATH is set back
            // in finally.
            System.Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            var form = ShowForm();
            try
            {
                Get<ToolStripMenuItem>(form, item).PerformClick();
                // Polled, because the opener runs as a separate process; only the file name at the
                // end of the address is checked.
                Assert.True(WaitFor(() => System.IO.File.Exists(opened) && System.IO.File.ReadAllText(opened).Trim().EndsWith("/" + manual)));
            }
            finally { System.Environment.SetEnvironmentVariable("PATH", path); Close(form); }
        }
    }
}
