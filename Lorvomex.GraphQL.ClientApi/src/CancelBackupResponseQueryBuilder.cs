/*
 * Builds selections for the CancelBackupResponse GraphQL type, whose one field is the scalar
 * Result. WithResult forwards the name, an optional alias and the skip/include directive array to
 * WithScalarField. ExceptResult forwards just the name to ExceptField. The AllFields override
 * returns a static array with the single Result entry.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CancelBackupResponseQueryBuilder : GraphQlQueryBuilder<CancelBackupResponseQueryBuilder>
    {
        public CancelBackupResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include });
        }

        public CancelBackupResponseQueryBuilder ExceptResult()
        {
            return ExceptField("Result");
        }

        public CancelBackupResponseQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "CancelBackupResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Result",
            },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
