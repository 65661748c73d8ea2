/*
 * Chooses fields of SubscribeInvoicesResendResponse: the object field NotificationModel, which
 * takes a caller-supplied WebsocketNotificationModelQueryBuilder, and the scalar Result. Each
 * field's With and Except methods use the literal from its metadata entry and return this
 * builder's type, so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SubscribeInvoicesResendResponseQueryBuilder : GraphQlQueryBuilder<SubscribeInvoicesResendResponseQueryBuilder>
    {
        protected override string TypeName => "SubscribeInvoicesResendResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// Shared by all instances. NotificationModel is the only complex entry and records the
        /// nested builder type that its With method takes.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "NotificationModel", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Result", IsComplex = false, QueryBuilderType = null }
        };

        public SubscribeInvoicesResendResponseQueryBuilder() : base(null, null)
        {
        }

        public SubscribeInvoicesResendResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The required nested builder goes to WithObjectField after the alias, followed by a
            // new two-slot array with skip first.
            return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeInvoicesResendResponseQueryBuilder ExceptNotificationModel()
        {
            return ExceptField("NotificationModel");
        }

        public SubscribeInvoicesResendResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeInvoicesResendResponseQueryBuilder ExceptResult()
        {
            // Result is removed by its literal alone, with no alias or directives.
            return ExceptField("Result");
        }
    }
}
