/*
 * Builds the field selection for the OnPostInvoicesFailedUserMessage GraphQL type on the generic
 * GraphQlQueryBuilder base. Its four fields have no nested builders. Each is selected through
 * WithScalarField and removed through ExceptField by its exact schema string, and each method
 * returns this builder's type so calls chain.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class OnPostInvoicesFailedUserMessageQueryBuilder : GraphQlQueryBuilder<OnPostInvoicesFailedUserMessageQueryBuilder>
	{
		/// <summary>
		/// This is the smallest of the message tables. invoiceNumbers and
		/// SimultaneousRunRelatedTypes are flagged complex but name no builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "invoiceNumbers", IsComplex = true },
			new GraphQlFieldMetadata { Name = "refreshNeeded" },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount" },
		};
		
		protected override string TypeName
		{
			get { return "OnPostInvoicesFailedUserMessage"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null goes to both base constructor arguments.
		/// </summary>
		public OnPostInvoicesFailedUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder WithInvoiceNumbers(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// invoiceNumbers goes through the scalar path despite its complex flag, so it is
			// requested with no sub-fields.
			return WithScalarField(fieldName: "invoiceNumbers", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder ExceptInvoiceNumbers()
		{
			return ExceptField("invoiceNumbers");
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder WithRefreshNeeded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// skip and include fill a fixed two-slot array even when null, as in every With method
			// here.
			return WithScalarField(fieldName: "refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder WithRetryCount(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// retryCount keeps its camelCase string while the method name is PascalCase. Only the
			// string is passed on.
			return WithScalarField(fieldName: "retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnPostInvoicesFailedUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
