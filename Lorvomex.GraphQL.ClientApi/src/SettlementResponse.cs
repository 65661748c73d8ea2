/*
 * Describes one settlement with its name, type and required flag, and names its account by id,
 * account name and account number.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SettlementResponse {
        public Guid? Id { get; set; }
            
        public string Name { get; set; }
            
        public bool? IsRequired { get; set; }
            
        public SettlementTypeEnum? SettlementType { get; set; }
            
        /// <summary>
        /// Account data is copied inline as three fields rather than nested.
        /// </summary>
        public Guid? AccountId { get; set; }
            
        public string AccountName { get; set; }
            
        public string AccountNumber { get; set; }
    }
}
