/*
 * Builds the selection set for the UserAddressViewModel type, whose five scalar fields are
 * AddressLine, ZipCode, City, State and Country. Each With method passes the name, an optional
 * alias and the skip/include pair to WithScalarField. Each Except method passes only the name to
 * ExceptField. The static AllFieldMetadata table holds the same names in the same order and is
 * what the AllFields override returns.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserAddressViewModelQueryBuilder : GraphQlQueryBuilder<UserAddressViewModelQueryBuilder>
    {
        /// <summary>
        /// Schema type name given to the base; it differs from the class name only by the
        /// QueryBuilder suffix.
        /// </summary>
        protected override string TypeName => "UserAddressViewModel";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The matching ExceptAddressLine takes no alias and passes only the name "AddressLine" to
        /// ExceptField.
        /// </summary>
        public UserAddressViewModelQueryBuilder WithAddressLine(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AddressLine", alias, new GraphQlDirective[] { skip, include });
        }

        public UserAddressViewModelQueryBuilder ExceptAddressLine()
        {
            return ExceptField("AddressLine");
        }

        public UserAddressViewModelQueryBuilder WithZipCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZipCode", alias, new GraphQlDirective[] { skip, include });
        }

        public UserAddressViewModelQueryBuilder ExceptZipCode()
        {
            return ExceptField("ZipCode");
        }

        public UserAddressViewModelQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("City", alias, new GraphQlDirective[] { skip, include });
        }

        public UserAddressViewModelQueryBuilder ExceptCity()
        {
            return ExceptField("City");
        }

        public UserAddressViewModelQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("State", alias, new GraphQlDirective[] { skip, include });
        }

        public UserAddressViewModelQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }

        public UserAddressViewModelQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Country", alias, new GraphQlDirective[] { skip, include });
        }

        public UserAddressViewModelQueryBuilder ExceptCountry()
        {
            return ExceptField("Country");
        }


        /// <summary>
        /// The only constructor takes no arguments and passes null for both base parameters.
        /// </summary>
        public UserAddressViewModelQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Five scalar entries with only Name set, kept in the same order as the methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "AddressLine" }, 
            new GraphQlFieldMetadata { Name = "ZipCode" }, 
            new GraphQlFieldMetadata { Name = "City" }, 
            new GraphQlFieldMetadata { Name = "State" }, 
            new GraphQlFieldMetadata { Name = "Country" }, 
        };
    }
}
