/*
 * Chooses fields of SubscribeInvoicesStatusCheckResponse with the same pair as the other subscribe
 * builders: the object field NotificationModel and the scalar Result. Object selection needs a
 * WebsocketNotificationModelQueryBuilder from the caller, and every method returns this builder's
 * type so selections chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SubscribeInvoicesStatusCheckResponseQueryBuilder : GraphQlQueryBuilder<SubscribeInvoicesStatusCheckResponseQueryBuilder>
    {
        protected override string TypeName => "SubscribeInvoicesStatusCheckResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// The two entries are created once per type. NotificationModel alone is complex and
        /// carries its nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "NotificationModel", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Result", IsComplex = false, QueryBuilderType = null }
        };

        public SubscribeInvoicesStatusCheckResponseQueryBuilder() : base(null, null)
        {
        }

        public SubscribeInvoicesStatusCheckResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithNotificationModel(nested, "n") passes "NotificationModel", "n",
            // nested and { null, null }, then null.
            return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeInvoicesStatusCheckResponseQueryBuilder ExceptNotificationModel()
        {
            return ExceptField("NotificationModel");
        }

        public SubscribeInvoicesStatusCheckResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Scalar selection: no nested builder, only the optional alias and directives.
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeInvoicesStatusCheckResponseQueryBuilder ExceptResult()
        {
            return ExceptField("Result");
        }
    }
}
