/*
 * Starts the Windows Forms application and runs an x3dForm, built with two semi-transparent
 * colours, until that form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Win3dApp00
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both colours have alpha 75 of 255, so each is mostly transparent.
            Application.Run(new x3dForm(Color.FromArgb(75, 0, 50, 100),
                Color.FromArgb(75, 0, 75,150)));
        }
    }
}
