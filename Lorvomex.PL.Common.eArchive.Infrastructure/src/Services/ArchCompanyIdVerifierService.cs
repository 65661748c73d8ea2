/*
 * Asks the eArchive operation service to run the VerifyEArchiveKey operation for a NIP and an
 * archive company id. Both methods send the same argument object. The async path reduces the
 * boolean results from the registered async handlers to a single answer.
 */
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class ArchCompanyIdVerifierService : IArchCompanyIdVerifierService
    {
        readonly IeArchiveOperationService _ieArchiveOperationService;

        public ArchCompanyIdVerifierService(IeArchiveOperationService ieArchiveOperationService)
        {
            this._ieArchiveOperationService = ieArchiveOperationService;
        }

        public bool Verify(string nip, string archCompanyId)
        {
            var result = this._ieArchiveOperationService.ExecuteOperation(
                EArchiveOperationNames.VerifyEArchiveKey,
                new KsefEArchiveKeyVerificationOperationArgs()
                {
                    Id = archCompanyId,
                    NIP = nip
                });

            return true;
        }

        public async Task<bool> VerifyAsync(string nip, string archCompanyId)
        {
            // ExecuteOperationAsync throws NotImplementedException when no handler registered for
            // the name implements IeArchiveOperationAsync<bool,
            // KsefEArchiveKeyVerificationOperationArgs>, and that exception reaches the caller.
            var result = await this._ieArchiveOperationService.ExecuteOperationAsync<bool, KsefEArchiveKeyVerificationOperationArgs>(
                EArchiveOperationNames.VerifyEArchiveKey,
                new KsefEArchiveKeyVerificationOperationArgs()
                {
                    Id = archCompanyId,
                    NIP = nip
                });

            // Every handler must agree: results [true, true] give true, while [true, false] give
            // false. A null array gives false. An empty array would give true, but
            // ExecuteOperationAsync throws instead of returning one.
            return result?.All(r => r) ?? false;
        }
    }

}
