/*
 * Keeps user preferences in static fields that the rest of the program shares, and stores them
 * under the per-user application registry key. load reads each value and falls back to a default
 * when a value is absent. save writes every field back, with BackgroundType as a DWORD and the
 * rest as strings. Call load before reading the fields, because until then FontNameForPrint and
 * keyString1 to keyString4 are null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolteLio
{
    public static class PrefData
    {
        public static string CurrentDBFilePath = "";
        public static string DBTempFilePath = "";
        public static string FontNameForPrint;

        public static string ControlStatus = "Control";

        public static string keyString1;
        public static string keyString2;
        public static string keyString3;
        public static string keyString4;

        public static string BackgroundPicPath = "";
        public static int BackgroundType = 1;

        /// <summary>
        /// Any exception while reading resets every field to its fallback and throws away values
        /// already read. One example is a stored BackgroundType that is not a 32-bit integer, which
        /// fails the cast.
        /// </summary>
        public static void load()
        {
            try
            {
                RegistryKey RegKey0 = Application.UserAppDataRegistry;

                CurrentDBFilePath = (String)RegKey0.GetValue("CurrentDBFilePath", "");
                // When the value is missing, the default is kifutemp.mdb next to the executable.
                // The catch block's fallback instead uses the roaming application data folder.
                DBTempFilePath = (String)RegKey0.GetValue("DBTempFilePath", Path.GetDirectoryName(Application.ExecutablePath) + "\\kifutemp.mdb");

                FontNameForPrint = (String)RegKey0.GetValue("FontNameForPrint", "ＭＳ ゴシック");

                keyString1 = (String)RegKey0.GetValue("Key1", "");
                keyString2 = (String)RegKey0.GetValue("Key2", "");
                keyString3 = (String)RegKey0.GetValue("Key3", "");
                keyString4 = (String)RegKey0.GetValue("Key4", "");

                BackgroundPicPath = (String)RegKey0.GetValue("BackgroundPicPath", "");
                // GetValue returns an object, so this Int32 cast succeeds only when the registry
                // holds a DWORD, which is the kind save writes.
                BackgroundType  = (Int32)RegKey0.GetValue("BackgroundType", 1);
                RegKey0.Close();

            }
            catch
            {
                CurrentDBFilePath = "";
                DBTempFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\kifutemp.mdb";
                FontNameForPrint = "ＭＳ ゴシック";
                keyString1 = "";
                keyString2 = "";
                keyString3 = "";
                keyString4 = "";
                BackgroundPicPath = "";
                BackgroundType = 1;
            }
        }

        /// <summary>
        /// Exceptions are not caught here, so a failed write reaches the caller and may leave only
        /// some values written. If load has not run, the null fields make SetValue throw.
        /// </summary>
        public static void save()
        {
            RegistryKey RegKey0 = Application.UserAppDataRegistry;
            RegKey0.SetValue("CurrentDBFilePath", CurrentDBFilePath, RegistryValueKind.String);
            RegKey0.SetValue("DBTempFilePath", DBTempFilePath, RegistryValueKind.String);
            RegKey0.SetValue("FontNameForPrint", FontNameForPrint, RegistryValueKind.String);

            RegKey0.SetValue("Key1", keyString1, RegistryValueKind.String);
            RegKey0.SetValue("Key2", keyString2, RegistryValueKind.String);
            RegKey0.SetValue("Key3", keyString3, RegistryValueKind.String);
            RegKey0.SetValue("Key4", keyString4, RegistryValueKind.String);

            RegKey0.SetValue("BackgroundPicPath", BackgroundPicPath, RegistryValueKind.String);
            RegKey0.SetValue("BackgroundType", BackgroundType, RegistryValueKind.DWord);
            RegKey0.Close();

        }
    }
}
