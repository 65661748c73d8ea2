using System;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    /// <summary>
    /// Values live in auto-properties, not in the attributes dictionary.
    /// </summary>
    public class ConnectCompanyOperationArgs : ExecuteEArchiveOperationArgs
    {
        public Guid TenantId { get; set; }

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string CompanyName { get; set; }

        public string NIP { get; set; }

        public bool IsDemo { get; set; }

        // The cloud company ConnectToCloudOperation looks up under TenantId before creating one.
        public Guid CompanyId { get; set; }
    }
}
