/*
 * Enables visual styles and GDI+ text rendering, then runs the bForm00 window until it closes.
 */
using System;
using System.Windows.Forms;


namespace bForm00
{
    


    static class Program
    {
  
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new bForm00());
        }

    }
}
