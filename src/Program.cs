using System;
using System.Windows.Forms;

namespace SmithChart
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung. The licence check runs first; a file named on
        /// the command line is opened once the main window is shown.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GlobalFunctions.CheckLicence();
            Application.EnableVisualStyles();
            FormMain main = new FormMain();
            if (args.Length > 0)
                main.Shown += (s, e) => main.OpenFromArgs(args[0]);
            Application.Run(main);
        }
    }
}
