/*
 * Turns on visual styles, then runs the wizard window until it closes.
 */
using System;
using System.Windows.Forms;

namespace DOCXMigrator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainWindow());
        }
    }
}
