/*
 * Three argument classes for vindication operations, all storing their values in the inherited
 * attributes dictionary. The first sends a list of VindicationDocument items with a
 * VindicationContractor and a group id. The second asks for one document's status by its id
 * string. The third carries a group id with a list of document id strings. Every getter in these
 * classes returns null when its key is unset.
 */
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    /// <summary>
    /// Has no constructor, so its three values are filled through the setters, and until then each
    /// reads null.
    /// </summary>
    public class VindicationInvoiceSendOperationArgs : ExecuteEArchiveOperationArgs
    {
        public List<VindicationDocument> DocumentList
        {
            get
            {
                object val = GetAttribute("DocumentList");
                if (val != null)
                    return (List<VindicationDocument>)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("DocumentList", value);
            }
        }

        public VindicationContractor Contractor
        {
            get
            {
                object val = GetAttribute("Contractor");
                if (val != null)
                    return (VindicationContractor)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("Contractor", value);
            }
        }
        /// <summary>
        /// Uses the same groupUuid key as VindicationShowWindowOperationArgs, but each instance has
        /// its own dictionary, so values are never shared.
        /// </summary>
        public string groupUuid
        {
            get
            {
                object val = GetAttribute("groupUuid");
                if (val != null)
                    return (string)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("groupUuid", value);
            }
        }
    }

    public class VindicationGetStatusOperationArgs : ExecuteEArchiveOperationArgs
    {
        public string documentGuid
        {
            get
            {
                object val = GetAttribute("documentGuid");
                if (val != null)
                    return (string)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("documentGuid", value);
            }
        }

        /// <summary>
        /// The only constructor, so a document id is always passed in, though it may be null.
        /// </summary>
        public VindicationGetStatusOperationArgs(string documentGuid)
        {
            this.documentGuid = documentGuid;
        }
    }

    public class VindicationShowWindowOperationArgs : ExecuteEArchiveOperationArgs
    {
        public string groupUuid
        {
            get
            {
                object val = GetAttribute("groupUuid");
                if (val != null)
                    return (string)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("groupUuid", value);
            }
        }

        /// <summary>
        /// Returns the stored list reference itself, so adding to it changes what later reads see.
        /// </summary>
        public List<string> documentsGuid
        {
            get
            {
                object val = GetAttribute("documentsGuid");
                if (val != null)
                    return (List<string>)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("documentsGuid", value);
            }
        }

        /// <summary>
        /// Stores both values through the setters; the list reference is kept, not copied.
        /// </summary>
        public VindicationShowWindowOperationArgs(string groupUuid, List<string> documentsGuid)
        {
            this.groupUuid = groupUuid;
            this.documentsGuid = documentsGuid;
        }
    }
}
