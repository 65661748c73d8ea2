/*
 * Builds the selection for the GraphQL type "Rozliczenie", which has two fields, both of them
 * objects. Each With method forwards the field name, an optional alias, the skip/include
 * directives and a nested builder to WithObjectField, and each Except method forwards the name to
 * ExceptField. AllFields returns the static two-entry table.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RozliczenieQueryBuilder : GraphQlQueryBuilder<RozliczenieQueryBuilder>
    {
        protected override string TypeName => "Rozliczenie";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// What is read inside Odliczenia is set entirely by the OdliczenieQueryBuilder passed in;
        /// this class has no scalar fields of its own.
        /// </summary>
        public RozliczenieQueryBuilder WithOdliczenia(OdliczenieQueryBuilder odliczenieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Odliczenia", alias, odliczenieQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public RozliczenieQueryBuilder ExceptOdliczenia()
        {
            return ExceptField("Odliczenia");
        }

        /// <summary>
        /// This mirrors WithOdliczenia, using ObciazenieQueryBuilder for the sub-selection.
        /// </summary>
        public RozliczenieQueryBuilder WithObciazenia(ObciazenieQueryBuilder obciazenieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Obciazenia", alias, obciazenieQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public RozliczenieQueryBuilder ExceptObciazenia()
        {
            return ExceptField("Obciazenia");
        }

        public RozliczenieQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Both entries are complex and name a builder type, matching the two WithObjectField
        /// calls.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Odliczenia", IsComplex = true, QueryBuilderType = typeof(OdliczenieQueryBuilder) },new GraphQlFieldMetadata { Name = "Obciazenia", IsComplex = true, QueryBuilderType = typeof(ObciazenieQueryBuilder) }        };
    }
}
