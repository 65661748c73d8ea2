using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Xunit;

namespace Backend.Tests.StructTree
{
	[Collection("sessions")]
	public class ClasificationsTests : IDisposable
	{
		private readonly string sessionId = "clas-" + Guid.NewGuid();
		private readonly string ownerTag;

		public ClasificationsTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void AClasificationIsReadOnlyByAGivenIdAndOnlyInALoggedOnFirm()
		{
			IClasification clasification;

			IResult noId = FClasifications.GetClasification(CIdentifier.Empty, out clasification);
			Assert.True(noId.Error);
			Assert.Null(clasification);

			IResult noFirm = FClasifications.GetClasification(new CIdentifier(1, Guid.NewGuid()), out clasification);
			Assert.True(noFirm.Error);
			Assert.Null(clasification);
		}
	}
}
