using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// Simple OData conditions as the related-field filters carry them, split into field, operator and value.
	/// </summary>
	public class ODataParseHelperTests
	{
		[Fact]
		public void AQuotedValueKeepsItsDoubledApostrophe()
		{
			var expressions = ODataParseHelper.Parse("Name eq 'O''Brien' and Code eq 'A1'");

			Assert.Equal(2, expressions.Count);
			Assert.Equal("O'Brien", expressions[0].Value);
			Assert.Equal("A1", expressions[1].Value);
		}
	}
}
