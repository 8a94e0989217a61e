using System;
using Microsoft.VisualBasic.ApplicationServices;

namespace ExpePrint.My
{
    internal static class MyProject
    {
        public static readonly MyApplication Application = new MyApplication();
    }

    internal class MyApplication : WindowsFormsApplicationBase
    {
        public MyApplication()
        {
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            // Nothing changes a setting, and on Mono the save would wipe them for the next run.
            SaveMySettingsOnExit = false;
        }

        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new FrmInicio();
        }
    }
}
