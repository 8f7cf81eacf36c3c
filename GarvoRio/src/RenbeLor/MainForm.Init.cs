using System;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace RenbeLor
{
    partial class MainForm : Form
    {
        void MainForm_InitTabs(object sender, EventArgs e)
        {
            // Registers must load before the tab inits that follow, since those look registers up
            // with GetRegistry. On failure the application exits.
            MainForm_Init_Start(sender, e);
            if (!MainForm_Init_Registers(sender, e))
            {
                Console.WriteLine("Failed to load registers, aborting.");
                Application.Exit();
                return;
            }
            MainForm_Init_Recorder(sender, e);
            MainForm_Init_Run(sender, e);
            MainForm_Init_Position(sender, e);
            MainForm_Init_Setup(sender, e);
            MainForm_Init_EventsDesign(sender, e);
            // Production keeps only the PCBA and calibration pages. R&D keeps every page and also
            // sets up the PCBA test. Any other mode removes those two pages.
            if (CommandLineMode == "Production")
            {
                MainForm_Init_PCBATest(sender, e);
                tabControlMain.TabPages.Remove(tabStart);
                tabControlMain.TabPages.Remove(tabSetup);
                tabControlMain.TabPages.Remove(tabRegisters);
                tabControlMain.TabPages.Remove(tabPageRecorder);
                tabControlMain.TabPages.Remove(tabPageRun);
                tabControlMain.TabPages.Remove(tabPagePosition);
                tabControlMain.TabPages.Remove(tabPageEvents);
                // Mono leaves the page that takes the removed Start page's place hidden until
                // another page is selected.
                tabControlMain.SelectedIndex = 1;
                tabControlMain.SelectedIndex = 0;
            }
            else if (CommandLineMode == "R&D")
            {
                MainForm_Init_PCBATest(sender, e);
            }
            else
            {
                tabControlMain.TabPages.Remove(tabPagePCBATest);
                tabControlMain.TabPages.Remove(tabPageCalibTest);
            }

        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every closing step runs whatever the mode, including PCBA closing when its tab was
            // removed.
            MainForm_FormClosing_Start(sender, e);
            MainForm_FormClosing_Recorder(sender, e);
            MainForm_FormClosing_Run(sender, e);
            MainForm_FormClosing_Position(sender, e);
            MainForm_FormClosing_Setup(sender, e);
            MainForm_FormClosing_PCBATest(sender, e);
        }
    }
}
