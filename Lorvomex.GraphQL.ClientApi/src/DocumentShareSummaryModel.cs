/*
 * Summarises one document share: name, document count, total size, creation date, flags, link, and
 * related source and tag ids.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DocumentShareSummaryModel
    {
        public System.Guid? Id{ get; set; }

        public string Name{ get; set; }

        public int? NumberOfDocs{ get; set; }

        public long? OverallSize{ get; set; }

        public System.DateTime? CreationDate{ get; set; }

        public bool? IsActive{ get; set; }

        public string ShareLink{ get; set; }

        public bool? IsProtected{ get; set; }

        /// <summary>
        /// Elements are nullable Guids, so the list may hold null entries as well as being null
        /// itself.
        /// </summary>
        public System.Collections.Generic.ICollection<System.Guid?> RelatedSourceIds{ get; set; }

        public System.Collections.Generic.ICollection<System.Guid?> TagIds{ get; set; }
    }
}
