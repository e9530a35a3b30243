/*
 * Resolves the folders and file names the app works with. Resource folders and the default
 * database folder sit beside the executing assembly. SetDbPath can redirect the database folder,
 * and the temp folder is cached once it has been found.
 */
using System.IO;
using System.Reflection;

namespace TP_Services.Files
{
    public class FilesService : IFilesService
    {
        private string _tmpDirectory = string.Empty;
        /// <summary>
        /// Empty means GetDbPath falls back to the Db folder beside the assembly. SetDbPath trims
        /// its input, so a path of only spaces also counts as empty.
        /// </summary>
        private string _externalDbDirectory = string.Empty;

        #region Private Methids

        private string GetAppPath()
        {
            // Remove file protocol
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        #endregion

        public string GetUIResourceFolder() => Path.Combine(GetAppPath(), "Resources", "UI");
        public string GetReportResourceFolder() => Path.Combine(GetAppPath(), "Resources", "Report");
        public string GetHelpFolder() => Path.Combine(GetAppPath(), "Resources", "Help");

        public void SetDbPath(string DirectoryPath)
        {
            _externalDbDirectory = DirectoryPath.Trim();
        }
        public string GetDbPath()
        {
            if (string.IsNullOrEmpty(_externalDbDirectory))
                return Path.Combine(GetAppPath(), "Db");
            return _externalDbDirectory;
        }
        public string GetCombinationsPath() => Path.Combine(GetDbPath(), "Combinations.xml");
        public string GetISecFileName() => "AM_HRProfiles.bdb";
        public string GetLSecFileName() => "AM_HRAngles.bdb";
        public string GetSteelsFileName() => "AM_HRSteels.bdb";

        public string GetTemplFolderPath()
        {
            // The cached folder is looked up again when it is empty or was deleted since the last
            // call. GetTempPath gives the user's temp folder, and CreateDirectory does nothing if
            // that folder already exists.
            if(string.IsNullOrEmpty(_tmpDirectory) || !Directory.Exists(_tmpDirectory))
            {
                _tmpDirectory = Path.GetTempPath();
                Directory.CreateDirectory(_tmpDirectory);
            }
            return _tmpDirectory;
        }

        #region Other
        public string GetAppLogoUri() => @"pack://application:,,,/TrussesPlus;component/InternalResources/Images/am-logo.png";
        public string GetUpdateFileUri() => @"https://updates.example/TrussesPlus/update.txt";
        #endregion
    }
}
