/*
 * Builds the field selection for the OnDeleteInvoicesResultUserMessage GraphQL type over the
 * generic GraphQlQueryBuilder base. Of its six fields, only errorItems has a nested builder type,
 * NotEligibleDeleteInvoicesQueryBuilder, which the caller fills and hands to WithErrorItems. The
 * other fields are picked by name through WithScalarField. Except methods remove a field by the
 * same string, and each With or Except method returns this builder's type so calls chain.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class OnDeleteInvoicesResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnDeleteInvoicesResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// This table is static and shared. invoicesId and SimultaneousRunRelatedTypes are flagged
		/// complex but list no builder type, and their With methods below take no sub-builder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "deleted" },
			new GraphQlFieldMetadata { Name = "errorItems", IsComplex = true, QueryBuilderType = typeof(NotEligibleDeleteInvoicesQueryBuilder) },
			new GraphQlFieldMetadata { Name = "invoicesId", IsComplex = true },
			new GraphQlFieldMetadata { Name = "refreshNeeded" },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount" },
		};
		
		protected override string TypeName
		{
			get { return "OnDeleteInvoicesResultUserMessage"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null goes to both base constructor arguments.
		/// </summary>
		public OnDeleteInvoicesResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithDeleted(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "deleted", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptDeleted()
		{
			return ExceptField("deleted");
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithErrorItems(NotEligibleDeleteInvoicesQueryBuilder notEligibleDeleteInvoicesQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The caller's nested builder is passed on as given, together with the field name, the
			// alias and the two-slot directive array. The final argument is null.
			return WithObjectField("errorItems", alias, notEligibleDeleteInvoicesQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptErrorItems()
		{
			return ExceptField("errorItems");
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithInvoicesId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field string here is invoicesId, not invoiceIds as in the white-list message
			// type. Each must match its own schema type.
			return WithScalarField(fieldName: "invoicesId", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptInvoicesId()
		{
			return ExceptField("invoicesId");
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithRefreshNeeded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnDeleteInvoicesResultUserMessageQueryBuilder WithRetryCount(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// retryCount, like refreshNeeded and SimultaneousRunRelatedTypes, also appears in the
		/// other user-message builders under the same string.
		/// </summary>
		public OnDeleteInvoicesResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
