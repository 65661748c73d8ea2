/*
 * Builds the selection for a RegisterExternalSystemResponse, whose single plain field is Result;
 * WithResult adds it, optionally aliased or guarded by skip or include directives, and
 * ExceptResult removes it, each returning the builder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RegisterExternalSystemResponseQueryBuilder :
            GraphQlQueryBuilder<RegisterExternalSystemResponseQueryBuilder>
        {
            protected override string TypeName => "RegisterExternalSystemResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Result", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public RegisterExternalSystemResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // Result is not flagged complex here, so no nested builder is taken.
                return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public RegisterExternalSystemResponseQueryBuilder ExceptResult()
            {
                return ExceptField("Result");
            }
        }
}
