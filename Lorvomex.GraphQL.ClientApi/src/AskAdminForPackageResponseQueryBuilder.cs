/*
 * Builds the selection for an AskAdminForPackageResponse, which has one plain field, Success;
 * WithSuccess adds it, optionally aliased or guarded by skip or include, and ExceptSuccess takes
 * it out, each returning the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AskAdminForPackageResponseQueryBuilder :
            GraphQlQueryBuilder<AskAdminForPackageResponseQueryBuilder>
        {
            protected override string TypeName => "AskAdminForPackageResponse";

            private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
            {
                new GraphQlFieldMetadata
                {
                    Name = "Success", 
                },
            };

            public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

            public AskAdminForPackageResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            {
                // The literal "Success" must match the metadata entry's Name and the schema field
                // exactly.
                return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include }, null);
            }

            public AskAdminForPackageResponseQueryBuilder ExceptSuccess()
            {
                return ExceptField("Success");
            }
        }
}
