/*
 * Builds field selections for the GraphQL type RoleAssignment, a type that links several entities.
 * A fixed type name and a static table of thirteen descriptors go to the generic base builder.
 * Four fields are nested objects, User, Tenant, Role and Company; their With methods take a
 * caller-built builder of the type named in the metadata and pass it to WithObjectField. The other
 * nine fields use WithScalarField. Every Except method removes a field by name through
 * ExceptField, and every selector returns this builder's type, so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    public class RoleAssignmentQueryBuilder : GraphQlQueryBuilder<RoleAssignmentQueryBuilder>
    {
        
        /// <summary>
        /// The literal GraphQL type name given to the base class, independent of the class name.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "RoleAssignment";
            }
        }

    /// <summary>
    /// Each object entry pairs IsComplex with the builder type its selector accepts: User with
    /// UserQueryBuilder, Tenant with TenantResponseQueryBuilder, Role with RoleQueryBuilder and
    /// Company with CompanyQueryBuilder. Each of the four also has a scalar id field, so a query
    /// can fetch just the id without a sub-selection. The array is static and shared.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "User",
            IsComplex = true,
            QueryBuilderType = typeof(UserQueryBuilder)
        },
        new GraphQlFieldMetadata {
            Name = "UserId"
        },
        new GraphQlFieldMetadata {
            Name = "Tenant",
            IsComplex = true,
            QueryBuilderType = typeof(TenantResponseQueryBuilder)
        },
        new GraphQlFieldMetadata {
            Name = "TenantId"
        },
        new GraphQlFieldMetadata {
            Name = "RoleId"
        },
        new GraphQlFieldMetadata {
            Name = "Role",
            IsComplex = true,
            QueryBuilderType = typeof(RoleQueryBuilder)
        },
        new GraphQlFieldMetadata {
            Name = "Company",
            IsComplex = true,
            QueryBuilderType = typeof(CompanyQueryBuilder)
        },
        new GraphQlFieldMetadata {
            Name = "CompanyId"
        },
        new GraphQlFieldMetadata {
            Name = "Id"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedAt"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedBy"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedAt"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedBy"
        }};

        /// <summary>
        /// Returns the shared thirteen-entry array as a read-only list, without copying it.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// The nested UserQueryBuilder is built by the caller and passed to WithObjectField along
        /// with the alias and directives. The shown code does not check it for null.
        /// </summary>
        public RoleAssignmentQueryBuilder WithUser(UserQueryBuilder userQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithObjectField("User", alias, userQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptUser()
        {
            return this.ExceptField("User");
        }

        /// <summary>
        /// Selecting UserId does not select User, and the reverse holds too, since they are
        /// separate names in the table.
        /// </summary>
        public RoleAssignmentQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("UserId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptUserId()
        {
            return this.ExceptField("UserId");
        }

        /// <summary>
        /// Takes the same TenantResponseQueryBuilder type as the Tenant field of
        /// CloudServiceAvailabilityTenantQueryBuilder.
        /// </summary>
        public RoleAssignmentQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptTenant()
        {
            return this.ExceptField("Tenant");
        }

        public RoleAssignmentQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("TenantId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptTenantId()
        {
            return this.ExceptField("TenantId");
        }

        public RoleAssignmentQueryBuilder WithRoleId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("RoleId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptRoleId()
        {
            return this.ExceptField("RoleId");
        }

        /// <summary>
        /// Role is selected through its own RoleQueryBuilder; RoleId is the scalar alternative.
        /// </summary>
        public RoleAssignmentQueryBuilder WithRole(RoleQueryBuilder roleQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithObjectField("Role", alias, roleQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptRole()
        {
            return this.ExceptField("Role");
        }

        /// <summary>
        /// Company is nested through CompanyQueryBuilder, not through the flat
        /// CompanyItemQueryBuilder or ResultItemQueryBuilder.
        /// </summary>
        public RoleAssignmentQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithObjectField("Company", alias, companyQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptCompany()
        {
            return this.ExceptField("Company");
        }

        public RoleAssignmentQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptCompanyId()
        {
            return this.ExceptField("CompanyId");
        }

        /// <summary>
        /// Id and the four audit fields after it follow the plain scalar pattern, one field per
        /// call.
        /// </summary>
        public RoleAssignmentQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Id", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptId()
        {
            return this.ExceptField("Id");
        }

        public RoleAssignmentQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptCreatedAt()
        {
            return this.ExceptField("CreatedAt");
        }

        public RoleAssignmentQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptCreatedBy()
        {
            return this.ExceptField("CreatedBy");
        }

        public RoleAssignmentQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptModifiedAt()
        {
            return this.ExceptField("ModifiedAt");
        }

        public RoleAssignmentQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public RoleAssignmentQueryBuilder ExceptModifiedBy()
        {
            // Removal is by name only; for the object fields, the nested builder passed earlier
            // plays no part in this call.
            return this.ExceptField("ModifiedBy");
        }

        /// <summary>
        /// The only constructor passes two nulls to the base. Nested builders arrive only through
        /// the four object selectors.
        /// </summary>
        public RoleAssignmentQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
