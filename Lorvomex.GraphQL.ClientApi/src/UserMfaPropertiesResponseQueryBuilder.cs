/*
 * Builds GraphQL selection sets for UserMfaPropertiesResponse, whose eleven fields are all
 * scalars. Every With method calls WithScalarField with the field name, an optional alias and a
 * skip/include array, and every Except method calls ExceptField with the same name. No method
 * takes a child builder, so a selection from this type never nests further.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi
{ 
	public class UserMfaPropertiesResponseQueryBuilder : GraphQlQueryBuilder<UserMfaPropertiesResponseQueryBuilder>
	{
		/// <summary>
		/// The type name string reaches the base class only through this override and must stay
		/// "UserMfaPropertiesResponse".
		/// </summary>
		protected override string TypeName
		{
            get
            {
				return "UserMfaPropertiesResponse";
            }
		}

		/// <summary>
		/// Returns the static metadata table shared by all instances, exposed read-only.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields =>AllFieldMetadata;


        /// <summary>
        /// For example, WithFirstName("given") calls WithScalarField("FirstName", "given", [null,
        /// null]) and returns the builder for chaining.
        /// </summary>
        public UserMfaPropertiesResponseQueryBuilder WithFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FirstName", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptFirstName()
        {
            return ExceptField("FirstName");
        }

        public UserMfaPropertiesResponseQueryBuilder WithLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastName", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptLastName()
        {
            return ExceptField("LastName");
        }

        /// <summary>
        /// The literal "DiplayName" appears identically in this method, its Except method and the
        /// metadata entry; changing it in one place but not the others would leave them out of
        /// step.
        /// </summary>
        public UserMfaPropertiesResponseQueryBuilder WithDiplayName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DiplayName", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptDiplayName()
        {
            return ExceptField("DiplayName");
        }

        public UserMfaPropertiesResponseQueryBuilder WithPhoneNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PhoneNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptPhoneNumber()
        {
            return ExceptField("PhoneNumber");
        }

        public UserMfaPropertiesResponseQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("City", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptCity()
        {
            return ExceptField("City");
        }

        public UserMfaPropertiesResponseQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Country", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptCountry()
        {
            return ExceptField("Country");
        }

        public UserMfaPropertiesResponseQueryBuilder WithPostalCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PostalCode", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptPostalCode()
        {
            return ExceptField("PostalCode");
        }

        public UserMfaPropertiesResponseQueryBuilder WithStreetAddress(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StreetAddress", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptStreetAddress()
        {
            return ExceptField("StreetAddress");
        }

        public UserMfaPropertiesResponseQueryBuilder WithCreatedDateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedDateTime", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptCreatedDateTime()
        {
            return ExceptField("CreatedDateTime");
        }

        /// <summary>
        /// MfaSmsNumber and MfaMethod follow the same scalar pattern as the profile fields above,
        /// with no child builder.
        /// </summary>
        public UserMfaPropertiesResponseQueryBuilder WithMfaSmsNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MfaSmsNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptMfaSmsNumber()
        {
            return ExceptField("MfaSmsNumber");
        }

        public UserMfaPropertiesResponseQueryBuilder WithMfaMethod(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MfaMethod", alias, new GraphQlDirective[] { skip, include });
        }

        public UserMfaPropertiesResponseQueryBuilder ExceptMfaMethod()
        {
            return ExceptField("MfaMethod");
        }

        /// <summary>
        /// Parameterless; both base constructor arguments are null.
        /// </summary>
        public UserMfaPropertiesResponseQueryBuilder() 
            : base(null, null)
        { }

        /// <summary>
        /// Eleven entries, all with IsComplex = false and a null QueryBuilderType, in the same
        /// order as the method pairs.
        /// </summary>
        private readonly static GraphQlFieldMetadata[] AllFieldMetadata = 
		new GraphQlFieldMetadata[] { 
			new GraphQlFieldMetadata
			{ 
				// Each Name must match its With and Except literal exactly, including case.
				Name = "FirstName",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "LastName",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "DiplayName",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "PhoneNumber",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "City",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "Country",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "PostalCode",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "StreetAddress",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "CreatedDateTime",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "MfaSmsNumber",
				IsComplex = false,
				QueryBuilderType = null
			},
			new GraphQlFieldMetadata
			{ 
				Name = "MfaMethod",
				IsComplex = false,
				QueryBuilderType = null
			}};


	}
}
