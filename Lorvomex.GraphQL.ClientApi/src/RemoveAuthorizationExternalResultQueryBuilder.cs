/*
 * Lets a caller choose which fields of the GraphQL type "RemoveAuthorizationExternalResult" a
 * query requests, by chaining calls on one builder instance. Each With method adds a field by its
 * schema name, optionally under an alias and with skip and include directives, and each Except
 * method asks the base class to exclude a field by that same name. Both hand the work to the
 * generic base, which returns this builder type so calls chain. NotificationModel is a nested
 * object that takes a separately configured notification model builder for its sub-selection,
 * while Result is a plain scalar.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="RemoveAuthorizationExternalResult"/>.
    /// </summary>
    public partial class RemoveAuthorizationExternalResultQueryBuilder
        : GraphQlQueryBuilder<RemoveAuthorizationExternalResultQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "RemoveAuthorizationExternalResult";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.RemoveAuthorizationExternalResult.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public RemoveAuthorizationExternalResultQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The caller's builder supplies the sub-selection under NotificationModel. The
            // directive array always holds skip first and include second, and either slot is null
            // when the caller leaves it out.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.RemoveAuthorizationExternalResult.NotificationModel' from the query.
        /// </summary>
        public RemoveAuthorizationExternalResultQueryBuilder
            ExceptNotificationModel()
        {
            // The name string must match the one in WithNotificationModel and in the metadata, or
            // the call targets a different field.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.RemoveAuthorizationExternalResult.Result' in the result set.
        /// </summary>
        public RemoveAuthorizationExternalResultQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // No nested builder is passed, so Result is requested as a leaf value.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.RemoveAuthorizationExternalResult.Result' from the result set.
        /// </summary>
        public RemoveAuthorizationExternalResultQueryBuilder
            ExceptResult()
        {
            // Returns the same builder type, so further With or Except calls can follow.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static, so every instance shares it, and AllFields returns it as is; NotificationModel
        /// is listed before Result.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // IsComplex and QueryBuilderType mark this entry as needing a nested builder,
                    // unlike the Result entry, which leaves both at their defaults.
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
