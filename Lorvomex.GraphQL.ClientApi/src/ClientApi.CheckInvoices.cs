/*
 * Declares the data classes and query builders for checking invoice statuses, and adds the
 * CheckInvoices root field to Query and QueryQueryBuilder. A caller fills a
 * CheckInvoiceDtoQueryBuilder, optionally nesting a CheckInvoiceDetailDtoQueryBuilder through
 * WithDetails. It then passes that builder, with the invoice ids, to WithCheckInvoices, which
 * wraps it in a response builder under Result. The reply's shape mirrors the classes:
 * Query.CheckInvoices holds a CheckInvoicesResponse, whose Result is a collection of
 * CheckInvoiceDto, each with a collection of CheckInvoiceDetailDto.
 */
using System;
using System.Collections.Generic;

// The invoice status check of the cloud schema that DrasaBex.GetInvoiceStatusAsync (Lorvomex.PL.Common.eArchive.DrasaBex) queries,
// which the generated code did not hold. In the generated style.
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// One detail of an invoice status check (a message and the value it concerns).
	/// </summary>
	public class CheckInvoiceDetailDto
	{
		public string Description { get; set; }

		public string OriginalValue { get; set; }
	}

	/// <summary>
	/// The KSeF status of one checked invoice: Status is the status as text (a bit enum value the caller translates), StatusCode the KSeF status code (KSeFStatus).
	/// </summary>
	public class CheckInvoiceDto
	{
		/// <summary>
		/// A nullable Guid, so an unset id reads as null instead of Guid.Empty.
		/// </summary>
		public Guid? InvoiceId { get; set; }

		public string Status { get; set; }

		public string StatusDescription { get; set; }

		public string StatusCode { get; set; }

		public string KsefNumber { get; set; }

		public string SessionNumber { get; set; }

		/// <summary>
		/// Details is a nested object list, not a scalar, so a query must select it through
		/// WithDetails with its own builder.
		/// </summary>
		public ICollection<CheckInvoiceDetailDto> Details { get; set; }
	}

	/// <summary>
	/// The checked invoices.
	/// </summary>
	public class CheckInvoicesResponse
	{
		/// <summary>
		/// Result is the only field of the response type, matching the single entry in
		/// CheckInvoicesResponseQueryBuilder's metadata.
		/// </summary>
		public ICollection<CheckInvoiceDto> Result { get; set; }
	}

	/// <summary>
	/// Sprawdza statusy faktur o wskazanych identyfikatorach.
	/// </summary>
	public partial class Query
	{
		/// <summary>
		/// The property name matches the field name string that QueryQueryBuilder.WithCheckInvoices
		/// and ExceptCheckInvoices pass.
		/// </summary>
		public CheckInvoicesResponse CheckInvoices { get; set; }
	}

	/// <summary>
	/// Query builder for the CheckInvoiceDetailDto type.
	/// </summary>
	public class CheckInvoiceDetailDtoQueryBuilder : GraphQlQueryBuilder<CheckInvoiceDetailDtoQueryBuilder>
	{
		/// <summary>
		/// Lists this type's fields by their schema names, the same strings the With and Except
		/// methods pass, and AllFields hands this array to the base builder. Both entries are
		/// scalars, so neither sets IsComplex.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"Description" },
			new GraphQlFieldMetadata { Name = @"OriginalValue" },
		};

		/// <summary>
		/// Schema type name given to the base builder; it must match the server's type name
		/// exactly.
		/// </summary>
		protected override string TypeName => "CheckInvoiceDetailDto";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Parameterless, so a caller can create one and pass it into
		/// CheckInvoiceDtoQueryBuilder.WithDetails.
		/// </summary>
		public CheckInvoiceDetailDtoQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// Selects Description. alias renames the field in the reply, and skip and include, either
		/// possibly null, are packed into a two-element directive array. Returns this builder type
		/// so calls can be chained.
		/// </summary>
		public CheckInvoiceDetailDtoQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Description", alias, new GraphQlDirective[] { skip, include });
		}
		/// <summary>
		/// Removes the field by the same name string; renaming a field means changing the With
		/// method, the Except method and the metadata entry together.
		/// </summary>
		public CheckInvoiceDetailDtoQueryBuilder ExceptDescription()
		{
			return ExceptField(@"Description");
		}
		public CheckInvoiceDetailDtoQueryBuilder WithOriginalValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"OriginalValue", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDetailDtoQueryBuilder ExceptOriginalValue()
		{
			return ExceptField(@"OriginalValue");
		}
	}

	/// <summary>
	/// Query builder for the CheckInvoiceDto type; the details take their own builder.
	/// </summary>
	public class CheckInvoiceDtoQueryBuilder : GraphQlQueryBuilder<CheckInvoiceDtoQueryBuilder>
	{
		/// <summary>
		/// Seven fields. Only Details is complex, and its QueryBuilderType names
		/// CheckInvoiceDetailDtoQueryBuilder as the builder for its nested selection.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"InvoiceId" },
			new GraphQlFieldMetadata { Name = @"Status" },
			new GraphQlFieldMetadata { Name = @"StatusDescription" },
			new GraphQlFieldMetadata { Name = @"StatusCode" },
			new GraphQlFieldMetadata { Name = @"KsefNumber" },
			new GraphQlFieldMetadata { Name = @"SessionNumber" },
			new GraphQlFieldMetadata { Name = @"Details", IsComplex = true, QueryBuilderType = typeof(CheckInvoiceDetailDtoQueryBuilder) },
		};

		protected override string TypeName => "CheckInvoiceDto";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public CheckInvoiceDtoQueryBuilder() : base(null, null)
		{
		}

		public CheckInvoiceDtoQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"InvoiceId", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptInvoiceId()
		{
			return ExceptField(@"InvoiceId");
		}
		public CheckInvoiceDtoQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Status", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptStatus()
		{
			return ExceptField(@"Status");
		}
		public CheckInvoiceDtoQueryBuilder WithStatusDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"StatusDescription", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptStatusDescription()
		{
			return ExceptField(@"StatusDescription");
		}
		public CheckInvoiceDtoQueryBuilder WithStatusCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"StatusCode", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptStatusCode()
		{
			return ExceptField(@"StatusCode");
		}
		public CheckInvoiceDtoQueryBuilder WithKsefNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"KsefNumber", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptKsefNumber()
		{
			return ExceptField(@"KsefNumber");
		}
		public CheckInvoiceDtoQueryBuilder WithSessionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"SessionNumber", alias, new GraphQlDirective[] { skip, include });
		}
		public CheckInvoiceDtoQueryBuilder ExceptSessionNumber()
		{
			return ExceptField(@"SessionNumber");
		}
		/// <summary>
		/// Unlike the scalar With methods, this takes the caller's detail builder for the nested
		/// selection, and it passes null arguments because Details takes none.
		/// </summary>
		public CheckInvoiceDtoQueryBuilder WithDetails(CheckInvoiceDetailDtoQueryBuilder checkInvoiceDetailDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"Details", alias, checkInvoiceDetailDtoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public CheckInvoiceDtoQueryBuilder ExceptDetails()
		{
			return ExceptField(@"Details");
		}
	}

	/// <summary>
	/// Query builder for the CheckInvoicesResponse type.
	/// </summary>
	public class CheckInvoicesResponseQueryBuilder : GraphQlQueryBuilder<CheckInvoicesResponseQueryBuilder>
	{
		/// <summary>
		/// The single entry, Result, is complex and is built by CheckInvoiceDtoQueryBuilder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"Result", IsComplex = true, QueryBuilderType = typeof(CheckInvoiceDtoQueryBuilder) },
		};

		protected override string TypeName => "CheckInvoicesResponse";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Parameterless so WithCheckInvoices can create one inline.
		/// </summary>
		public CheckInvoicesResponseQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// Nests the given invoice builder under Result, with no arguments.
		/// </summary>
		public CheckInvoicesResponseQueryBuilder WithResult(CheckInvoiceDtoQueryBuilder checkInvoiceDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"Result", alias, checkInvoiceDtoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public CheckInvoicesResponseQueryBuilder ExceptResult()
		{
			return ExceptField(@"Result");
		}
	}

	public partial class QueryQueryBuilder
	{
		/// <summary>
		/// CheckInvoices(invoiceIds) selects the checked invoices' fields of the given builder under
		/// the response's Result.
		/// </summary>
		public QueryQueryBuilder WithCheckInvoices(CheckInvoiceDtoQueryBuilder checkInvoiceDtoQueryBuilder, QueryBuilderParameter<IEnumerable<string>> invoiceIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field takes one argument, invoiceIds, and the QueryBuilderParameter wrapper is
			// passed on as the argument value unchanged.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoiceIds", ArgumentValue = invoiceIds });
			// Builds a fresh response builder and selects Result with the caller's invoice
			// builder, so callers choose invoice fields directly and never handle the response
			// type. For example, an invoice builder with WithStatus and WithKsefNumber yields a
			// CheckInvoices selection whose Result selects Status and KsefNumber.
			return WithObjectField(@"CheckInvoices", alias, new CheckInvoicesResponseQueryBuilder().WithResult(checkInvoiceDtoQueryBuilder), new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Drops the CheckInvoices field by name.
		/// </summary>
		public QueryQueryBuilder ExceptCheckInvoices()
		{
			return ExceptField(@"CheckInvoices");
		}
	}
}
