/*
 * Wraps the organization operations as async calls and keeps the organization list: the first read
 * fills it, and a create or Reset empties it. Every call gets a sequence of results from the
 * operation service, and each method folds that sequence into one answer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Controllers
{
    /// <summary>
    /// Runs the organization operations through the operation service. Registered as a singleton, so the
    /// list read once serves every company of a wizard run; AfterKsefLogoutOperation clears it when the
    /// cloud session ends.
    /// </summary>
    public class OrganizationController : IOrganizationController
    {
        private readonly IeArchiveOperationService operationService;
        /// <summary>
        /// Null means the next GetOrganizationsAsync reads the list from the cloud.
        /// </summary>
        private IEnumerable<CompanyOperationResult> organizations;

        public OrganizationController(IeArchiveOperationService operationService)
        {
            this.operationService = operationService;
        }

        public async Task<IEnumerable<CompanyOperationResult>> GetOrganizationsAsync()
        {
            if (organizations == null)
            {
                var results = await operationService.ExecuteOperationAsync<IEnumerable<CompanyOperationResult>, ExecuteEArchiveOperationArgs>(
                    EArchiveOperationNames.GetOrganizationList, new ExecuteEArchiveOperationArgs());
                // Each result is a list of organizations; they are flattened into one list and
                // copied once with ToList.
                organizations = results.SelectMany(x => x).ToList();
            }

            return organizations;
        }

        public async Task<CreateOrganizationResponseDTO> CreateOrganizationAsync(CreateOrganizationOperationArgs args)
        {
            var results = await operationService.ExecuteOperationAsync<(CreateOrganizationResponseDTO, List<string>), CreateOrganizationOperationArgs>(
                EArchiveOperationNames.CreateOrganization, args);
            // Only the first result's pair is read: the created organization, or null together
            // with the cloud's error texts.
            var (organization, errors) = results[0];

            if (organization == null)
            {
                // Errors "A" and "B" give the message "A" and "B" on two lines; null errors give
                // an empty message.
                throw new LorvomexCloudResponseException(errors == null ? string.Empty : string.Join("\n", errors));
            }

            // The new organization is not in the list read before.
            organizations = null;
            return organization;
        }

        public async Task<bool> ConnectCompanyAsync(ConnectCompanyOperationArgs args)
        {
            var results = await operationService.ExecuteOperationAsync<bool, ConnectCompanyOperationArgs>(
                EArchiveOperationNames.ConnectCompanyToCloud, args);
            // True only when every result is true, so one false marks the company as not
            // connected; an empty result sequence counts as true.
            return results.All(x => x);
        }

        public void Reset()
        {
            organizations = null;
        }
    }
}
