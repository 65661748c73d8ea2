using System.Collections.Generic;
using Lorvomex.Common.Defs;
using PrilaDex.Functionality;
using Xunit;

namespace Backend.Tests.PrilaDexFunctionality
{
	[Collection("sessions")]
	public class FunctionalitySessionTests
	{
		[Fact]
		public void FunctionalitiesAreReadOnTheSessionsProductLine()
		{
			// The session the shell and CMNLibs open (its configuration line is the ERP product line): no licence, no
			// functionality available.
			string tag;
			Assert.True(FCommonServer.OpenSession("functionality-test", false, out tag).Success);
			try
			{
				List<Functionality> available;
				IResult result = FFunctionality.GetAvailableFunctionalities(out available);
				Assert.True(result.Success, result.ToString());
				Assert.Empty(available);
			}
			finally
			{
				Assert.True(FCommonServer.CloseSession("functionality-test", tag).Success);
			}
		}
	}
}
