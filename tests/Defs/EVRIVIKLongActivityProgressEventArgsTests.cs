/*
 * Pins Percentage for three constructions: a lone 0 gives 100, the four-argument 0 of 0 gives 0,
 * and 25 of 200 gives 12.5.
 */
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class EVRIVIKLongActivityProgressEventArgsTests
	{
		[Fact]
		public void AnEmptyBatchReportsAPercentage()
		{
			Assert.Equal(100.0m, new EVRIVIKLongActivityProgressEventArgs(0).Percentage);
			Assert.Equal(0.0m, new EVRIVIKLongActivityProgressEventArgs(0, 0, "", false).Percentage);
			Assert.Equal(12.5m, new EVRIVIKLongActivityProgressEventArgs(200, 25).Percentage);
		}
	}
}
