using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="TenantListResponse"/>.
    /// </summary>
    public class TenantListResponseQueryBuilder : GraphQlQueryBuilder<TenantListResponseQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="TenantListResponse"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and has to match the server's spelling
        		// exactly.
        		return "TenantListResponse";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="TenantListResponse"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="tenantResponseQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantListResponseQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Tenant is an object field, so the caller supplies a TenantResponseQueryBuilder to
            // choose its sub-fields. That builder type matches the one recorded in
            // AllFieldMetadata.
            return WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public TenantListResponseQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantListResponseQueryBuilder WithUserExist(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "UserExist" must match the schema field and the metadata entry exactly
            // as written.
            return WithScalarField("UserExist", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantListResponseQueryBuilder ExceptUserExist()
        {
            return ExceptField("UserExist");
        }
            
        /// <summary>
        /// There are two entries: Tenant, which is complex and uses TenantResponseQueryBuilder, and
        /// UserExist, which is scalar. The names here are the same literals the methods use.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "UserExist" }
        };
    }
}
