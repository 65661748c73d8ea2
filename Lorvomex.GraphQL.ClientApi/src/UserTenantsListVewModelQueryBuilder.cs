using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="UserTenantsListVewModel"/>.
    /// </summary>
    public class UserTenantsListVewModelQueryBuilder : GraphQlQueryBuilder<UserTenantsListVewModelQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="UserTenantsListVewModel"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and must match the server's spelling
        		// exactly.
        		return "UserTenantsListVewModel";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="UserTenantsListVewModel"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="userTenantViewModelQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserTenantsListVewModelQueryBuilder WithTenant(UserTenantViewModelQueryBuilder userTenantViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The sub-builder chooses which Tenant fields are fetched.
            // UserTenantViewModelQueryBuilder is the type recorded for Tenant in AllFieldMetadata.
            return WithObjectField("Tenant", alias, userTenantViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public UserTenantsListVewModelQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="userCompanyViewModelQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserTenantsListVewModelQueryBuilder WithCompanies(UserCompanyViewModelQueryBuilder userCompanyViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Companies uses UserCompanyViewModelQueryBuilder. The metadata entry for this field
            // must name the same type.
            return WithObjectField("Companies", alias, userCompanyViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public UserTenantsListVewModelQueryBuilder ExceptCompanies()
        {
            return ExceptField("Companies");
        }
            
        /// <summary>
        /// Both fields of this type are complex. Each QueryBuilderType must match the parameter
        /// type of the corresponding With method.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(UserTenantViewModelQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "Companies", IsComplex = true, QueryBuilderType = typeof(UserCompanyViewModelQueryBuilder) }
        };
    }
}
