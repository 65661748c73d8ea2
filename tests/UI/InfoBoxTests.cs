using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Xunit;

namespace Backend.Tests.UI
{
	[Collection("sessions")]
	public class InfoBoxTests
	{
		[Fact]
		public void TheInfoBoxListsTheErrorsOfAResultWithoutADescription()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("infobox-test", false, out tag).Success);
			try
			{
				using (DaltedorInfoBoxControl box = new DaltedorInfoBoxControl())
				{
					// A result with no operation description whose error is listed with its inner exceptions.
					CResult result = new CResult("");
					result.Add(new InvalidOperationException("Nie można zapisać dokumentu.", new Exception("Brak połączenia z bazą danych.")));
					Assert.Null(Record.Exception(() => box.SetValues(null, "Zapis nie powiódł się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, result, true, -1, true, -1)));
				}
			}
			finally
			{
				FCommonServer.CloseSession("infobox-test", tag);
			}
		}
	}
}
