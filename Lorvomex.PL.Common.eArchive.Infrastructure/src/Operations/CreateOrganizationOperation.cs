/*
 * Creates a new organization in the cloud from a company name, NIP and address, and returns either
 * the mapped response or a list of errors. ExecuteOperationAsync builds a GraphQL mutation that
 * uses NIP as the identifier type and sends it. It then fills the result container from the
 * CreateNewOrganization payload, or adds an error when that payload is missing. The caller gets
 * (result, null) on success, (null, errors) when no result was set, and (null, null) when the
 * response or the result container is absent.
 */
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Database.Interfaces;
using PrilaDex.Common.Interfaces;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Helpers;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
    public class CreateOrganizationOperation : IeArchiveOperationAsync<(CreateOrganizationResponseDTO, List<string>), CreateOrganizationOperationArgs>
    {
        private readonly IDrasaBex _drasaBex;
        private readonly ICompanyDataService _companyDataService;
        private readonly IConnectionStringProvider _connectionStringProvider;
        private readonly ITraceLogger _logger;

        public CreateOrganizationOperation(IDrasaBex drasaBex, ICompanyDataService companyDataService, IConnectionStringProvider connectionStringProvider, ITraceLogger logger)
        {
            _drasaBex = drasaBex;
            _companyDataService = companyDataService;
            _connectionStringProvider = connectionStringProvider;
            _logger = logger;
        }

        public ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
        {
            throw new NotImplementedException();
        }

        public string GetOperationName()
        {
            return EArchiveOperationNames.CreateOrganization;
        }

        public async Task<(CreateOrganizationResponseDTO, List<string>)> ExecuteOperationAsync(CreateOrganizationOperationArgs operationArgs)
        {
            if (operationArgs == null)
            {
                throw new ArgumentNullException($"{nameof(CreateOrganizationOperation)} {nameof(operationArgs)}");
            }

            // The reply pairs a result container with the raw GraphQL response; the container's
            // result comes from the response only through CheckMutationSendError.
            var cloudResponse = await _drasaBex.SendMutation<CreateOrganizationResponseDTO>(CreateMutationBuilder(operationArgs));
            if (cloudResponse.Response == null || cloudResponse.Result == null)
            {
                // This is the only path that returns no error list, so callers must handle (null,
                // null) as a missing response.
                return (null, null);
            }

            // Must run before Result() is read, because it copies the mapped payload into the
            // container or records an error there.
            CheckMutationSendError(cloudResponse);

            (CreateOrganizationResponseDTO result, List<string> errors) resultTuple = (cloudResponse.Result.Result(), null);

            // A null result means an error was recorded, so the container's errors are returned in
            // its place.
            return resultTuple.result == null ? (null, cloudResponse.Result.GetErrors()) : resultTuple;

        }

        /// <summary>
        /// Nothing is thrown here; a missing payload becomes an error entry in the container for
        /// the caller to read.
        /// </summary>
        private void CheckMutationSendError((LorvomexCloudResult<CreateOrganizationResponseDTO> Data, GraphqlResponse<Mutation> Response) cloudResponse)
        {
            if (cloudResponse.Response?.Data?.CreateNewOrganization != null)
            {
                cloudResponse.Data.SetResult(ModelMapper.MapTo(cloudResponse.Response?.Data.CreateNewOrganization));
            }
            else
            {
                cloudResponse.Data.AddError(Resources.ResourceMessages.ERROR_EMPTY_RESPONSE);
            }
        }

        private MutationQueryBuilder CreateMutationBuilder(CreateOrganizationOperationArgs operationArgs)
        {
            // Reads the arguments without its own null check, relying on the one in
            // ExecuteOperationAsync.
            return CreateOrganizationMutationBuilder.Build(operationArgs.CompanyName, operationArgs.Nip, CreateAddressInput(operationArgs), IdentifierType.NIP);
        }

        /// <summary>
        /// Each address part is copied as given, so a null or empty part is sent unchanged in the
        /// mutation.
        /// </summary>
        private AddressInput CreateAddressInput(CreateOrganizationOperationArgs operationArgs)
        {
            return new AddressInput()
            {
                AddressLine = operationArgs?.AddressLine,
                City = operationArgs?.City,
                Country = operationArgs?.Country,
                State = operationArgs?.State,
                ZipCode = operationArgs?.ZipCode
            };
        }
    }


}
