/*
 * Builds the selection set for the ApiKeysViewModelResponse GraphQL type by chaining With and
 * Except calls inherited from GraphQlQueryBuilder. Each With method hands the base class a field
 * name, an optional alias and a two-slot directive array. Items also takes a child
 * ApiKeyViewModelQueryBuilder, and that child's own selection becomes the nested set. The static
 * AllFieldMetadata array, exposed through AllFields, lists the four fields once for every instance
 * and marks Items as complex with its builder type.
 */
using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class ApiKeysViewModelResponseQueryBuilder : GraphQlQueryBuilder<ApiKeysViewModelResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "ApiKeysViewModelResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        /// <summary>
        /// Items is an object field, so the caller must pass a child builder that describes which
        /// ApiKeyViewModel fields to fetch. The directive array always has two slots, skip then
        /// include, and either may be null.
        /// </summary>
        public ApiKeysViewModelResponseQueryBuilder WithItems(ApiKeyViewModelQueryBuilder apiKeyViewModelQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Items", alias, apiKeyViewModelQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        /// <summary>
        /// Passes the same "Items" literal used by WithItems and by the AllFieldMetadata entry, so
        /// renaming the field means changing all three.
        /// </summary>
        public ApiKeysViewModelResponseQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}

        public ApiKeysViewModelResponseQueryBuilder WithApiKeyStatusType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApiKeyStatusType", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public ApiKeysViewModelResponseQueryBuilder ExceptApiKeyStatusType()
		{
			return ExceptField("ApiKeyStatusType");
		}

        public ApiKeysViewModelResponseQueryBuilder WithCreatedAt(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public ApiKeysViewModelResponseQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

        public ApiKeysViewModelResponseQueryBuilder WithModifiedAt(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public ApiKeysViewModelResponseQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

        public ApiKeysViewModelResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(ApiKeyViewModelQueryBuilder)},
        new GraphQlFieldMetadata { Name = "ApiKeyStatusType",  },
        new GraphQlFieldMetadata { Name = "CreatedAt",  },
        new GraphQlFieldMetadata { Name = "ModifiedAt",  },
        };

        #endregion
    }
}
