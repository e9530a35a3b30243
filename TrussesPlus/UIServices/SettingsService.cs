/*
 * Reads and writes user preferences through Settings.Default: drawing toggles, units, the
 * recent-file list, the working directory, the report language and the update-check flags. Each
 * setter saves at once, so values persist across runs. Debug and expert modes are instance fields
 * only, so they are neither saved nor shared between instances.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using TP_Common.Enums;
using TP_Services.UI;
using TrussesPlus.Properties;

namespace TrussesPlus.UIServices
{
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// In-memory flags read by other services, such as the window service for help files and
        /// error details. Both start false.
        /// </summary>
        private bool m_DebugMode, m_ExpertMode;
        #region METHODS

        public bool GetElementStatus(AppTypes.DrawElement Element)
        {
            // Any element other than BEAM or SECTION maps to the node toggle, matching
            // SetElementStatus.
            switch (Element)
            {
                case AppTypes.DrawElement.BEAM: return Settings.Default.DrawBeams;
                case AppTypes.DrawElement.SECTION: return Settings.Default.DrawSections;
                default: return Settings.Default.DrawNodes;
            }
        }

        public int GetForceUnit()
        {
            // Falls back to unit 3 only when reading the setting throws.
            try { return Settings.Default.LoadsUnit; }
            catch { return 3; }
        }

        public string GetLastFiles() { return Settings.Default.LastFiles; }

        public int GetLengthUnit()
        {
            try { return Settings.Default.LengthUnit; }
            catch { return 0; }
        }

        public string GetWorkingDirectory()
        {
            // Fills an empty setting with the default folder and saves it, so later calls return
            // the stored path without recomputing it.
            if (string.IsNullOrEmpty(Settings.Default.WorkingDir))
            {
                Settings.Default.WorkingDir = GetDefaultWorkingDirectory();
                Settings.Default.Save();
            }
            return Settings.Default.WorkingDir;
        }

        public string GetDefaultWorkingDirectory()
        {
            // Example: with a Documents folder of "C:\Users\X\Documents", this gives
            // "C:\Users\X\Documents\TrussesPlus". CreateDirectory does nothing if the folder
            // exists, so the returned path always exists.
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "TrussesPlus");
            Directory.CreateDirectory(path);
            return path;
        }

        public void SetElementStatus(AppTypes.DrawElement Element, bool Active)
        {
            switch (Element)
            {
                case AppTypes.DrawElement.BEAM: Settings.Default.DrawBeams = Active; break;
                case AppTypes.DrawElement.SECTION: Settings.Default.DrawSections = Active; break;
                default: Settings.Default.DrawNodes = Active; break;
            }
            Settings.Default.Save();
        }

        public void SetForceUnit(int Unit)
        {
            Settings.Default.LoadsUnit = Unit;
            Settings.Default.Save();
        }

        public void SetLastFiles(string Files)
        {
            Settings.Default.LastFiles = Files;
            Settings.Default.Save();
        }

        public void SetLengthUnit(int Unit)
        {
            Settings.Default.LengthUnit = Unit;
            Settings.Default.Save();
        }

        public void SetWorkingDirectory(string Path)
        {
            Settings.Default.WorkingDir = Path;
            Settings.Default.Save();
        }

        /// <summary>
        /// Defines language in order to write report in according
        /// ressources.
        /// </summary>
        /// <param name="lang">Language of report</param>
        public void SetReportLanguage(AppTypes.Languages lang)
        {
            // Writes the report culture only. It does not call UIResourcer.ResetReport, so the
            // cached report culture and dictionary keep the previous language until they are reset
            // elsewhere.
            switch (lang)
            {
                case AppTypes.Languages.EN: UIResourcer.SetRepLanguage("en"); break;
                case AppTypes.Languages.FR: UIResourcer.SetRepLanguage("fr"); break;
                case AppTypes.Languages.DE: UIResourcer.SetRepLanguage("de"); break;
                case AppTypes.Languages.ES: UIResourcer.SetRepLanguage("es"); break;
            }
        }

        public string GetAppVersion()
        {
            var vers = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return string.Format("{0}.{1}.{2}", vers.FileMajorPart, vers.FileMinorPart, vers.FileBuildPart);
        }

        public bool IsDebugMode()
        {
            return m_DebugMode;
        }

        public void SetDebugMode(bool debugMode)
        {
            this.m_DebugMode = debugMode;
        }

        public bool IsExpertMode()
        {
            return m_ExpertMode;
        }

        public void SetExpertMode(bool expertMode)
        {
            this.m_ExpertMode = expertMode;
        }
        #endregion

        #region PARAMETERS

        public bool ChkDbUpdate()
        {
            return Settings.Default.ChkDbVersion;
        }

        public void SetChkDbUpdate(bool check)
        {
            Settings.Default.ChkDbVersion = check;
            Settings.Default.Save();
        }

        public bool ChkSoftUpdate()
        {
            return Settings.Default.ChkSoftVersion;
        }

        public void SetSoftUpdate(bool check)
        {
            Settings.Default.ChkSoftVersion = check;
            Settings.Default.Save();
        }
        #endregion

    }
}
