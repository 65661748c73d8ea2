/*
 * Builds field selections for the GraphQL type "SendInvoiceAttachmentsEmailResponse", which has
 * two scalar fields, IsDone and ShareId. Each field has a With method that adds it, optionally
 * under an alias and with skip or include directives, and an Except method that excludes it by
 * name. All four return this builder type from the generic base, so calls chain in any order.
 * AllFields exposes the static metadata for both fields to the base class.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SendInvoiceAttachmentsEmailResponse"/>.
    /// </summary>
    public partial class SendInvoiceAttachmentsEmailResponseQueryBuilder
        : GraphQlQueryBuilder<SendInvoiceAttachmentsEmailResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SendInvoiceAttachmentsEmailResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SendInvoiceAttachmentsEmailResponse.IsDone' in the result set.
        /// </summary>
        public SendInvoiceAttachmentsEmailResponseQueryBuilder
            WithIsDone(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Skip goes first and include second in the array, and either can be null when not
            // supplied.
            return WithScalarField(
                "IsDone",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SendInvoiceAttachmentsEmailResponse.IsDone' from the result set.
        /// </summary>
        public SendInvoiceAttachmentsEmailResponseQueryBuilder
            ExceptIsDone()
        {
            // Excludes by the same name string that WithIsDone adds, so the two must change
            // together.
            return ExceptField("IsDone");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SendInvoiceAttachmentsEmailResponse.ShareId' in the result set.
        /// </summary>
        public SendInvoiceAttachmentsEmailResponseQueryBuilder
            WithShareId(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Like WithIsDone, this requests ShareId as a scalar with no nested builder.
            return WithScalarField(
                "ShareId",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SendInvoiceAttachmentsEmailResponse.ShareId' from the result set.
        /// </summary>
        public SendInvoiceAttachmentsEmailResponseQueryBuilder
            ExceptShareId()
        {
            // Names only ShareId, so any choice made for IsDone is not touched by this call.
            return ExceptField("ShareId");
        }
        /// <summary>
        /// Static and shared by all instances; IsDone is listed before ShareId.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Neither entry sets IsComplex, so both fields are described as scalars.
                    Name = "IsDone"
                },
                new GraphQlFieldMetadata
                {
                    Name = "ShareId"
                }
            };
    }
}
