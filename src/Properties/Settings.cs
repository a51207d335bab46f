using System;
using System.Configuration;
using System.Drawing;

namespace XLDelete2.Properties
{
    /// <summary>
    /// The user's saved settings.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes a setting that was not changed as an empty value, which then replaces its
        /// default; setting each one to itself writes it as it stands.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// Index into WipeMethodTable.PassNames; 13 means the CustomWipe scheme.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("8")]
        public int WipeType { get { return (int) this["WipeType"]; } set { this["WipeType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CustomWipe { get { return (string) this["CustomWipe"]; } set { this["CustomWipe"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool FailedFiles { get { return (bool) this["FailedFiles"]; } set { this["FailedFiles"] = value; } }

        [UserScopedSetting, DefaultSettingValue("8")]
        public int FailedFilesWipeType { get { return (int) this["FailedFilesWipeType"]; } set { this["FailedFilesWipeType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FailedFilesCustom { get { return (string) this["FailedFilesCustom"]; } set { this["FailedFilesCustom"] = value; } }

        /// <summary>
        /// The day of the last update check; the check runs weekly.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2000-01-01")]
        public DateTime LastUpdate { get { return (DateTime) this["LastUpdate"]; } set { this["LastUpdate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.vendorsite.example/support.php")]
        public string SupportSite { get { return (string) this["SupportSite"]; } set { this["SupportSite"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.vendorsite.example")]
        public string HomePage { get { return (string) this["HomePage"]; } set { this["HomePage"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.vendorsite.example/buynow.php")]
        public string BuyPage { get { return (string) this["BuyPage"]; } set { this["BuyPage"] = value; } }

        [UserScopedSetting, DefaultSettingValue("http://www.vendorsite.example/update.php")]
        public string UpdateURL { get { return (string) this["UpdateURL"]; } set { this["UpdateURL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool WarningSummary { get { return (bool) this["WarningSummary"]; } set { this["WarningSummary"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Maximized { get { return (bool) this["Maximized"]; } set { this["Maximized"] = value; } }

        [UserScopedSetting, DefaultSettingValue("980, 600")]
        public Size LastSize { get { return (Size) this["LastSize"]; } set { this["LastSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LastPoint { get { return (Point) this["LastPoint"]; } set { this["LastPoint"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FirstRun { get { return (bool) this["FirstRun"]; } set { this["FirstRun"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AutoUpdate { get { return (bool) this["AutoUpdate"]; } set { this["AutoUpdate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DynamicBuffer { get { return (bool) this["DynamicBuffer"]; } set { this["DynamicBuffer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool WipeSlack { get { return (bool) this["WipeSlack"]; } set { this["WipeSlack"] = value; } }

        /// <summary>
        /// The write buffer in bytes.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("4096")]
        public int BufferSize { get { return (int) this["BufferSize"]; } set { this["BufferSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableFileLogging { get { return (bool) this["EnableFileLogging"]; } set { this["EnableFileLogging"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool TimeStamp { get { return (bool) this["TimeStamp"]; } set { this["TimeStamp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DateStamp { get { return (bool) this["DateStamp"]; } set { this["DateStamp"] = value; } }

        /// <summary>
        /// A StreamCleanupMode value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public int AltStreams { get { return (int) this["AltStreams"]; } set { this["AltStreams"] = value; } }
    }
}
