/*
 * Chooses fields of SubscribeDownloadInvoicesFromKSeFResponse: the object field NotificationModel,
 * which needs a WebsocketNotificationModelQueryBuilder, and the scalar Result. Each has an adding
 * and a removing method whose literal matches its metadata entry. All methods return this
 * builder's type, so calls chain in any order.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder : GraphQlQueryBuilder<SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder>
    {
        protected override string TypeName => "SubscribeDownloadInvoicesFromKSeFResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// Shared by every instance; NotificationModel is listed first and is the only complex
        /// entry.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "NotificationModel", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Result", IsComplex = false, QueryBuilderType = null }
        };

        public SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder() : base(null, null)
        {
        }

        public SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The nested builder is a required argument, passed to WithObjectField between the
            // alias and the skip and include array.
            return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder ExceptNotificationModel()
        {
            return ExceptField("NotificationModel");
        }

        public SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder ExceptResult()
        {
            // Removal needs only the name, so Result can be dropped without any other argument.
            return ExceptField("Result");
        }
    }
}
