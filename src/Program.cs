using System;
using System.Configuration;
using System.Windows.Forms;
using LanroVel.Forms;
using LanroVel.Monitor;

namespace LanroVel
{
    static class Program
    {
        /// <summary>
        /// Loads the settings from the .exe.config appSettings, starts the logger monitor and opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LoadSettings();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            CUSB.GetInstance().Run();
            Application.Run(form);
        }

        public static void LoadSettings()
        {
            var s = ConfigurationManager.AppSettings;
            T.CurrLang = s["Language"] ?? T.DefaultLang;
            Consts.Public.EnableFDAModule = s["EnableFDAModule"] == "true";
        }
    }
}
