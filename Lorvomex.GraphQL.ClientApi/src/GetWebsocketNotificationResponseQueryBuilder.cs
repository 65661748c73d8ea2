/*
 * Chooses fields of GetWebsocketNotificationResponse: the scalar FilteredCount and the object
 * field WebsocketNotification, which needs a WebsocketNotificationModelQueryBuilder. Each field
 * has an adding method and a removing method keyed by the same literal as its metadata entry.
 * Every method returns this builder's type, so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetWebsocketNotificationResponseQueryBuilder : GraphQlQueryBuilder<GetWebsocketNotificationResponseQueryBuilder>
    {
        protected override string TypeName => "GetWebsocketNotificationResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// The two entries are shared by all instances. Only WebsocketNotification is complex, and
        /// it records the nested builder type that its With method accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "FilteredCount", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WebsocketNotification", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder) }
        };

        public GetWebsocketNotificationResponseQueryBuilder() : base(null, null)
        {
        }

        public GetWebsocketNotificationResponseQueryBuilder WithFilteredCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FilteredCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationResponseQueryBuilder ExceptFilteredCount()
        {
            return ExceptField("FilteredCount");
        }

        public GetWebsocketNotificationResponseQueryBuilder WithWebsocketNotification(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The nested builder is required. It is passed to WithObjectField after the alias and
            // before the two-slot skip and include array.
            return WithObjectField("WebsocketNotification", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationResponseQueryBuilder ExceptWebsocketNotification()
        {
            // Removal needs only the literal, so no nested builder is involved.
            return ExceptField("WebsocketNotification");
        }
    }
}
