/*
 * Builds the field selection for the OnGetWhiteListItemsStatusUserMessage GraphQL type over the
 * generic GraphQlQueryBuilder base. Three of its eight fields, whiteListed, notWhiteListed and
 * errorItems, share one nested type. Each of them is selected by passing a
 * WhiteListItemQueryBuilder. The other fields are picked by name through WithScalarField. Except
 * methods drop a field by the same string, and each With or Except method returns this builder's
 * type so calls chain.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class OnGetWhiteListItemsStatusUserMessageQueryBuilder : GraphQlQueryBuilder<OnGetWhiteListItemsStatusUserMessageQueryBuilder>
	{
		/// <summary>
		/// This table is static and shared by every instance. Three entries point at
		/// WhiteListItemQueryBuilder, while invoiceIds and SimultaneousRunRelatedTypes are flagged
		/// complex without a builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "invoiceIds", IsComplex = true },
			new GraphQlFieldMetadata { Name = "whiteListed", IsComplex = true, QueryBuilderType = typeof(WhiteListItemQueryBuilder) },
			new GraphQlFieldMetadata { Name = "notWhiteListed", IsComplex = true, QueryBuilderType = typeof(WhiteListItemQueryBuilder) },
			new GraphQlFieldMetadata { Name = "errorItems", IsComplex = true, QueryBuilderType = typeof(WhiteListItemQueryBuilder) },
			new GraphQlFieldMetadata { Name = "date" },
			new GraphQlFieldMetadata { Name = "refreshNeeded" },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount" },
		};
		
		protected override string TypeName
		{
			get { return "OnGetWhiteListItemsStatusUserMessage"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Both base constructor arguments are null.
		/// </summary>
		public OnGetWhiteListItemsStatusUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithInvoiceIds(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// invoiceIds is flagged complex in the table but has no sub-builder, and it is added
			// through the scalar path.
			return WithScalarField(fieldName: "invoiceIds", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptInvoiceIds()
		{
			return ExceptField("invoiceIds");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithWhiteListed(WhiteListItemQueryBuilder whiteListItemQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Each of the three object fields takes its own WhiteListItemQueryBuilder argument, so
			// each call sets that field's sub-selection separately.
			return WithObjectField("whiteListed", alias, whiteListItemQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptWhiteListed()
		{
			return ExceptField("whiteListed");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithNotWhiteListed(WhiteListItemQueryBuilder whiteListItemQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Only the field string differs from WithWhiteListed. The builder argument, the
			// directive array and the trailing null are handled the same way.
			return WithObjectField("notWhiteListed", alias, whiteListItemQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptNotWhiteListed()
		{
			return ExceptField("notWhiteListed");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithErrorItems(WhiteListItemQueryBuilder whiteListItemQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// errorItems here takes a WhiteListItemQueryBuilder, unlike errorItems in the
			// delete-invoices message, which takes a NotEligibleDeleteInvoicesQueryBuilder.
			return WithObjectField("errorItems", alias, whiteListItemQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptErrorItems()
		{
			return ExceptField("errorItems");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithDate(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// date is selected as a single scalar, and the builder does no formatting of it.
			return WithScalarField(fieldName: "date", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptDate()
		{
			return ExceptField("date");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithRefreshNeeded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnGetWhiteListItemsStatusUserMessageQueryBuilder WithRetryCount(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// The Except methods mirror the With methods one for one, each using the identical field
		/// string.
		/// </summary>
		public OnGetWhiteListItemsStatusUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
