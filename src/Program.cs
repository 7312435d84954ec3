using System;
using System.Windows.Forms;

namespace MissionReport
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the application: it shows the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainDialog());
        }
    }
}
