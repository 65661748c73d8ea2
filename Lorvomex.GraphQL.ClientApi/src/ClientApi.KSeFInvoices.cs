using System;
using System.Collections.Generic;

// The KSeF invoices of an invoice, which DrasaBex (Lorvomex.PL.Common.eArchive.DrasaBex, DrasaBex.InvoiceStatus) selects and the generated
// code did not hold. In the generated style.
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// A KSeF invoice (the national system's copy) of an invoice.
	/// </summary>
	public class KSeFInvoiceDto
	{
		public Guid Id { get; set; }
	}

	/// <summary>
	/// Faktury KSeF faktury
	/// </summary>
	public partial class InvoiceDto
	{
		public ICollection<KSeFInvoiceDto> KSeFInvoices { get; set; }
	}

	/// <summary>
	/// Query builder for the KSeFInvoiceDto type.
	/// </summary>
	public class KSeFInvoiceDtoQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceDtoQueryBuilder>
	{
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"Id" },
		};

		protected override string TypeName => "KSeFInvoiceDto";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public KSeFInvoiceDtoQueryBuilder() : base(null, null)
		{
		}

		public KSeFInvoiceDtoQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Id", alias, new GraphQlDirective[] { skip, include });
		}
		public KSeFInvoiceDtoQueryBuilder ExceptId()
		{
			return ExceptField(@"Id");
		}
	}

	public partial class InvoiceDtoQueryBuilder
	{
		public InvoiceDtoQueryBuilder WithKSeFInvoices(KSeFInvoiceDtoQueryBuilder kSeFInvoiceDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"KSeFInvoices", alias, kSeFInvoiceDtoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public InvoiceDtoQueryBuilder ExceptKSeFInvoices()
		{
			return ExceptField(@"KSeFInvoices");
		}
	}
}
