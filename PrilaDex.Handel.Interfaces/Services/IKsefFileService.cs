using System.Collections.Generic;

namespace PrilaDex.Handel.Interfaces.Services
{
    /// <summary>
    /// Asks the user for the KSeF invoice files to import and for the folder to export them to.
    /// </summary>
    public interface IKsefFileService
    {
        /// <summary>
        /// The XML files chosen for import; an empty list when the user cancels.
        /// </summary>
        IEnumerable<string> GetFilesPath();

        /// <summary>
        /// The folder chosen for export; null when the user cancels.
        /// </summary>
        string GetSavePath();
    }
}
