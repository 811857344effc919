using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteLio.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0"), CompilerGenerated]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [DebuggerNonUserCode, SpecialSetting(SpecialSetting.ConnectionString), DefaultSettingValue("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\\kifutemp.mdb;Persist Security Info=True"), UserScopedSetting]
        public string kifutempConnectionString
        {
            get
            {
                return (string)this["kifutempConnectionString"];
            }
            set
            {
                this["kifutempConnectionString"] = value;
            }
        }
    }
}
