/*
 * Holds one account with its number, name and flags, placed in a tree and tied to a financial
 * year. Every value-type field is nullable, so a field that is left unset stays null instead of
 * taking a default.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AccountResponse {
        public Guid? Id { get; set; }
            
        public string Number { get; set; }
            
        public string Name { get; set; }
            
        public bool? IsFinal { get; set; }
            
        public bool? IsDisabled { get; set; }
            
        public Guid? ParentId { get; set; }
            
        /// <summary>
        /// Parent and Children nest whole AccountResponse objects for walking the tree directly,
        /// while ParentId and ChildrenIds hold only ids.
        /// </summary>
        public AccountResponse Parent { get; set; }
            
        public ICollection<Guid?> ChildrenIds { get; set; }
            
        public ICollection<AccountResponse> Children { get; set; }
            
        public AccountTypeEnum? AccountType { get; set; }
            
        public Guid? FinancialYearId { get; set; }
    }
}
