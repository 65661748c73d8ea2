/*
 * Runs LorvomexSodInvoiceImportService with fakes. The cloud fake maps each requested id to a
 * loopback URI and returns a fixed list of payloads whatever URIs it is given. The file repository
 * names every text file "sod.txt", the module import counts its calls, and the event service drops
 * what it receives. The test asks for two ids while the cloud returns one serialized event and one
 * empty string. It expects LorvomexSodInvoiceImportException after one import. Members off this
 * path throw NotSupportedException, and several constructor arguments are null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ApplicationLayer;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;
using Newtonsoft.Json;
using PrilaDex.Common.Business.Interfaces.Services;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// Invoices chosen in the cloud are fetched as cloud events, written to one text file and handed
	/// to the module's import.
	/// </summary>
	public class LorvomexSodInvoiceImportServiceTests
	{
		/// <summary>
		/// Two invoices are asked for and the cloud sends an empty payload for one of them: the
		/// other is imported and the missing one is reported.
		/// </summary>
		[Fact]
		public async Task AnInvoiceTheCloudSendsEmptyIsReported()
		{
			var first = Guid.NewGuid();
			// The payloads come back in this order for whatever URIs are requested: the event is
			// built for `first`, and the empty string is the payload for the second id.
			var cloud = new Cloud(Event(first), "");
			var import = new ModuleImport();
			var service = new LorvomexSodInvoiceImportService(cloud, new TextFiles(), import, null, new Events(), null,
				new Backend.Tests.Metadata.CustomizationExecutionTests.ApplicationInfo(), new EArchiveModuleOperationTests.NoLogger(), null);

			// The second id is a fresh Guid that nothing else knows; the call has to throw, not
			// return, for the test to pass.
			var reported = await Assert.ThrowsAsync<LorvomexSodInvoiceImportException>(() => service.ImportInvoicesAsync(new[] { first, Guid.NewGuid() }));

			Assert.Equal("Nie udało się zaimportować wszystkich faktur.", reported.Message);
			// One Import call shows the valid event still reached the module even though the batch
			// as a whole was reported.
			Assert.Equal(1, import.Files);
		}

		/// <summary>
		/// Serializes a cloud event for the given document; Content is Base64 of UTF-8 text with a
		/// [NAGLOWEK] section, and the target list holds "HM".
		/// </summary>
		private static string Event(Guid document) => JsonConvert.SerializeObject(new SodCloudEventDto
		{
			CloudEventId = Guid.NewGuid(),
			DocumentCommand = new SodDocumentCommandDto
			{
				Target = new List<string> { "HM" },
				Content = Convert.ToBase64String(Encoding.UTF8.GetBytes("[NAGLOWEK]\r\n{\"FZ\",\"FV/7/2026\"}")),
				DocumentId = document,
				ViewData = new SodViewDataDto { DataWystawienia = new DateTime(2026, 2, 2) }
			}
		});

		private sealed class Cloud : ISodCloudService
		{
			private readonly string[] _payloads;

			public Cloud(params string[] payloads)
			{
				_payloads = payloads;
			}

			/// <summary>
			/// Builds one URI per id, so the URI count matches the number of ids asked for.
			/// </summary>
			public Task<IEnumerable<Uri>> GetDocumentsUriAsync(IEnumerable<Guid> documentIds) => Task.FromResult(documentIds.Select(id => new Uri("http://127.0.0.1/" + id)));

			/// <summary>
			/// Ignores the URIs and returns the constructor's payloads unchanged and in the same
			/// order.
			/// </summary>
			public Task<IEnumerable<string>> GetDocumentAsync(IEnumerable<Uri> documentUris) => Task.FromResult<IEnumerable<string>>(_payloads);

			public Task<IEnumerable<SodCloudDocumentDTO>> GetDocumentsAsync(DateTime From, DateTime To, string Target) => throw new NotSupportedException();

			public Task<bool> SetTargetStatusByIdListV3Async(SetTargetStatusForDocumentsByListDtoV3 sodSetTargetStatusForDocumentsByList) => throw new NotSupportedException();

			public Task<string> GetDocumentByDocumentIdAsync(Guid documentId) => throw new NotSupportedException();

			public Task<string> GetDocumentUrlByGuidAsync(Guid documentGuid) => throw new NotSupportedException();
		}

		private sealed class TextFiles : IInvoiceFileRepository
		{
			public string OpenXml(string path) => throw new NotSupportedException();

			public void SaveXml(string path, string fileName, string xml) => throw new NotSupportedException();

			/// <summary>
			/// Ignores the document and always returns the same path, which is then handed to
			/// Import.
			/// </summary>
			public string SaveAsTxt(string document) => "sod.txt";
		}

		private sealed class ModuleImport : ISodInvoiceImportService
		{
			public int Files;

			/// <summary>
			/// Counts each call and returns true, so every file handed over counts as imported.
			/// </summary>
			public bool Import(string txtPath)
			{
				Files++;
				return true;
			}

			public bool Import(string txtPath, List<SodDocumentAttachment> sodDocumentAttachments) => throw new NotSupportedException();
		}

		private sealed class Events : ISodCloudEventService
		{
			/// <summary>
			/// Drops every event, so recording events has no effect on the outcome.
			/// </summary>
			public void AddSodCloudEvent(Guid documentId, string document)
			{
			}
		}
	}
}
