/*
 * Builds field selections for the GraphQL type "TerminateKSeFSessionResponse", which has a nested
 * NotificationModel field and a scalar Result field. WithNotificationModel takes a
 * caller-configured notification model builder for the sub-selection, and WithResult takes only an
 * optional alias and skip or include directives. The Except methods exclude a field by name. All
 * return this builder type from the generic base, so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for type
    /// <see cref="TerminateKSeFSessionResponse"/>.
    /// </summary>
    public partial class TerminateKSeFSessionResponseQueryBuilder
        : GraphQlQueryBuilder<TerminateKSeFSessionResponseQueryBuilder>
    {
        /// <inheritdoc />
        protected override string TypeName => "TerminateKSeFSessionResponse";
        /// <inheritdoc />
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>
            AllFieldMetadata;
        /// <summary>
        /// Include nested field 'Lorvomex.GraphQL.ClientApi.TerminateKSeFSessionResponse.NotificationModel' using the specified builder for type
        /// <see cref="WebsocketNotificationModel"/>.
        /// </summary>
        public TerminateKSeFSessionResponseQueryBuilder
            WithNotificationModel(
            WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // The supplied builder is used for the nested selection, and the directives follow in
            // the order skip, include, either possibly null.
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
        /// Exclude nested field 'Lorvomex.GraphQL.ClientApi.TerminateKSeFSessionResponse.NotificationModel' from the query.
        /// </summary>
        public TerminateKSeFSessionResponseQueryBuilder
            ExceptNotificationModel()
        {
            // Same name string as WithNotificationModel and the metadata, so all three must change
            // together.
            return ExceptField("NotificationModel");
        }
        /// <summary>
        /// Include field 'Lorvomex.GraphQL.ClientApi.TerminateKSeFSessionResponse.Result' in the result set.
        /// </summary>
        public TerminateKSeFSessionResponseQueryBuilder
            WithResult(
            string alias = null,
            SkipDirective skip = null,
            IncludeDirective include = null)
        {
            // No nested builder is passed, because Result is a scalar.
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
        /// Exclude field 'Lorvomex.GraphQL.ClientApi.TerminateKSeFSessionResponse.Result' from the result set.
        /// </summary>
        public TerminateKSeFSessionResponseQueryBuilder
            ExceptResult()
        {
            // Names only Result, so NotificationModel is not affected by this call.
            return ExceptField("Result");
        }
        /// <summary>
        /// Shared static metadata; NotificationModel precedes Result.
        /// </summary>
        private static readonly GraphQlFieldMetadata[]
            AllFieldMetadata =
            new GraphQlFieldMetadata[]
            {
                new GraphQlFieldMetadata
                {
                    // Flagged complex with a builder type, so the base class treats it as an
                    // object field.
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
