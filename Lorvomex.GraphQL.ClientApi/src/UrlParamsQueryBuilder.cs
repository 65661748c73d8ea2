/*
 * Builds the selection set for the UrlParams type, with With and Except methods for its three
 * scalar fields PartnerId, AccountExecutiveId and AppInstanceId. Each method forwards to the
 * inherited WithScalarField or ExceptField helper and returns the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UrlParamsQueryBuilder : GraphQlQueryBuilder<UrlParamsQueryBuilder>
    {
        protected override string TypeName => "UrlParams";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include are each optional, and both go into the directive array even when null.
        /// </summary>
        public UrlParamsQueryBuilder WithPartnerId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PartnerId", alias, new GraphQlDirective[] { skip, include });
        }

        public UrlParamsQueryBuilder ExceptPartnerId()
        {
            return ExceptField("PartnerId");
        }

        public UrlParamsQueryBuilder WithAccountExecutiveId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountExecutiveId", alias, new GraphQlDirective[] { skip, include });
        }

        public UrlParamsQueryBuilder ExceptAccountExecutiveId()
        {
            return ExceptField("AccountExecutiveId");
        }

        public UrlParamsQueryBuilder WithAppInstanceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AppInstanceId", alias, new GraphQlDirective[] { skip, include });
        }

        public UrlParamsQueryBuilder ExceptAppInstanceId()
        {
            return ExceptField("AppInstanceId");
        }


        /// <summary>
        /// Parameterless, so a new builder is created with new and then narrowed by chained calls.
        /// </summary>
        public UrlParamsQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Same three names and order as the methods; AllFields returns this shared array.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "PartnerId" }, 
            new GraphQlFieldMetadata { Name = "AccountExecutiveId" }, 
            new GraphQlFieldMetadata { Name = "AppInstanceId" }, 
        };
    }
}
