/*
 * Carries the two Guids needed to attach a tag to an attachment share. Each setter stores its
 * value under a fixed wire name, and GetPropertyValues yields the assigned ones in declaration
 * order. Both properties use the same converter type, for nullable Guid.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Parametry wejściowe dla przypisania taga do udostępnienia
    /// </summary>
    [System.ComponentModel.Description("Parametry wejściowe dla przypisania taga do udostępnienia")]
    public class AssignTagToAttachmentShareInput : IGraphQlInputObject
    {
        /// <summary>
        /// Yields TagId before AttachmentShareId. Either may be yielded alone, since nothing here
        /// requires that both are set.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_tagId.Name != null)
                yield return _tagId;
            if (_attachmentShareId.Name != null)
                yield return _attachmentShareId;
        }

        /// <summary>
        /// Backing entry for TagId; a non-null Name appears only after the setter runs.
        /// </summary>
        private InputPropertyInfo _tagId;
        /// <summary>
        /// Id taga do przypisania
        /// </summary>
        [System.ComponentModel.Description("Id taga do przypisania")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> TagId
        {
            get => ((QueryBuilderParameter<System.Guid?>)_tagId.Value);
            // Each assignment builds a new entry, so a later set overwrites the earlier Guid
            // instead of adding a second TagId.
            set => _tagId = new InputPropertyInfo { Name = "TagId", Value = value };
        }
        
        private InputPropertyInfo _attachmentShareId;
        /// <summary>
        /// Id udostępnienia do którego tag zostanie przypisany
        /// </summary>
        [System.ComponentModel.Description("Id udostępnienia do którego tag zostanie przypisany")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> AttachmentShareId
        {
            get => ((QueryBuilderParameter<System.Guid?>)_attachmentShareId.Value);
            // The name literal "AttachmentShareId" is what GetPropertyValues reports for this
            // value.
            set => _attachmentShareId = new InputPropertyInfo { Name = "AttachmentShareId", Value = value };
        }
    }
}
