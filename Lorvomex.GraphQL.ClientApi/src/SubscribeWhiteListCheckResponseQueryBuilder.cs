/*
 * Builds field selections for the GraphQL type "SubscribeWhiteListCheckResponse". It has two
 * fields: NotificationModel, a nested object selected through a caller-supplied notification model
 * builder, and Result, a scalar. Each With method adds its field with an optional alias and skip
 * or include directives, and each Except method excludes it by name. All go through the generic
 * base and return this builder type, so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="SubscribeWhiteListCheckResponse"/>.
    /// </summary>
    public partial class SubscribeWhiteListCheckResponseQueryBuilder
        : GraphQlQueryBuilder<SubscribeWhiteListCheckResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "SubscribeWhiteListCheckResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.SubscribeWhiteListCheckResponse.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public SubscribeWhiteListCheckResponseQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The given builder defines what is read inside NotificationModel; the directive array
            // holds skip then include, either possibly null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.SubscribeWhiteListCheckResponse.NotificationModel' from the query.
        /// </summary>
        public SubscribeWhiteListCheckResponseQueryBuilder
            ExceptNotificationModel()
        {
            // Same field name as WithNotificationModel and the first metadata entry.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.SubscribeWhiteListCheckResponse.Result' in the result set.
        /// </summary>
        public SubscribeWhiteListCheckResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Takes no nested builder, because Result is a scalar.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.SubscribeWhiteListCheckResponse.Result' from the result set.
        /// </summary>
        public SubscribeWhiteListCheckResponseQueryBuilder
            ExceptResult()
        {
            // Names only Result, so the NotificationModel selection is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Shared static metadata; NotificationModel is listed first.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // IsComplex and QueryBuilderType tell the base class this field uses a nested
                    // builder.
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
