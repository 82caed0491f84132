using System;
using System.Configuration;

namespace DALRONO.TORMEREX.UIPresentation.Properties
{
    /// <summary>
    /// The program's per-user settings, kept by the .NET settings store.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// True until the first start has copied Lookups.db into place.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsFirstLaunch
        {
            get { return (bool)this[nameof(IsFirstLaunch)]; }
            set { this[nameof(IsFirstLaunch)] = value; }
        }

        /// <summary>
        /// Send a crash dump without asking, instead of showing the crash report window.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SEND_CRASH_REPORT
        {
            get { return (bool)this[nameof(SEND_CRASH_REPORT)]; }
            set { this[nameof(SEND_CRASH_REPORT)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsHardwareAccelarationEnable
        {
            get { return (bool)this[nameof(IsHardwareAccelarationEnable)]; }
            set { this[nameof(IsHardwareAccelarationEnable)] = value; }
        }

        /// <summary>
        /// Where a downloaded update waits to be installed at the next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LAST_UPDATE_LOCATION
        {
            get { return (string)this[nameof(LAST_UPDATE_LOCATION)]; }
            set { this[nameof(LAST_UPDATE_LOCATION)] = value; }
        }

        [UserScopedSetting]
        public DateTime LastLoginUTC
        {
            get { return (DateTime)this[nameof(LastLoginUTC)]; }
            set { this[nameof(LastLoginUTC)] = value; }
        }
    }
}
