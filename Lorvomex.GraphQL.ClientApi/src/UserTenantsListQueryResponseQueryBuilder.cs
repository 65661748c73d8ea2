/*
 * Builds the GraphQL selection for UserTenantsListQueryResponse. Its single field, UserTenants, is
 * an object selected through a UserTenantsListVewModelQueryBuilder: With passes that child builder
 * to WithObjectField, and Except drops the field through ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class UserTenantsListQueryResponseQueryBuilder : GraphQlQueryBuilder<UserTenantsListQueryResponseQueryBuilder>
	{
		protected override string TypeName
		{
            get
            {
				return "UserTenantsListQueryResponse";
            }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// The child builder supplies the nested selection. The skip and include arguments go into
        /// one array, with a null in any slot the caller leaves out.
        /// </summary>
        public UserTenantsListQueryResponseQueryBuilder WithUserTenants(UserTenantsListVewModelQueryBuilder userTenantsListVewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("UserTenants", alias, userTenantsListVewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantsListQueryResponseQueryBuilder ExceptUserTenants()
        {
            return ExceptField("UserTenants");
        }

        public UserTenantsListQueryResponseQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// One complex entry, with a builder type that matches the WithUserTenants parameter.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				Name = "UserTenants",
				IsComplex = true,
				QueryBuilderType = typeof(UserTenantsListVewModelQueryBuilder)
			}};


	}
}
