/*
 * Records the assignment of one tag to one attachment share, with an Id of its own.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Model przypisanego taga do udostępnienia
    /// 
    /// </summary>
    [Description("Model przypisanego taga do udostępnienia")]
    public class AttachmentShareTagAssignment {
        public Guid? Id { get; set; }
            
        /// <summary>
        /// The assignment holds only ids, with no nested Tag or share object.
        /// </summary>
        public Guid? TagId { get; set; }
            
        public Guid? AttachmentShareId { get; set; }
    }
}
