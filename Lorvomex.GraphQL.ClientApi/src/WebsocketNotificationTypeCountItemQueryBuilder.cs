/*
 * Selects fields of the GraphQL type WebsocketNotificationTypeCountItem, which has two scalar
 * fields, Type and Count. Each has a With method taking an optional alias and skip/include
 * directives, and an Except method passing only the name. All of these return this builder's type,
 * so calls chain.
 */
using System.Collections.Generic;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class WebsocketNotificationTypeCountItemQueryBuilder : GraphQlQueryBuilder<WebsocketNotificationTypeCountItemQueryBuilder>
    {
        protected override string TypeName
        {
            get { return "WebsocketNotificationTypeCountItem"; }
        }

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Type" },
            new GraphQlFieldMetadata { Name = "Count" },
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get { return AllFieldMetadata; }
        }


        public WebsocketNotificationTypeCountItemQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationTypeCountItemQueryBuilder ExceptType()
        {
            return ExceptField("Type");
        }

        /// <summary>
        /// Example: WithCount(include: i) passes "Count", a null alias and {null, i}; skip always
        /// occupies the first slot and include the second.
        /// </summary>
        public WebsocketNotificationTypeCountItemQueryBuilder WithCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Count", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationTypeCountItemQueryBuilder ExceptCount()
        {
            return ExceptField("Count");
        }

        /// <summary>
        /// Takes no arguments and passes null for both base-constructor parameters, so the builder
        /// is created with new and configured by chained calls.
        /// </summary>
        public WebsocketNotificationTypeCountItemQueryBuilder()
            : base(null, null)
        {
        }
    }
}
