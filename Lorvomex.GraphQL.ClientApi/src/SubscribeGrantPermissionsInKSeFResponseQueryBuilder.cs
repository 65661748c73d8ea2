/*
 * Builds field selections for the GraphQL type "SubscribeGrantPermissionsInKSeFResponse". It has a
 * nested NotificationModel field and a scalar Result field. WithNotificationModel needs a
 * notification model builder that defines the sub-selection, while WithResult takes only an
 * optional alias and directives; the Except methods exclude a field by name. All calls go through
 * the generic base and return this builder type, and AllFields gives the base class the static
 * metadata for both fields.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SubscribeGrantPermissionsInKSeFResponse"/>.
    /// </summary>
    public partial class SubscribeGrantPermissionsInKSeFResponseQueryBuilder
        : GraphQlQueryBuilder<SubscribeGrantPermissionsInKSeFResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SubscribeGrantPermissionsInKSeFResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFResponse.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFResponseQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The caller's notification model builder becomes the sub-selection. The directives
            // are ordered skip then include, and either may be null.
            return WithObjectField(
                "NotificationModel",
                alias,
                websocketNotificationModelQueryBuilder,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFResponse.NotificationModel' from the query.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFResponseQueryBuilder
            ExceptNotificationModel()
        {
            // Same name string as WithNotificationModel and the first metadata entry.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFResponse.Result' in the result set.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // No builder argument is taken, because Result is a scalar here.
            return WithScalarField(
                "Result",
                alias,
                new GraphQlDirective[]
                {
                    skip,
                    include
                }
            );
        }
        /// <summary>
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFResponse.Result' from the result set.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFResponseQueryBuilder
            ExceptResult()
        {
            // Names only Result, so the NotificationModel selection is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static and shared by all instances; NotificationModel comes before Result.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // IsComplex plus QueryBuilderType mark this field as needing a nested
                    // notification model builder.
                    Name = "NotificationModel",
                    IsComplex = true,
                    QueryBuilderType =
                        typeof(WebsocketNotificationModelQueryBuilder)
                },
                new GraphQlFieldMetadata
                {
                    Name = "Result"
                }
            };
    }
}
