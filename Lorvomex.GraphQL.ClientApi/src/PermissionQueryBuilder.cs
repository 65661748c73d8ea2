using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="Permission"/>.
    /// </summary>
    public class PermissionQueryBuilder : GraphQlQueryBuilder<PermissionQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="Permission"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and has to match the server exactly.
        		return "Permission";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="Permission"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and either
            // may be null. "Key" must match the schema and the metadata entry.
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ApplicationId is a scalar field and Application is an object field, so they are two
            // separate schema fields. Each has its own method pair and metadata entry.
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="applicationQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithApplication(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller's ApplicationQueryBuilder chooses the sub-fields of Application. Its type
            // matches the QueryBuilderType recorded for Application below.
            return WithObjectField("Application", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public PermissionQueryBuilder ExceptApplication()
        {
            return ExceptField("Application");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="pdpRoleQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithRoles(PdpRoleQueryBuilder pdpRoleQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Roles takes a PdpRoleQueryBuilder, and the metadata entry for Roles names the same
            // type.
            return WithObjectField("Roles", alias, pdpRoleQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public PermissionQueryBuilder ExceptRoles()
        {
            return ExceptField("Roles");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Id and the audit fields (CreatedAt, CreatedBy, ModifiedAt, ModifiedBy) are plain
            // scalars. Each literal must match its Except method and its metadata entry.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public PermissionQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public PermissionQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
            
        /// <summary>
        /// There are nine entries, one per With/Except pair, using the same literals as the
        /// methods. Application and Roles are the only complex fields, and their builder types must
        /// match the With parameters.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Key" },
            new GraphQlFieldMetadata(){ Name = "ApplicationId" },
            new GraphQlFieldMetadata(){ Name = "Application", IsComplex = true, QueryBuilderType = typeof(ApplicationQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "Roles", IsComplex = true, QueryBuilderType = typeof(PdpRoleQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "Id" },
            new GraphQlFieldMetadata(){ Name = "CreatedAt" },
            new GraphQlFieldMetadata(){ Name = "CreatedBy" },
            new GraphQlFieldMetadata(){ Name = "ModifiedAt" },
            new GraphQlFieldMetadata(){ Name = "ModifiedBy" }
        };
    }
}
