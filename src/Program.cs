using System;
using System.Windows.Forms;

namespace SolteLio
{
    static class Program
    {
        /// <summary>
        /// Runs FormBase on the data file in PrefData.CurrentDBFilePath ("" means the Settings'
        /// default, kifutemp.mdb beside the program), again after a file button sets "Reload", and
        /// once more on the default file when a set file could not be read.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            PrefData.load();
            string defaultConnectionString = (string)Properties.Settings.Default.Properties["kifutempConnectionString"].DefaultValue;
            do {
                if (PrefData.CurrentDBFilePath == "") {
                    Properties.Settings.Default.kifutempConnectionString = defaultConnectionString;
                } else {
                    Properties.Settings.Default.kifutempConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + PrefData.CurrentDBFilePath + ";Persist Security Info=True";
                }
                Application.Run(new FormBase());
                if (PrefData.ControlStatus == "Control" && PrefData.CurrentDBFilePath != "") {
                    PrefData.CurrentDBFilePath = "";
                    PrefData.ControlStatus = "Reload";
                }
            } while (PrefData.ControlStatus == "Reload");
            PrefData.save();
        }
    }
}
