/*
 * A static set of operation-name strings. Each property getter returns a literal equal to the
 * property's own name, and GetCurrentUser does the same as a field. The values are plain strings
 * of the kind that IeArchiveOperationService.RegisterOperation and ExecuteOperation take as
 * operationName. The class holds no state and needs no setup, so members can be read in any order.
 */
namespace Lorvomex.PL.Common.eArchive.API.Const
{
    /// <summary>
    /// Each getter returns an interned literal, so every read gives the same string instance and
    /// compares equal with ordinary string equality.
    /// </summary>
    public static class EArchiveOperationNames
    {
        /// <summary>
        /// The literal must match character for character wherever the same name is compared.
        /// String comparison is case-sensitive by default, so a change of case alone counts as a
        /// different name.
        /// </summary>
        public static string ShowInvoicesListFromKsef
        {
            get
            {
                return "ShowInvoicesListFromKsef";
            }
        }
        public static string GetInvoiceStatus
        {
            get
            {
                return "GetInvoiceStatus";
            }
        }
        public static string GetInvoiceStatusAsync
        {
            get
            {
                return "GetInvoiceStatusAsync";
            }
        }
        public static string EArchiveEndSession
        {
            get
            {
                return "EArchiveEndSession";
            }
        }
        public static string LorvomexKsefIsLoggedOperation
        {
            get
            {
                return "LorvomexKsefIsLoggedOperation";
            }
        }

        public static string InvoiceToKsef
        {
            get
            {
                return "InvoiceToKsef";
            }
        }

        public static string GroupInvoiceToKsef
        {
            get
            {
                return "GroupInvoiceToKsef";
            }
        }

        public static string VerifyEArchiveKey
        {
            get
            {
                return "VerifyEArchiveKey";
            }
        }

        public static string SetInvoiceDownloaded
        {
            get
            {
                return "SetInvoiceDownloaded";
            }
        }
        
        public static string VerifyIsInvoicesHasBeenImportedToModule
        {
            get
            {
                return "VerifyIsInvoicesHasBeenImportedToModule";
            }
        }

        public static string CreateOrganization
        { 
            get 
            { 
                return "CreateOrganization";
            }
        }

        public static string GetOrganizationList
        {
            get
            {
                return "GetOrganizationList";
            }
        }
        public static string ConnectCompanyToCloud
        {
            get
            {
                return "ConnectCompanyToCloud";
            }
        }
        public static string DeleteInvoices
        {
            get
            {
                return "DeleteInvoices";
            }
        }

        public static string SodCloudProductSend
        {
            get
            {
                return "SodCloudProductSend";
            }
        }

        public static string SodCloudInvoicesSend
        {
            get
            {
                return "SodCloudInvoicesSend";
            }
        }
        public static string SendAttachmentsToFileHub
        {
            get
            {
                return "SendAttachmentsToFileHub";
            }
        }

        public static string SendVindication
        { 
            get 
            { 
                return "SendVindication"; 
            } 
        }
        public static string ShowVidicationWindow
        {
            get
            {
                return "ShowVidicationWindow";
            }
        }
        public static string GetVindicationStatus
        {
            get
            {
                return "GetVindicationStatus";
            }
        }
        public static string CheckIsSettingSetted
        {
            get
            {
                return "CheckIsSettingSetted";
            }
        }
        /// <summary>
        /// Unlike the members above, this is a public static field set once at type initialization
        /// rather than a getter. Any assignment to it changes the value that every later reader
        /// sees.
        /// </summary>
        public static string GetCurrentUser = "GetCurrentUser";
       
    }
}
