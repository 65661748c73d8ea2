/*
 * Chooses fields of IsDownloadInvoicesRunningResult, namely IsRunning and RunningBoundTypes. Each
 * has a With method that adds it through WithScalarField and an Except method that removes it by
 * name. All four methods return this builder's type, so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class IsDownloadInvoicesRunningResultQueryBuilder : GraphQlQueryBuilder<IsDownloadInvoicesRunningResultQueryBuilder>
    {
        protected override string TypeName => "IsDownloadInvoicesRunningResult";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "IsRunning", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "RunningBoundTypes", IsComplex = true, QueryBuilderType = null }
        };

        public IsDownloadInvoicesRunningResultQueryBuilder() : base(null, null)
        {
        }

        public IsDownloadInvoicesRunningResultQueryBuilder WithIsRunning(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithIsRunning("r") passes "IsRunning", the alias "r", a two-slot array
            // holding a null skip and a null include, and null as the last argument.
            return WithScalarField("IsRunning", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public IsDownloadInvoicesRunningResultQueryBuilder ExceptIsRunning()
        {
            // The explicit this calls the same inherited ExceptField that the other builders call
            // without it.
            return this.ExceptField("IsRunning");
        }

        public IsDownloadInvoicesRunningResultQueryBuilder WithRunningBoundTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RunningBoundTypes", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public IsDownloadInvoicesRunningResultQueryBuilder ExceptRunningBoundTypes()
        {
            return this.ExceptField("RunningBoundTypes");
        }
    }
}
