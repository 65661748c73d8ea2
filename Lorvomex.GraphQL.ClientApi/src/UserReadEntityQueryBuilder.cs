/*
 * Builds field selections for the GraphQL type UserReadEntity, which has ten scalar fields and two
 * object fields, Tenants and RoleAssignments. A static table lists all twelve names for the base
 * class, and the two object fields carry IsComplex and the type of their nested builder. Scalar
 * With methods call WithScalarField with a name, an alias and directives. Object With methods also
 * take a nested builder and call WithObjectField. Except methods pass the name to ExceptField, and
 * every method returns the builder typed as this class so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class UserReadEntityQueryBuilder : GraphQlQueryBuilder<UserReadEntityQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Both base constructor parameters receive null, and the constructor does no other setup.
        /// </summary>
        public UserReadEntityQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This is the schema type name, matched case-sensitively.
                return "UserReadEntity";
            }
        }

        /// <summary>
        /// This array is static, read-only and shared by all instances, and AllFields returns it as
        /// is. Tenants and RoleAssignments are the only entries with IsComplex set. Their
        /// QueryBuilderType names the nested builder class and must match the parameter type of the
        /// corresponding With method.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "Email" },
            new GraphQlFieldMetadata { Name = "FirstName" },
            new GraphQlFieldMetadata { Name = "LastName" },
            new GraphQlFieldMetadata { Name = "PhoneNumber" },
            new GraphQlFieldMetadata { Name = "CheckedUserDataDate" },
            new GraphQlFieldMetadata { IsComplex = true, Name = "Tenants", QueryBuilderType = typeof(TenantReadEntityQueryBuilder)  },
            new GraphQlFieldMetadata { IsComplex = true, Name = "RoleAssignments", QueryBuilderType = typeof(RoleAssignmentReadEntityQueryBuilder)  },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" }
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        #endregion
        #region Methods

        public UserReadEntityQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }

        public UserReadEntityQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FirstName", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptFirstName()
        {
            return ExceptField("FirstName");
        }

        public UserReadEntityQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastName", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptLastName()
        {
            return ExceptField("LastName");
        }

        public UserReadEntityQueryBuilder WithPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptPhoneNumber()
        {
            return ExceptField("PhoneNumber");
        }

        public UserReadEntityQueryBuilder WithCheckedUserDataDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // CheckedUserDataDate is selected as a plain scalar, the same way as the name and
            // phone fields.
            return WithScalarField("CheckedUserDataDate", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptCheckedUserDataDate()
        {
            return ExceptField("CheckedUserDataDate");
        }

        /// <summary>
        /// The caller must supply a TenantReadEntityQueryBuilder describing what to select inside
        /// Tenants. It is passed to WithObjectField together with the field name, the alias and the
        /// two-slot directive array. For example, WithTenants(tenants, "orgs") selects Tenants
        /// under the alias "orgs".
        /// </summary>
        public UserReadEntityQueryBuilder WithTenants(TenantReadEntityQueryBuilder tenantReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tenants", alias, tenantReadEntityQueryBuilder, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptTenants()
        {
            // The name is removed the same way as for scalars. No nested builder is involved when
            // excluding.
            return ExceptField("Tenants");
        }

        public UserReadEntityQueryBuilder WithRoleAssignments(RoleAssignmentReadEntityQueryBuilder roleAssignmentReadEntityQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This works like WithTenants, but takes a RoleAssignmentReadEntityQueryBuilder. That
            // is the type recorded for RoleAssignments in the field table.
            return WithObjectField("RoleAssignments", alias, roleAssignmentReadEntityQueryBuilder, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptRoleAssignments()
        {
            return ExceptField("RoleAssignments");
        }

        public UserReadEntityQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Id and the four audit fields after it come after the two object fields in the table,
            // but they are selected as ordinary scalars.
            return WithScalarField("Id", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public UserReadEntityQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include are placed in a two-slot array in that order. A slot is null when
            // its argument is omitted.
            return WithScalarField("CreatedAt", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public UserReadEntityQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public UserReadEntityQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public UserReadEntityQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective [] { skip, include });
        }

        public UserReadEntityQueryBuilder ExceptModifiedBy()
        {
            // This literal must match both WithModifiedBy and its table entry.
            return ExceptField("ModifiedBy");
        }

        #endregion
    }
}
