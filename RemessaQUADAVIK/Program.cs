using System;
using System.Windows.Forms;

namespace RemessaQUADAVIK
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this thread; the call returns only after that form closes,
            // which then ends the process.
            Application.Run(new RemessaQUADAVIK());
        }
    }
}
