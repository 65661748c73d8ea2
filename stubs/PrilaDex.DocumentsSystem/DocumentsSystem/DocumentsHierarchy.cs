// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.DocumentsHierarchy, not in this repository): the
// GUIDs of the documents hierarchy's dictionary elements the bank transfer plug-in names (document statuses, subject
// roles, attachment content types). The host keeps these elements in its documents hierarchy; the GUIDs are fixed here.
using System;

namespace PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries
{
    /// <summary>
    /// Statuses common to the documents of the documents system.
    /// </summary>
    public static class Statuses
    {
        public static readonly Guid Guid = new Guid("{6E1B2C4A-3F57-4D8E-9A21-B4C7D9E0F135}");

        public static class Elements
        {
            /// <summary>The document was sent (e.g. a transfer handed over to the bank).</summary>
            public static class Sent
            {
                public static readonly Guid Guid = new Guid("{0C8F5A73-2B14-4E69-8D3A-71E5F2B9C6D4}");
            }
        }
    }

    /// <summary>
    /// Roles of the subjects bound to documents.
    /// </summary>
    public static class SubjectRoles
    {
        public static readonly Guid Guid = new Guid("{9A47D1E3-5C28-4B6F-A0E2-3D8B7F14C925}");

        public static class Elements
        {
            /// <summary>The recipient (e.g. of a transfer).</summary>
            public static class Recipient
            {
                public static readonly Guid Guid = new Guid("{4D2E8B61-7A39-4F05-B3C8-E91A6D5F2047}");
            }
        }
    }

    /// <summary>
    /// Content types of the files attached to documents.
    /// </summary>
    public static class AttachmentContentTypes
    {
        public static readonly Guid Guid = new Guid("{B38C6F12-9E45-4A71-8D06-5F2A1C7E94B3}");

        public static class Elements
        {
            /// <summary>The original of the document (e.g. the imported statement file).</summary>
            public static class OriginalDocument
            {
                public static readonly Guid Guid = new Guid("{7F5A3E98-1D62-4C0B-A94E-28B6D3C1F570}");
            }
        }
    }
}
