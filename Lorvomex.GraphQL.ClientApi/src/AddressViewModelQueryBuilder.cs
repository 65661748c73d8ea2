/*
 * Selects fields of the AddressViewModel GraphQL type, all of which are scalars. Each With method
 * asks the generic base builder to add one field by name, with an optional alias and optional skip
 * or include directives. Each Except method asks the base to drop that field. Both kinds of method
 * return this builder's own type, so calls can be chained. AllFields exposes a fixed static
 * metadata table that names the same five fields the methods use.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class AddressViewModelQueryBuilder : GraphQlQueryBuilder<AddressViewModelQueryBuilder>
    {
        /// <summary>
        /// Name of the GraphQL type, supplied to the base builder; it matches the class name
        /// without the QueryBuilder suffix.
        /// </summary>
        protected override string TypeName { get; } = "AddressViewModel";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Both directive slots go into the array even when they are null, their default, so what
        /// happens to null entries is decided by WithScalarField.
        /// </summary>
        public AddressViewModelQueryBuilder WithAddressLine(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AddressLine", @alias, new GraphQlDirective[]{skip, include});
        }
        public AddressViewModelQueryBuilder ExceptAddressLine()
        {
            return ExceptField("AddressLine");
        }

        public AddressViewModelQueryBuilder WithZipCode(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZipCode", @alias, new GraphQlDirective[]{skip, include});
        }
        public AddressViewModelQueryBuilder ExceptZipCode()
        {
            return ExceptField("ZipCode");
        }

        public AddressViewModelQueryBuilder WithCity(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("City", @alias, new GraphQlDirective[]{skip, include});
        }
        public AddressViewModelQueryBuilder ExceptCity()
        {
            return ExceptField("City");
        }

        public AddressViewModelQueryBuilder WithState(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("State", @alias, new GraphQlDirective[]{skip, include});
        }
        public AddressViewModelQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }

        public AddressViewModelQueryBuilder WithCountry(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Country", @alias, new GraphQlDirective[]{skip, include});
        }
        public AddressViewModelQueryBuilder ExceptCountry()
        {
            return ExceptField("Country");
        }

        public AddressViewModelQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Static, so one table is shared by every instance. Each Name here must match the literal
        /// string passed by the paired With and Except methods, or the table and the selection
        /// methods will name different fields.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "AddressLine"},
            new GraphQlFieldMetadata {Name = "ZipCode"},
            new GraphQlFieldMetadata {Name = "City"},
            new GraphQlFieldMetadata {Name = "State"},
            new GraphQlFieldMetadata {Name = "Country"},
        };
    }
}
