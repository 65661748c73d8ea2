/*
 * Builds GraphQL selection sets for the PdpRole type. Scalar fields go through WithScalarField,
 * while the object fields AvailableProfiles, Application and Permissions take child builders and
 * go through WithObjectField. Every Except method passes the same field name to ExceptField.
 * Application and AvailableProfile builders both accept this builder in turn, so the types can
 * nest in either direction. AllFields exposes a static table of eleven field names with their
 * complexity and builder types.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class PdpRoleQueryBuilder : GraphQlQueryBuilder<PdpRoleQueryBuilder>
	{
		/// <summary>
		/// The type name string is passed to the base class through this override and must match
		/// the server's "PdpRole" type.
		/// </summary>
		protected override string TypeName
		{
            get
            {
				return "PdpRole";
            }
		}

		/// <summary>
		/// The same static array serves every PdpRoleQueryBuilder and is exposed read-only through
		/// IReadOnlyList.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// AvailableProfiles here is plural and takes an AvailableProfileQueryBuilder. This differs
        /// from the singular AvailableProfile field on the role-link builder.
        /// </summary>
        public PdpRoleQueryBuilder WithAvailableProfiles(AvailableProfileQueryBuilder availableProfileQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AvailableProfiles", alias, availableProfileQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptAvailableProfiles()
        {
            return ExceptField("AvailableProfiles");
        }

        /// <summary>
        /// ApplicationId selects the id alone; use WithApplication instead when nested Application
        /// fields are needed.
        /// </summary>
        public PdpRoleQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }

        /// <summary>
        /// Application is selected through an ApplicationQueryBuilder, which can itself take a
        /// PdpRoleQueryBuilder for its Roles field.
        /// </summary>
        public PdpRoleQueryBuilder WithApplication(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Application", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptApplication()
        {
            return ExceptField("Application");
        }

        public PdpRoleQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }

        public PdpRoleQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Permissions takes a PermissionQueryBuilder, the same child type that
        /// ApplicationQueryBuilder uses for its own Permissions field.
        /// </summary>
        public PdpRoleQueryBuilder WithPermissions(PermissionQueryBuilder permissionQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Permissions", alias, permissionQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptPermissions()
        {
            return ExceptField("Permissions");
        }

        /// <summary>
        /// For example, WithId(null, skip) calls WithScalarField("Id", null, [skip, null]); the
        /// skip directive always takes slot 0 and include takes slot 1.
        /// </summary>
        public PdpRoleQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public PdpRoleQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public PdpRoleQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public PdpRoleQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public PdpRoleQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public PdpRoleQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Parameterless; null goes to both base constructor parameters.
        /// </summary>
        public PdpRoleQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// Eleven entries in method order. AvailableProfiles, Application and Permissions are
        /// complex, and each names the builder type its With method accepts.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				// Each entry's Name must equal the literal in its With and Except pair exactly; a
				// rename has to touch all three places.
				Name = "AvailableProfiles",
				IsComplex = true,
				QueryBuilderType = typeof(AvailableProfileQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "ApplicationId",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Application",
				IsComplex = true,
				QueryBuilderType = typeof(ApplicationQueryBuilder)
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
