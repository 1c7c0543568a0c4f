using System;
using System.Windows.Forms;

namespace TrailBlazer
{
    static class Program
    {
        /// <summary>
        /// Starts the program with its main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fMain());
        }
    }
}
