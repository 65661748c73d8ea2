using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="TenantAssignmentQueryModel"/>.
    /// </summary>
    public class TenantAssignmentQueryModelQueryBuilder : GraphQlQueryBuilder<TenantAssignmentQueryModelQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="TenantAssignmentQueryModel"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name, so it must match the server's spelling
        		// exactly, including its case. Renaming the C# class does not change it.
        		return "TenantAssignmentQueryModel";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="TenantAssignmentQueryModel"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantAssignmentQueryModelQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field name is passed as a literal string and must match both the schema and the
            // "TenantId" entry in AllFieldMetadata. The directive array always has two slots, skip
            // then include, and either may be null when the caller leaves it out.
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantAssignmentQueryModelQueryBuilder ExceptTenantId()
        {
            // This uses the same literal as WithTenantId. If the two strings differ, one call no
            // longer refers to the field the other one adds.
            return ExceptField("TenantId");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantAssignmentQueryModelQueryBuilder WithTenantName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantName", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantAssignmentQueryModelQueryBuilder ExceptTenantName()
        {
            return ExceptField("TenantName");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantAssignmentQueryModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantAssignmentQueryModelQueryBuilder ExceptRoleName()
        {
            return ExceptField("RoleName");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantAssignmentQueryModelQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public TenantAssignmentQueryModelQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="companyAssignmentQueryModelQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public TenantAssignmentQueryModelQueryBuilder WithCompanyAssignments(CompanyAssignmentQueryModelQueryBuilder companyAssignmentQueryModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller's sub-builder decides which CompanyAssignments fields are fetched. It is
            // passed on as given, along with the same two-slot directive array used for scalar
            // fields.
            return WithObjectField("CompanyAssignments", alias, companyAssignmentQueryModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public TenantAssignmentQueryModelQueryBuilder ExceptCompanyAssignments()
        {
            return ExceptField("CompanyAssignments");
        }
            
        /// <summary>
        /// This list holds one entry per field that this builder has a With method for, and the
        /// names are the same literals those methods use. Only CompanyAssignments is marked
        /// complex, and its QueryBuilderType must stay the type that WithCompanyAssignments
        /// accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "TenantId" },
            new GraphQlFieldMetadata(){ Name = "TenantName" },
            new GraphQlFieldMetadata(){ Name = "RoleName" },
            new GraphQlFieldMetadata(){ Name = "Status" },
            new GraphQlFieldMetadata(){ Name = "CompanyAssignments", IsComplex = true, QueryBuilderType = typeof(CompanyAssignmentQueryModelQueryBuilder) }
        };
    }
}
