/*
 * Builds GraphQL selection sets for the AvailableProfile type. The With methods pass a field name,
 * an optional alias and skip/include directives to the base's scalar or object helpers, and the
 * Except methods pass only the name to ExceptField. The two object fields are Application and
 * Roles. Because ApplicationQueryBuilder also accepts this builder for its AvailableProfiles
 * field, the two types can nest inside each other as deeply as the caller chains them. AllFields
 * returns a static table of the ten selectable names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class AvailableProfileQueryBuilder : GraphQlQueryBuilder<AvailableProfileQueryBuilder>
	{
		/// <summary>
		/// Given to the base class through the override; the string must stay "AvailableProfile" to
		/// match the type this builder selects from.
		/// </summary>
		protected override string TypeName
		{
            get
            {
				return "AvailableProfile";
            }
		}

		/// <summary>
		/// All instances share one static array exposed read-only; readonly on the field does not
		/// make the metadata objects themselves immutable.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;

        /// <summary>
        /// ApplicationId is the scalar form and Application the object form of the same link, so a
        /// query can ask for just the id or for nested Application fields.
        /// </summary>
        public AvailableProfileQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApplicationId", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptApplicationId()
        {
            return ExceptField("ApplicationId");
        }

        /// <summary>
        /// Takes an ApplicationQueryBuilder, and that builder in turn accepts an
        /// AvailableProfileQueryBuilder. Nesting therefore stops wherever the caller stops passing
        /// child builders.
        /// </summary>
        public AvailableProfileQueryBuilder WithApplication(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Application", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptApplication()
        {
            return ExceptField("Application");
        }

        public AvailableProfileQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }

        public AvailableProfileQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Roles is selected through a PdpRoleQueryBuilder, matching the QueryBuilderType recorded
        /// for "Roles" in AllFieldMetadata.
        /// </summary>
        public AvailableProfileQueryBuilder WithRoles(PdpRoleQueryBuilder pdpRoleQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Roles", alias, pdpRoleQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptRoles()
        {
            return ExceptField("Roles");
        }

        public AvailableProfileQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AvailableProfileQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AvailableProfileQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AvailableProfileQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public AvailableProfileQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableProfileQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Takes no arguments and passes null for both base constructor parameters.
        /// </summary>
        public AvailableProfileQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// Ten entries in the same order as the method pairs. Only Application and Roles are
        /// complex, and each names the builder type its With method accepts.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				// Each Name string must match the literal used in the corresponding With and
				// Except methods exactly, including case.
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
				Name = "Roles",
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
