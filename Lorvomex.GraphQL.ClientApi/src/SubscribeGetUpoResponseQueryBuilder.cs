/*
 * Chooses fields of SubscribeGetUpoResponse. It has the same two fields as the other subscribe
 * responses: the object field NotificationModel, built from a caller-supplied
 * WebsocketNotificationModelQueryBuilder, and the scalar Result. Every method forwards a name
 * literal to the base and returns this builder's type.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SubscribeGetUpoResponseQueryBuilder : GraphQlQueryBuilder<SubscribeGetUpoResponseQueryBuilder>
    {
        /// <summary>
        /// Here the literal writes Upo in mixed case, matching the class name.
        /// </summary>
        protected override string TypeName => "SubscribeGetUpoResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "NotificationModel", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Result", IsComplex = false, QueryBuilderType = null }
        };

        public SubscribeGetUpoResponseQueryBuilder() : base(null, null)
        {
        }

        public SubscribeGetUpoResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This takes the same nested builder type that WebsocketNotification uses in
            // GetWebsocketNotificationResponseQueryBuilder.
            return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeGetUpoResponseQueryBuilder ExceptNotificationModel()
        {
            return ExceptField("NotificationModel");
        }

        public SubscribeGetUpoResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Result is added as a scalar with an optional alias and directives.
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public SubscribeGetUpoResponseQueryBuilder ExceptResult()
        {
            return ExceptField("Result");
        }
    }
}
