/*
 * Checks an integration key against the caller's Lorvomex cloud environments, turns a GraphQL
 * invoice query response into card-index invoice DTOs, and uploads invoice attachments within size
 * limits. Each method reports problems by calling AddError on a LorvomexCloudResult and reports
 * success with SetResult. Key validation first checks the key's parts locally. Only when the
 * session manager yields a token does it query MyEnvironments and match the company id and NIP.
 * The attachment upload makes at most one call to AddAttachmentAernova and adds a separate error
 * result for each attachment of 4 MiB or more.
 */
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
  public partial class DrasaBex : IDrasaBex
  {
    /// <summary>
    /// Returns true only when the key has all three parts, its NIP matches companyNip, both ids
    /// parse as GUIDs, and a non-integration environment of the user has that company id. Any
    /// environment must also have an identifier containing companyNip.
    /// </summary>
    public async Task<ILorvomexCloudResult<bool>> IsIntegrationKeyValidAsync(string integrationKey, string companyNip)
    {
      LorvomexCloudResult<bool> result = new LorvomexCloudResult<bool>();
      // Key parts are read by position; a missing part comes back empty and is rejected in the
      // check below.
      string companyId = GetEnvironmentIdByPos(integrationKey, ArchCompanyIdPos.CompanyId);
      string companyOrganizationId = GetEnvironmentIdByPos(integrationKey, ArchCompanyIdPos.OrganizationId);
      string numberNip = GetEnvironmentIdByPos(integrationKey, ArchCompanyIdPos.Nip);

      string token = await _sessionManager.GetTokenAsync(false);
      String LorvomexCloudGraphQlBaseUrlActual = _clientConfig.Uri.ToString();
      Guid OrganizationEnvironmentIdActual;
      Guid.TryParse(_clientConfig.OrganizationEnvironmentId, out OrganizationEnvironmentIdActual);

      if (String.IsNullOrEmpty(companyOrganizationId) || String.IsNullOrEmpty(companyId) || String.IsNullOrEmpty(numberNip))
      {
        result.AddError(ResourceMessages.ERROR_NOT_INTEGRATION_KEY);
        return result;
      }
      else
      {
        // The NIP comparison runs before any network call, so a mismatched key fails without
        // querying the cloud.
        if (!Tools.Helpers.IsCorrectNip(numberNip, companyNip))
        {
          result.AddError(ResourceMessages.ERROR_INTEGRATION_KEY_NIP_MISMATCH);
          return result;
        }

        Guid companyGuid;
        if (!Guid.TryParse(companyId, out companyGuid))
        {
          result.AddError(ResourceMessages.ERROR_NOT_INTEGRATION_KEY);
          return result;
        }

        Guid organizationGuid;
        if (!Guid.TryParse(companyOrganizationId, out organizationGuid))
        {
          result.AddError(ResourceMessages.ERROR_NOT_INTEGRATION_KEY);
          return result;
        }

        // With an empty token no query is sent and the result is marked unauthenticated instead of
        // carrying an error message.
        if (!string.IsNullOrEmpty(token))
        {
          GraphqlClientApi client = new GraphqlClientApi(new Uri(LorvomexCloudGraphQlBaseUrlActual), token);

          // The query requests only each environment's type plus its company's id and identifier,
          // which are all the checks below read.
          QueryQueryBuilder queryMutationBuilder = new QueryQueryBuilder(null)
            .WithMyEnvironments(new MyEnvironmentsViewModelResponseQueryBuilder()
              .WithEnvironments(new EnvironmentViewModelQueryBuilder()
                .WithType()
                .WithCompany(new CompanyReadEntityQueryBuilder()
                  .WithId()
                  .WithIdentifier())));

          // Logging happens only when LogRequest is exactly the string "1"; any other value turns
          // it off.
          if (_clientConfig.LogRequest == "1")
          {
            LogQuery("IsIntegrationKeyValidAsync", queryMutationBuilder.Build(Lorvomex.GraphQL.ClientApi.Formatting.None, 2));
          }

          GraphqlResponse<Query> response = await client.Query(queryMutationBuilder);

          if (_clientConfig.LogRequest == "1")
          {
            if (response.Errors != null && response.Errors.Count > 0)
            {
              LogError("IsIntegrationKeyValidAsync", GetErrorMessage(response.Errors));
            }
          }

          // Errors other than AUTH_NOT_AUTHORIZED are added but processing continues, so the
          // environment checks below still run on whatever data came back.
          if (response.Errors?.Count > 0)
          {
            foreach (GraphqlErrorObject err in response.Errors)
            {
              if (err.Extensions.Code != "AUTH_NOT_AUTHORIZED") //ignore/skip auth not authorize because we check environments roles but lorvomex cloud return not authorized if user not have ArchiveInvoices role 
                result.AddError(err.Message);
            }
          }

          // Environments whose type name contains "Integration" in any letter case are dropped. If
          // Data or any level below it is null, the list is null and the bad company id error
          // follows.
          List<EnvironmentViewModel>? environments = response.Data?.MyEnvironments?.Environments?
            .Where(x => x.Type.ToString().IndexOf("Integration", StringComparison.OrdinalIgnoreCase) < 0)
            .ToList();

          if (environments == null || !environments.Any(x => x.Company.Id == companyGuid))
          {
            result.AddError(ResourceMessages.ERROR_INTEGRATION_KEY_BAD_COMPANY_ID);
            return result;
          }

          // The NIP test is a substring match against any remaining environment, not necessarily
          // the one whose company id matched above.
          if (!environments.Any(x => x.Company.Identifier.Contains(companyNip)))
          {
            result.AddError(ResourceMessages.ERROR_INTEGRATION_KEY_BAD_COMPANY_NIP);
            return result;
          }

          result.SetResult(true);
        }
        else
        {
          result.SetUnauthenticated();
        }
      }

      return result;
    }

    /// <summary>
    /// Any GraphQL error makes the result carry those messages with no invoice list set; otherwise
    /// the invoices are mapped or an empty list is returned.
    /// </summary>
    private async Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> GetInvoicesResultAsync(GraphqlResponse<Query> response)
    {
      LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>> result = new LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>();

      if (this.IsLogEnabled && response.Errors != null && response.Errors.Count > 0)
      {
        LogError("GetInvoicesAsync", GetErrorMessage(response.Errors));
      }

      if (response.Errors?.Count > 0)
      {
        foreach (GraphqlErrorObject err in response.Errors)
        {
          result.AddError(err.Message);
        }
      }
      else if (response.Data?.GetInvoicesExtended?.Items?.Any() == true)
      {
        ICollection<InvoiceDto> invoicesCollection = response.Data.GetInvoicesExtended.Items;
        List<CardIndexInvoiceDTO> mappedInvoicesCollection = new List<CardIndexInvoiceDTO>(invoicesCollection.Count);
        // The enum values are fetched once per response, and only when there are items to map.
        BitEnumValuesResult bitEnumValues = await _bitEnumValuesRepository.Value.GetBitEnumValues("LorvomexSystem");
        foreach (InvoiceDto invoice in invoicesCollection)
        {
          CardIndexInvoiceDTO invoiceDto = ModelMapper.MapCX(invoice, bitEnumValues);

          // Invoices the mapper returns as null are dropped, so the list can be shorter than the
          // response's item count.
          if (invoiceDto is not null)
          {
            mappedInvoicesCollection.Add(invoiceDto);
          }
        }
        result.SetResult(mappedInvoicesCollection);
      }
      else
      {
        // No errors and no items yields an empty list rather than a null result.
        result.SetResult(new List<CardIndexInvoiceDTO>());
      }

      return result;
    }

    /// <summary>
    /// Attachments fall into three size bands: under 1 MiB, from 1 MiB up to 4 MiB, and 4 MiB or
    /// more. The first attachment under 4 MiB triggers the single send.
    /// </summary>
    public async Task<List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>> AddAttachmentAsync(FileHubInvoiceSendAttachmentsDTO invF)
    {
      List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> results = new List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>();
      int max = 1048576; // rozmiar binarny 1024 x 1024 (1 do binarnego 20)
      int limit = 4194304; // rozmiar binarny 1024 x 1024 x 4 (4 do binarnego 22)
      int a = 25165824; // rozmiar binarny 1024x1024x24 (24 do binarnego 24)
      // The batch budget is 25,165,824 × 1024 = 25,769,803,776 bytes (24 GiB), computed in long so
      // it does not overflow int.
      long remainingBytes = Convert.ToInt64(a) * 1024L;
      var inf = invF.Attachments;
      int i = 1, j = 1;
      // Set once the attachments small enough to send have gone out, so they are sent only once.
      bool sent = false;
      foreach (var invx in inf)
      {
        if (invx.Blob.Length >= max)
        {
          if (invx.Blob.Length >= limit)
          {
            ILogger? logger = _loggerRepository.Value.GetLogger();
            if(logger != null)
            {
              await logger.Log("AddAttachmentAsync.FileTooLarge", $"Za duży załącznik do wysyłki nr:{j}", LogLevel.Error);
            }
            var r = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();
            r.AddError($"File too large- {invx.FileName}");
            // An error result is added for every oversized attachment, before or after the send,
            // whether or not a logger was available.
            results.Add(r);
          }
          else if (!sent)
          {
            var batch = new FileHubInvoiceSendAttachmentsDTO
            {
              DocumentTypeInvoice = invF.DocumentTypeInvoice,
              EnvironmentId = invF.EnvironmentId,
              InvoiceId = invF.InvoiceId,
              NumberToSent = invF.NumberToSent
            };
            remainingBytes = Convert.ToInt64(a) * 1024L;
            // Blobs too large to send are skipped. The first blob that does not fit stops the batch
            // (break, not continue), so attachment order decides the contents.
            foreach (var invn in inf)
            {
              if(invn.Blob.Length >= limit) 
                continue;

              // An attachment that exactly uses up the remaining budget is still accepted, because
              // the check allows zero.
              if (remainingBytes - Convert.ToInt64(invn.Blob.Length) >= 0)
              {
                batch.Attachments.Add(invn);
                long blobLength = Convert.ToInt64(invn.Blob.Length);
                remainingBytes = Convert.ToInt64(remainingBytes - blobLength);
              }
              else
                break;
            }
            // The first large attachment under the limit sends the batch; later attachments are
            // only checked for their size.
            results.Add(await AddAttachmentAernova(batch));
            sent = true;
          }
        } 
        else if (!sent)
        {
          // The first attachment under 1 MiB sends the original DTO without the attachments too
          // large to send; later attachments are only checked for their size.
          results.Add(await AddAttachmentAernova(new FileHubInvoiceSendAttachmentsDTO
          {
            DocumentTypeInvoice = invF.DocumentTypeInvoice,
            EnvironmentId = invF.EnvironmentId,
            InvoiceId = invF.InvoiceId,
            NumberToSent = invF.NumberToSent,
            Attachments = inf.Where(x => x.Blob.Length < limit).ToList()
          }));
          sent = true;
        }
        i++;
      }

      // For example, blobs of 5 MiB, 200 KiB and 2 MiB give two results. The first is the "File
      // too large" error, and the second is the send of the 200 KiB and 2 MiB blobs, which the 200
      // KiB one triggered.
      return results;
    }
  }
}
