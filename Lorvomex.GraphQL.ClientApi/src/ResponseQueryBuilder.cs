/*
 * Lets a query on the Response type select or drop its single scalar field, IsDone. It does this
 * through the inherited WithScalarField and ExceptField helpers, with an optional alias and
 * skip/include directives.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ResponseQueryBuilder : GraphQlQueryBuilder<ResponseQueryBuilder>
    {
        protected override string TypeName { get { return "Response"; } }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        public ResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include });
        }
        public ResponseQueryBuilder ExceptIsDone()
        {
            return ExceptField("IsDone");
        }
        public ResponseQueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// The table has one scalar entry, hence the declared length 1 and no IsComplex or
    /// QueryBuilderType.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[1]
        {
        new GraphQlFieldMetadata
    {
    Name = "IsDone"
    }
        };
    }
}
