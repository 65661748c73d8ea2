using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.API.DTO;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IBitEnumValuesRepository
    {
        /// <summary>
        /// Returns name and value pairs for the named enum; the result is awaited, so callers must
        /// not assume it completes synchronously.
        /// </summary>
        Task<BitEnumValuesResult> GetBitEnumValues(string enumName);
    }
}
