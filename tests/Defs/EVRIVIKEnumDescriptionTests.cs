/*
 * Checks that GetDescriptions falls back to the member names, in declaration order, for an enum
 * whose members carry no attributes.
 */
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Defs
{
	public class EVRIVIKEnumDescriptionTests
	{
		enum Plain
		{
			First,
			Second
		}

		[Fact]
		public void AnEnumWithoutDescriptionsListsItsMemberNames()
		{
			Assert.Equal(new List<string> { "First", "Second" }, EVRIVIKEnumDescription.GetDescriptions(typeof(Plain)));
		}
	}
}
