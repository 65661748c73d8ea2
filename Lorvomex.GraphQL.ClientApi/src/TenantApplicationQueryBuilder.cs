using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="TenantApplication"/>.
    /// </summary>
    public class TenantApplicationQueryBuilder : GraphQlQueryBuilder<TenantApplicationQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="TenantApplication"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and must match the server's spelling
        		// exactly.
        		return "TenantApplication";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="TenantApplication"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two entries, skip then include, and either may be
            // null. "ApplicationId" must match the schema and the metadata entry.
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="applicationQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithApplication(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The Application sub-builder decides which application fields are fetched.
            // ApplicationQueryBuilder is also the type recorded in AllFieldMetadata.
            return WithObjectField("Application", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptApplication()
        {
            return ExceptField("Application");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TenantId is scalar and Tenant is an object field. Each one has its own method pair
            // and metadata entry.
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="tenantResponseQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Tenant takes a TenantResponseQueryBuilder, which is the same builder type used for
            // Tenant fields in TenantListResponse and User.
            return WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Id and the audit fields below are scalar. Each literal is shared with its Except
            // method and its metadata entry.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantApplicationQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantApplicationQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
            
        /// <summary>
        /// There are nine entries, using the same literals as the methods. Application and Tenant
        /// are complex, and their QueryBuilderType values must match the parameter types of
        /// WithApplication and WithTenant.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "ApplicationId" },
            new GraphQlFieldMetadata(){ Name = "Application", IsComplex = true, QueryBuilderType = typeof(ApplicationQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "TenantId" },
            new GraphQlFieldMetadata(){ Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "Id" },
            new GraphQlFieldMetadata(){ Name = "CreatedAt" },
            new GraphQlFieldMetadata(){ Name = "CreatedBy" },
            new GraphQlFieldMetadata(){ Name = "ModifiedAt" },
            new GraphQlFieldMetadata(){ Name = "ModifiedBy" }
        };
    }
}
