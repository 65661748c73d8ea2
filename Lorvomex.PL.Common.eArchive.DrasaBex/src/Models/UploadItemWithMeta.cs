/*
 * Pairs an upload input with the document id, number and index file name it belongs to, all held
 * in read-only properties set once by the constructor.
 */
using System;

using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models
{
    public sealed partial class UploadItemWithMeta
    {
        public UploadItemExtInput Item { get; }
        public int DocumentId { get; }
        public string Number { get; }
        public string IndexFileName { get; }

        public UploadItemWithMeta(UploadItemExtInput item, int documentId, string number, string indexFileName)
        {
            // Only item is null-checked; number and indexFileName are stored even when null.
            Item = item ?? throw new ArgumentNullException(nameof(item));
            DocumentId = documentId;
            Number = number;
            IndexFileName = indexFileName;
        }
    }
}
