
/*
 * Builds selections on the DostawaNowychSrodkowTransportuV2 GraphQL type, which has two scalar
 * fields and one nested object field. Scalar fields go through WithScalarField.
 * NoweSrodkiTransportu takes a TNowySrodekTransportuV2QueryBuilder, which is handed to
 * WithObjectField for the nested selection. Except methods remove a field by name, and AllFields
 * reports the static metadata table listing all three fields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class DostawaNowychSrodkowTransportuV2QueryBuilder : GraphQlQueryBuilder<DostawaNowychSrodkowTransportuV2QueryBuilder>
    {
        protected override string TypeName { get; } = "DostawaNowychSrodkowTransportuV2";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public DostawaNowychSrodkowTransportuV2QueryBuilder WithDostawaNowegoSrodkaTransportu(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DostawaNowegoSrodkaTransportu", @alias, new GraphQlDirective[]{skip, include});
        }
        public DostawaNowychSrodkowTransportuV2QueryBuilder ExceptDostawaNowegoSrodkaTransportu()
        {
            return ExceptField("DostawaNowegoSrodkaTransportu");
        }

        public DostawaNowychSrodkowTransportuV2QueryBuilder WithWywozNowegSrodkaTransportu(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WywozNowegSrodkaTransportu", @alias, new GraphQlDirective[]{skip, include});
        }
        public DostawaNowychSrodkowTransportuV2QueryBuilder ExceptWywozNowegSrodkaTransportu()
        {
            return ExceptField("WywozNowegSrodkaTransportu");
        }

        /// <summary>
        /// The caller must build the nested TNowySrodekTransportuV2QueryBuilder first and pass it
        /// in. Its type must agree with the QueryBuilderType recorded for NoweSrodkiTransportu in
        /// the metadata below.
        /// </summary>
        public DostawaNowychSrodkowTransportuV2QueryBuilder WithNoweSrodkiTransportu(TNowySrodekTransportuV2QueryBuilder tNowySrodekTransportuV2QueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("NoweSrodkiTransportu", @alias, tNowySrodekTransportuV2QueryBuilder, new GraphQlDirective[]{skip, include});
        }
        public DostawaNowychSrodkowTransportuV2QueryBuilder ExceptNoweSrodkiTransportu()
        {
            return ExceptField("NoweSrodkiTransportu");
        }

        public DostawaNowychSrodkowTransportuV2QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Only the object field is flagged IsComplex and carries the builder type for its nested
        /// selection; the two scalar entries carry only a Name.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "DostawaNowegoSrodkaTransportu"},
            new GraphQlFieldMetadata {Name = "WywozNowegSrodkaTransportu"},
            new GraphQlFieldMetadata {Name = "NoweSrodkiTransportu", IsComplex = true, QueryBuilderType = typeof(TNowySrodekTransportuV2QueryBuilder)},
        };
    }
}
