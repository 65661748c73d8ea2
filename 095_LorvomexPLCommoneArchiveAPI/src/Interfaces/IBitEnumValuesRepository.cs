using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IBitEnumValuesRepository
    {
        /// <summary>
        /// Returns name and value pairs for the named enum; the result is awaited, so callers must
        /// not assume it completes synchronously.
        /// </summary>
        Task<List<KeyValuePair<string, string>>> GetBitEnumValues(string enumName);
    }
}
