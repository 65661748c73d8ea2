using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantListQueryResponseQueryBuilder : GraphQlQueryBuilder<TenantListQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "TenantListQueryResponse";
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
        /// The child builder is the only way to choose which fields are returned inside Tenants.
        /// </summary>
        public TenantListQueryResponseQueryBuilder WithTenants(TenantListResponseQueryBuilder tenantListResponseQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tenants", alias, tenantListResponseQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public TenantListQueryResponseQueryBuilder ExceptTenants()
		{
			return ExceptField("Tenants");
		}

        public TenantListQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Tenants", IsComplex = true, QueryBuilderType = typeof(TenantListResponseQueryBuilder)},
        };

        #endregion
    }
}
