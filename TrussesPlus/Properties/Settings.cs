/*
 * Holds the program's settings through the .NET settings base class, read and written through the
 * single synchronized instance Default. The user-scoped values (languages, units, drawing
 * switches, recent files, working folder and version checks) can be changed at run time and are
 * kept per user once saved. The application-scoped values have only getters and keep the values
 * set for the application. Every property reads and writes the base class's indexer under its own
 * name, so each string key must match its property name.
 */
using System.Configuration;

namespace TrussesPlus.Properties
{
    /// <summary>
    /// The program's settings: what the user changes is saved per user (Save()).
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so the settings can be read and written from several
        /// threads; every caller shares this one object, so a change made anywhere is seen
        /// everywhere.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("en")]
        public string UILanguage
        {
            get { return (string)this["UILanguage"]; }
            set { this["UILanguage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("en")]
        public string RepLanguage
        {
            get { return (string)this["RepLanguage"]; }
            set { this["RepLanguage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int LengthUnit
        {
            // The stored value is unboxed as an int, so the setting must hold a whole number; what
            // each number means is decided by the code that reads it.
            get { return (int)this["LengthUnit"]; }
            set { this["LengthUnit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("3")]
        public int LoadsUnit
        {
            get { return (int)this["LoadsUnit"]; }
            set { this["LoadsUnit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DrawNodes
        {
            get { return (bool)this["DrawNodes"]; }
            set { this["DrawNodes"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DrawBeams
        {
            get { return (bool)this["DrawBeams"]; }
            set { this["DrawBeams"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DrawSections
        {
            get { return (bool)this["DrawSections"]; }
            set { this["DrawSections"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastFiles
        {
            // Empty by default; how the recent files are packed into this one string is left to
            // the code that reads and writes it.
            get { return (string)this["LastFiles"]; }
            set { this["LastFiles"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string WorkingDir
        {
            get { return (string)this["WorkingDir"]; }
            set { this["WorkingDir"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ChkSoftVersion
        {
            get { return (bool)this["ChkSoftVersion"]; }
            set { this["ChkSoftVersion"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ChkDbVersion
        {
            get { return (bool)this["ChkDbVersion"]; }
            set { this["ChkDbVersion"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool AMDigitRule
        {
            get { return (bool)this["AMDigitRule"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Trusses+")]
        public string AppTitle
        {
            get { return (string)this["AppTitle"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("https://sections.arcelormittal.com")]
        public string AMLink
        {
            get { return (string)this["AMLink"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string VELRANEXLink
        {
            get { return (string)this["VELRANEXLink"]; }
        }
    }
}
