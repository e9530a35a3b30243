/*
 * Declares downloads from a URL, each in a blocking and a Task-based form, either into a string or
 * to a file with a success flag.
 */
using System.Threading.Tasks;

namespace TP_Services.Updater
{
    public interface IDownloadService
    {
		string DownloadFileAsString(string UrlPath);
		Task<string> DownloadFileAsStringAsync(string UrlPath);
		bool DownloadFile(string UrlPath, string DownloadPath);
		Task<bool> DownloadFileAsync(string UrlPath, string DownloadPath);
    }
}
