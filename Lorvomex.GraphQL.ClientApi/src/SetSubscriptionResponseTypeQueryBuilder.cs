/*
 * Builds field selections for the GraphQL type "SetSubscriptionResponseType", which has three
 * scalar fields: Success, ErrorType and ErrorMessage. Each field has a With method that adds it,
 * optionally aliased and guarded by skip or include directives, and an Except method that excludes
 * it by name. All six methods go through the generic base and return this builder type, so a
 * caller can, for example, add all fields and then exclude ErrorMessage in one chain. AllFields
 * exposes the static metadata for the three fields to the base class.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SetSubscriptionResponseType"/>.
    /// </summary>
    public partial class SetSubscriptionResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SetSubscriptionResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SetSubscriptionResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.Success' in the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            WithSuccess(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The directive array is ordered skip then include, and a slot is null when its
            // argument is left out.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.Success' from the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            ExceptSuccess()
        {
            // Same name string as WithSuccess and the metadata entry; a change must be made in all
            // three places.
            return ExceptField("Success");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.ErrorType' in the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            WithErrorType(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Requested as a scalar, with no nested builder.
            return WithScalarField(
                "ErrorType",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.ErrorType' from the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            ExceptErrorType()
        {
            // Names only ErrorType, leaving Success and ErrorMessage as they were.
            return ExceptField("ErrorType");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.ErrorMessage' in the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            WithErrorMessage(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Like the other two fields, this is requested as a scalar with the same alias and
            // directive handling.
            return WithScalarField(
                "ErrorMessage",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType.ErrorMessage' from the result set.
        /// </summary>
        public SetSubscriptionResponseTypeQueryBuilder
            ExceptErrorMessage()
        {
            // The name must match WithErrorMessage and the third metadata entry.
            return ExceptField("ErrorMessage");
        }
        /// <summary>
        /// Static and shared by all instances; the order is Success, ErrorType, then ErrorMessage.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // None of the three entries sets IsComplex, so all are described as scalars.
                    Name = "Success"
                },
                new GraphQlFieldMetadata
                {
                    Name = "ErrorType"
                },
                new GraphQlFieldMetadata
                {
                    Name = "ErrorMessage"
                }
            };
    }
}
