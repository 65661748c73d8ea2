/*
 * Builds the selection set for the KSeFCredentialState type, whose five fields HasAny,
 * HasInvoiceRead, HasInvoiceWrite, HasCredentialsRead and HasCredentialsManage are plain scalars.
 * Each With method forwards the field name, an optional alias and a two-slot skip/include
 * directive array to WithScalarField. Each Except method forwards the name to ExceptField.
 * AllFields returns the static metadata table, which lists the same names in the same order.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class KSeFCredentialStateQueryBuilder : GraphQlQueryBuilder<KSeFCredentialStateQueryBuilder>
    {
        /// <summary>
        /// Schema type name given to the base; it differs from the class name only by the
        /// QueryBuilder suffix.
        /// </summary>
        protected override string TypeName => "KSeFCredentialState";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// An alias, when given, names this field's entry in the response instead of "HasAny". The
        /// skip and include directives are optional and default to null.
        /// </summary>
        public KSeFCredentialStateQueryBuilder WithHasAny(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasAny", alias, new GraphQlDirective[] { skip, include });
        }

        public KSeFCredentialStateQueryBuilder ExceptHasAny()
        {
            return ExceptField("HasAny");
        }

        public KSeFCredentialStateQueryBuilder WithHasInvoiceRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasInvoiceRead", alias, new GraphQlDirective[] { skip, include });
        }

        public KSeFCredentialStateQueryBuilder ExceptHasInvoiceRead()
        {
            return ExceptField("HasInvoiceRead");
        }

        public KSeFCredentialStateQueryBuilder WithHasInvoiceWrite(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasInvoiceWrite", alias, new GraphQlDirective[] { skip, include });
        }

        public KSeFCredentialStateQueryBuilder ExceptHasInvoiceWrite()
        {
            return ExceptField("HasInvoiceWrite");
        }

        public KSeFCredentialStateQueryBuilder WithHasCredentialsRead(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasCredentialsRead", alias, new GraphQlDirective[] { skip, include });
        }

        public KSeFCredentialStateQueryBuilder ExceptHasCredentialsRead()
        {
            return ExceptField("HasCredentialsRead");
        }

        public KSeFCredentialStateQueryBuilder WithHasCredentialsManage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasCredentialsManage", alias, new GraphQlDirective[] { skip, include });
        }

        public KSeFCredentialStateQueryBuilder ExceptHasCredentialsManage()
        {
            return ExceptField("HasCredentialsManage");
        }


        /// <summary>
        /// Parameterless constructor passing null for both base parameters, so a builder is created
        /// with new and then chained.
        /// </summary>
        public KSeFCredentialStateQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Five scalar entries, none with IsComplex or RequiresParameters set, in the same order as
        /// the With methods above.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "HasAny" }, 
            new GraphQlFieldMetadata { Name = "HasInvoiceRead" }, 
            new GraphQlFieldMetadata { Name = "HasInvoiceWrite" }, 
            new GraphQlFieldMetadata { Name = "HasCredentialsRead" }, 
            new GraphQlFieldMetadata { Name = "HasCredentialsManage" }, 
        };
    }
}
