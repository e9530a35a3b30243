/*
 * Gives the service tests fixed answers in place of the program's settings, string resources and
 * windows, plus helpers that point a FilesService at a database folder. The settings report the
 * temp folder as the working directory and keep only the last-files string. The resources echo
 * each id back. The window service records error messages and answers prompts and dialogs at once.
 * TestData aims FilesService at the Db folder under the test base directory, or at a private copy
 * that a test may edit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TP_Common.Enums;
using TP_Services.Files;
using TP_Services.UI;

namespace TrussesPlus.Tests.Services
{
    // The program's settings, windows and string resources are WPF parts; the services only need these answers.
    internal class FakeSettings : ISettingsService
    {
        /// <summary>
        /// The only setting kept in memory: SetLastFiles overwrites it and GetLastFiles reads it
        /// back, starting from an empty string.
        /// </summary>
        public string LastFiles = string.Empty;
        public string GetDefaultWorkingDirectory() => Path.GetTempPath();
        public string GetWorkingDirectory() => Path.GetTempPath();
        public void SetWorkingDirectory(string Path) { }
        public string GetLastFiles() => LastFiles;
        public void SetLastFiles(string Files) => LastFiles = Files;
        public int GetLengthUnit() => 0;
        public void SetLengthUnit(int Unit) { }
        public int GetForceUnit() => 3;
        public void SetForceUnit(int Unit) { }
        public bool GetElementStatus(AppTypes.DrawElement Element) => true;
        public void SetElementStatus(AppTypes.DrawElement Element, bool Active) { }
        public void SetReportLanguage(AppTypes.Languages lang) { }
        public string GetAppVersion() => "2.0.0";
        public bool IsDebugMode() => false;
        public void SetDebugMode(bool debugMode) { }
        public bool IsExpertMode() => false;
        public void SetExpertMode(bool expertMode) { }
        public bool ChkDbUpdate() => true;
        public void SetChkDbUpdate(bool check) { }
        public bool ChkSoftUpdate() => true;
        public void SetSoftUpdate(bool check) { }
    }

    internal class FakeResources : IResourcesService
    {
        /// <summary>
        /// Each lookup returns its id unchanged, so code under test sees the resource key instead
        /// of a translated text.
        /// </summary>
        public string GetUIString(string sId) => sId;
        public string GetRepString(string sId) => sId;
        public string GetDisString(string sId) => sId;
        public void CleanUIStrings() { }
        public void CleanReportStrings() { }
        public void CleanDisclaimerStrings() { }
        public void SetUILang(AppTypes.Languages lang) { }
        public void SetReportLang(AppTypes.Languages lang) { }
        public AppTypes.Languages GetUILang() => AppTypes.Languages.EN;
        public string GetUILangName() => "English";
        public AppTypes.Languages GetReportLang() => AppTypes.Languages.EN;
        /// <summary>
        /// Loading case names pass through untouched, whatever useUiLang is.
        /// </summary>
        public string GetLocalizedLoadingCaseName(string loadingCase, bool useUiLang = true) => loadingCase;
    }

    internal class FakeWindows : IWindowService
    {
        /// <summary>
        /// Collects the message of each ShowErrorWindow call so a test can assert on reported
        /// errors; warnings and infos are dropped.
        /// </summary>
        public List<string> Errors = new List<string>();
        public bool IsWindowOpen() => false;
        public void NotifyWorkInProgress() { }
        public void OpenSafetyFactors() { }
        public void OpenFamilySteel() { }
        public void OpenSectionSelection() { }
        public int OpenOptimizerMode() => 0;
        public Tuple<int, bool> OpenReportLvl() => null;
        public void OpenUpdateVersion() { }
        public void OpenHelpFile() { }
        public void ShowErrorWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false) => Errors.Add(Message);
        public void ShowWarningWindow(string Message, string Title = "", string ExMsg = "", bool setOwner = false) { }
        public void ShowInfoWindow(string Message, string Title = "", bool setOwner = false) { }
        /// <summary>
        /// Confirm prompts return true, ShowCancelConfirmWindow returns 1 and the file and folder
        /// dialogs return null, so no call waits on a user.
        /// </summary>
        public bool ShowConfirmWindow(string Message, string Title = "") => true;
        public int ShowCancelConfirmWindow(string Message, string Title = "") => 1;
        public string OpenFileDialog(string title, string filter, string selectedFilePath) => null;
        public string SaveFileDialog(string title, string filter, string filename, string selectedFilePath) => null;
        public string FolderBrowserDialog(string selectedPath, string description) => null;
    }

    internal static class TestData
    {
        // the program's databases, as shipped in TrussesPlus/Db
        public static string DbPath => Path.Combine(AppContext.BaseDirectory, "Db");

        /// <summary>
        /// Builds a FilesService and points it at dbPath, or at DbPath when dbPath is null, so a
        /// test can aim the services at an empty or altered database folder.
        /// </summary>
        public static FilesService Files(string dbPath = null)
        {
            FilesService files = new FilesService();
            files.SetDbPath(dbPath ?? DbPath);
            return files;
        }

        /// <summary>
        /// The GUID in the name keeps repeated or parallel tests from sharing a file; ext is
        /// appended as is, so it needs its leading dot.
        /// </summary>
        public static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "tp-" + Guid.NewGuid().ToString("N") + ext);

        /// <summary>
        /// Copies the top-level files of DbPath into a new, uniquely named temp folder and returns
        /// that folder, so a test can rewrite a database file without touching the shared one;
        /// subfolders are not copied.
        /// </summary>
        public static string CopyDb()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tp-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(DbPath))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return dir;
        }
    }
}
