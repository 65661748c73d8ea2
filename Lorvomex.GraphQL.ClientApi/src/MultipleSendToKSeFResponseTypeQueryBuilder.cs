/*
 * Builds the selection for a MultipleSendToKSeFResponseType with two fields: NotificationModel, an
 * object whose subfields are chosen through a WebsocketNotificationModelQueryBuilder, and Result,
 * a plain value. Each has a With method to add it and an Except method to remove it, all returning
 * this builder so they chain; the object field must be given a nested builder before it can be
 * added.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class MultipleSendToKSeFResponseTypeQueryBuilder :
            GraphQlQueryBuilder<MultipleSendToKSeFResponseTypeQueryBuilder>
        {
            protected override string TypeName => "MultipleSendToKSeFResponseType";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "NotificationModel", 
                    IsComplex = true, 
                    QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder), 
                },
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public MultipleSendToKSeFResponseTypeQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // The nested builder goes to WithObjectField after the name and alias; the
                // metadata's QueryBuilderType names the same type as this parameter.
                return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
            }

            public MultipleSendToKSeFResponseTypeQueryBuilder ExceptNotificationModel()
            {
                return ExceptField("NotificationModel");
            }
            public MultipleSendToKSeFResponseTypeQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Result carries no IsComplex flag, so it goes through the scalar path.
                return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public MultipleSendToKSeFResponseTypeQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
