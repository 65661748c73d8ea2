/*
 * Chooses the single scalar field Result of RequiresSessionTerminationForUPOResult, with one
 * method to add it and one to remove it, both returning this builder's type.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RequiresSessionTerminationForUpoResultQueryBuilder : GraphQlQueryBuilder<RequiresSessionTerminationForUpoResultQueryBuilder>
    {
        /// <summary>
        /// This literal writes UPO in capitals, so it does not follow the casing of the class name.
        /// </summary>
        protected override string TypeName => "RequiresSessionTerminationForUPOResult";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Result", IsComplex = false, QueryBuilderType = null }
        };

        public RequiresSessionTerminationForUpoResultQueryBuilder() : base(null, null)
        {
        }

        public RequiresSessionTerminationForUpoResultQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Result is passed as a literal that matches the only metadata entry.
            return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public RequiresSessionTerminationForUpoResultQueryBuilder ExceptResult()
        {
            return ExceptField("Result");
        }
    }
}
