/*
 * Entry point: turns on visual styles and runs the floating window as the application's main form.
 */
using System;
using System.Windows.Forms;

namespace CalraNia {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FloatForm());
        }
    }
}
