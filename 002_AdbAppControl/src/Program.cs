using System;
using System.Windows.Forms;

namespace AdbAppControl
{
    static class Program
    {
        /// <summary>
        /// The main window is Form1.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
