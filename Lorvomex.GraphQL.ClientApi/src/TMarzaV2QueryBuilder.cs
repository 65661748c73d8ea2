
/*
 * Selects the four scalar fields of the TMarzaV2 GraphQL type: BiuroPodrozy, TowarUzywany,
 * DzieloSztuki and Antyki. Every With method forwards the field name, an optional alias and skip
 * or include directives to WithScalarField. Every Except method forwards the name to ExceptField,
 * and AllFields returns a static table of the same four names.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class TMarzaV2QueryBuilder : GraphQlQueryBuilder<TMarzaV2QueryBuilder>
    {
        protected override string TypeName { get; } = "TMarzaV2";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include are both optional and both go into the directive array, so a call can
        /// set either, both or neither.
        /// </summary>
        public TMarzaV2QueryBuilder WithBiuroPodrozy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("BiuroPodrozy", @alias, new GraphQlDirective[]{skip, include});
        }
        public TMarzaV2QueryBuilder ExceptBiuroPodrozy()
        {
            return ExceptField("BiuroPodrozy");
        }

        public TMarzaV2QueryBuilder WithTowarUzywany(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TowarUzywany", @alias, new GraphQlDirective[]{skip, include});
        }
        public TMarzaV2QueryBuilder ExceptTowarUzywany()
        {
            return ExceptField("TowarUzywany");
        }

        public TMarzaV2QueryBuilder WithDzieloSztuki(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DzieloSztuki", @alias, new GraphQlDirective[]{skip, include});
        }
        public TMarzaV2QueryBuilder ExceptDzieloSztuki()
        {
            return ExceptField("DzieloSztuki");
        }

        public TMarzaV2QueryBuilder WithAntyki(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Antyki", @alias, new GraphQlDirective[]{skip, include});
        }
        public TMarzaV2QueryBuilder ExceptAntyki()
        {
            return ExceptField("Antyki");
        }

        public TMarzaV2QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// No entry is complex, which matches the absence of a nested builder parameter on every
        /// method above.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "BiuroPodrozy"},
            new GraphQlFieldMetadata {Name = "TowarUzywany"},
            new GraphQlFieldMetadata {Name = "DzieloSztuki"},
            new GraphQlFieldMetadata {Name = "Antyki"},
        };
    }
}
