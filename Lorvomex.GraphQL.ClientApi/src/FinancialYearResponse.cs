/*
 * Describes one financial year by id and name, with its date range, last sync date, status, and
 * configured and active flags.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class FinancialYearResponse {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public bool? IsConfigured { get; set; }
            
        /// <summary>
        /// BeginDate and EndDate are independent nullable values; the class does not check that the
        /// range is ordered.
        /// </summary>
        public DateTime? BeginDate { get; set; }
            
        public DateTime? EndDate { get; set; }
            
        public DateTime? LastSyncDate { get; set; }
            
        public FinancialYearStatusEnum? Status { get; set; }
            
        public bool? IsActive { get; set; }
    }
}
