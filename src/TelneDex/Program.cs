/*
 * Starts the kiosk app by enabling visual styles, loading a custom font, and running KioskForm as
 * the main window.
 */
using System;
using System.Windows.Forms;

namespace TelneDex
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FontManager.LoadCustomFont("MyCustomFont.ttf");

            Application.Run(new KioskForm());
        }
    }
}
