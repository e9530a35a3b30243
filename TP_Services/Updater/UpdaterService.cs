/*
 * Checks a remote update text for newer versions and replaces local database files with downloaded
 * ones. GetLatestVersions downloads the text through the download service. SetTxt then stores the
 * text and parses each NAME=value line into two maps keyed by item, one for versions and one for
 * addresses. UpdateSoftware and UpdateDB read only the address map, so they return false until a
 * GetLatestVersions call has filled it. Each public method runs on a worker thread and turns
 * exceptions into a null or false result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using TP_Common.Enums;
using TP_Common.Tools;
using TP_Services.Files;
using TP_Services.UI;

namespace TP_Services.Updater
{
    /// <summary>
    /// Provides app update functionallity.
    /// </summary>
    public class UpdaterService : IUpdaterService
    {
        private IDownloadService _downSvc;
        private IFilesService _filesSvc;
        private ISettingsService _settSvc;
        private IWindowService _winSvc;

        /// <summary>
        /// Raw text of the last successful download. It stays empty until SetTxt runs and is
        /// replaced whole on each later check.
        /// </summary>
        private string updateTxt;

        /// <summary>
        /// Both maps are null until the first parse and are rebuilt from scratch on every parse, so
        /// a later check drops entries that are missing from the new text.
        /// </summary>
        private Dictionary<AppTypes.UpdateTxtNode, string> m_Versions;
        private Dictionary<AppTypes.UpdateTxtNode, string> m_Uris;

        /// <summary>
        /// Marker substrings searched for anywhere in a line. VERSION or ADDRESS picks the map,
        /// SOFT, SECS_I, SECS_L or STEEL picks the key, and the first = splits off the value.
        /// oldPrefix names the backup copy of a database while it is being replaced.
        /// </summary>
        private string AddressNode = "ADDRESS";
        private string VersionNode = "VERSION";
        private string Separator = "=";
        private string Software = "SOFT";
        private string Steel = "STEEL";
        private string SECS_I = "SECS_I";
        private string SECS_L = "SECS_L";
        private string oldPrefix = "old";

        /// <summary>
        /// Initialises a new instance of <see cref="UpdaterService"/> class.
        /// </summary>
        /// <param name="downSvc">Download service.</param>
        /// <param name="filesSvc">Files service.</param>
        /// <param name="settSvc">Settings service.</param>
        /// <param name="winSvc">Window service.</param>
        public UpdaterService(IDownloadService downSvc, IFilesService filesSvc, ISettingsService settSvc, IWindowService winSvc)
        {
            _downSvc = downSvc;
            _filesSvc = filesSvc;
            _settSvc = settSvc;
            _winSvc = winSvc;
            updateTxt = string.Empty;
        }

        #region Private Methods

        /// <summary>
        /// Debug log errors for update
        /// </summary>
        /// <param name="method">The method that the error was thrown.</param>
        /// <param name="error">The error message.</param>
        private void LogError(string method, string error)
        {
            // Outside debug mode the error is dropped here, and callers see only the false or null
            // result.
            if (this._settSvc.IsDebugMode())
                this._winSvc.ShowErrorWindow("Update error - " + method, "Trusses+ - Debug mode", error, false);
        }

        /// <summary>
        /// Sets the update info from the web.
        /// </summary>
        /// <param name="data">The data.</param>
        private void SetTxt(string data)
        {
            // Parsing must follow the assignment because ParseUpdateData reads updateTxt rather
            // than an argument.
            this.updateTxt = data;
            this.ParseUpdateData();
        }

        /// <summary>
        /// Gets the data of a line by separator.
        /// </summary>
        /// <param name="line">The line to check.</param>
        /// <param name="separator">The separator.</param>
        /// <returns>The value right of the separator or empty string.</returns>
        private string GetDataOfLine(string line, string separator)
        {
            // Only the first separator splits the line, so a value may itself contain the
            // separator. For "ADDRESS_STEEL = a=b " idx is 14, start is 15 and the result is
            // "a=b". A line without the separator gives an empty string.
            int idx = line.IndexOf(separator);
            if (idx < 0)
                return string.Empty;
            int start = idx + separator.Length;
            return line.Substring(start, line.Length - start).Trim();
        }

        /// <summary>
        /// Parses the update file data.
        /// </summary>
        private void ParseUpdateData()
        {
            this.m_Versions = new Dictionary<AppTypes.UpdateTxtNode, string>();
            this.m_Uris = new Dictionary<AppTypes.UpdateTxtNode, string>();

            // Text containing the platform newline is split on it; otherwise it is split on a bare
            // \n. RemoveEmptyEntries drops blank lines.
            string nl = this.updateTxt.Contains(Environment.NewLine) ? Environment.NewLine : "\n";
            string[] lines = this.updateTxt.Split(new string[] { nl }, StringSplitOptions.RemoveEmptyEntries);

            foreach(string line in lines)
            {
                if (string.IsNullOrEmpty(line) || !line.Contains(this.Separator))
                    continue;

                // A line holding both VERSION and ADDRESS counts as a version line. Within a
                // branch SOFT is tested before SECS_I, SECS_L and STEEL, so a line matching
                // several keys goes to the first match. A second line for the same key makes Add
                // throw, and GetLatestVersions catches that and returns null.
                if(line.Contains(this.VersionNode))
                {
                    if (line.Contains(this.Software))
                        this.m_Versions.Add(AppTypes.UpdateTxtNode.Software, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.SECS_I))
                        this.m_Versions.Add(AppTypes.UpdateTxtNode.Secs_I, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.SECS_L))
                        this.m_Versions.Add(AppTypes.UpdateTxtNode.Secs_L, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.Steel))
                        this.m_Versions.Add(AppTypes.UpdateTxtNode.Steel, this.GetDataOfLine(line, this.Separator));
                }
                else if(line.Contains(this.AddressNode))
                {
                    if (line.Contains(this.Software))
                        this.m_Uris.Add(AppTypes.UpdateTxtNode.Software, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.SECS_I))
                        this.m_Uris.Add(AppTypes.UpdateTxtNode.Secs_I, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.SECS_L))
                        this.m_Uris.Add(AppTypes.UpdateTxtNode.Secs_L, this.GetDataOfLine(line, this.Separator));
                    else if (line.Contains(this.Steel))
                        this.m_Uris.Add(AppTypes.UpdateTxtNode.Steel, this.GetDataOfLine(line, this.Separator));
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the latest version for all updatable items as and async task. The data are in format "AppTypes.UpdateTxtNode", "Version" string spa:rated.
        /// e.g. Software = 1.0.0.0
        /// </summary>
        /// <returns>All latest versions as an awaitable task.</returns>
        public Task<Dictionary<AppTypes.UpdateTxtNode, string>> GetLatestVersions()
        {
            return Task.Run(() => {
                try
                {
                    // A failed download returns null from the download service. Null or empty text
                    // ends the check before parsing and leaves the previous maps in place.
                    string data = this._downSvc.DownloadFileAsString(this._filesSvc.GetUpdateFileUri());

                    if (string.IsNullOrEmpty(data))
                        return null;

                    // Parse Data
                    this.SetTxt(data);

                    return m_Versions;
                }
                catch (Exception ex)
                {
                    this.LogError("GetLatestVersions", Errors.GetError(ex, true, false));
                }
                return null;
            });
        }

        /// <summary>
        /// Updates the software. It opens an external link for browser download.
        /// </summary>
        public Task<bool> UpdateSoftware()
        {
            return Task.Run(() => {
                try
                {
                    if (this.m_Uris != null && this.m_Uris.ContainsKey(AppTypes.UpdateTxtNode.Software))
                    {
                        Uri softUri;
                        // The address must parse as an absolute http or https URI. Anything else,
                        // such as a local file path, returns false without launching anything.
                        if (!Uri.TryCreate(this.m_Uris[AppTypes.UpdateTxtNode.Software], UriKind.Absolute, out softUri) ||
                            (softUri.Scheme != Uri.UriSchemeHttp && softUri.Scheme != Uri.UriSchemeHttps))
                            return false;

                        // UseShellExecute hands the URI to the shell, which opens it in the
                        // default browser instead of downloading it here.
                        Process.Start(new ProcessStartInfo(softUri.AbsoluteUri) { UseShellExecute = true });
                        return true;
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    this.LogError("UpdateSoftware", Errors.GetError(ex, true, false));
                }
                return false;
            });
        }

        /// <summary>
        /// Updates the available databases.
        /// </summary>
        /// <param name="dbToUpdate">The dictionary with key db name and value true if it should be updated.</param>
        public Task<bool> UpdateDB(Dictionary<AppTypes.UpdateTxtNode, bool> dbToUpdate)
        {
            return Task.Run(() => {
                bool result = true;
                string currFile = string.Empty;
                try
                {
                    foreach(var item in dbToUpdate)
                    {
                        // Items set to false, or with no address from the last parse, are skipped.
                        // An empty dictionary leaves result true.
                        if (item.Value && this.m_Uris != null && this.m_Uris.ContainsKey(item.Key))
                        {
                            switch(item.Key)
                            {
                                case AppTypes.UpdateTxtNode.Secs_I: currFile = this._filesSvc.GetISecFileName(); break;
                                case AppTypes.UpdateTxtNode.Secs_L: currFile = this._filesSvc.GetLSecFileName(); break;
                                case AppTypes.UpdateTxtNode.Steel: currFile = this._filesSvc.GetSteelsFileName(); break;
                                // Software has no database file, so it and any other key move on
                                // to the next item.
                                default: continue;
                            }

                            // The file is downloaded to the temp folder first, so a failed
                            // download leaves the live database untouched.
                            string tmpDownPath = System.IO.Path.Combine(this._filesSvc.GetTemplFolderPath(), currFile);

                            result = this._downSvc.DownloadFile(this.m_Uris[item.Key], tmpDownPath);

                            // The live file is renamed with the old prefix, the download is moved
                            // into its place, and the backup is deleted. For the steels file, the
                            // backup is oldAM_HRSteels.bdb in the database folder.
                            if(result)
                            {
                                // Move file
                                File.Move(System.IO.Path.Combine(this._filesSvc.GetDbPath(), currFile),
                                    System.IO.Path.Combine(this._filesSvc.GetDbPath(), this.oldPrefix + currFile));
                                File.Move(tmpDownPath, System.IO.Path.Combine(this._filesSvc.GetDbPath(), currFile));
                                File.Delete(tmpDownPath);
                                File.Delete(System.IO.Path.Combine(this._filesSvc.GetDbPath(), this.oldPrefix + currFile));
                            }

                            // The first failed download stops the loop. Databases replaced earlier
                            // in the same call stay replaced.
                            if (!result)
                                return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.LogError("UpdateDB", Errors.GetError(ex, true, false));
                    result = false;
                    // currFile still names the file that was in progress, so recovery touches only
                    // that file. If its backup exists and the live file is gone, the backup is
                    // renamed back; otherwise the backup is deleted.
                    if (File.Exists(System.IO.Path.Combine(this._filesSvc.GetDbPath(), this.oldPrefix + currFile)))
                    {
                        if (!File.Exists(System.IO.Path.Combine(this._filesSvc.GetDbPath(), currFile)))
                            File.Move(System.IO.Path.Combine(this._filesSvc.GetDbPath(), this.oldPrefix + currFile),
                                System.IO.Path.Combine(this._filesSvc.GetDbPath(), currFile));
                        else
                            File.Delete(System.IO.Path.Combine(this._filesSvc.GetDbPath(), this.oldPrefix + currFile));
                    }
                }
                // True when every selected item was downloaded and moved into place, or when none
                // was selected.
                return result;
            });
        }

        #endregion
    }
}
