using System;
using Backend.Tests.UI;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Xunit;

namespace Backend.Tests.StructTree
{
	[Collection("sessions")]
	public class DictsTests : IDisposable
	{
		private readonly string sessionId = "dicts-" + Guid.NewGuid();
		private readonly string ownerTag;

		public DictsTests()
		{
			Assert.True(FCommonServer.OpenSession(sessionId, false, out ownerTag).Success);
		}

		public void Dispose()
		{
			FCommonServer.CloseSession(sessionId, ownerTag);
		}

		[Fact]
		public void ACopyOfAnActiveDictionaryIsActive()
		{
			CDict dict = new CDict { Name = "Regiony", Shortcut = "REG", Active = true };

			// The copy constructor carries Active over.
			Assert.True(new CDict(dict).Active);
		}

		[Fact]
		public void DictionariesWithDifferentAttributesAreNotEqual()
		{
			CDict plain = new CDict { Name = "Regiony", Shortcut = "REG" };
			CDict withAttribute = new CDict { Name = "Regiony", Shortcut = "REG" };
			// The extended attribute is the only thing that differs between the two dictionaries.
			withAttribute.ExtendedAttributes = new IExAttribute[] { new CExAttribute("Kolor", "KOLOR", "czerwony") };

			bool same;
			using (new AllowUndefinedStateScope())
				Ui.Ok(FDicts.CompareDicts(plain, withAttribute, out same));
			// Name and Shortcut match, so the attribute alone makes the comparison false.
			Assert.False(same);
		}
	}
}
