/*
 * Starts deleting one invoice from the KSeF cloud archive. It checks the arguments and calls the
 * base operation on the calling thread, then queues the real work on the current thread's
 * dispatcher and returns success straight away. The queued work checks authentication, marks the
 * invoice as being deleted, calls the delete endpoint and fetches the websocket notification named
 * in the response. It sets the status to Deleted only when that notification reports Takendown.
 * Any exception in that chain is shown to the user and, if a prior status was read, that status is
 * restored.
 */
using PrilaDex.App.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Operations
{
	/// <summary>
	/// Operacja usuwania faktur z KSeF
	/// </summary>
	public class DeleteInvoicesOperation : ValidatedConfigApiRequestOperation
	{
		/// <summary>
		/// Cloud client used for the authentication check, the delete call and the notification
		/// lookup.
		/// </summary>
		private readonly IDrasaBex drasaBex;
		private readonly IInvoiceStatusService invoiceStatusService;
		private readonly IShellNavigator shellNavigator;

		public DeleteInvoicesOperation(IeArchiveSettingsValidator settingsValidator, IDrasaBex drasaBex, IInvoiceStatusService invoiceStatusService, IShellNavigator shellNavigator) : base(settingsValidator)
		{
			this.drasaBex = drasaBex;
			this.invoiceStatusService = invoiceStatusService;
			this.shellNavigator = shellNavigator;
		}

		public override ExecuteOperationResult ExecuteOperation(ExecuteEArchiveOperationArgs operationArgs)
		{

			// Null arguments and arguments of any other type are both rejected here; the queued
			// lambda later reads the pattern variable.
			if(!(operationArgs is DeleteInvoicesOperationArgs deleteInvoicesOperationArgs))
			{
				throw new ArgumentNullException(nameof(deleteInvoicesOperationArgs));
			}

			// An empty archive id fails before anything is queued, so nothing on the invoice
			// changes.
			if (deleteInvoicesOperationArgs.eArchiveInvoiceId == Guid.Empty)
			{
				throw new ArgumentException(ResourceMessages.ERROR_DOC_ID_MISSING);
			}

			// Runs before the work is queued, so any exception from it reaches the caller directly
			// instead of the error dialog.
			base.ExecuteOperation(operationArgs);
			// BeginInvoke with Send priority queues the async lambda but does not await it, and
			// the returned DispatcherOperation is discarded. The caller never learns whether the
			// delete worked; failures surface only through the error dialog.
			_ = Dispatcher.CurrentDispatcher.BeginInvoke(new Func<Task>(async () =>
			{
				// Stays null until the status is read, so a failure before that point, such as
				// authentication, restores nothing in the catch block.
				KSeFInvoiceState? earlierStatus = null;
				try
				{
					ILorvomexCloudResult<bool> authResult = await drasaBex.IsAuthenticatedAsync();
					if (authResult.IsError())
					{
						throw new UnauthorizedException(authResult.GetMessage());
					}

					// The status becomes Deleting only after authentication passes, so an
					// unauthenticated user leaves the invoice untouched. The earlier status is kept
					// to be put back if the delete fails.
					earlierStatus = invoiceStatusService.GetInvoicesStatusById(new[] { deleteInvoicesOperationArgs.eArchiveInvoiceId })?.FirstOrDefault()?.State;
					invoiceStatusService.SetInvoiceStatus(operationArgs.id, KSeFInvoiceState.DELETING_INVOICE_FROM_LORVOMEX);

					// The response carries the notification id that the next call needs.
					DeleteInvoicesResponseTypeDto deleteResponse = await DeleteInvoiceAsync(deleteInvoicesOperationArgs.eArchiveInvoiceId);

					WebsocketNotificationTypeDto socketNotification =
						await GetWebsocketNotificationAsync(deleteResponse.NotificationModel.NotificationId);

					// For any other notification state no error is raised and the invoice keeps
					// the deleting status.
					if (socketNotification.State == KSeFSubscriptionStateEnumType.Takendown)
					{
						// zapisanie statusu po wykonaniu operacji
						invoiceStatusService.SetInvoiceStatus(
							operationArgs.id,
							eArchiveId: null,
							dataWystawieniaKsef: null,
							ksefId: null,
							status: KSeFInvoiceState.Deleted
						);
					}
				}
				catch (Exception ex)
				{
					// The message is in Polish and appends the exception text after a line break.
					shellNavigator.ShowError($"Operacja usunięcia dokumentów z Lorvomex KSeF została przerwana.\n {ex.Message}");
					if (earlierStatus.HasValue)
					{
						invoiceStatusService.SetInvoiceStatus(operationArgs.id, earlierStatus.Value);
					}
				}
			}), DispatcherPriority.Send);

			// Always true, because it is returned before the queued delete has run.
			return new ExecuteOperationResult(operationArgs, true);
		}

		public override string GetOperationName()
		{
			return EArchiveOperationNames.DeleteInvoices;
		}

		/// <summary>
		/// A null result and an error result both become ChmuraSymfoniiResponseException. The first
		/// uses a fixed resource message and the second uses the cloud's message.
		/// </summary>
		private async Task<DeleteInvoicesResponseTypeDto> DeleteInvoiceAsync(Guid invoiceId)
		{
			ILorvomexCloudResult<DeleteInvoicesResponseTypeDto> response = await drasaBex.DeleteInvoiceAsync(invoiceId);
			if (response == null)
			{
				throw new ChmuraSymfoniiResponseException(ResourceMessages.ERROR_EMPTY_RESPONSE);
			}

			if (response.IsError())
			{
				throw new ChmuraSymfoniiResponseException(response.GetMessage());
			}

			return response.Result();
		}

		/// <summary>
		/// Unwraps results the same way as DeleteInvoiceAsync. Reading Value on a Guid? that holds
		/// no value throws InvalidOperationException, which the caller's catch reports like any
		/// other failure.
		/// </summary>
		private async Task<WebsocketNotificationTypeDto> GetWebsocketNotificationAsync(Guid? notificationId)
		{
			ILorvomexCloudResult<WebsocketNotificationTypeDto> response = await drasaBex.GetWebsocketNotification(notificationId.Value);
			if(response == null)
			{
				throw new ChmuraSymfoniiResponseException(ResourceMessages.ERROR_EMPTY_RESPONSE);
			}

			if (response.IsError())
			{
				throw new ChmuraSymfoniiResponseException(response.GetMessage());
			}

			return response.Result();
		}
	}
}
