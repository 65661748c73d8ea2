/*
 * Builds the selection for the GraphQL type "ZamowienieV3", which has one object field and one
 * scalar field, by chaining With and Except calls that forward to the base class.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ZamowienieV3QueryBuilder : GraphQlQueryBuilder<ZamowienieV3QueryBuilder>
    {
        protected override string TypeName => "ZamowienieV3";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Wiersze is an object field, so its inner selection comes from the
        /// ZamowienieWierszV3QueryBuilder passed in.
        /// </summary>
        public ZamowienieV3QueryBuilder WithWiersze(ZamowienieWierszV3QueryBuilder zamowienieWierszV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Wiersze", alias, zamowienieWierszV3QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public ZamowienieV3QueryBuilder ExceptWiersze()
        {
            return ExceptField("Wiersze");
        }

        /// <summary>
        /// Wartosc is a scalar field; only the name, the alias and the skip/include array are
        /// forwarded.
        /// </summary>
        public ZamowienieV3QueryBuilder WithWartosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Wartosc", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public ZamowienieV3QueryBuilder ExceptWartosc()
        {
            return ExceptField("Wartosc");
        }

        public ZamowienieV3QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// There are two entries, in method order: Wiersze is complex with its builder type, and
        /// Wartosc sets only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Wiersze", IsComplex = true, QueryBuilderType = typeof(ZamowienieWierszV3QueryBuilder) },new GraphQlFieldMetadata { Name = "Wartosc" }        };
    }
}
