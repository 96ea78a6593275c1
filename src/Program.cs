/*
 * Runs MainForm's message loop on a single-threaded apartment thread, with visual styles on, until
 * that form closes.
 */
using System;
using System.Windows.Forms;

namespace PC_Link
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
