using System;
using System.Collections.Generic;

namespace PrilaDex.Handel.BusinessLayer.Entities.History
{
    /// <summary>
    /// История на промените
    /// </summary>
    public class ChangeHistory
    {
        public int Id { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// вид промяна
        /// </summary>
        public short ModificationType { get; set; }

        /// <summary>
        /// източник на промяна
        /// </summary>
        public short? ModificationSource { get; set; }

        /// <summary>
        /// идентификатор на обект
        /// </summary>
        public int EntityId { get; set; }

        /// <summary>
        /// Име на обекта
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// Създаден от потребител
        /// </summary>
        public string CreatedByUser { get; set; }

        /// <summary>
        /// дата и час на създаване
        /// </summary>
        public DateTime CreatedDateTime { get; set; }

        /// <summary>
        /// Детайли
        /// </summary>
        public virtual ICollection<ChangeHistoryDetail> Details { get; set; }

        /// <summary>
        /// Details starts as an empty set, so a new record can take detail rows before it is saved.
        /// </summary>
        public ChangeHistory()
        {
            // A HashSet ignores duplicates, using each detail's Equals.
            Details = new HashSet<ChangeHistoryDetail>();
        }
    }
}
