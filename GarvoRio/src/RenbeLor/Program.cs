/*
 * Names the main thread if it has no name and enables visual styles with GDI-based TextRenderer
 * text. It then runs MainForm with the command-line arguments until the form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace RenbeLor {
    static class Program {
        /// <summary>
        /// Inegängspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            if( Thread.CurrentThread.Name==null ) {
              Thread.CurrentThread.Name="MainProgram";
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
