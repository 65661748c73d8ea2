/*
 * Checks that an item built from only a name and a value adds nothing to FilterItems.ToString
 * beyond the header line.
 */
using System;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class FilterItemsTests
	{
		[Fact]
		public void ToStringSkipsItemMadeFromNameAndValueOnly()
		{
			FilterItems items = new FilterItems();
			items.Add(new FilterItem("Count", 5));

			Assert.Equal(FilterItems._Filtr + ": " + Environment.NewLine, items.ToString());
		}
	}
}
