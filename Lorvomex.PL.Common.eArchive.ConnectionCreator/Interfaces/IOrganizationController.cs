using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces
{
    /// <summary>
    /// The cloud organizations of the signed-in user, through the eArchive operations
    /// (GetOrganizationList, CreateOrganization, ConnectCompanyToCloud).
    /// </summary>
    public interface IOrganizationController
    {
        /// <summary>
        /// The organization list, read from the cloud once and kept until Reset.
        /// </summary>
        Task<IEnumerable<CompanyOperationResult>> GetOrganizationsAsync();

        /// <summary>
        /// Creates the organization; the cloud's errors come back as an exception.
        /// </summary>
        Task<CreateOrganizationResponseDTO> CreateOrganizationAsync(CreateOrganizationOperationArgs args);

        /// <summary>
        /// Connects the company open at the moment to the cloud company in args.
        /// </summary>
        Task<bool> ConnectCompanyAsync(ConnectCompanyOperationArgs args);

        /// <summary>
        /// Forgets the organization list read under the cloud session.
        /// </summary>
        void Reset();
    }
}
