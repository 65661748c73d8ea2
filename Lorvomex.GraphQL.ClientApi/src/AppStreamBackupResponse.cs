/*
 * Holds a backup response: a numeric status with an optional error message, the backup, company,
 * tenant and task ids, and the active users and session count returned with it.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamBackupResponse
    {
        public int? Status{ get; set; }

        public string ErrorMessage{ get; set; }

        public System.Guid? BackupId{ get; set; }

        public System.Guid? CompanyId{ get; set; }

        public System.Guid? TenantId{ get; set; }

        public System.Collections.Generic.ICollection<string> ActiveUsers{ get; set; }

        public System.Guid? Task{ get; set; }

        public int? ActiveSessionsLength{ get; set; }

        public string CorrelationId{ get; set; }
    }
}
