/*
 * Connects the current company to the cloud service and records the resulting integration key
 * locally. ExecuteOperationAsync checks the caller's NIP and name and the stored company data,
 * then looks the company up in the cloud by tenant and company id. If the lookup returns nothing,
 * it creates the company there. It then builds a key of the form
 * tenant;cloudCompanyId;strippedNIP, which is checked against the cloud, written to the company
 * data's ArchCompanyId and handed to the integrity key service. Because ValidateCompanyData
 * rejects a company that already has an ArchCompanyId, a second connect for the same company fails
 * once the first has saved its key.
 */
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Helpers;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class ConnectToCloudOperation : IeArchiveOperationAsync<bool, ConnectCompanyOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly ICompanyDataService _companyDataService;
        private readonly IIntegrityKeyService _integrityKeyService;

        public ConnectToCloudOperation(IDrasaBex drasaBex, ICompanyDataService companyDataService, IIntegrityKeyService integrityKeyService)
        {
            _drasaBex = drasaBex;
            _companyDataService = companyDataService;
            _integrityKeyService = integrityKeyService;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws ArgumentException on validation failures and ChmuraPridavanResponseException on
        /// cloud errors. It returns true only when the key has been stored in company data.
        /// </summary>
        public async Task<bool> ExecuteOperationAsync(ConnectCompanyOperationArgs operationArgs)
        {
            var thisOperationArgs = operationArgs;
            if (thisOperationArgs == null)
            {
                throw new ArgumentNullException(nameof(thisOperationArgs));
            }

            // The caller's values are wrapped in a CompanyData so that ValidateCompanyData can
            // reject an empty NIP or name before any service call.
            var companyDataFromUser = new PrilaDex.Company.Interfaces.DTO.CompanyData() { Nip = operationArgs.NIP, Name = operationArgs.CompanyName };
            ValidateCompanyData(companyDataFromUser);

            string NIP = string.Empty;
            // The stored company data supplies the name sent to the cloud and is the object later
            // modified and saved; validating it blocks reconnecting a company that already holds a
            // key.
            var companyDataForIntegrityKey = _companyDataService.GetCompanyData();
            ValidateCompanyData(companyDataForIntegrityKey);

            // ArgsAndContextValid reads the company data again and compares ShortName, not Name,
            // and the unstripped NIP, so both must match the stored values exactly.
            if (!ArgsAndContextValid(thisOperationArgs))
            {
                throw new ArgumentException(ResourceMessages.ERROR_CONNECT_WRONG_COMPANY_CONTEXT);
            }

            // The NIP is stripped only after validation; the stripped form goes into the create
            // mutation, the key and the key check.
            NIP = Helpers.StripNIP(thisOperationArgs.NIP);

            // An error result aborts the operation; a success with a null result means the tenant
            // has no such company yet.
            var cloudCompanyForTenantResult = await _drasaBex.GetCompanyByIdAsync(thisOperationArgs.TenantId, thisOperationArgs.CompanyId);

            if (cloudCompanyForTenantResult.IsError())
            {
                throw new ChmuraPridavanResponseException(cloudCompanyForTenantResult.GetMessage());
            }

            string integrationKey = string.Empty;
            if (cloudCompanyForTenantResult.Result() == null)
            {
                // firma nie istnieje - założyć/połączyć
                var queryBuilder = CreateCompanyMutationBuilder.Build(thisOperationArgs.TenantId, companyDataForIntegrityKey.Name, NIP, thisOperationArgs.IsDemo);
                var createCompanyResult = await _drasaBex.SendMutationAsync<CreateCompanyResponseTypeBaseDTO>(queryBuilder, 0);

                // A missing response or result container is treated as an empty response.
                if (createCompanyResult.Response == null || createCompanyResult.Result == null)
                {
                    throw new ChmuraPridavanResponseException(ResourceMessages.ERROR_EMPTY_RESPONSE);
                }
                {

                    // The GraphQL payload is mapped into the result container; if CreateCompany is
                    // absent, an error is added instead, so the IsError check below throws in that
                    // case.
                    if (createCompanyResult.Response?.Data?.CreateCompany != null)
                    {
                        createCompanyResult.Result.SetResult((ModelMapper.MapToCreate(createCompanyResult.Response.Data.CreateCompany)));

                    }
                    else
                    {
                        createCompanyResult.Result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    }

                    if (createCompanyResult.Result.IsError())
                    {
                        throw new ChmuraPridavanResponseException(createCompanyResult.Result.GetMessage());
                    }

                }
                // Example: tenant 5, created company id 42 and stripped NIP 1234567890 give the
                // key "5;42;1234567890".
                integrationKey = $"{thisOperationArgs.TenantId};{createCompanyResult.Result.Result().Id};{NIP}";
            }
            else
            {
                integrationKey = $"{thisOperationArgs.TenantId};{cloudCompanyForTenantResult.Result().Id};{NIP}";
            }

            // The key is verified in the cloud before anything is saved, so a rejected key leaves
            // the local company data unchanged.
            var integrationKeyResult = await _drasaBex.IsIntegrationKeyValidAsync(integrationKey, NIP);
            if (integrationKeyResult.IsError())
            {
                throw new ChmuraPridavanResponseException(integrationKeyResult.GetMessage());
            }

            companyDataForIntegrityKey.ArchCompanyId = integrationKey;

            // The save happens before the integrity key service is set, and the empty catch means
            // a failure there neither undoes the save nor stops the method from returning true.
            _companyDataService.ModifyCompanyData(companyDataForIntegrityKey);

            try
            {
                _integrityKeyService.IntegrityKey = integrationKey;
            }
            catch { }

            return true;
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.ConnectCompanyToCloud;
        }

        /// <summary>
        /// Returns false on the first mismatch; string comparison is ordinal and case-sensitive,
        /// and a null value does not equal an empty one.
        /// </summary>
        private bool ArgsAndContextValid(ConnectCompanyOperationArgs operationArgs)
        {
            var currentCompany = _companyDataService.GetCompanyData();

            if (currentCompany.ShortName != operationArgs.CompanyName)
            {
                return false;
            }

            if (currentCompany.Nip != operationArgs.NIP)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// The checks run in this order, so data with both a key and an empty name reports the key
        /// error; null and empty strings are treated alike.
        /// </summary>
        private void ValidateCompanyData(PrilaDex.Company.Interfaces.DTO.CompanyData companyData)
        {
            if (!string.IsNullOrEmpty(companyData.ArchCompanyId))
            {
                throw new ArgumentException(ResourceMessages.ERROR_CONNECT_HAS_INTEGRATION_KEY);
            }

            if (string.IsNullOrEmpty(companyData.Name))
            {
                throw new ArgumentException(ResourceMessages.ERROR_CONNECT_NAME_EMPTY);
            }

            if (string.IsNullOrEmpty(companyData.Nip))
            {
                throw new ArgumentException(ResourceMessages.ERROR_CONNECT_NIP_EMPTY);
            }
        }
    }

}
