/*
 * Builds the selection for the GraphQL type "SetSubscriptionTenantResponseType", which has one
 * scalar field, Success. WithSuccess adds it with an optional alias and skip or include
 * directives, and ExceptSuccess excludes it. Both return this builder type through the generic
 * base for chaining.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetSubscriptionTenantResponseType"/>.
    /// </summary>
    public partial class SetSubscriptionTenantResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SetSubscriptionTenantResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetSubscriptionTenantResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionTenantResponseType.Success' in the result set.
        /// </summary>
        public SetSubscriptionTenantResponseTypeQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array is always skip then include, with null in place of an omitted
            // directive.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionTenantResponseType.Success' from the result set.
        /// </summary>
        public SetSubscriptionTenantResponseTypeQueryBuilder
            ExceptSuccess()
        {
            // Must use the same field name as WithSuccess and the metadata entry.
            return ExceptField("Success");
        }
        /// <summary>
        /// Single shared entry, returned by AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry, so no nested builder type is given.
                    Name = "Success"
                }
            };
    }
}
