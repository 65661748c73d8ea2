/*
 * Checks that CopyTo writes a two-item collection into a four-slot array starting at index 2 and
 * leaves slots 0 and 1 null.
 */
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class DaltedorCollectionWithEventsTests
	{
		[Fact]
		public void CopyToWritesEveryItemFromTheGivenIndex()
		{
			var collection = new DaltedorCollectionWithEvents<string>();
			collection.Add("a");
			collection.Add("b");
			var array = new string[4];
			collection.CopyTo(array, 2);
			Assert.Equal(new string[] { null, null, "a", "b" }, array);
		}
	}
}
