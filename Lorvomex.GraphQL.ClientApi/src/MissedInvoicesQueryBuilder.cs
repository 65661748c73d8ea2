/*
 * Builds the selection set for the MissedInvoices type, covering the scalars invoiceId,
 * invoiceNumber and reason. With methods add a field through WithScalarField, and Except methods
 * drop it through ExceptField. AllFields exposes the static table of the same lower-camel names.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class MissedInvoicesQueryBuilder : GraphQlQueryBuilder<MissedInvoicesQueryBuilder>
    {
        protected override string TypeName => "MissedInvoices";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Sends the lower-camel "invoiceId"; the PascalCase method name does not affect the string
        /// used in the query.
        /// </summary>
        public MissedInvoicesQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceId", alias, new GraphQlDirective[] { skip, include });
        }

        public MissedInvoicesQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("invoiceId");
        }

        public MissedInvoicesQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public MissedInvoicesQueryBuilder ExceptInvoiceNumber()
        {
            return ExceptField("invoiceNumber");
        }

        public MissedInvoicesQueryBuilder WithReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("reason", alias, new GraphQlDirective[] { skip, include });
        }

        public MissedInvoicesQueryBuilder ExceptReason()
        {
            return ExceptField("reason");
        }


        public MissedInvoicesQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Three scalar entries in method order, spelled exactly as the literals above.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "invoiceId" }, 
            new GraphQlFieldMetadata { Name = "invoiceNumber" }, 
            new GraphQlFieldMetadata { Name = "reason" }, 
        };
    }
}
