/*
 * Describes one category for a company and financial year, with its archive flag, invoice type
 * group, category type, linked accounts and the rules that touch it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryViewModel {
        public Guid? Id { get; set; }
            
        /// <summary>
        /// MlKey is a string key kept apart from the Guid Id.
        /// </summary>
        public string MlKey { get; set; }
            
        public string Name { get; set; }
            
        public DateTime? ModifiedAt { get; set; }
            
        public Guid? CompanyId { get; set; }
            
        public bool? IsArchived { get; set; }
            
        public InvoiceTypeGroupEnum? InvoiceTypeGroup { get; set; }
            
        public CategoryTypeEnum? Type { get; set; }
            
        public Guid? FinancialYearId { get; set; }
            
        public ICollection<AccountViewModel> Accounts { get; set; }
            
        /// <summary>
        /// Both rule lists share one element type, so the list a rule sits in is all that separates
        /// previous from current rules.
        /// </summary>
        public ICollection<CategoryRuleViewModel> PreviousCategoryRules { get; set; }
            
        public ICollection<CategoryRuleViewModel> CurrentCategoryRules { get; set; }
    }
}
