/*
 * Lets a query on the CloudApplicationMetadata type select or drop its one field, UrlParams.
 * UrlParams is an object field whose nested selection comes from a caller-built
 * UrlParamsQueryBuilder passed to the inherited WithObjectField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudApplicationMetadataQueryBuilder : GraphQlQueryBuilder<CloudApplicationMetadataQueryBuilder>
    {
        protected override string TypeName { get { return "CloudApplicationMetadata"; } }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        public CloudApplicationMetadataQueryBuilder WithUrlParams(UrlParamsQueryBuilder urlParamsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("UrlParams", alias, urlParamsQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public CloudApplicationMetadataQueryBuilder ExceptUrlParams()
        {
            return ExceptField("UrlParams");
        }
        public CloudApplicationMetadataQueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// With one entry the declared length is 1. A second field needs both a new entry and a larger
    /// count.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[1]
        {
        new GraphQlFieldMetadata
    {
        Name = "UrlParams",
        IsComplex = true,
        QueryBuilderType = typeof(UrlParamsQueryBuilder)
    }
        };
    }
}
