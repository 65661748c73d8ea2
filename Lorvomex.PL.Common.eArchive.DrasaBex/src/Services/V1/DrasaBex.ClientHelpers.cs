using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Application.Extensions;
using System;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    /// <summary>
    /// Private members the other pieces call, written from their callers
    /// (DrasaBex.UploadBatchV3) after the neighbouring members that do the same inline.
    /// </summary>
    public partial class DrasaBex
    {
        /// <summary>
        /// The client for invoice calls: the session's bearer token and the company environment of the
        /// configuration (a missing or malformed id leaves Guid.Empty, as in SendInvoiceToEArchiveAsync).
        /// Without a token there is nothing to send with, so it throws and the caller's catch turns that
        /// into an error result.
        /// </summary>
        private async Task<GraphqlClientApi> GetGraphqlClientAsync()
        {
            string token = await _sessionManager.GetTokenAsync();
            if (string.IsNullOrEmpty(token))
            {
                throw new InvalidOperationException(Resources.ResourceMessages.ERROR_LOGIN_LORVOMEX_KSEF);
            }

            string endpoint = _clientConfig.Uri.ToString();
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid clientEnvironmentId);
            return new GraphqlClientApi(new Uri(endpoint), token, clientEnvironmentId);
        }

        /// <summary>
        /// The common catch of a cloud call: logs the exception and records its message (with the inner
        /// one, if any) as the error of the result.
        /// </summary>
        private void HandleGeneralTryCatchError<T>(Exception ex, LorvomexCloudResult<T> result)
        {
            _logger.LogError(ex, $"Exception during cloud call: {ex.Message}");
            result.AddError(string.IsNullOrEmpty(ex.InnerException?.Message) ? ex.Message : $"{ex.Message} {ex.InnerException.Message}");
        }
    }
}
