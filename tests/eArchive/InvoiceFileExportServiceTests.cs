/*
 * Runs InvoiceFileExportService with the real KsefInvoiceConvertService and hand-written fakes: a
 * file repository that records saved file names, a history that accepts entries and drops them,
 * and a status service that records the ids passed to its two-argument SetInvoiceStatus. Members
 * the export is not expected to reach throw NotSupportedException, so an unexpected call fails the
 * test. The batch pairs a copy of the sample invoice with a rewritten P_1 date, as id 1, with the
 * unchanged sample, as id 2. The assertions check that only id 2 is saved and marked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ApplicationLayer;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// A batch of ready FA(3) XML files is exported: each document is validated on its own, a valid
	/// one is saved and marked exported, an invalid one gets its messages.
	/// </summary>
	public class InvoiceFileExportServiceTests
	{
		/// <summary>
		/// An issue date written in another format does not stop the batch: that document is
		/// refused with its messages and the next one is still exported.
		/// </summary>
		[Fact]
		public void DocumentWithAnotherDateFormatDoesNotStopTheBatch()
		{
			var files = new Files();
			var statuses = new Statuses();
			var service = new InvoiceFileExportService(new KsefInvoiceConvertService(), files, new History(), statuses);
			// Only the P_1 element changes, to a dotted day.month.year form; the rest is the
			// sample that passes schema validation unchanged.
			string otherDate = KsefInvoiceConvertServiceTests.InvoiceXml.Replace("<P_1>2026-02-02</P_1>", "<P_1>02.02.2026</P_1>");

			// Each tuple pairs an XML text with its document id, so the status fake can show which
			// one was exported; ToList finishes the run before any assertion reads the fakes.
			var messages = service.ExportInvoicesV3(new[] { (otherDate, 1), (KsefInvoiceConvertServiceTests.InvoiceXml, 2) }, "/tmp/export").ToList();

			Assert.Contains(messages, m => m.Severity == MessageSeverity.Error);
			// The success message begins with the P_2 number, so it belongs to the second,
			// unchanged document.
			Assert.Contains(messages, m => m.Message == "FV/7/2026: został poprawnie wyeksportowany");
			// One saved file and the exported id list [2] together show that the refused document
			// was neither saved nor marked.
			Assert.Single(files.Saved);
			Assert.Equal(new[] { 2 }, statuses.Exported);
		}

		/// <summary>
		/// SaveXml records only the file name and ignores the path and content; reading XML or
		/// saving text throws.
		/// </summary>
		private sealed class Files : IInvoiceFileRepository
		{
			public readonly List<string> Saved = new List<string>();

			public string OpenXml(string path) => throw new NotSupportedException();

			public void SaveXml(string path, string fileName, string xml) => Saved.Add(fileName);

			public string SaveAsTxt(string document) => throw new NotSupportedException();
		}

		/// <summary>
		/// Only InsertIntoSendingHistory is usable, and it keeps nothing, so the export can log
		/// freely without the test checking the history.
		/// </summary>
		private sealed class History : IKsefSendingHistoryService
		{
			public void InsertIntoSendingHistory(DateTime timestamp, int documentId, KSeFSendingHistoryType type, KSeFSendingHistoryKind kind, MessageSeverity severity, string description)
			{
			}

			public bool IsSendingHistoryContainsSuccessfulSendOfAttachmentForFileHub(int documentId, string fileName) => throw new NotSupportedException();

			public bool IsSendingHistoryContainsSuccessfulSendOfFileHubShare(int documentId) => throw new NotSupportedException();

			public void InsertEmailNotificationSendingHistory(DateTime timestamp, int documentId, KSeFSendingHistoryType type, KSeFSendingHistoryKind kind, MessageSeverity severity, string description, string fileHubAttachmentId,
				string shareId, string sellerNip, string buyerNip, string sellerReceptionEmail, string buyerReceptionEmail, string shareUrl, string ksefNumber, string documentNumber, List<string> notificationEmails,
				List<(int AttachmentId, string Text)> attachmentsWithText = null) => throw new NotSupportedException();
		}

		/// <summary>
		/// Only the (id, status) overload records anything, and it keeps just the id, so the test
		/// checks which documents were marked but not the state they were given.
		/// </summary>
		private sealed class Statuses : IInvoiceStatusService
		{
			public readonly List<int> Exported = new List<int>();

			public IEnumerable<InvoiceStateDTO> GetInvoicesStatusById(IEnumerable<Guid> ids) => throw new NotSupportedException();

			public void SetInvoiceStatus(string invoiceNumber, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status) => throw new NotSupportedException();

			public void SetInvoiceStatus(int id, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status) => throw new NotSupportedException();

			public void SetInvoiceStatus(int id, KSeFInvoiceState status) => Exported.Add(id);
		}
	}
}
