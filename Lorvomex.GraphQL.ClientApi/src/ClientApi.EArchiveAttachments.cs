using System;
using System.Collections.Generic;
using System.ComponentModel;

// The sending of an invoice with its file as an upload (SendToEArchiveSingleV2) and of invoices
// known by the hash of their file (SendToEArchiveAttachmentsOnly), which DrasaBex (Lorvomex.PL.Common.eArchive.DrasaBex, DrasaBex.SendToEArchive)
// selects and the generated code did not hold. In the generated style. The file goes as a multipart
// part whose name is the upload field name: the field declares the variable of that name
// (type Upload!) and passes it as its Plik argument.
namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Wynik operacji wysłania faktury do Lorvomex KSeF po skrócie pliku")]
	public class SendToEArchiveAttachmentsOnlyResponseType
	{
		[Description("Nadany unikalny numer faktury")]
		public Guid? Numer { get; set; }
	}

	public partial class Mutation
	{
		/// <summary>
		/// Wysłanie faktury FA(2) do Lorvomex KSeF wraz z plikiem faktury
		/// </summary>
		public SendToEArchiveV2ResponseType SendToEArchiveSingleV2 { get; set; }

		/// <summary>
		/// Wysłanie faktury do Lorvomex KSeF po skrócie pliku faktury
		/// </summary>
		public SendToEArchiveAttachmentsOnlyResponseType SendToEArchiveAttachmentsOnly { get; set; }
	}

	/// <summary>
	/// Query builder for the SendToEArchiveAttachmentsOnlyResponseType type.
	/// </summary>
	public class SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder : GraphQlQueryBuilder<SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder>
	{
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"Numer" },
		};

		protected override string TypeName => "SendToEArchiveAttachmentsOnlyResponseType";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder() : base(null, null)
		{
		}

		public SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder WithNumer(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Numer", alias, new GraphQlDirective[] { skip, include });
		}
		public SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder ExceptNumer()
		{
			return ExceptField(@"Numer");
		}
	}

	public partial class MutationQueryBuilder
	{
		public MutationQueryBuilder WithSendToEArchiveSingleV2(SendToEArchiveV2ResponseTypeQueryBuilder sendToEArchiveV2ResponseTypeQueryBuilder, string uploadFieldName, QueryBuilderParameter<FakturaV2Input> faktura, QueryBuilderParameter<bool> pierwszaWGrupie, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var plik = new GraphQlQueryParameter<object>(uploadFieldName, "Upload!");
			WithParameterInternal(plik);
			var arguments = new List<QueryBuilderArgumentInfo>();
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Plik", ArgumentValue = plik });
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktura", ArgumentValue = faktura });
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PierwszaWGrupie", ArgumentValue = pierwszaWGrupie });
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
			return WithObjectField(@"SendToEArchiveSingleV2", alias, sendToEArchiveV2ResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
		}
		public MutationQueryBuilder ExceptSendToEArchiveSingleV2()
		{
			return ExceptField(@"SendToEArchiveSingleV2");
		}
		public MutationQueryBuilder WithSendToEArchiveAttachmentsOnly(SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder sendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder, string uploadFieldName, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var plik = new GraphQlQueryParameter<object>(uploadFieldName, "Upload!");
			WithParameterInternal(plik);
			var arguments = new List<QueryBuilderArgumentInfo>();
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Plik", ArgumentValue = plik });
			arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
			return WithObjectField(@"SendToEArchiveAttachmentsOnly", alias, sendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
		}
		public MutationQueryBuilder ExceptSendToEArchiveAttachmentsOnly()
		{
			return ExceptField(@"SendToEArchiveAttachmentsOnly");
		}
	}
}
