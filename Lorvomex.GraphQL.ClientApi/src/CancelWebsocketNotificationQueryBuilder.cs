/*
 * Builds the selection for a CancelWebsocketNotification object, which has one plain field,
 * Success; WithSuccess adds it, optionally aliased or gated by skip or include directives, and
 * ExceptSuccess removes it, both returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CancelWebsocketNotificationQueryBuilder :
            GraphQlQueryBuilder<CancelWebsocketNotificationQueryBuilder>
        {
            protected override string TypeName => "CancelWebsocketNotification";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public CancelWebsocketNotificationQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // skip and include go in a two-slot array even when null, followed by a null final
                // argument.
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public CancelWebsocketNotificationQueryBuilder ExceptSuccess()
            {
                return ExceptField("Success");
            }
        }
}
