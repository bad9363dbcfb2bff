/*
 * Enables visual styles and runs the single-threaded Windows Forms message loop with a dForm whose
 * base form receives two semi-transparent colors.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace derivedForm
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new dForm(Color.FromArgb(75, 0, 50, 100),
                Color.FromArgb(75, 0, 75,150)));
        }
    }
}
