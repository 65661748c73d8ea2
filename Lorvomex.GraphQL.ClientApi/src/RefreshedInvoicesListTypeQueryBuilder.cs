/*
 * Builds the selection for a RefreshedInvoicesListType with one field, Result; WithResult adds it
 * and ExceptResult removes it, both returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RefreshedInvoicesListTypeQueryBuilder :
            GraphQlQueryBuilder<RefreshedInvoicesListTypeQueryBuilder>
        {
            protected override string TypeName => "RefreshedInvoicesListType";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                    IsComplex = true, 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public RefreshedInvoicesListTypeQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Although the metadata flags Result as complex, it names no builder type, and
                // WithResult requests it through WithScalarField with no nested selection.
                return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public RefreshedInvoicesListTypeQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
