/*
 * Holds one backup record: status text, date, task and backup ids, an int Time, the creator and
 * the linked restores, all left null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamBackup
    {
        public string Status{ get; set; }

        public System.DateTime? BackupDate{ get; set; }

        public System.Guid? TaskId{ get; set; }

        public int? Time{ get; set; }

        public string CreatedBy{ get; set; }

        public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AppStreamRestore> AppStreamRestores{ get; set; }

        public System.Guid? BackupId{ get; set; }
    }
}
