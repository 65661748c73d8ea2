/*
 * Groups one slot per notification kind, and each slot is typed with its own message class.
 * Nothing in the class sets any property, so every slot stays null until assigned. Code must
 * null-check a slot before reading a result from it.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Obiekt odpowiedzi notyfikacji
    /// </summary>
    [DescriptionAttribute("Obiekt odpowiedzi notyfikacji")]
    public  class ResponseModel
    {
		/// <summary>
		/// Undefined is the catch-all slot, and it is typed apart from every specific result
		/// message.
		/// </summary>
		[DescriptionAttribute("Wartość ogólna nie definiująca żadnej konkretnej notyfikacji")]
		public global::Lorvomex.GraphQL.ClientApi.OnUndefinedResultUserMessage Undefined
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania autoryzacji w KSeF MF")]
		public global::Lorvomex.GraphQL.ClientApi.OnAuthorizedInKSeFResultUserMessage AuthorizedInKSeF
		{ get; set; }
		/// <summary>
		/// The property is named UnauthorizedInKsef while its type says UnauthorizedKSeF; lookups
		/// by name must use this exact casing.
		/// </summary>
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania rozłączenia z KSeF MF")]
		public global::Lorvomex.GraphQL.ClientApi.OnUnauthorizedKSeFResultUserMessage UnauthorizedInKsef
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania pobierania faktur")]
		public global::Lorvomex.GraphQL.ClientApi.OnDownloadInvoicesResultUserMessage DownloadInvoices
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania pobierania UPO")]
		public global::Lorvomex.GraphQL.ClientApi.OnGetUpoResultUserMessage GetUpo
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania zakończenia sesji KSeF MF")]
		public global::Lorvomex.GraphQL.ClientApi.OnTerminateKSeFSessionResultUserMessage TerminateSession
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania nadania uprawnień")]
		public global::Lorvomex.GraphQL.ClientApi.OnGrantKSeFPermissionsResultUserMessage GrantPermission
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania wysyłki faktur")]
		public global::Lorvomex.GraphQL.ClientApi.OnSendingInvoicesResultUserMessage SendingInvoices
		{ get; set; }
		/// <summary>
		/// This is the one slot whose type name does not follow the On…UserMessage pattern, so a
		/// search for that pattern misses it.
		/// </summary>
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania nadania numeru ewidencyjnego")]
		public global::Lorvomex.GraphQL.ClientApi.RegistrationNumberCreated RegistrationNumberCreated
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia żądania importu XML")]
		public global::Lorvomex.GraphQL.ClientApi.OnUploadInvoicesResultUserMessage UploadInvoices
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia przetwarzania OCR")]
		public global::Lorvomex.GraphQL.ClientApi.OnOcrInvoiceImportedUserMessage OcrInvoiceImported
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia usuwania faktur")]
		public global::Lorvomex.GraphQL.ClientApi.OnDeleteInvoicesResultUserMessage DeleteInvoices
		{ get; set; }
		/// <summary>
		/// Only the failed case of posting has a slot; no matching success slot is among these
		/// properties.
		/// </summary>
		[DescriptionAttribute("Treść notyfikacji zakończenia wysyłki dekretacji - zakończonej błędem")]
		public global::Lorvomex.GraphQL.ClientApi.OnPostInvoicesFailedUserMessage PostInvoicesFailed
		{ get; set; }
		/// <summary>
		/// The property shares its name with the WhiteListValidation class in this namespace, but
		/// its type is OnGetWhiteListItemsStatusUserMessage.
		/// </summary>
		[DescriptionAttribute("Treść notyfikacji zakończenia walidacji kontrachentów na białej liście")]
		public global::Lorvomex.GraphQL.ClientApi.OnGetWhiteListItemsStatusUserMessage WhiteListValidation
		{ get; set; }
		[DescriptionAttribute("Treść notyfikacji zakończenia udostępnienia załącznika")]
		public global::Lorvomex.GraphQL.ClientApi.OnAttachmentShareActionResultUserMessage AttachmentShareAction
		{ get; set; }
		/// <summary>
		/// The batch fetch uses a different message type from DownloadInvoices, so batch and
		/// non-batch download results are read from separate slots.
		/// </summary>
		[DescriptionAttribute("Treść notyfikacji pobierania batchowego Faktur")]
		public global::Lorvomex.GraphQL.ClientApi.OnDownloadInvoicesBatchResultUserMessage FetchingInvoicesBatch
		{ get; set; }
	}
}
