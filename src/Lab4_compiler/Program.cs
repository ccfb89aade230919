/*
 * Launches the Windows Forms app, running a Compiler form as its main window until it closes.
 */
using System;
using System.Windows.Forms;
namespace _18_compiler {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must run before any window is created, otherwise Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Compiler());
        }
    }
}
