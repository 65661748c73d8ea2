using System;
using Lorvomex.Common.Defs;
using PrilaDex.Common.Business.Infrastructure.Attachments.Repositories;
using Xunit;

namespace Backend.Tests.BusinessInfrastructure
{
	/// <summary>
	/// The attachment format check: without the dictionary of forbidden formats (no company database
	/// here) no file format is let through, and the caller gets a message.
	/// </summary>
	[Collection("sessions")]
	public class FileFormatCheckerTests : IDisposable
	{
		private readonly string sessionId = "formats-" + Guid.NewGuid();
		private readonly string ownerTag;

		public FileFormatCheckerTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void WithoutTheForbiddenFormatsDictionaryNoFormatPasses()
		{
			string message;

			Assert.False(new FileFormatChecker().CheckIfFormatIsOk("pdf", out message));
			Assert.Equal("Błąd przy sprawdzaniu formatu pliku", message);
		}
	}
}
