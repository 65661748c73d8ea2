/*
 * Decides which attachment file names are allowed by matching their endings against an extension
 * list. The list comes from the file-hub settings through IDrasaBex and is kept in a private
 * in-memory cache with a 15-minute sliding expiration. If the settings cannot be fetched, a
 * built-in default list is returned. The fallback is not cached, so the next call tries the hub
 * again.
 */
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class LorvomexCloudAttachmentFileHubSettingsService : ILorvomexCloudAttachmentFileHubSettingsService
    {
        /// <summary>
        /// Fallback extensions, all lower case with a leading dot, because matching is done against
        /// a lowercased file name.
        /// </summary>
        private static readonly IReadOnlyList<string> _defaultSupportedAttachment = new List<string>()
        {
            ".jpeg",
            ".jpg",
            ".pjpeg",
            ".apng",
            ".pdf",
            ".docx",
            ".doc",
            ".odt",
            ".docm",
            ".dotx",
            ".dotm",
            ".dot",
            ".rtf",
            ".xls",
            ".xlsx",
            ".xltx",
            ".xltm",
            ".txt",
            ".zip",
            ".pptx",
            ".xml",
            ".svg",
            ".html",
            ".htm",
            ".mhtml"
        };

        private readonly IDrasaBex _drasaBex;
        private readonly MemoryCache _cache;
        private readonly string _cacheKey = "SupportedAttachmentFileExtensionsFromFileHub.PermisionsCache";
        private readonly string _memCacheKey = "SupportedAttachments";
        /// <summary>
        /// Sliding expiration, set in the constructor: each cache hit moves the 15-minute expiry
        /// forward, so a list that is read often stays cached.
        /// </summary>
        private readonly CacheItemPolicy _cachePolicy = new CacheItemPolicy();

        public LorvomexCloudAttachmentFileHubSettingsService(IDrasaBex drasaBex)
        {
            _drasaBex = drasaBex;
            // Each service instance gets its own named MemoryCache, so instances do not share
            // cached settings.
            _cache = new MemoryCache(_memCacheKey);
            _cachePolicy.SlidingExpiration = TimeSpan.FromMinutes(15);
        }

        public async Task<bool> IsSupportedAttachmentFileAsync(string fileName, int? documentId = null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }

            // Only the file name is lowercased; for example, "Report.PDF" becomes "report.pdf" and
            // matches ".pdf". Extensions from the hub are compared as given, so an upper-case hub
            // entry would not match.
            string fName = fileName.ToLower();

            var allowedExtensions = await GetSupportedAttachmentFileExtensionsFromFileHubServiceAsync(documentId);

            foreach (var allowedExtension in allowedExtensions)
            {
                if (fName.EndsWith(allowedExtension))
                {
                    return true;
                }
            }

            return false;
        }

        public async Task<ICollection<string>> GetSupportedAttachmentFileExtensionsFromFileHubServiceAsync(int? documentId = null)
        {
            // The cache key does not include documentId, so the first successful result serves
            // every documentId until it expires.
            var settings = _cache.Get(_cacheKey);
            if (settings != null)
            {
                return settings as ICollection<string>;
            }

            try
            {
                var symResponse = await _drasaBex.GetAttachmentFileHubSettingsAsync(documentId);

                // An error response falls through to the default list, just like an exception
                // does.
                if (!symResponse.IsError())
                {
                    var settingsFromFileHub = symResponse.Result();
                    _cache.Add(_cacheKey, settingsFromFileHub.AllowedAttachmentExtensions, _cachePolicy);

                    return settingsFromFileHub.AllowedAttachmentExtensions;
                }
            }
            catch (Exception)
            {
                //return default allowed attachments if we cant get settings from file hub (e.g. problems with cloud connection)
            }

            // po nieudanej próbie pobrania ustawień wylot na defaultowe ustawienia
            return _defaultSupportedAttachment.ToList();
        }
    }
}
