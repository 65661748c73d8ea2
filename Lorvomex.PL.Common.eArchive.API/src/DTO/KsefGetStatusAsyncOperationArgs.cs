/*
 * Bundles several KsefGetStatusOperationArgs into one list kept under the DocumentList key of the
 * inherited attributes dictionary.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefGetStatusAsyncOperationArgs: ExecuteEArchiveOperationArgs
    {

        public List<KsefGetStatusOperationArgs> DocumentList
        {
            get
            {
                // Null when no list was stored, so check before iterating.
                object val = GetAttribute("DocumentList");
                if (val != null)
                    return (List<KsefGetStatusOperationArgs>)val;
                else
                    return null;

            }
            set
            {
                this.SetAttribute("DocumentList", value);
            }
        }
    }
}
