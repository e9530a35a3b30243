namespace TP_Services.Files
{
    /// <summary>
    /// Provides functionallity for application dependent dolders and files.
    /// </summary>
    public interface IFilesService
    {
        /// <summary>
        /// Sets an external path for other databases.
        /// </summary>
        /// <param name="DirectoryPath"></param>
        void SetDbPath(string DirectoryPath);
        /// <summary>
        /// Gets the database path of the app.
        /// </summary>
        /// <returns>The database path.</returns>
        string GetDbPath();
        /// <summary>
        /// Gets the combinations path.
        /// </summary>
        /// <returns>The combinations path.</returns>
        string GetCombinationsPath();
        /// <summary>
        /// Gets the file name of the I database of sections.
        /// </summary>
        /// <returns>The file name.</returns>
        string GetISecFileName();
        /// <summary>
        /// Gets the file name of the L database of sections.
        /// </summary>
        /// <returns>The file name.</returns>
        string GetLSecFileName();
        /// <summary>
        /// Gets the file name of the database of steels.
        /// </summary>
        /// <returns>The file name.</returns>
        string GetSteelsFileName();
        /// <summary>
        /// Gets the UI resource folder of the app.
        /// </summary>
        /// <returns>The folder path.</returns>
        string GetUIResourceFolder();
        /// <summary>
        /// Gets the reports resource folder of the app.
        /// </summary>
        /// <returns>The folder path.</returns>
        string GetReportResourceFolder();
        /// <summary>
        /// Gets the help folder of the app.
        /// </summary>
        /// <returns>The help folder path.</returns>
        string GetHelpFolder();
        /// <summary>
        /// Gets a temp folder for each session of the Trusses+ to use as a cache.
        /// </summary>
        /// <returns>The path of the folder.</returns>
        string GetTemplFolderPath();
        /// <summary>
        /// Gets the uri of the app logo.
        /// </summary>
        /// <returns>the uri.</returns>
        string GetAppLogoUri();
        /// <summary>
        /// Gets the update file path uri.
        /// </summary>
        /// <returns></returns>
        string GetUpdateFileUri();
    }
}
