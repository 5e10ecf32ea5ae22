using System;
using System.Windows.Forms;

namespace TrailerViewer {
    static class Program {
        //the main entry point for the application
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }
    }
}
