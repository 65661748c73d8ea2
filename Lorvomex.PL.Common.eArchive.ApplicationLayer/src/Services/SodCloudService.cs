/*
 * Wraps the cloud API client for document listing, downloading and status updates. Most methods
 * pass straight through. Two helpers fetch a single document by GUID, resolving it to a URI,
 * downloading it and parsing it as a JSON event. One returns the decoded content and the other the
 * document URL.
 */
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class SodCloudService : ISodCloudService
    {
        private readonly ISodCloudApiClient _sodCloudClient;

        private readonly ISerializer _serializer;
        public SodCloudService(ISodCloudApiClient sodCloudClient)
        {
            _sodCloudClient = sodCloudClient;
            _serializer = SerializerFactory.GetSerializer(SerializerType.NewtonsoftJson);
        }

        public async Task<IEnumerable<string>> GetDocumentAsync(IEnumerable<Uri> documentUris)
            => await _sodCloudClient.GetDocumentAsync(documentUris);

        public async Task<IEnumerable<SodCloudDocumentDTO>> GetDocumentsAsync(DateTime From, DateTime To, string Target)
            => await _sodCloudClient.GetDocumentListWithMetadataAsync(From, To, Target);

        public async Task<IEnumerable<Uri>> GetDocumentsUriAsync(IEnumerable<Guid> documentIds)
            => await _sodCloudClient.GetDocumentListUriAsync(documentIds);

        public async Task<bool> SetTargetStatusByIdListV3Async(SetTargetStatusForDocumentsByListDtoV3 sodSetTargetStatusForDocumentsByList)
            => await _sodCloudClient.SetTargetStatusByIdListV3Async(sodSetTargetStatusForDocumentsByList);

        public async Task<string> GetDocumentByDocumentIdAsync(Guid documentId)
        {
            // Returns an empty string when the user is not logged in or the GUID is empty; the
            // login check runs first, as an extra cloud call.
            if (!await IsLoggedAsync() || documentId == Guid.Empty)
            {
                return String.Empty;
            }

            var uri = await _sodCloudClient.GetDocumentListUriAsync(new List<Guid> { documentId });
            if (uri != null)
            {
                var document = await _sodCloudClient.GetDocumentAsync(uri);
                if (document.Any())
                {
                    // Only the first downloaded document is used; its JSON event is parsed and its
                    // content decoded.
                    var documentContent = document.FirstOrDefault();
                    var sodEvent = _serializer.Deserialize<SodCloudEventDto>(documentContent);
                    return sodEvent.DocumentCommand.DecodedContent();
                }
            }

            return String.Empty;

        }

        /// <summary>
        /// Unlike GetDocumentByDocumentIdAsync, this method does not check the login, and it
        /// returns null rather than an empty string when nothing is found.
        /// </summary>
        public async Task<string> GetDocumentUrlByGuidAsync(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                return default;
            }

            var uri = await _sodCloudClient.GetDocumentListUriAsync(new List<Guid> { documentGuid });
            if (uri == null)
            {
                return default;
            }

            var document = await _sodCloudClient.GetDocumentAsync(uri);
            if (!document.Any())
            {
                return default;
            }

            string documentContent = document.FirstOrDefault();
            if (documentContent == null)
            {
                return default;
            }

            var sodEvent = _serializer.Deserialize<SodCloudEventDto>(documentContent);

            return sodEvent.DocumentCommand.DocumentUrl;

        }


        private async Task<bool> IsLoggedAsync() =>
            await _sodCloudClient.IsUserLoggedInAsync();
    }
}
