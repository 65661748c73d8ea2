/*
 * Builds field selections for the GraphQL type "TestCustomWebsocketNotificationResponse". It has
 * two fields: NotificationModel, a nested object selected through a notification model builder
 * passed in by the caller, and Result, a scalar. With methods add a field with an optional alias
 * and skip or include directives through the generic base, and Except methods exclude a field by
 * name. Each returns this builder type so calls can be chained, and AllFields hands the static
 * metadata to the base class.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="TestCustomWebsocketNotificationResponse"/>.
    /// </summary>
    public partial class TestCustomWebsocketNotificationResponseQueryBuilder
        : GraphQlQueryBuilder<TestCustomWebsocketNotificationResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "TestCustomWebsocketNotificationResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.TestCustomWebsocketNotificationResponse.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public TestCustomWebsocketNotificationResponseQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The given builder becomes the nested selection; skip fills the first directive slot
            // and include the second, and either may be null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.TestCustomWebsocketNotificationResponse.NotificationModel' from the query.
        /// </summary>
        public TestCustomWebsocketNotificationResponseQueryBuilder
            ExceptNotificationModel()
        {
            // Must use the same name as WithNotificationModel and the metadata entry.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.TestCustomWebsocketNotificationResponse.Result' in the result set.
        /// </summary>
        public TestCustomWebsocketNotificationResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // Result is a scalar, so no nested builder is involved.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.TestCustomWebsocketNotificationResponse.Result' from the result set.
        /// </summary>
        public TestCustomWebsocketNotificationResponseQueryBuilder
            ExceptResult()
        {
            // Names only Result, so NotificationModel is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Static list shared by every instance of this builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // IsComplex with the notification model builder type marks this as a nested
                    // field.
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
