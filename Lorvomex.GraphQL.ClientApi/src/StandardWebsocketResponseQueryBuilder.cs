/*
 * Builds the selection for the StandardWebsocketResponse type, which has two fields.
 * NotificationModel is an object field whose sub-fields come from a caller-built
 * WebsocketNotificationModelQueryBuilder; Result is a scalar. Each With method forwards the name,
 * optional alias and skip/include directives to the inherited helpers, and each Except method
 * forwards the name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class StandardWebsocketResponseQueryBuilder : GraphQlQueryBuilder<StandardWebsocketResponseQueryBuilder>
    {
        protected override string TypeName { get { return "StandardWebsocketResponse"; } }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        /// <summary>
        /// A builder argument is required and this method does not create one, so the caller
        /// decides which NotificationModel sub-fields are requested.
        /// </summary>
        public StandardWebsocketResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public StandardWebsocketResponseQueryBuilder ExceptNotificationModel()
        {
            return ExceptField("NotificationModel");
        }
        public StandardWebsocketResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include });
        }
        public StandardWebsocketResponseQueryBuilder ExceptResult()
        {
            return ExceptField("Result");
        }
        public StandardWebsocketResponseQueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// The table has two entries, and only NotificationModel is complex. Its entry names the same
    /// builder type that WithNotificationModel accepts.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[2]
        {
        new GraphQlFieldMetadata
    {
        Name = "NotificationModel",
        IsComplex = true,
        QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder)
    },
new GraphQlFieldMetadata
    {
    Name = "Result"
    }
        };
    }
}
