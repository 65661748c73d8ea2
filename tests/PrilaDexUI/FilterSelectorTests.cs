using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	[Collection("sessions")]
	public class FilterSelectorTests
	{
		/// <summary>
		/// A feature of the NullableMoney type, so the selector offers a money box for the amount.
		/// </summary>
		private class Amount : SimpleFeature
		{
			public Amount() : base(ListedDetailedElementFeatureType.NullableMoney) { }
		}

		[Fact]
		public void AnAmountConditionOnANullableMoneyFeatureTakesTheEnteredValue()
		{
			SingleFilterSelector selector = new SingleFilterSelector();
			selector.InitializeByFeature(new Amount(), null);

			// The condition "equal", then the amount in the box it shows.
			Ui.All<ComboBox>(selector).Single().SelectedIndex = 1;
			// The selector holds more than one MoneyTextBox, and only the visible one takes the
			// value.
			Ui.All<MoneyTextBox>(selector).First(b => b.Visible).Value = 12.5m;

			IListedDetailedElementFeatureGroupValue filter = selector.SelectedFilter;
			Assert.NotNull(filter);
			// The filter's value is a one-item list holding the entered decimal.
			Assert.Equal(new object[] { 12.5m }, (List<object>)Assert.Single(filter.FilterValues).FilerValue);
		}
	}
}
