/*
 * Holds an Id string and a NIP for key verification, both stored in the inherited attributes
 * dictionary.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefEArchiveKeyVerificationOperationArgs : ExecuteEArchiveOperationArgs
    {
        public String Id
        {
            get
            {
                // Unlike NIP, which falls back to an empty string, this returns null when unset.
                return (String)GetAttribute("Id");
            }
            set
            {
                this.SetAttribute("Id", value);
            }
        }

        public String NIP
        {
            get
            {
                object val = GetAttribute("NIP");
                if (val != null)
                    return (String)val;
                else
                    return String.Empty;

            }
            set
            {
                this.SetAttribute("NIP", value);
            }
        }
    }
}
