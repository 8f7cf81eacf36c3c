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
                Assert.Equal(tabs, tabControl.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
                Assert.True(tabControl.SelectedTab.Visible);
                var status = Get<ToolStripStatusLabel>(form, "toolStripStatusLabelConnection").Text;
                Assert.StartsWith("Disconnected, API DLL v", status);
                // The Registers tab lists the Default file's registers.
                var grid = Get<DataGridView>(form, "dataGridViewRegisters");
                Assert.Equal(197, grid.Rows.Count);
            }
            finally { Close(form); }
        }
    }
}
