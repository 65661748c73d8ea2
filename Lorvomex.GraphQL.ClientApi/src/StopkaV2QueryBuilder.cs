/*
 * Builds the selection for the GraphQL type "StopkaV2", which has two fields: With calls forward
 * the name, alias and skip/include directives to the base class, and Except calls forward the name
 * to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class StopkaV2QueryBuilder : GraphQlQueryBuilder<StopkaV2QueryBuilder>
    {
        protected override string TypeName => "StopkaV2";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Informacje takes no nested builder and goes through WithScalarField, even though its
        /// table entry is flagged IsComplex.
        /// </summary>
        public StopkaV2QueryBuilder WithInformacje(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Informacje", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public StopkaV2QueryBuilder ExceptInformacje()
        {
            return ExceptField("Informacje");
        }

        /// <summary>
        /// The passed StopkaRejestrV2QueryBuilder defines what is selected inside Rejestry.
        /// </summary>
        public StopkaV2QueryBuilder WithRejestry(StopkaRejestrV2QueryBuilder stopkaRejestrV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Rejestry", alias, stopkaRejestrV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public StopkaV2QueryBuilder ExceptRejestry()
        {
            return ExceptField("Rejestry");
        }

        public StopkaV2QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Both entries set IsComplex, but only Rejestry names a builder type. Informacje has none,
        /// which matches its With method taking no nested builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Informacje", IsComplex = true },new GraphQlFieldMetadata { Name = "Rejestry", IsComplex = true, QueryBuilderType = typeof(StopkaRejestrV2QueryBuilder) }        };
    }
}
