/*
 * Selects fields of the UpdateMyConsentsResponse GraphQL type. Its single scalar field, Success,
 * is added by WithSuccess, optionally aliased and guarded by skip/include directives, and removed
 * by ExceptSuccess.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateMyConsentsResponseQueryBuilder : GraphQlQueryBuilder<UpdateMyConsentsResponseQueryBuilder>
    {
        protected override string TypeName => "UpdateMyConsentsResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// This is a one-entry table, so AllFields exposes only the Success field for this type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Success"},
        };

        public UpdateMyConsentsResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateMyConsentsResponseQueryBuilder ExceptSuccess()
        {
            return ExceptField("Success");
        }
    }

}
