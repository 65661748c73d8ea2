/*
 * Builds the field selection for the UserTenantProfile GraphQL type, which links a user, a tenant,
 * an application and an available profile. Four of its thirteen fields are nested objects
 * (AvailableProfile, User, Tenant, Application), each paired with a scalar id field. The rest are
 * Id and the created/modified audit fields. Scalar With methods call WithScalarField, object With
 * methods pass a caller-built builder to WithObjectField, and every Except method passes only the
 * name to ExceptField. The static metadata array lists all thirteen names in method order and
 * records each object field's builder type.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantProfileQueryBuilder : GraphQlQueryBuilder<UserTenantProfileQueryBuilder>
    {
        /// <summary>
        /// Caller supplies an AvailableProfileQueryBuilder for the nested AvailableProfile
        /// selection; it goes to WithObjectField between alias and directives.
        /// </summary>
        public UserTenantProfileQueryBuilder WithAvailableProfile(AvailableProfileQueryBuilder availableProfileQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AvailableProfile", alias, availableProfileQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptAvailableProfile()
        {
            return ExceptField("AvailableProfile");
        }

        /// <summary>
        /// AvailableProfileId is a scalar separate from the AvailableProfile object; either, both
        /// or neither can be selected.
        /// </summary>
        public UserTenantProfileQueryBuilder WithAvailableProfileId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AvailableProfileId", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptAvailableProfileId()
        {
            return ExceptField("AvailableProfileId");
        }

        /// <summary>
        /// UserId and User follow the same pairing: a scalar id here, the nested object in
        /// WithUser.
        /// </summary>
        public UserTenantProfileQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptUserId()
        {
            return ExceptField("UserId");
        }

        /// <summary>
        /// Takes a UserQueryBuilder for the nested User selection; its metadata entry records the
        /// same builder type.
        /// </summary>
        public UserTenantProfileQueryBuilder WithUser(UserQueryBuilder userQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("User", alias, userQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptUser()
        {
            return ExceptField("User");
        }

        /// <summary>
        /// TenantId is the scalar half of the tenant pair; the nested object comes from WithTenant.
        /// </summary>
        public UserTenantProfileQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        /// <summary>
        /// Tenant is built with TenantResponseQueryBuilder, and the metadata entry for Tenant names
        /// that same type.
        /// </summary>
        public UserTenantProfileQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptTenant()
        {
            return ExceptField("Tenant");
        }

        /// <summary>
        /// ApplicationId is the scalar half of the application pair.
        /// </summary>
        public UserTenantProfileQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }

        /// <summary>
        /// Application takes an ApplicationQueryBuilder, matching its metadata entry.
        /// </summary>
        public UserTenantProfileQueryBuilder WithApplication(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Application", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptApplication()
        {
            return ExceptField("Application");
        }

        /// <summary>
        /// Id and the four audit fields after it are plain scalars, the same names
        /// BannerResponseQueryBuilder uses.
        /// </summary>
        public UserTenantProfileQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// CreatedAt, CreatedBy, ModifiedAt and ModifiedBy each have their own With/Except pair and
        /// can be chosen independently.
        /// </summary>
        public UserTenantProfileQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public UserTenantProfileQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public UserTenantProfileQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public UserTenantProfileQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UserTenantProfileQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Parameterless constructor; null goes to both base constructor arguments.
        /// </summary>
        public UserTenantProfileQueryBuilder() : base(null, null) { }
        
        /// <summary>
        /// GraphQL type name handed to the base class.
        /// </summary>
        protected override string TypeName => "UserTenantProfile";
        /// <summary>
        /// Thirteen entries in method order; the four object fields set IsComplex and a
        /// QueryBuilderType that must match the parameter type of their With method, while the
        /// scalar entries set only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "AvailableProfile",
                IsComplex = true,
                QueryBuilderType = typeof(AvailableProfileQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "AvailableProfileId",
            },
            new GraphQlFieldMetadata
            {
                Name = "UserId",
            },
            new GraphQlFieldMetadata
            {
                Name = "User",
                IsComplex = true,
                QueryBuilderType = typeof(UserQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "TenantId",
            },
            new GraphQlFieldMetadata
            {
                Name = "Tenant",
                IsComplex = true,
                QueryBuilderType = typeof(TenantResponseQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "ApplicationId",
            },
            new GraphQlFieldMetadata
            {
                Name = "Application",
                IsComplex = true,
                QueryBuilderType = typeof(ApplicationQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "Id",
            },
            new GraphQlFieldMetadata
            {
                Name = "CreatedAt",
            },
            new GraphQlFieldMetadata
            {
                Name = "CreatedBy",
            },
            new GraphQlFieldMetadata
            {
                Name = "ModifiedAt",
            },
            new GraphQlFieldMetadata
            {
                Name = "ModifiedBy",
            },
        };
        /// <summary>
        /// Exposes the shared static array through the read-only interface, with no per-call copy.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
