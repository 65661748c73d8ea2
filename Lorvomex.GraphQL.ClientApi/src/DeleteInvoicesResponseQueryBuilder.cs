/*
 * Builds the selection for a DeleteInvoicesResponse, which has two fields: NotificationModel, an
 * object whose nested selection comes from a WebsocketNotificationModelQueryBuilder, and Result, a
 * plain value. Each has a With method to add it and an Except method to drop it, all returning
 * this builder so they chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteInvoicesResponseQueryBuilder :
            GraphQlQueryBuilder<DeleteInvoicesResponseQueryBuilder>
        {
            protected override string TypeName => "DeleteInvoicesResponse";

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

            /// <summary>
            /// Unlike WithResult, this needs a caller-built WebsocketNotificationModelQueryBuilder,
            /// matching the QueryBuilderType in the metadata, because a GraphQL object field must
            /// list the subfields it fetches.
            /// </summary>
            public DeleteInvoicesResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
            }

            public DeleteInvoicesResponseQueryBuilder ExceptNotificationModel()
            {
                return ExceptField("NotificationModel");
            }
            public DeleteInvoicesResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Result has no IsComplex flag, so it is added through WithScalarField and takes
                // no nested builder.
                return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public DeleteInvoicesResponseQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
