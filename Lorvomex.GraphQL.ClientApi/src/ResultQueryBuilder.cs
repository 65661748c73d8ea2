/*
 * Builds the selection for the GraphQL type named Result, which has one plain field also named
 * Result; WithResult adds it and ExceptResult removes it, both returning the builder.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ResultQueryBuilder :
            GraphQlQueryBuilder<ResultQueryBuilder>
        {
            /// <summary>
            /// Type and field share the string Result, but TypeName identifies the type while the
            /// With and Except literals name the field.
            /// </summary>
            protected override string TypeName => "Result";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public ResultQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public ResultQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
