/*
 * Builds the selection for the GraphQL type "SetEArchiveNotificationsResponse", which has a single
 * scalar field, Success. WithSuccess adds it with an optional alias and skip or include
 * directives, and ExceptSuccess excludes it. Both return this builder type via the generic base
 * for chaining.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetEArchiveNotificationsResponse"/>.
    /// </summary>
    public partial class SetEArchiveNotificationsResponseQueryBuilder
        : GraphQlQueryBuilder<SetEArchiveNotificationsResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetEArchiveNotificationsResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetEArchiveNotificationsResponse.Success' in the result set.
        /// </summary>
        public SetEArchiveNotificationsResponseQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The two-slot directive array is always skip then include, either possibly null.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetEArchiveNotificationsResponse.Success' from the result set.
        /// </summary>
        public SetEArchiveNotificationsResponseQueryBuilder
            ExceptSuccess()
        {
            // The field name must match WithSuccess and the metadata entry exactly.
            return ExceptField("Success");
        }
        /// <summary>
        /// One static entry, shared by all instances and returned through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry, so no nested builder type is set.
                    Name = "Success"
                }
            };
    }
}
