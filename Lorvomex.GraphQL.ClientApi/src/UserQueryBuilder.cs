using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Defines the fields and parameters for querying <see cref="User"/>.
    /// </summary>
    public class UserQueryBuilder : GraphQlQueryBuilder<UserQueryBuilder>
    {
        /// <summary>
        /// The type name as specified in the GraphQL schema, i.e. the name of <see cref="User"/>.
        /// </summary>
        protected override string TypeName
        {
        	get
        	{
        		// This string is the schema type name and has to match the server exactly.
        		return "User";
        	}
        }
        
        /// <summary>
        /// Contains metadata about all fields that are available on <see cref="User"/>,
        /// where each field metadata contains the name of the field and associated query builder if the field is a complex type, e.g. a class.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and either
            // may be null. "Email" must match the schema and the metadata entry.
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FirstName", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptFirstName()
        {
            return ExceptField("FirstName");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastName", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptLastName()
        {
            return ExceptField("LastName");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // PhoneNumber and MfaPhoneNumber are separate schema fields, each with its own method
            // pair and metadata entry.
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptPhoneNumber()
        {
            return ExceptField("PhoneNumber");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithCheckedUserDataDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal "CheckedUserDataDate" must be kept identical here, in
            // ExceptCheckedUserDataDate and in AllFieldMetadata.
            return WithScalarField("CheckedUserDataDate", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptCheckedUserDataDate()
        {
            return ExceptField("CheckedUserDataDate");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="tenantResponseQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithTenants(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Tenants is an object field that takes a TenantResponseQueryBuilder. Its metadata
            // entry names the same type.
            return WithObjectField("Tenants", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public UserQueryBuilder ExceptTenants()
        {
            return ExceptField("Tenants");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="companyQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithCompanies(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Companies on User takes a CompanyQueryBuilder, not the
            // UserCompanyViewModelQueryBuilder used by UserTenantsListVewModel. The metadata entry
            // must name CompanyQueryBuilder.
            return WithObjectField("Companies", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public UserQueryBuilder ExceptCompanies()
        {
            return ExceptField("Companies");
        }
        
        /// <summary>
        /// Adds the specified complex (object) field to the query, allowing sub-querying fields on the object using the specified query builder.
        /// </summary>
        /// <param name="roleAssignmentQueryBuilder">A query builder allowing to further sub-querying fields from the complex object</param>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithRoleAssignments(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RoleAssignments takes a RoleAssignmentQueryBuilder, and the metadata entry records
            // the same type.
            return WithObjectField("RoleAssignments", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified complex (object) field from the query, so that sub-fields are neither queried.
        /// </summary>
        public UserQueryBuilder ExceptRoleAssignments()
        {
            return ExceptField("RoleAssignments");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithMfaMethod(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // MfaMethod is a scalar field here. Keep this literal in step with ExceptMfaMethod and
            // the metadata list.
            return WithScalarField("MfaMethod", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptMfaMethod()
        {
            return ExceptField("MfaMethod");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithMfaPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MfaPhoneNumber", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptMfaPhoneNumber()
        {
            return ExceptField("MfaPhoneNumber");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Id and the audit fields below are scalar. Each literal is shared with its Except
            // method and its metadata entry.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        
        /// <summary>
        /// Adds the specified regular scalar field to the query using it's original name.
        /// </summary>
        /// <param name="alias">An optional alias for the field to specify a custom name in the response</param>
        public UserQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }
        
        /// <summary>
        /// Excludes the specified regular scalar field from the query.
        /// </summary>
        public UserQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
            
        /// <summary>
        /// There are fifteen entries, one per With/Except pair, using the same literals as the
        /// methods. Tenants, Companies and RoleAssignments are the only complex fields, and each
        /// QueryBuilderType must match the parameter type of its With method.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata(){ Name = "Email" },
            new GraphQlFieldMetadata(){ Name = "FirstName" },
            new GraphQlFieldMetadata(){ Name = "LastName" },
            new GraphQlFieldMetadata(){ Name = "PhoneNumber" },
            new GraphQlFieldMetadata(){ Name = "CheckedUserDataDate" },
            new GraphQlFieldMetadata(){ Name = "Tenants", IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "Companies", IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "RoleAssignments", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder) },
            new GraphQlFieldMetadata(){ Name = "MfaMethod" },
            new GraphQlFieldMetadata(){ Name = "MfaPhoneNumber" },
            new GraphQlFieldMetadata(){ Name = "Id" },
            new GraphQlFieldMetadata(){ Name = "CreatedAt" },
            new GraphQlFieldMetadata(){ Name = "CreatedBy" },
            new GraphQlFieldMetadata(){ Name = "ModifiedAt" },
            new GraphQlFieldMetadata(){ Name = "ModifiedBy" }
        };
    }
}
