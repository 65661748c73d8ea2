using System;
using System.Collections.Generic;

// The KSeF invoice of an invoice in the FA schema version asked for, which DrasaBex (Lorvomex.PL.Common.eArchive.DrasaBex,
// DrasaBex.cs GetInvoiceDTOAsync) selects and the generated code did not hold. In the generated style.
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Faktura KSeF w wersji schematu FA, o którą zapytano: DataV2 dla FA(2), DataV3 dla FA(3).
	/// </summary>
	public class KSeFInvoiceFA2Type
	{
		/// <summary>
		/// Faktura w schemacie FA(2)
		/// </summary>
		public FakturaV2 DataV2 { get; set; }

		/// <summary>
		/// Faktura w schemacie FA(3)
		/// </summary>
		public FakturaV3 DataV3 { get; set; }
	}

	public partial class Query
	{
		/// <summary>
		/// Faktura KSeF o wskazanym identyfikatorze w wersji schematu FA, o którą zapytano
		/// </summary>
		public KSeFInvoiceFA2Type KSeFInvoiceFA2 { get; set; }
	}

	/// <summary>
	/// Query builder for the KSeFInvoiceFA2Type type.
	/// </summary>
	public class KSeFInvoiceFA2TypeQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceFA2TypeQueryBuilder>
	{
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"DataV2", IsComplex = true, QueryBuilderType = typeof(FakturaV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = @"DataV3", IsComplex = true, QueryBuilderType = typeof(FakturaV3QueryBuilder) },
		};

		protected override string TypeName => "KSeFInvoiceFA2Type";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public KSeFInvoiceFA2TypeQueryBuilder() : base(null, null)
		{
		}

		public KSeFInvoiceFA2TypeQueryBuilder WithDataV2(FakturaV2QueryBuilder fakturaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"DataV2", alias, fakturaV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}
		public KSeFInvoiceFA2TypeQueryBuilder ExceptDataV2()
		{
			return ExceptField(@"DataV2");
		}
		public KSeFInvoiceFA2TypeQueryBuilder WithDataV3(FakturaV3QueryBuilder fakturaV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"DataV3", alias, fakturaV3QueryBuilder, new GraphQlDirective[] { skip, include });
		}
		public KSeFInvoiceFA2TypeQueryBuilder ExceptDataV3()
		{
			return ExceptField(@"DataV3");
		}
	}

	public partial class QueryQueryBuilder
	{
		/// <summary>
		/// Selects KSeFInvoiceFA2 with all fields of the payload of the asked schema version: DataV2
		/// for FA(2), DataV3 for FA(3).
		/// </summary>
		public QueryQueryBuilder WithKSeFInvoiceFA2(QueryBuilderParameter<string> invoiceId, QueryBuilderParameter<KsefXsdVersion?> schemaVersion, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SchemaVersion", ArgumentValue = schemaVersion });
			var invoiceBuilder = new KSeFInvoiceFA2TypeQueryBuilder();
			var version = schemaVersion?.Value;
			if (version == KsefXsdVersion.V12648)
				invoiceBuilder.WithDataV2(new FakturaV2QueryBuilder().WithAllFields());
			else if (version == KsefXsdVersion.V13775)
				invoiceBuilder.WithDataV3(new FakturaV3QueryBuilder().WithAllFields());
			else
				invoiceBuilder.WithAllFields();
			return WithObjectField(@"KSeFInvoiceFA2", alias, invoiceBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptKSeFInvoiceFA2()
		{
			return ExceptField(@"KSeFInvoiceFA2");
		}
	}
}
