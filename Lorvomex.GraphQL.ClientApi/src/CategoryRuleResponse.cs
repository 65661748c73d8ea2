/*
 * Describes one category rule for a position: the category it moves from and to, whether it is
 * active, the user who set it, and when.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryRuleResponse {
        public Guid? Id { get; set; }
            
        public string PositionName { get; set; }
            
        /// <summary>
        /// Both categories are given as plain names, not ids, so matching them to category records
        /// relies on the names.
        /// </summary>
        public string PreviousCategoryName { get; set; }
            
        public string CurrentCategoryName { get; set; }
            
        public bool? IsActive { get; set; }
            
        public Guid? UserId { get; set; }
            
        /// <summary>
        /// User details are copied inline next to UserId rather than nested.
        /// </summary>
        public string UserFirstName { get; set; }
            
        public string UserLastName { get; set; }
            
        public DateTime? ModifiedAt { get; set; }
            
        public InvoiceTypeGroupEnum? InvoiceTypeGroup { get; set; }
    }
}
