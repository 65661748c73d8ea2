/*
 * Builds field selections for the GraphQL type named "SubscribeGrantPermissionsInKSeFV2Response";
 * that string, with a capital V, is what TypeName reports, while the class name uses a lowercase
 * v. The type has a nested NotificationModel field, selected through a caller-supplied
 * notification model builder, and a scalar Result field. With methods add a field with an optional
 * alias and skip or include directives, and Except methods exclude one by name. All return this
 * builder type from the generic base so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SubscribeGrantPermissionsInKSeFv2Response"/>.
    /// </summary>
    public partial class SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder
        : GraphQlQueryBuilder<SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SubscribeGrantPermissionsInKSeFV2Response";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFv2Response.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Passes the caller's builder as the nested selection, with directives in the order
            // skip then include, either possibly null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFv2Response.NotificationModel' from the query.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder
            ExceptNotificationModel()
        {
            // The name must stay identical to the one in WithNotificationModel and the metadata.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFv2Response.Result' in the result set.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Requested as a scalar, so no nested builder is passed.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFv2Response.Result' from the result set.
        /// </summary>
        public SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder
            ExceptResult()
        {
            // Names only Result, so NotificationModel is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static list shared by every instance and returned by AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Marked complex with the notification model builder type, unlike the Result
                    // entry.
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
