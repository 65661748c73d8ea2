/*
 * Maps the attachment calls between typed C# models and GraphQL text. The model classes are the
 * input shapes, AttachmentsPartnerPortalResponse and SendInvoiceAttachmentsEmailResponse are the
 * shapes read back, and GraphqlClientApi turns each call into one mutation. The three
 * partner-portal methods each pass a fixed mutation string plus the model to
 * SendInputMutationAsync, and all three select the same fields from
 * AttachmentsPartnerPortalFields. The clerk's sending instead builds its selection with the query
 * builders and passes it to Mutation. A property added to a response class stays empty until its
 * field is also added to the selection that requests it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

// The partner-portal attachment calls of the cloud API which DrasaBex (Lorvomex.PL.Common.eArchive.DrasaBex, DrasaBex.Attachments) makes
// and the generated code did not hold: the check of the attachments of one document against the
// file-hub settings, the adding and the re-appending of attachments as the supplier, and the e-mail
// sending of the attachments by a clerk. The three partner-portal calls go as a mutation with its
// "$input" variable; the clerk's sending is the schema's SendInvoiceAttachmentsEmail.
namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Załącznik do sprawdzenia przed udostępnieniem: znany po identyfikatorze lub nowy po nazwie pliku")]
	public class AttachmentToSendFromBaseType
	{
		/// <summary>
		/// Filename and the nullable Id can each be left null, so one shape serves both an
		/// attachment already known by its id and a new one named only by its file.
		/// </summary>
		public string Filename { get; set; }
		public int? Id { get; set; }
		public DateTime? FileHubExpirationDate { get; set; }
		/// <summary>
		/// These flags are plain bools, so a flag the caller never sets is still sent, as false,
		/// rather than left out.
		/// </summary>
		public bool IsProtected { get; set; }
		public bool IsProtectedForAll { get; set; }
		public bool IsPublic { get; set; }
		public string Password { get; set; }
		public DateTime? ExpirationAccessDate { get; set; }
	}

	[Description("Dane dokumentu i jego załączników do sprawdzenia przed udostępnieniem")]
	public class ValidateAttachmentWithFileHubOneDocumentModel
	{
		/// <summary>
		/// The date travels as a string, so its format is whatever the caller writes here; nothing
		/// in this class parses or checks it.
		/// </summary>
		public string DocumentDateString { get; set; }
		public string DocumentNumber { get; set; }
		public decimal DocumentTurnoverValue { get; set; }
		public string DocumentCurrencyCode { get; set; }
		public string SellerNip { get; set; }
		public string SellerAddress { get; set; }
		public string BuyerNip { get; set; }
		public string BuyerAddress { get; set; }
		public string BuyerName { get; set; }
		public string KSeFNumber { get; set; }
		public List<AttachmentToSendFromBaseType> Attachments { get; set; }
		public string EndUserTimeZoneId { get; set; }
		public int DocumentId { get; set; }
	}

	/// <summary>
	/// Unlike AttachmentToSendFromBaseType, this carries the file's bytes in Content, because the
	/// supplier's add and re-append upload the file itself.
	/// </summary>
	[Description("Nowy załącznik do udostępnienia wraz z treścią")]
	public class FileHubAttachmentToSave
	{
		public byte[] Content { get; set; }
		public string FileName { get; set; }
		public DateTime? FileHubExpirationDate { get; set; }
		public bool IsProtected { get; set; }
		public bool IsProtectedForAll { get; set; }
		public bool IsPublic { get; set; }
		public string Password { get; set; }
		public DateTime? ExpirationAccessDate { get; set; }
	}

	[Description("Ustawienia powiadomienia o udostępnieniu załączników")]
	public class SendNotificationModel
	{
		public SendNotificationModel()
		{
		}

		public SendNotificationModel(bool? sendEmailNotification)
		{
			// A missing choice turns into an explicit "no": new SendNotificationModel(null) gives
			// SendEmailNotification false, the same as passing false.
			SendEmailNotification = sendEmailNotification ?? false;
		}

		public bool SendEmailNotification { get; set; }
	}

	/// <summary>
	/// Both AddAttachmentsPartnerPortalAsync and ReAppendAttachmentsPartnerPortalAsync take this
	/// model. Here the seller is given by SupplierNip, where the validation model uses SellerNip.
	/// </summary>
	[Description("Dodanie załączników dokumentu przez dostawcę")]
	public class AddAttachmentAsSupplierCommandModel
	{
		public string SupplierNip { get; set; }
		public string SellerAddress { get; set; }
		public string BuyerNip { get; set; }
		public string BuyerAddress { get; set; }
		public string BuyerName { get; set; }
		public string KSeFNumber { get; set; }
		public string DocumentDateString { get; set; }
		public string DocumentNumber { get; set; }
		public decimal DocumentTurnoverValue { get; set; }
		public string DocumentCurrencyCode { get; set; }
		public List<FileHubAttachmentToSave> Attachments { get; set; }
		public string EndUserTimeZoneId { get; set; }
		public int DocumentId { get; set; }
		public SendNotificationModel SendNotification { get; set; }
	}

	[Description("Wysłanie załączników faktury na adresy email przez pracownika")]
	public class SendInvoiceAttachmentsByClerkCommandModel
	{
		/// <summary>
		/// SendInvoiceAttachmentsByClerkAsync reads these values one by one into the arguments of
		/// WithSendInvoiceAttachmentsEmail rather than sending the object as a whole.
		/// </summary>
		public int DocumentId { get; set; }
		public bool IncludePdf { get; set; }
		public bool IncludeXml { get; set; }
		public Guid InvoiceId { get; set; }
		public List<string> NotificationEmails { get; set; }
		public string ShareName { get; set; }
		public bool IsProtected { get; set; }
		public string Message { get; set; }
		public DateTime? ExpirationLinkDate { get; set; }
	}

	[Description("Powiadomienie o udostępnieniu załącznika")]
	public class AttachmentNotification
	{
		public List<string> NotificationEmails { get; set; }
	}

	[Description("Wynik dla jednego załącznika dokumentu")]
	public class LoggedAttachment
	{
		public int? IdAttachment { get; set; }
		public Guid? FileHubAttachmentId { get; set; }
		/// <summary>
		/// Error is a nullable flag here, while LoggedEmailNotification reports its error as a
		/// string.
		/// </summary>
		public bool? Error { get; set; }
		public string AttachmentName { get; set; }
		public DateTime? SendDate { get; set; }
		public AttachmentNotification Notification { get; set; }
	}

	[Description("Wynik wysłania powiadomienia email o jednym załączniku")]
	public class LoggedEmailNotification
	{
		/// <summary>
		/// Unlike LoggedAttachment.IdAttachment, this id is not nullable, so a missing value reads
		/// as 0.
		/// </summary>
		public int IdAttachment { get; set; }
		public Guid? FileHubAttachmentId { get; set; }
		public string Error { get; set; }
		public List<string> NotificationEmails { get; set; }
	}

	[Description("Wynik operacji na załącznikach dokumentu")]
	public class AttachmentsPartnerPortalResponse
	{
		/// <summary>
		/// Nullable, so a response in which Success is absent or null can be told apart from an
		/// explicit false.
		/// </summary>
		public bool? Success { get; set; }
		public string Message { get; set; }
		public List<LoggedAttachment> LoggedAttachments { get; set; }
	}

	public partial class SendInvoiceAttachmentsEmailResponse
	{
		/// <summary>
		/// These three fields extend the response type, and SendInvoiceAttachmentsByClerkAsync
		/// requests each of them explicitly after WithAllFields.
		/// </summary>
		public List<LoggedEmailNotification> LoggedEmailNotifications { get; set; }
		public string EmailNotificationErrorMessage { get; set; }
		public List<string> EmailNotificationMessageList { get; set; }
	}

	/// <summary>
	/// Query builder for the LoggedEmailNotification type.
	/// </summary>
	public class LoggedEmailNotificationQueryBuilder : GraphQlQueryBuilder<LoggedEmailNotificationQueryBuilder>
	{
		/// <summary>
		/// The names here are the GraphQL field names of LoggedEmailNotification and serve as
		/// AllFields, so they have to stay in step with the properties of the C# class of that
		/// name.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"IdAttachment" },
			new GraphQlFieldMetadata { Name = @"FileHubAttachmentId" },
			new GraphQlFieldMetadata { Name = @"Error" },
			new GraphQlFieldMetadata { Name = @"NotificationEmails", IsComplex = true },
		};

		protected override string TypeName => "LoggedEmailNotification";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public LoggedEmailNotificationQueryBuilder() : base(null, null)
		{
		}
	}

	public partial class SendInvoiceAttachmentsEmailResponseQueryBuilder
	{
		/// <summary>
		/// The nested builder decides which fields of each logged notification come back; skip and
		/// include are passed on together as this field's directives.
		/// </summary>
		public SendInvoiceAttachmentsEmailResponseQueryBuilder WithLoggedEmailNotifications(LoggedEmailNotificationQueryBuilder loggedEmailNotificationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"LoggedEmailNotifications", alias, loggedEmailNotificationQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		public SendInvoiceAttachmentsEmailResponseQueryBuilder WithEmailNotificationErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"EmailNotificationErrorMessage", alias, new GraphQlDirective[] { skip, include });
		}
		public SendInvoiceAttachmentsEmailResponseQueryBuilder WithEmailNotificationMessageList(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"EmailNotificationMessageList", alias, new GraphQlDirective[] { skip, include });
		}
	}

	public partial class Mutation
	{
		/// <summary>
		/// These property names match the mutation field names requested below, so each call's
		/// result is found under the property of its own name.
		/// </summary>
		public AttachmentsPartnerPortalResponse ValidateAttachmentWithFileHubListOneDocument { get; set; }
		public AttachmentsPartnerPortalResponse AddAttachmentsPartnerPortal { get; set; }
		public AttachmentsPartnerPortalResponse ReAppendAttachmentsPartnerPortal { get; set; }
	}

	public partial class GraphqlClientApi
	{
		/// <summary>
		/// Shared by all three partner-portal mutations, so a field added here is requested by
		/// every one of them, including the nested Notification list.
		/// </summary>
		private const string AttachmentsPartnerPortalFields =
			"Success Message LoggedAttachments { IdAttachment FileHubAttachmentId Error AttachmentName SendDate Notification { NotificationEmails } }";

		public Task<GraphqlResponse<Mutation>> ValidateAttachmentWithFileHubListOneDocumentAsync(ValidateAttachmentWithFileHubOneDocumentModel model)
		{
			// The variable is declared non-null with a type named after the model, so the server's
			// schema must have an input type of exactly that name.
			return SendInputMutationAsync<Mutation>(
				"mutation ($input: ValidateAttachmentWithFileHubOneDocumentModel!) { ValidateAttachmentWithFileHubListOneDocument(Input: $input) { " + AttachmentsPartnerPortalFields + " } }",
				model);
		}

		public Task<GraphqlResponse<Mutation>> AddAttachmentsPartnerPortalAsync(AddAttachmentAsSupplierCommandModel model)
		{
			return SendInputMutationAsync<Mutation>(
				"mutation ($input: AddAttachmentAsSupplierCommandModel!) { AddAttachmentsPartnerPortal(Input: $input) { " + AttachmentsPartnerPortalFields + " } }",
				model);
		}

		public Task<GraphqlResponse<Mutation>> ReAppendAttachmentsPartnerPortalAsync(AddAttachmentAsSupplierCommandModel model)
		{
			// Identical to the add call except for the mutation field name; both send the same
			// input type and read the same fields.
			return SendInputMutationAsync<Mutation>(
				"mutation ($input: AddAttachmentAsSupplierCommandModel!) { ReAppendAttachmentsPartnerPortal(Input: $input) { " + AttachmentsPartnerPortalFields + " } }",
				model);
		}

		/// <summary>
		/// The e-mail sending of the attachments of an invoice (SendInvoiceAttachmentsEmail) with the
		/// values of the command, selecting the result of each notification too.
		/// </summary>
		public Task<GraphqlResponse<Mutation>> SendInvoiceAttachmentsByClerkAsync(SendInvoiceAttachmentsByClerkCommandModel command)
		{
			// The command's values are passed by position. IncludeXml, IncludePdf and IsProtected
			// are all bools, so a swap in their order would still compile but would send the wrong
			// flags.
			var mutation = new MutationQueryBuilder()
				.WithSendInvoiceAttachmentsEmail(new SendInvoiceAttachmentsEmailResponseQueryBuilder()
					.WithAllFields()
					.WithLoggedEmailNotifications(new LoggedEmailNotificationQueryBuilder().WithAllFields())
					.WithEmailNotificationErrorMessage()
					.WithEmailNotificationMessageList(),
					command.InvoiceId,
					command.NotificationEmails,
					command.Message,
					command.ShareName,
					command.IncludeXml,
					command.IncludePdf,
					command.IsProtected,
					command.ExpirationLinkDate);
			// The built selection and its arguments go out as one mutation, and the result is read
			// back in the Mutation shape.
			return Mutation(mutation);
		}
	}
}
