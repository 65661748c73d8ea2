/*
 * Checks the element attributes control against a CElement with two extended attributes. Its grid
 * shows one row per attribute, with the attribute's name and value. Adding a row through
 * OnAddNewRow grows both the grid and the element's own attribute array. Application.DoEvents lets
 * the form handle its messages after each change.
 */
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using Xunit;

namespace Backend.Tests.Dictionaries
{
	[Collection("sessions")]
	public class ElementAttributesTests
	{
		[Fact]
		public void TheElementEditorsAttributeListShowsTheElementsAttributesAndAddsToThem()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("attributes-test", false, out tag).Success);
			DaltedorForm form = new DaltedorForm { Text = "Atrybuty elementu", Width = 600, Height = 400 };
			try
			{
				DictionaryElementAttributesControl attributes = new DictionaryElementAttributesControl();
				form.HostControl(attributes);
				form.Show();
				Application.DoEvents();

				CElement element = new CElement();
				element.ExtendedAttributes = new IExAttribute[] { new CExAttribute("Kolor", "KOLOR", "czerwony"), new CExAttribute("Waga", "WAGA", 12) };
				attributes.Element = element;
				Application.DoEvents();

				Assert.Equal(2, attributes.View.RowCount);
				// The Name column shows the constructor's second argument, so the grid holds
				// "KOLOR" rather than "Kolor".
				Assert.Equal("KOLOR", attributes.View.GetRowCellValue(0, "Name"));
				Assert.Equal("czerwony", attributes.View.GetRowCellValue(0, "Value"));
				Assert.Equal(12, attributes.View.GetRowCellValue(1, "Value"));

				// A new attribute goes into the element, which the element editor then saves with it.
				Assert.True(attributes.OnAddNewRow());
				Application.DoEvents();
				Assert.Equal(3, attributes.View.RowCount);
				Assert.Equal(3, element.ExtendedAttributes.Length);
				// Index 1 is still WAGA, so the new attribute was placed after the existing ones
				// rather than ahead of them.
				Assert.Equal("WAGA", element.ExtendedAttributes[1].Name);
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("attributes-test", tag);
			}
		}
	}
}
