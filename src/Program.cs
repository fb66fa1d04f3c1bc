using System;
using System.Windows.Forms;

namespace GardeLin
{
    static class Program
    {
        /// <summary>
        /// Shows the splash while the main window is made, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmSplash splash = new frmSplash();
            splash.Show();
            ISplashForm status = splash;
            status.SetStatusInfo(ResourceStrings.LookupTable.GetString(30262));
            Application.DoEvents();
            Form1 mainForm = new Form1();
            splash.Close();
            Application.Run(mainForm);
        }
    }
}
