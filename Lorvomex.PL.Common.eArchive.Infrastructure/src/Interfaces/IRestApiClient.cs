/*
 * Declares calls that return eBiuroResponse wrappers: one posts a pre-vindication request built
 * from an IRestApiRequest of TDTOin, and the other fetches a vindication status by document GUID.
 */
using Lorvomex.PL.Common.eArchive.Infrastructure.GraphQL.Models;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface IRestApiClient
    {
        Task<eBiuroResponse<TDTOout>> ExecutePostPreVindicationAsync<TDTOin, TDTOout>(IRestApiRequest<TDTOin> obj);
        Task<eBiuroResponse<TDTOout>> ExecuteGetVindicationStatusAsync<TDTOout>(Guid documentGuid);
    }
}
