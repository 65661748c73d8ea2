/*
 * Builds field selections for the GraphQL type "SyncPermissionKSeFResponseType". Its
 * NotificationModel field is a nested object selected through a notification model builder that
 * the caller configures and passes in, and its Result field is a scalar. With methods add a field,
 * optionally aliased and with skip or include directives, and Except methods exclude one by name.
 * Every method returns this builder type from the generic base for chaining.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SyncPermissionKSeFResponseType"/>.
    /// </summary>
    public partial class SyncPermissionKSeFResponseTypeQueryBuilder
        : GraphQlQueryBuilder<SyncPermissionKSeFResponseTypeQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SyncPermissionKSeFResponseType";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SyncPermissionKSeFResponseType.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public SyncPermissionKSeFResponseTypeQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The caller's builder is passed on as the sub-selection; skip comes before include,
            // and either may be null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SyncPermissionKSeFResponseType.NotificationModel' from the query.
        /// </summary>
        public SyncPermissionKSeFResponseTypeQueryBuilder
            ExceptNotificationModel()
        {
            // The name here must match WithNotificationModel and the metadata entry.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SyncPermissionKSeFResponseType.Result' in the result set.
        /// </summary>
        public SyncPermissionKSeFResponseTypeQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Result is a scalar, so only an alias and directives are passed.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SyncPermissionKSeFResponseType.Result' from the result set.
        /// </summary>
        public SyncPermissionKSeFResponseTypeQueryBuilder
            ExceptResult()
        {
            // Names only Result, so NotificationModel is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static list shared by all instances and returned through AllFields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Complex entry that names the nested notification model builder type.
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
