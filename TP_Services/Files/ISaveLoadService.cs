using System.Collections.Generic;
using TP_Models.Structural;

namespace TP_Services.Files
{
    /// <summary>
    /// Persists Structure models and lists recently opened files. Save reports failure by returning
    /// false, with the message from GetError. Load has no such result, so its failures reach the
    /// caller as exceptions.
    /// </summary>
    public interface ISaveLoadService
    {
        /// <summary>
        /// Gets any saving errors.
        /// </summary>
        /// <returns>The string of the errors.</returns>
        string GetError();
        /// <summary>
        /// Saves a structure model.
        /// </summary>
        /// <param name="Model">The struncture model to save.</param>
        /// <param name="FullPath">The file full path to save.</param>
        /// <returns>False on error.</returns>
        bool Save(Structure Model, string FullPath);
        /// <summary>
        /// Loads a structure model from a file.
        /// </summary>
        /// <param name="FullPath">The file full path to save.</param>
        /// <returns>The Structure Model.</returns>
        Structure Load(string FullPath);
        /// <summary>
        /// Gets the last opened file names.
        /// </summary>
        /// <param name="OnlyNames">True to strip of the path.</param>
        /// <returns>The last opened file names.</returns>
        List<string> LoadLast(bool OnlyNames = false);
    }
}
