/*
 * Builds the selection for the GraphQL type "SetWebsocketNotificationAcknowledgeType", whose only
 * field, Success, is a scalar. WithSuccess adds it with an optional alias and skip or include
 * directives, and ExceptSuccess excludes it. Each goes through the generic base and returns this
 * builder type so calls can chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetWebsocketNotificationAcknowledgeType"/>.
    /// </summary>
    public partial class SetWebsocketNotificationAcknowledgeTypeQueryBuilder
        : GraphQlQueryBuilder<SetWebsocketNotificationAcknowledgeTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetWebsocketNotificationAcknowledgeType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetWebsocketNotificationAcknowledgeType.Success' in the result set.
        /// </summary>
        public SetWebsocketNotificationAcknowledgeTypeQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array holds skip then include, and an omitted one leaves a null slot.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetWebsocketNotificationAcknowledgeType.Success' from the result set.
        /// </summary>
        public SetWebsocketNotificationAcknowledgeTypeQueryBuilder
            ExceptSuccess()
        {
            // The name must match WithSuccess and the metadata entry exactly.
            return ExceptField("Success");
        }
        /// <summary>
        /// One shared static entry, handed to the base class through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Scalar entry, so neither IsComplex nor a builder type is set.
                    Name = "Success"
                }
            };
    }
}
