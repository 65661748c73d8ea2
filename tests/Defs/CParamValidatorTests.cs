/*
 * Checks that the copy constructor of CParamValidator carries the name and passed value over from
 * a validator built with a validity flag, whose ForbiddenValues stays null.
 */
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class CParamValidatorTests
	{
		[Fact]
		public void AValidatorBuiltWithAValidityFlagCanBeCopied()
		{
			var source = new CParamValidator("count", 3, true);
			Assert.Null(source.ForbiddenValues);
			var copy = new CParamValidator(source);
			Assert.Equal("count", copy.ParamName);
			Assert.Equal(3, copy.PassedValue);
		}
	}
}
