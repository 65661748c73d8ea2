/*
 * Builds GraphQL selection sets for the Application type by recording which fields to include or
 * drop. Each With method forwards a field name, an optional alias and a two-slot directive array
 * to the generic base's WithScalarField or WithObjectField. Each Except method forwards the same
 * name to ExceptField. Object fields take a child builder for AvailableProfile, Permission,
 * PdpRole or TenantApplication, so a nested selection is expressed by passing in a configured
 * child. AllFields exposes a static table of the same eleven names, marking which ones are complex
 * and which builder type serves them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class ApplicationQueryBuilder : GraphQlQueryBuilder<ApplicationQueryBuilder>
	{
		/// <summary>
		/// The constant type name reaches the base class only through this protected override, so
		/// it must stay identical to the type name used by the server.
		/// </summary>
		protected override string TypeName
		{
            get
            {
				return "Application";
            }
		}

		/// <summary>
		/// Hands out the shared static array as IReadOnlyList, so callers cannot replace entries
		/// through this view; every ApplicationQueryBuilder instance returns the same array.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// Object-field pattern: the caller passes a child builder that carries the nested
        /// selection. The skip and include arguments go into one two-slot array, and either slot is
        /// null when the caller omits it.
        /// </summary>
        public ApplicationQueryBuilder WithAvailableProfiles(AvailableProfileQueryBuilder availableProfileQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AvailableProfiles", alias, availableProfileQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Except methods take no alias or directives; only the field name goes to the base, and it
        /// must match the name used by the With method and the metadata entry.
        /// </summary>
        public ApplicationQueryBuilder ExceptAvailableProfiles()
        {
            return ExceptField("AvailableProfiles");
        }

        /// <summary>
        /// Scalar-field pattern with no child builder. For example, WithKey("appKey") calls
        /// WithScalarField("Key", "appKey", [null, null]) and returns the result typed as
        /// ApplicationQueryBuilder, so calls can be chained.
        /// </summary>
        public ApplicationQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }

        public ApplicationQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public ApplicationQueryBuilder WithPermissions(PermissionQueryBuilder permissionQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Permissions", alias, permissionQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptPermissions()
        {
            return ExceptField("Permissions");
        }

        public ApplicationQueryBuilder WithRoles(PdpRoleQueryBuilder pdpRoleQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Roles", alias, pdpRoleQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptRoles()
        {
            return ExceptField("Roles");
        }

        public ApplicationQueryBuilder WithTenantApplications(TenantApplicationQueryBuilder tenantApplicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("TenantApplications", alias, tenantApplicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptTenantApplications()
        {
            return ExceptField("TenantApplications");
        }

        /// <summary>
        /// Id, CreatedAt, CreatedBy, ModifiedAt and ModifiedBy use the same names in the
        /// AvailableProfile, AvailableProfileRoleObjectType and PdpRole builders, so a change to
        /// one of these names applies to all four.
        /// </summary>
        public ApplicationQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public ApplicationQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public ApplicationQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public ApplicationQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public ApplicationQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public ApplicationQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Has no parameters and passes null for both base constructor arguments; the field choices
        /// come only from the With and Except calls.
        /// </summary>
        public ApplicationQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// readonly fixes only the array reference, not its entries. Because the array is static,
        /// it is initialized before AllFields first reads it. Entry order follows the order of the
        /// With methods above.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				// A complex entry pairs IsComplex = true with the builder type that its With
				// method accepts; scalar entries leave QueryBuilderType null. A new field needs
				// both a method pair and a matching entry here.
				Name = "AvailableProfiles",
				IsComplex = true,
				QueryBuilderType = typeof(AvailableProfileQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Key",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Name",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Permissions",
				IsComplex = true,
				QueryBuilderType = typeof(PermissionQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Roles",
				IsComplex = true,
				QueryBuilderType = typeof(PdpRoleQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "TenantApplications",
				IsComplex = true,
				QueryBuilderType = typeof(TenantApplicationQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Id",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "CreatedAt",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "CreatedBy",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "ModifiedAt",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "ModifiedBy",
				IsComplex = false,
				QueryBuilderType = null
			}};


	}
}
