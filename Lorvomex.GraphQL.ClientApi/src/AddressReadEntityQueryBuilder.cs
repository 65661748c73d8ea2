/*
 * Builds field selections for the GraphQL type AddressReadEntity, whose five fields are all
 * scalars. A static table gives the base class the full list of field names. Each With/Except pair
 * passes one field name, as a string literal, to the base's WithScalarField or ExceptField. Each
 * method returns the base's result typed as this class, so calls chain, for example new
 * AddressReadEntityQueryBuilder().WithCity().WithZipCode("zip").
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class AddressReadEntityQueryBuilder : GraphQlQueryBuilder<AddressReadEntityQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Both base constructor arguments are null, and the body does no setup of its own.
        /// </summary>
        public AddressReadEntityQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This must equal the schema's type name character for character.
                return "AddressReadEntity";
            }
        }

        /// <summary>
        /// This array is static and read-only, so one instance serves every builder, and AllFields
        /// returns it directly. Its names must match the strings used in the With/Except methods
        /// below. A new schema field needs an entry here as well as its own method pair.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "AddressLine" },
            new GraphQlFieldMetadata { Name = "ZipCode" },
            new GraphQlFieldMetadata { Name = "City" },
            new GraphQlFieldMetadata { Name = "State" },
            new GraphQlFieldMetadata { Name = "Country" }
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

        public AddressReadEntityQueryBuilder WithAddressLine(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The alias is passed through unchanged. For example, WithAddressLine("street") hands
            // "AddressLine" and "street" to the base. Skip and include are packed into a two-slot
            // array in that order, and either slot may be null.
            return WithScalarField("AddressLine", alias, new GraphQlDirective [] { skip, include });
        }

        public AddressReadEntityQueryBuilder ExceptAddressLine()
        {
            // The name must be spelled the same as in WithAddressLine and in the field table.
            return ExceptField("AddressLine");
        }

        public AddressReadEntityQueryBuilder WithZipCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZipCode", alias, new GraphQlDirective [] { skip, include });
        }

        public AddressReadEntityQueryBuilder ExceptZipCode()
        {
            return ExceptField("ZipCode");
        }

        public AddressReadEntityQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("City", alias, new GraphQlDirective [] { skip, include });
        }

        public AddressReadEntityQueryBuilder ExceptCity()
        {
            return ExceptField("City");
        }

        public AddressReadEntityQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("State", alias, new GraphQlDirective [] { skip, include });
        }

        public AddressReadEntityQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }

        public AddressReadEntityQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Country", alias, new GraphQlDirective [] { skip, include });
        }

        public AddressReadEntityQueryBuilder ExceptCountry()
        {
            return ExceptField("Country");
        }

        #endregion
    }
}
