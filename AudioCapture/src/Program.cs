using System;
using System.Windows.Forms;

namespace AudioCapture {
    static class Program {
        /// <summary>
        /// Main Entry Point to the program.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must run before any form or control is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
