/*
 * Builds the selection for the GraphQL type "SendToEArchiveResponseType", which has one scalar
 * field, Numer. WithNumer adds it with an optional alias and skip or include directives, and
 * ExceptNumer excludes it. Both return this builder type from the generic base for chaining.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SendToEArchiveResponseType"/>.
    /// </summary>
    public partial class SendToEArchiveResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SendToEArchiveResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SendToEArchiveResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveResponseType.Numer' in the result set.
        /// </summary>
        public SendToEArchiveResponseTypeQueryBuilder
            WithNumer(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array holds skip then include, and either is null when omitted.
            return WithScalarField(
                "Numer",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveResponseType.Numer' from the result set.
        /// </summary>
        public SendToEArchiveResponseTypeQueryBuilder
            ExceptNumer()
        {
            // Must use the same field name string as WithNumer and the metadata entry.
            return ExceptField("Numer");
        }
        /// <summary>
        /// Single shared entry, exposed through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry with no nested builder type.
                    Name = "Numer"
                }
            };
    }
}
