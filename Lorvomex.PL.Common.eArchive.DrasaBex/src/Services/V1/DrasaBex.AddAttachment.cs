using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    /// <summary>
    /// Members DrasaBex.IntegrationKey (AddAttachmentAsync) calls, written from their
    /// caller after SendAttachmentToFileHubAsync (DrasaBex.Mutations), which sends one attachment the same way.
    /// </summary>
    public partial class DrasaBex
    {
        /// <summary>
        /// The async logger of AddAttachmentAsync, over the logger DrasaBex is given.
        /// </summary>
        private Lazy<ILoggerRepository> _loggerRepository => new Lazy<ILoggerRepository>(() => new LoggerFacadeRepository(_logger));

        /// <summary>
        /// Sends the attachments of the DTO, one upload each (AddAttachment with the file as the
        /// multipart part), to the invoice InvoiceId in the environment EnvironmentId (the configured
        /// company environment when it has none). The result holds the last attachment added, or the
        /// errors of those that failed.
        /// </summary>
        private async Task<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> AddAttachmentAernova(FileHubInvoiceSendAttachmentsDTO invF)
        {
            var result = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();

            string token = await this._sessionManager.GetTokenAsync();
            if (string.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return result;
            }

            Guid environmentId = invF.EnvironmentId ?? Guid.Empty;
            if (invF.EnvironmentId == null)
            {
                Guid.TryParse(this._clientConfig.CompanyEnvironmentId, out environmentId);
            }

            var client = new GraphqlClientApi(new Uri(this._clientConfig.Uri.ToString()), token, environmentId);

            string query = "mutation ($input: AddAttachmentInput!) { " +
                "AddAttachment(Input: $input) { " +
                "Id " +
                "CompanyId " +
                "CreatedBy " +
                "FileName " +
                "CreatedAt " +
                "IsPublic " +
                "SourceId " +
                "} }";

            foreach (var attachment in invF.Attachments)
            {
                AddAttachmentInput metadata = new AddAttachmentInput
                {
                    File = null,
                    IsPublic = attachment.IsPublic,
                    InvoiceId = invF.InvoiceId
                };

                using (MemoryStream stream = new MemoryStream(attachment.Blob ?? new byte[0]))
                {
                    var sendResult = await client.SendFile<AddAttachmentInput>(stream: stream, fileName: attachment.FileName, metadata: metadata, query: query, contentType: "application/octet-stream");

                    if (this._clientConfig.LogRequest == "1" && sendResult.Errors != null && sendResult.Errors.Count > 0)
                    {
                        this.LogError("AddAttachmentAernova", this.GetErrorMessage(sendResult.Errors));
                    }

                    if (sendResult.IsError())
                    {
                        string message = this.GetErrorMessage(sendResult.Errors);
                        result.AddError(string.IsNullOrEmpty(message) ? this.GetTranslatedMessage(sendResult.GetExceptionMessage(), attachment.FileName) : this.GetTranslatedMessage(message, attachment.FileName));
                        if (sendResult.IsValid() && sendResult.IsErrorCode(Enums.ErrorCode.UNAUTHORIZED))
                        {
                            result.SetUnauthenticated();
                        }
                    }
                    else if (sendResult?.Data?.AddAttachment == null)
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                    }
                    else
                    {
                        result.SetResult(ModelMapper.Map(sendResult.Data.AddAttachment));
                    }
                }
            }

            return result;
        }
    }
}
