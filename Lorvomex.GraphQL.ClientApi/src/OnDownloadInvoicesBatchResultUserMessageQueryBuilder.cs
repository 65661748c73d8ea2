/*
 * Builds the field selection for the OnDownloadInvoicesBatchResultUserMessage GraphQL type on the
 * generic GraphQlQueryBuilder base. It is the largest of these message builders. Its static table
 * lists eleven fields. Only dateRange needs a nested DateTimeRangeQueryBuilder, which the caller
 * supplies to WithDateRange; the rest are chosen by exact schema name through WithScalarField.
 * Each field has a matching Except method that removes it by the same string. Every With or Except
 * method returns this builder's type, so a caller can chain a full or trimmed selection in one
 * expression.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class OnDownloadInvoicesBatchResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnDownloadInvoicesBatchResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// This table is static and shared by all instances. AllFields reports the fields in this
		/// order, and dateRange is the only entry that names a builder type for its sub-fields.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "imported" },
			new GraphQlFieldMetadata { Name = "importedSelfInvoicing" },
			new GraphQlFieldMetadata { Name = "dateRange", IsComplex = true, QueryBuilderType = typeof(DateTimeRangeQueryBuilder) },
			new GraphQlFieldMetadata { Name = "invoiceBound" },
			new GraphQlFieldMetadata { Name = "state" },
			new GraphQlFieldMetadata { Name = "pendingTimeInSeconds" },
			new GraphQlFieldMetadata { Name = "stateTime" },
			new GraphQlFieldMetadata { Name = "totalPackagesDownloaded" },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "refreshNeeded" },
			new GraphQlFieldMetadata { Name = "retryCount" },
		};
		
		protected override string TypeName
		{
			// This is the schema type name, and it must match the schema exactly, including case.
			get { return "OnDownloadInvoicesBatchResultUserMessage"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null is passed for both base constructor arguments, as in the other builders here.
		/// </summary>
		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithImported(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// imported and importedSelfInvoicing are separate scalar fields, so selecting one does
			// not add the other.
			return WithScalarField(fieldName: "imported", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptImported()
		{
			return ExceptField("imported");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithImportedSelfInvoicing(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "importedSelfInvoicing", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptImportedSelfInvoicing()
		{
			return ExceptField("importedSelfInvoicing");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithDateRange(DateTimeRangeQueryBuilder dateTimeRangeQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The caller's DateTimeRangeQueryBuilder decides which range sub-fields are requested.
			// The directives still go in as a two-slot array, and the final argument is null.
			return WithObjectField("dateRange", alias, dateTimeRangeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptDateRange()
		{
			return ExceptField("dateRange");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithInvoiceBound(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "invoiceBound", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptInvoiceBound()
		{
			return ExceptField("invoiceBound");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithState(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "state", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptState()
		{
			return ExceptField("state");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithPendingTimeInSeconds(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field string carries its unit, pendingTimeInSeconds. The builder only selects
			// the field and does no conversion.
			return WithScalarField(fieldName: "pendingTimeInSeconds", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptPendingTimeInSeconds()
		{
			return ExceptField("pendingTimeInSeconds");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithStateTime(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// stateTime is a separate field from state, so calling Except on one leaves the other
			// in place.
			return WithScalarField(fieldName: "stateTime", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptStateTime()
		{
			return ExceptField("stateTime");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithTotalPackagesDownloaded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// totalPackagesDownloaded is selected as a plain scalar with no sub-fields.
			return WithScalarField(fieldName: "totalPackagesDownloaded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptTotalPackagesDownloaded()
		{
			return ExceptField("totalPackagesDownloaded");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The table flags this field complex and lists no QueryBuilderType for it, yet it is
			// added through the scalar path with no sub-builder.
			return WithScalarField(fieldName: "SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithRefreshNeeded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// In this type, refreshNeeded follows SimultaneousRunRelatedTypes in the table, unlike
			// in the other message builders. The With and Except calls work by name and do not
			// depend on that order.
			return WithScalarField(fieldName: "refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder WithRetryCount(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnDownloadInvoicesBatchResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
