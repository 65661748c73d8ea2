/*
 * Chooses fields of KSeFSessionStatusResponseType, the scalars Active and ExpirationTime, with one
 * adding and one removing method for each. The methods share name literals with the static
 * metadata table and return this builder's type, so selections chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class KSeFSessionStatusResponseTypeQueryBuilder : GraphQlQueryBuilder<KSeFSessionStatusResponseTypeQueryBuilder>
    {
        protected override string TypeName => "KSeFSessionStatusResponseType";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// Both entries are scalar, so neither records a nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Active", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ExpirationTime", IsComplex = false, QueryBuilderType = null }
        };

        public KSeFSessionStatusResponseTypeQueryBuilder() : base(null, null)
        {
        }

        public KSeFSessionStatusResponseTypeQueryBuilder WithActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithActive(include: inc) passes "Active", a null alias and { null, inc
            // } as the directives.
            return WithScalarField("Active", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public KSeFSessionStatusResponseTypeQueryBuilder ExceptActive()
        {
            return ExceptField("Active");
        }

        public KSeFSessionStatusResponseTypeQueryBuilder WithExpirationTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ExpirationTime is requested as a plain scalar; this builder does no value
            // conversion.
            return WithScalarField("ExpirationTime", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public KSeFSessionStatusResponseTypeQueryBuilder ExceptExpirationTime()
        {
            return ExceptField("ExpirationTime");
        }
    }
}
