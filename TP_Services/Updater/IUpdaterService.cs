/*
 * Declares update steps: fetching the latest versions keyed by UpdateTxtNode, updating the
 * software, and updating the databases picked by a dictionary of flags.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TP_Common.Enums;

namespace TP_Services.Updater
{
    public interface IUpdaterService
    {
        Task<Dictionary<AppTypes.UpdateTxtNode,string>> GetLatestVersions();
        Task<bool> UpdateSoftware();
        Task<bool> UpdateDB(Dictionary<AppTypes.UpdateTxtNode,bool> dbToUpdate);
    }
}
