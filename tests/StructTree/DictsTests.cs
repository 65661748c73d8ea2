/*
 * Tests of structure-tree dictionaries. They check that copying a dictionary keeps its Active
 * flag, that comparing two dictionaries notices when only their extended attributes differ, and
 * that the private _GetDiffExAttributes, reached by reflection, hands on only inherited
 * attributes. The constructor opens a session for each test and Dispose closes it. The "sessions"
 * collection keeps xUnit from running these tests in parallel with other session-opening tests.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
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
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own session name.
		/// </summary>
		private readonly string sessionId = "dicts-" + Guid.NewGuid();
		private readonly string ownerTag;

		public DictsTests()
		{
			// The owner tag that comes back is needed to close the same session in Dispose.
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

			Assert.True(new CDict(dict).Active);
		}

		[Fact]
		public void DictionariesWithDifferentAttributesAreNotEqual()
		{
			CDict plain = new CDict { Name = "Regiony", Shortcut = "REG" };
			CDict withAttribute = new CDict { Name = "Regiony", Shortcut = "REG" };
			withAttribute.ExtendedAttributes = new IExAttribute[] { new CExAttribute("Kolor", "KOLOR", "czerwony") };

			bool same;
			using (new AllowUndefinedStateScope())
				Ui.Ok(FDicts.CompareDicts(plain, withAttribute, out same));
			Assert.False(same);
		}

		[Fact]
		public void DictionaryLeftWithoutAttributesWithdrawsFromItsElementsOnlyThoseTheyInherited()
		{
			IExAttribute inherited = new CExAttribute("Kolor", "KOLOR", "czerwony") { InheritedFlag = true };
			IExAttribute own = new CExAttribute("Opis", "OPIS", "niebieski");
			// The method is private, so it is reached by reflection, and the test is tied to its
			// name and its four-parameter shape.
			MethodInfo diff = typeof(FDicts).GetMethod("_GetDiffExAttributes", BindingFlags.Static | BindingFlags.NonPublic);

			// MethodInfo.Invoke writes out parameters back into the args array, so the slots
			// passed as null are read after the call.
			object[] args = { null, new[] { inherited, own }, null, null };
			Assert.True(((IResult)diff.Invoke(null, args)).Success);
			Assert.Equal(new[] { inherited }, ((List<IExAttribute>)args[3]).ToArray());
			// Nor does a dictionary that had none pass its own attributes on.
			args = new object[] { new[] { inherited, own }, null, null, null };
			Assert.True(((IResult)diff.Invoke(null, args)).Success);
			Assert.Equal(new[] { inherited }, ((List<IExAttribute>)args[2]).ToArray());
		}
	}
}
