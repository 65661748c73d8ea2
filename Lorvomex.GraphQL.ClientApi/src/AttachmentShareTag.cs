using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Model przypisanego taga do udostępnienia
    /// </summary>
    [Description("Model przypisanego taga do udostępnienia")]
    public class AttachmentShareTag
    {
        /// <summary>
        /// Id przypisania taga
        /// </summary>
        [Description("Id przypisania taga")]
        public System.Guid? Id{ get; set; }

        /// <summary>
        /// Id taga
        /// </summary>
        [Description("Id taga")]
        public System.Guid? TagId{ get; set; }

        /// <summary>
        /// Nazwa taga
        /// </summary>
        [Description("Nazwa taga")]
        public string TagName{ get; set; }

        /// <summary>
        /// Id udostępnienia
        /// </summary>
        [Description("Id udostępnienia")]
        public System.Guid? AttachmentShareId{ get; set; }

        /// <summary>
        /// Czy tag jest aktywny
        /// </summary>
        [Description("Czy tag jest aktywny")]
        public bool? IsActive{ get; set; }
    }
}
