/*
 * Builds the selection for the GraphQL type "RemoveEArchiveNotificationsResponse", whose only
 * described field is the scalar Success. WithSuccess adds it, optionally aliased and guarded by
 * skip or include directives, and ExceptSuccess asks for it to be excluded. Both go through the
 * generic base and return this builder type, so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="RemoveEArchiveNotificationsResponse"/>.
    /// </summary>
    public partial class RemoveEArchiveNotificationsResponseQueryBuilder
        : GraphQlQueryBuilder<RemoveEArchiveNotificationsResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "RemoveEArchiveNotificationsResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.RemoveEArchiveNotificationsResponse.Success' in the result set.
        /// </summary>
        public RemoveEArchiveNotificationsResponseQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array always has two slots, skip then include, and a slot stays null
            // when the caller omits that argument.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.RemoveEArchiveNotificationsResponse.Success' from the result set.
        /// </summary>
        public RemoveEArchiveNotificationsResponseQueryBuilder
            ExceptSuccess()
        {
            // Uses the same field name as WithSuccess, so the two calls act on one field.
            return ExceptField("Success");
        }
        /// <summary>
        /// One static entry list, shared by all instances and exposed through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry with no IsComplex flag and no nested builder type.
                    Name = "Success"
                }
            };
    }
}
