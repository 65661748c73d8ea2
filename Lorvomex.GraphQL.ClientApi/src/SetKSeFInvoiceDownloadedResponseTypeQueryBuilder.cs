/*
 * Builds the selection for the GraphQL type "SetKSeFInvoiceDownloadedResponseType", whose one
 * field, Success, is a scalar. WithSuccess adds it, optionally aliased and with skip or include
 * directives, and ExceptSuccess excludes it. Each returns this builder type from the generic base,
 * so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetKSeFInvoiceDownloadedResponseType"/>.
    /// </summary>
    public partial class SetKSeFInvoiceDownloadedResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SetKSeFInvoiceDownloadedResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetKSeFInvoiceDownloadedResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetKSeFInvoiceDownloadedResponseType.Success' in the result set.
        /// </summary>
        public SetKSeFInvoiceDownloadedResponseTypeQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Skip fills the first slot and include the second; either is null when the caller
            // omits it.
            return WithScalarField(
                "Success",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetKSeFInvoiceDownloadedResponseType.Success' from the result set.
        /// </summary>
        public SetKSeFInvoiceDownloadedResponseTypeQueryBuilder
            ExceptSuccess()
        {
            // Uses the same name string as WithSuccess, so both calls refer to the one field.
            return ExceptField("Success");
        }
        /// <summary>
        /// Shared static metadata, exposed to the base class through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry with neither IsComplex nor a builder type.
                    Name = "Success"
                }
            };
    }
}
