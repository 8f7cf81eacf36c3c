using MelteRix;
using System.Windows.Forms;

namespace RenbeLor
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            this.addScrollListener(this.dataGridViewRegisters, dataGridViewRegisters_Scroll);
        }

        private void tabControlMain_Selected(object sender, TabControlEventArgs e)
        {
            // Dispatch is on the visible tab text, so renaming a tab page means updating these
            // labels. Unmatched text shows the "Unknown tab" message.
            switch (e.TabPage.Text)
            {
                case "Start":
                case "Registers":
                case "Run":
                    toolStripProgressBarCommon.Visible = false;
                    break;

                case "Recorder":
                case "Position":
                    toolStripProgressBarCommon.Visible = true;
                    toolStripProgressBarCommon.Value = 0;
                    // Both Recorder and Position pull the position settings into their controls on
                    // selection.
                    buttonPositionLoad_Click();
                    break;

                case "Setup":
                    break;

                case "PCBA Test":
                    break;

                case "Events":
                    break;
                case "Calib Test":
                    break;

                default:
                    MessageBox.Show("Unknown tab \"" + e.TabPage.Text + "\"");
                    break;

            }
            
            // A fresh poll thread starts only when a device is open. Selecting another tab clears
            // the run flag, and the old thread ends at its next loop check; a new one waits for
            // that end, so two never poll at once.
            if (e.TabPage.Text == "Start" && device.isOpen)
            {
                threadUpdateStart?.Join();
                threadUpdateStart = new System.Threading.Thread(threadUpdateStartFunc);
                threadUpdateStart.IsBackground = true;
                threadUpdateStartRun = true;
                threadUpdateStart.Start();
            }
            else
                threadUpdateStartRun = false;
            
            if (e.TabPage.Text == "Registers" && device.isOpen)
            {
                threadUpdateRegs = new System.Threading.Thread(threadUpdateRegsFunc);
                threadUpdateRegs.IsBackground = true;
                threadUpdateRegsRun = true;
                threadUpdateRegs.Start();
            }
            else
                threadUpdateRegsRun = false;

            if (e.TabPage.Text == "Position" && device.isOpen)
            {
                threadUpdatePos = new System.Threading.Thread(ThreadUpdateMotorPositionFunc);
                threadUpdatePos.IsBackground = true;
                threadUpdatePosRun = true;
                threadUpdatePos.Start();
            }
            else
            {
                // Every selection other than Position runs PosTab_Leave, which writes Mode only
                // while posIsStarted is set.
                threadUpdatePosRun = false;
                PosTab_Leave();
            }

            // Run enter and leave are called whether or not a device is open.
            if (e.TabPage.Text == "Run")
                RunTab_Enter();
            else
                RunTab_Leave();
            

            if (e.TabPage.Text == "Setup" && device.isOpen)
            {
                threadUpdateSetup = new System.Threading.Thread(threadUpdateSetupFunc);
                threadUpdateSetup.IsBackground = true;
                threadUpdateSetupRun = true;
                threadUpdateSetup.Start();
            }
            else
            {
                threadUpdateSetupRun = false;
                SetupTab_Leave();
            }
                

        }
    }
}
