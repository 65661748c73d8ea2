/*
 * Builds the selection for the GraphQL type "SendToEArchiveV2ResponseType", which has one scalar
 * field, Numer. WithNumer adds it, optionally aliased and with skip or include directives, and
 * ExceptNumer excludes it. Both return this builder type through the generic base, so calls can
 * chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SendToEArchiveV2ResponseType"/>.
    /// </summary>
    public partial class SendToEArchiveV2ResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SendToEArchiveV2ResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SendToEArchiveV2ResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveV2ResponseType.Numer' in the result set.
        /// </summary>
        public SendToEArchiveV2ResponseTypeQueryBuilder
            WithNumer(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Passes skip and include in that order; an omitted directive leaves a null slot.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SendToEArchiveV2ResponseType.Numer' from the result set.
        /// </summary>
        public SendToEArchiveV2ResponseTypeQueryBuilder
            ExceptNumer()
        {
            // Same name string as WithNumer and the metadata, so the calls refer to one field.
            return ExceptField("Numer");
        }
        /// <summary>
        /// Static list shared by every instance of this builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Plain scalar entry with no IsComplex flag or builder type.
                    Name = "Numer"
                }
            };
    }
}
