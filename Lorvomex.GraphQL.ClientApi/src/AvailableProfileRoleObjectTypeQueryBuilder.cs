/*
 * Builds GraphQL selection sets for AvailableProfileRoleObjectType, which links one
 * AvailableProfile to one PdpRole. Each link is selectable either as a scalar id
 * (AvailableProfileId, RoleId) or as a nested object (AvailableProfile, Role). The With methods
 * forward the name, alias and a skip/include array to the base helpers, and the Except methods
 * forward the name to ExceptField. The static metadata table lists nine fields and ties each
 * object field to its child builder type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class AvailableProfileRoleObjectTypeQueryBuilder : GraphQlQueryBuilder<AvailableProfileRoleObjectTypeQueryBuilder>
	{
		/// <summary>
		/// The base class reads the GraphQL type name from this override; it must stay identical to
		/// "AvailableProfileRoleObjectType" as the server names it.
		/// </summary>
		protected override string TypeName
		{
            get
            {
				return "AvailableProfileRoleObjectType";
            }
		}

		/// <summary>
		/// Returns the shared static table; every instance of this builder sees the same nine
		/// entries.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// The field name here is singular ("AvailableProfile"), unlike the plural
        /// "AvailableProfiles" in the Application and PdpRole builders. Keep the exact literal when
        /// editing.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder WithAvailableProfile(AvailableProfileQueryBuilder availableProfileQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AvailableProfile", alias, availableProfileQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptAvailableProfile()
        {
            return ExceptField("AvailableProfile");
        }

        /// <summary>
        /// AvailableProfileId is the scalar counterpart of AvailableProfile, so selecting it needs
        /// no child builder.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder WithAvailableProfileId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AvailableProfileId", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptAvailableProfileId()
        {
            return ExceptField("AvailableProfileId");
        }

        /// <summary>
        /// RoleId pairs with the Role object field in the same way that AvailableProfileId pairs
        /// with AvailableProfile.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder WithRoleId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RoleId", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptRoleId()
        {
            return ExceptField("RoleId");
        }

        /// <summary>
        /// Role is selected through a PdpRoleQueryBuilder; skip and include land in a two-slot
        /// array, and either slot may be null.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder WithRole(PdpRoleQueryBuilder pdpRoleQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Role", alias, pdpRoleQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptRole()
        {
            return ExceptField("Role");
        }

        /// <summary>
        /// For example, WithId("linkId") calls WithScalarField("Id", "linkId", [null, null]) and
        /// returns the builder typed as AvailableProfileRoleObjectTypeQueryBuilder for chaining.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AvailableProfileRoleObjectTypeQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AvailableProfileRoleObjectTypeQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AvailableProfileRoleObjectTypeQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public AvailableProfileRoleObjectTypeQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileRoleObjectTypeQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Parameterless; both base constructor arguments are null.
        /// </summary>
        public AvailableProfileRoleObjectTypeQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// Nine entries. Only AvailableProfile and Role are complex, and they point at
        /// AvailableProfileQueryBuilder and PdpRoleQueryBuilder respectively.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				// The complex flag and the builder type must agree with the With method's
				// parameter type, since both describe the same field.
				Name = "AvailableProfile",
				IsComplex = true,
				QueryBuilderType = typeof(AvailableProfileQueryBuilder)
			},
			new GraphQlFieldMetadata
			{ 
				Name = "AvailableProfileId",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "RoleId",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Role",
				IsComplex = true,
				QueryBuilderType = typeof(PdpRoleQueryBuilder)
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
