/*
 * Asynchronous client contract covering six operations. It can list documents with metadata for a
 * date range and target, map Guid ids to URIs, fetch content for those URIs as strings, set target
 * status, check login and send a cloud event.
 */
using Lorvomex.PL.Common.eArchive.DTO.DTOs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.DTO.Models;

namespace Lorvomex.PL.Common.eArchive.DTO
{
  public interface ISodCloudApiClient
  {
    Task<IEnumerable<SodCloudDocumentDTO>>
      GetDocumentListWithMetadataAsync(DateTime from, DateTime to,
        string target);

    Task<IEnumerable<Uri>> GetDocumentListUriAsync(IEnumerable<Guid> documentIds);

    Task<IEnumerable<string>> GetDocumentAsync(
      IEnumerable<Uri> documentUris);

    Task<bool> SetTargetStatusByIdListV3Async(
      SetTargetStatusForDocumentsByListDtoV3 sodSetTargetStatusForDocumentsByList);

    Task<bool> IsUserLoggedInAsync();
    Task<bool> SendEventToCloud(LorvomexCloudEvent lorvomexCloudEventDTO);
  }
}
