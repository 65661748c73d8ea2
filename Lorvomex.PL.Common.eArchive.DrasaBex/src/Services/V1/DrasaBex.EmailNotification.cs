/*
 * Sends an email notification that shares a document's attachments, records outcomes in the
 * sending history and returns them in a result object instead of throwing. The single method stops
 * early if the document has no external GUID or if the notification settings say not to send.
 * Otherwise it validates and de-duplicates the requested addresses and calls
 * SendEmailsNotificationsForAtachmentsAsync. After a successful send it can fetch the share URL
 * with GetNotificationFilesShareUrlAsync and store it on the sent attachments and in link records.
 * Failures in that follow-up step are logged to history but add no error to the result.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;
using Lorvomex.Authorization.Presentation;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.FileHub;
using Lorvomex.PL.Common.eArchive.API.FileHub.Model;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
	public partial class DrasaBex : IDrasaBex
	{
		/// <summary>
		/// The method returns the same result object on every path. Callers must check both its
		/// errors and its Result, because the settings-skip path and the no-usable-address path
		/// return it without a value and without errors.
		/// </summary>
		public async Task<ILorvomexCloudResult<SendEmailNotificationDTO>> SendEmailNotificationAsync(FileHubInvoiceSendAttachmentsDTO invF, FileHubNotificationSendInitialStatusEnum notificationStatus, List<int> sendedAttachmentsIds)
		{
			LorvomexCloudResult<SendEmailNotificationDTO> sendEmailNotificationResult = new LorvomexCloudResult<SendEmailNotificationDTO>();
			try
			{
				// An empty GUID means the document was never sent to the external system, so
				// nothing can be shared yet. This is logged as an error and also returned as an
				// error.
				if (invF.InvoiceKsefGuid.Equals(Guid.Empty))
				{
					string sendErrorMessage2 = "Aby wysłać powiadomienie o udostępnieniu, dokument najpierw musi zostać wysłany do Lorvomex KSeF. Operacja przerwana.";
					_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Error, sendErrorMessage2);
					sendEmailNotificationResult.AddError(sendErrorMessage2);
					return sendEmailNotificationResult;
				}
				// A settings-based skip counts as an intentional outcome. It is logged only as a
				// warning, and the result is returned with no errors and no value.
				if (IsSettingsAreToNotSendEmailNotification(invF, notificationStatus == FileHubNotificationSendInitialStatusEnum.ExentIssueTypePublic))
				{
					string notSentWarningMessage = GetNotificationNotSentWarningMessage(notificationStatus);
					// Chooses the separator before the warning text: a plain space for
					// DispatchProvider and ". " for every other status. For example, a
					// non-DispatchProvider status yields "…wysłane. <warning>".
					string before = ((notificationStatus != FileHubNotificationSendInitialStatusEnum.DispatchProvider) ? ". " : " ");
					string notSentDescription = "Powiadomienie nie zostało wysłane" + before + notSentWarningMessage;
					_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Warning, notSentDescription);
					return sendEmailNotificationResult;
				}
				// The request goes ahead only if at least one address is non-blank after trimming.
				// If none is, control falls to the final return and gives back an empty result
				// with no history entry.
				if (invF != null && invF.Notification != null && invF.Notification.EmailAddresses != null && invF.Notification.EmailAddresses.Where((string x) => !string.IsNullOrEmpty(x?.Trim())).Any())
				{
					List<string> uniqueFromUserInput = _fileHubHelperService.Value.GetUniqueFromUserInput(invF.Notification.EmailAddresses);
					List<string> emailAddresses = new List<string>();
					// Each candidate address is checked for validity and then for duplicates.
					// Invalid addresses and repeated addresses are each logged as a warning and
					// skipped, so one bad address does not stop the send.
					foreach (string emailAddress in uniqueFromUserInput)
					{
						if (_fileHubHelperService.Value.IsEmailAddressValid(emailAddress))
						{
							if (!emailAddresses.Select((string x) => x.ToLower()).Contains(emailAddress.ToLower()))
							{
								emailAddresses.Add(emailAddress.Trim());
								continue;
							}
							string duplicateAddressDescription = "Podczas wysłania powiadomienia pominięto zdublowany adres email: " + emailAddress + ".";
							_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Warning, duplicateAddressDescription);
						}
						else
						{
							string invalidAddressDescription = "Próba wysłania powiadomienia na niepoprawny adres email " + emailAddress + ".";
							_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Warning, invalidAddressDescription);
						}
					}
					// If no address passed validation, control goes to the block after this one,
					// which logs a warning and returns an error.
					if (emailAddresses.Any())
					{
						// Replaces the caller's address list with the filtered one. The send call
						// below therefore uses only accepted addresses, and the caller's DTO is
						// changed as a side effect.
						invF.Notification.EmailAddresses = emailAddresses;
						string attachmentsShareName = invF.InvoiceNumber;
						string defaultEmailMessage = "Pragniemy poinformować, że z programu Lorvomex przesłałno do Ciebie link z załącznikami do faktury.";
						// When ShareName or EmailMessage are null, they default to the invoice
						// number and the fixed message above.
						ILorvomexCloudResult<SendInvoiceAttachmentsEmailResponse> response = await SendEmailsNotificationsForAtachmentsAsync(invF.InvoiceKsefGuid, invF.DocumentId, invF.Notification.IncludePdf, invF.Notification.IncludeXml, invF.Notification.EmailAddresses, invF.Notification.ShareName ?? attachmentsShareName, invF.Notification.IsProtected, invF.Notification.EmailMessage ?? defaultEmailMessage, invF.Notification.ExpirationLinkDate);
						// The result value is set before the response is checked for errors. A
						// failed send therefore still returns a populated DTO with Success false,
						// together with the error.
						sendEmailNotificationResult.SetResult(new SendEmailNotificationDTO
						{
							DocumentIdValue = invF.DocumentId,
							EmailAddresses = emailAddresses,
							ExpirationLinkDate = invF.Notification.ExpirationLinkDate,
							IncludePdf = invF.Notification.IncludePdf,
							IncludeXml = invF.Notification.IncludeXml,
							SaveUrlLink = invF.Notification.SaveUrlLink,
							IsProtected = invF.Notification.IsProtected,
							KsefInvoiceId = invF.InvoiceKsefGuid,
							ShareName = (invF.Notification.ShareName ?? attachmentsShareName),
							Success = !response.IsError()
						});
						if (response.IsError())
						{
							// Joins the response errors into one line. For example, the errors
							// ["a", "b"] become "Errors: a. b.".
							string errorsString = "Errors:";
							foreach (string error in response.GetErrors())
							{
								errorsString = errorsString + " " + error + ".";
							}
							sendEmailNotificationResult.AddError(errorsString);
							return sendEmailNotificationResult;
						}
						// The share-link follow-up runs only if there are sent attachment IDs to
						// update or the notification asks to save the URL. Otherwise the
						// successful result is returned straight away.
						if ((sendedAttachmentsIds != null && sendedAttachmentsIds.Any()) || invF.Notification.SaveUrlLink)
						{
							string urlLink = "";
							Guid? shareId = response.Result()?.ShareId;
							if (shareId.HasValue)
							{
								try
								{
									// If fetching the link fails, either through an error result
									// or an exception, urlLink stays "". The validity check below
									// then records that an empty link was skipped.
									ILorvomexCloudResult<GetAttachmentShareLinkResponse> shareUrlResponse = await GetNotificationFilesShareUrlAsync(shareId.Value);
									if (shareUrlResponse != null && shareUrlResponse.IsError())
									{
										string shareLinkErrors = "";
										foreach (string shareLinkError in shareUrlResponse.GetErrors())
										{
											shareLinkErrors = shareLinkErrors + " " + shareLinkError + ".";
										}
										string shareLinkErrorDescription = "Błąd pobierania linku udostępnienia: " + shareLinkErrors;
										_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.ShareAttachmentsLink, MessageSeverity.Error, shareLinkErrorDescription);
									}
									else
									{
										string shareLink = shareUrlResponse.Result()?.ShareLink;
										urlLink = shareLink;
									}
								}
								catch (Exception ex)
								{
									string shareLinkExceptionDescription = "Błąd pobierania linku udostępnienia: " + ex.Message;
									_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.ShareAttachmentsLink, MessageSeverity.Error, shareLinkExceptionDescription);
								}
								// The link is written anywhere only if IsUrlLinkValid accepts it.
								// The history message tells an empty link apart from a malformed
								// one.
								if (!_fileHubHelperService.Value.IsUrlLinkValid(urlLink))
								{
									string skippedUrlDescription = (string.IsNullOrWhiteSpace(urlLink) ? "Pominięto pusty adres url udostępnienia załączników" : "Pominięto niepoprawny adres url udostępnienia załączników");
									_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.UpdateAttachmentsLink, MessageSeverity.Information, skippedUrlDescription);
								}
								else
								{
									try
									{
										// The current user ID and the joined recipient string are
										// computed once. Both the XML link record and the PDF link
										// record use them.
										int createUserId2 = _loginService.Value.CurrentUser.Id;
										string sendedToEmails = _fileHubHelperService.Value.EmailListToValidEmailsString(emailAddresses);
										if (sendedAttachmentsIds != null && sendedAttachmentsIds.Any())
										{
											// Every sent attachment gets the same share URL. A
											// single history entry is written after the whole
											// loop, not one per attachment.
											foreach (int attachmentId in sendedAttachmentsIds)
											{
												_fileHubService.Value.UpdateAttachmentUrlLink(attachmentId, urlLink);
											}
											string linkUpdatedDescription = "Zaktualizowano link url udostępnienia dla załączników";
											_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.UpdateAttachmentsLink, MessageSeverity.Information, linkUpdatedDescription);
										}
										// Up to two link records are saved, one for XML and one
										// for PDF, depending on the Include flags. A history entry
										// is written only when SaveFileHubUrlLinkIfNotExists
										// returns true, meaning a new record was stored.
										if (invF.Notification.SaveUrlLink)
										{
											if (invF.Notification.IncludeXml)
											{
												FileHubUrlLinkDto fileHubUrlLinkXmlDto = new FileHubUrlLinkDto
												{
													OwnerType = invF.AttachmentsOwnerTableName,
													OwnerId = invF.DocumentId,
													UrlLink = urlLink,
													Name = "Dokument w formacie XML",
													UserId = createUserId2,
													IsPrivate = false,
													SendDateTime = DateTime.Now,
													Emails = sendedToEmails,
													Comment = string.Empty
												};
												if (_fileHubService.Value.SaveFileHubUrlLinkIfNotExists(fileHubUrlLinkXmlDto))
												{
													string xmlLinkSavedDescription = "Zapisano link url udostępnienia XML w tabeli załączników dokumentu";
													_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.UpdateAttachmentsLink, MessageSeverity.Information, xmlLinkSavedDescription);
												}
											}
											if (invF.Notification.IncludePdf)
											{
												FileHubUrlLinkDto fileHubUrlLinkPdfDto = new FileHubUrlLinkDto
												{
													OwnerType = invF.AttachmentsOwnerTableName,
													OwnerId = invF.DocumentId,
													UrlLink = urlLink,
													Name = "Dokument w formacie PDF",
													UserId = createUserId2,
													IsPrivate = false,
													SendDateTime = DateTime.Now,
													Emails = sendedToEmails,
													Comment = string.Empty
												};
												if (_fileHubService.Value.SaveFileHubUrlLinkIfNotExists(fileHubUrlLinkPdfDto))
												{
													string pdfLinkSavedDescription = "Zapisano link url udostępnienia PDF w tabeli załączników dokumentu";
													_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.UpdateAttachmentsLink, MessageSeverity.Information, pdfLinkSavedDescription);
												}
											}
										}
									}
									catch (Exception ex2)
									{
										// Exceptions from updating or saving links are logged with
										// any inner message appended. The notification has already
										// been sent, so the result does not get an error here.
										string messageString = "Błąd aktualizacji linku url udostępnienia dla załączników: " + ex2.Message + ex2.InnerException?.Message;
										_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.UpdateAttachmentsLink, MessageSeverity.Error, messageString);
									}
								}
							}
							else
							{
								// A send response without a ShareId gives nothing to fetch a link
								// for. This is logged as a warning, and the result stays
								// successful.
								string missingResourceIdDescription = "Brak Id zasobu do pobrania linku udostępnienia";
								_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.ShareAttachmentsLink, MessageSeverity.Warning, missingResourceIdDescription);
							}
						}
						return sendEmailNotificationResult;
					}
					// This is reached when addresses were supplied but none was accepted. The
					// message names the first original address as an example.
					string noAddressDescription = "Nie wysłano powiadomienia email. Brak adresu email lub adres jest niepoprawny " + invF.Notification?.EmailAddresses?.FirstOrDefault();
					_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Warning, noAddressDescription);
					sendEmailNotificationResult.AddError(noAddressDescription);
					return sendEmailNotificationResult;
				}
				return sendEmailNotificationResult;
			}
			catch (Exception e)
			{
				// The error text combines the invoice number, the exception message, any inner
				// message and the stack trace.
				string errorTrack = invF.InvoiceNumber + ": Błąd wysyłania powiadomienia: " + e.Message + "." + e.InnerException?.Message + e.StackTrace;
				// Translates fixed English fragments of the exception text into Polish and
				// flattens newlines, so the history entry is a single line. The error added to the
				// result keeps the untranslated errorTrack text.
				string replace = errorTrack.Replace("The 'http:", "Adres 'http:").Replace("element is invalid:", "element jest niepoprawny:").Replace("The value", "Wartość")
					.Replace("is invalid according to its datatype", "jest nieprawidłowa zgodnie ze swoim typem danych")
					.Replace("The Pattern constraint failed", "Ograniczenie wzorca nie powiodło się")
					.Replace(Environment.NewLine, " ");
				_ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, invF.DocumentId, KSeFSendingHistoryType.EmailNotification, KSeFSendingHistoryKind.Overall, MessageSeverity.Error, replace);
				sendEmailNotificationResult.AddError(errorTrack);
			}
			return sendEmailNotificationResult;
		}

	}
}
