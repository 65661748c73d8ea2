
/*
 * Selects the three scalar fields of the TPowodZwolnieniaV2 GraphQL type: PodstawaZwolnienia,
 * Dyrektywa and PodstawaPrawna. With methods forward to WithScalarField and Except methods forward
 * to ExceptField. AllFields returns the fixed static list of those names.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class TPowodZwolnieniaV2QueryBuilder : GraphQlQueryBuilder<TPowodZwolnieniaV2QueryBuilder>
    {
        protected override string TypeName { get; } = "TPowodZwolnieniaV2";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// An alias, when given, is passed to WithScalarField with the field name; the name itself
        /// stays PodstawaZwolnienia whatever alias is used.
        /// </summary>
        public TPowodZwolnieniaV2QueryBuilder WithPodstawaZwolnienia(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PodstawaZwolnienia", @alias, new GraphQlDirective[]{skip, include});
        }
        public TPowodZwolnieniaV2QueryBuilder ExceptPodstawaZwolnienia()
        {
            return ExceptField("PodstawaZwolnienia");
        }

        public TPowodZwolnieniaV2QueryBuilder WithDyrektywa(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Dyrektywa", @alias, new GraphQlDirective[]{skip, include});
        }
        public TPowodZwolnieniaV2QueryBuilder ExceptDyrektywa()
        {
            return ExceptField("Dyrektywa");
        }

        public TPowodZwolnieniaV2QueryBuilder WithPodstawaPrawna(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PodstawaPrawna", @alias, new GraphQlDirective[]{skip, include});
        }
        public TPowodZwolnieniaV2QueryBuilder ExceptPodstawaPrawna()
        {
            return ExceptField("PodstawaPrawna");
        }

        public TPowodZwolnieniaV2QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Three scalar entries. Adding a field to this type needs a new With and Except pair plus
        /// an entry here with the same name.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "PodstawaZwolnienia"},
            new GraphQlFieldMetadata {Name = "Dyrektywa"},
            new GraphQlFieldMetadata {Name = "PodstawaPrawna"},
        };
    }
}
