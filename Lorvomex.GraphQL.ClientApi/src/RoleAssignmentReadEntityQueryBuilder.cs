/*
 * Selects fields of the RoleAssignmentReadEntity GraphQL type, which mixes scalar fields with four
 * nested objects: User, Tenant, Role and Company. Scalar methods forward to WithScalarField.
 * Object methods take a builder for the nested type and pass it to WithObjectField, so that
 * builder's selections form the sub-selection. Every With method accepts an optional alias and
 * skip or include directives, and every Except method removes the field of the same name.
 * AllFields returns a static table listing all thirteen fields, with the object fields marked as
 * complex.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class RoleAssignmentReadEntityQueryBuilder : GraphQlQueryBuilder<RoleAssignmentReadEntityQueryBuilder>
    {
        protected override string TypeName { get; } = "RoleAssignmentReadEntity";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The User object and the scalar UserId are separate fields, so selecting one does not
        /// select the other; a query that needs both must call both methods.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithUser(UserReadEntityQueryBuilder userReadEntityQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("User", @alias, userReadEntityQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptUser()
        {
            return ExceptField("User");
        }

        /// <summary>
        /// Unlike WithUser, this takes no nested builder, because UserId is listed without
        /// IsComplex in the metadata.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithUserId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserId", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptUserId()
        {
            return ExceptField("UserId");
        }

        /// <summary>
        /// Follows the same pattern as User: the TenantReadEntityQueryBuilder passed in must match
        /// the QueryBuilderType recorded for Tenant below.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithTenant(TenantReadEntityQueryBuilder tenantReadEntityQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tenant", @alias, tenantReadEntityQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }

        public RoleAssignmentReadEntityQueryBuilder WithTenantId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public RoleAssignmentReadEntityQueryBuilder WithRoleId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RoleId", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptRoleId()
        {
            return ExceptField("RoleId");
        }

        /// <summary>
        /// Here the id method comes before the object method, the reverse of the User, Tenant and
        /// Company pairs, and the metadata table keeps that same order.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithRole(RoleReadEntityQueryBuilder roleReadEntityQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Role", @alias, roleReadEntityQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptRole()
        {
            return ExceptField("Role");
        }

        /// <summary>
        /// Like the other object fields, Company needs a separately built
        /// CompanyReadEntityQueryBuilder that describes which of its fields to fetch.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithCompany(CompanyReadEntityQueryBuilder companyReadEntityQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Company", @alias, companyReadEntityQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptCompany()
        {
            return ExceptField("Company");
        }

        public RoleAssignmentReadEntityQueryBuilder WithCompanyId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Id and the four Created and Modified fields below are plain scalars. Each is added or
        /// removed on its own; no method groups them.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// This method passes only the field name, alias and directives; nothing here shapes or
        /// converts the CreatedAt value.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder WithCreatedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public RoleAssignmentReadEntityQueryBuilder WithCreatedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public RoleAssignmentReadEntityQueryBuilder WithModifiedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public RoleAssignmentReadEntityQueryBuilder WithModifiedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public RoleAssignmentReadEntityQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Takes no arguments and passes two nulls to the base constructor, so every new builder
        /// starts from the state the base sets up for those values.
        /// </summary>
        public RoleAssignmentReadEntityQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Thirteen entries, in the same order as the methods above. The four marked IsComplex each
        /// name the builder type that the matching With method accepts, and every Name must equal
        /// the literal the methods pass.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "User", IsComplex = true, QueryBuilderType = typeof(UserReadEntityQueryBuilder)},
            new GraphQlFieldMetadata {Name = "UserId"},
            new GraphQlFieldMetadata {Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(TenantReadEntityQueryBuilder)},
            new GraphQlFieldMetadata {Name = "TenantId"},
            new GraphQlFieldMetadata {Name = "RoleId"},
            new GraphQlFieldMetadata {Name = "Role", IsComplex = true, QueryBuilderType = typeof(RoleReadEntityQueryBuilder)},
            new GraphQlFieldMetadata {Name = "Company", IsComplex = true, QueryBuilderType = typeof(CompanyReadEntityQueryBuilder)},
            new GraphQlFieldMetadata {Name = "CompanyId"},
            new GraphQlFieldMetadata {Name = "Id"},
            new GraphQlFieldMetadata {Name = "CreatedAt"},
            new GraphQlFieldMetadata {Name = "CreatedBy"},
            new GraphQlFieldMetadata {Name = "ModifiedAt"},
            new GraphQlFieldMetadata {Name = "ModifiedBy"},
        };
    }
}
