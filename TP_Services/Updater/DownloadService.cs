using System;
using System.Net;
using System.Threading.Tasks;
using TP_Common.Tools;
using TP_Services.UI;

namespace TP_Services.Updater
{
    /// <summary>
    /// Downloads through the system default proxy with the current user's credentials. Failures
    /// never throw: they return false or null and are shown only in debug mode.
    /// </summary>
    public class DownloadService : IDownloadService
    {
        private IWindowService _winSvc;
        private ISettingsService _settSvc;

        public DownloadService(IWindowService winSvc, ISettingsService settSvc)
        {
            _winSvc = winSvc;
            _settSvc = settSvc;
        }

        public bool DownloadFile(string UrlPath, string DownloadPath)
        {
            try
            {
                // enable ssl protocols (ssl 3, tls (0, 1.1, 1.2)
                this.EnableSSLProtocols();

                using (WebClient wc = new WebClient())
                {
                    // DefaultWebProxy is process-wide, so setting its credentials here also
                    // affects later requests elsewhere in the app.
                    IWebProxy proxy = WebRequest.DefaultWebProxy;
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    wc.Proxy = proxy;

                    // Both paths are trimmed, so stray whitespace read from the update file does
                    // not end up in the request or target path.
                    wc.DownloadFile(UrlPath.Trim(), DownloadPath.Trim());
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether network, bad URL or bad path, becomes false and the caller
                // sees no exception.
                this.LogError("DownloadFile", Errors.GetError(ex, true, false));
                return false;
            }
        }

        /// <summary>
        /// Reads a url as a string.
        /// </summary>
        /// <param name="UrlPath">The url path.</param>
        /// <returns>The content of the url text file as string.</returns>
        public string DownloadFileAsString(string UrlPath)
        {
            try
            {
                // enable ssl protocols (ssl 3, tls (0, 1.1, 1.2)
                this.EnableSSLProtocols();

                using (WebClient wc = new WebClient())
                {
                    IWebProxy proxy = WebRequest.DefaultWebProxy;
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    wc.Proxy = proxy;

                    return wc.DownloadString(UrlPath.Trim());
                }
            }
            catch (Exception ex)
            {
                this.LogError("DownloadFileAsString", Errors.GetError(ex, true, false));
                return null;
            }
        }

        /// <summary>
        /// Reads a url as a string as an async operation.
        /// </summary>
        /// <param name="UrlPath">The url path.</param>
        /// <returns>A awaitable task.</returns>
        public Task<string> DownloadFileAsStringAsync(string UrlPath)
        {
            // Runs the blocking download on a thread-pool thread. Failure still comes back as a
            // null result, not as a faulted task.
            return Task.Run(() => {
                return this.DownloadFileAsString(UrlPath);
            });
        }

        /// <summary>
        /// Downloas a file as an async operation.
        /// </summary>
        /// <param name="UrlPath">The url file.</param>
        /// <param name="DownloadPath">The download file path.</param>
        /// <returns>A awaitable task.</returns>
        public Task<bool> DownloadFileAsync(string UrlPath, string DownloadPath)
        {
            return Task.Run(() => {
                return this.DownloadFile(UrlPath, DownloadPath);
            });
        }

        /// <summary>
        /// Only shown in debug mode. In normal runs a failure is silent and visible only through
        /// the false or null return.
        /// </summary>
        private void LogError(string method, string error)
        {
            if (this._settSvc.IsDebugMode())
                this._winSvc.ShowErrorWindow("Update error - " + method, "Trusses+ - Debug mode", error, false);
        }

        /// <summary>
        /// ServicePointManager is process-wide, so this changes the protocols of every later
        /// connection, not just this client. It must run before the request is made.
        /// </summary>
        private void EnableSSLProtocols()
        {
            // enable ssl protocols (ssl 3, tls (0, 1.1, 1.2)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
