/*
 * Checks that TrySetValue rolls back when a set fails. Alpha is set first, then Beta refuses a
 * string, and the result reports an error with Alpha back to null and Gamma unchanged.
 */
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class EVRIVIKPropertyBinderTests
	{
		class Target
		{
			public string Alpha { get; set; }
			public int Beta { get; set; }
			public string Gamma { get; set; }
		}

		[Fact]
		public void AFailedSetRestoresEveryChangedPropertyWithoutUndoErrors()
		{
			var target = new Target { Alpha = null, Beta = 5, Gamma = "g" };
			IResult result = EVRIVIKPropertyBinder.TrySetValue(target,
				new KeyValuePair<string, object>("Alpha", "a"),
				new KeyValuePair<string, object>("Beta", "not a number"),
				new KeyValuePair<string, object>("Gamma", "h"));
			Assert.True(result.Error);
			Assert.Null(target.Alpha);
			Assert.Equal("g", target.Gamma);
			// An empty list here means that undoing the change to Alpha, from "a" back to null,
			// raised no binder exception of its own.
			Assert.Empty(result.GetErrors<EVRIVIKPropertyBinderException>(true));
		}
	}
}
