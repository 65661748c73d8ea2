
/*
 * Selects the two scalar fields of the Obciazenie GraphQL type, KwotaObciazenia and
 * PowodObciazenia. Each With call is forwarded to WithScalarField with an optional alias and skip
 * or include directives, each Except call is forwarded to ExceptField, and AllFields returns the
 * matching static metadata.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class ObciazenieQueryBuilder : GraphQlQueryBuilder<ObciazenieQueryBuilder>
    {
        protected override string TypeName { get; } = "Obciazenie";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public ObciazenieQueryBuilder WithKwotaObciazenia(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KwotaObciazenia", @alias, new GraphQlDirective[]{skip, include});
        }
        public ObciazenieQueryBuilder ExceptKwotaObciazenia()
        {
            return ExceptField("KwotaObciazenia");
        }

        public ObciazenieQueryBuilder WithPowodObciazenia(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PowodObciazenia", @alias, new GraphQlDirective[]{skip, include});
        }
        public ObciazenieQueryBuilder ExceptPowodObciazenia()
        {
            return ExceptField("PowodObciazenia");
        }

        public ObciazenieQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Two entries, both scalar, named with the same strings the methods above pass.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "KwotaObciazenia"},
            new GraphQlFieldMetadata {Name = "PowodObciazenia"},
        };
    }
}
