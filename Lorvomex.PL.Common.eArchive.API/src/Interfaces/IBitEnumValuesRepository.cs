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

        /// <summary>
        /// The display text of a bit enum value among the lists read so far; the value itself when
        /// no list holds it.
        /// </summary>
        string GetTranslationOrDefault(string value);
    }
}
