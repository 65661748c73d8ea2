/*
 * Exercises filter controls from PrilaDex.UI against the ContractorType and Contractor fakes: a
 * single filter selector on a nullable money feature, listed combo boxes built with and without a
 * general filter, and an element picker that a timer cancels in place of the user. The picker test
 * runs its selections inside Ui.InSession, and a WinForms timer does the user's part while the
 * modal picker is open.
 */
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
		/// A feature with only its type set to NullableMoney, so the selector offers its money
		/// conditions and amount boxes.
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
			// Only a visible MoneyTextBox is taken; hidden ones are skipped.
			Ui.All<MoneyTextBox>(selector).First(b => b.Visible).Value = 12.5m;

			IListedDetailedElementFeatureGroupValue filter = selector.SelectedFilter;
			Assert.NotNull(filter);
			// The filter holds exactly one value, and that value's list holds the one entered
			// amount, 12.5m.
			Assert.Equal(new object[] { 12.5m }, (List<object>)Assert.Single(filter.FilterValues).FilerValue);
		}

		[Fact]
		public void AListedComboBoxSelectsItsDefaultElementWithOrWithoutGeneralFiltersAndKeepsTheDefaultFilters()
		{
			ContractorType type = new ContractorType();
			Contractor contractor = new Contractor { Type = type, Name = "Nowak" };
			type.Elements.Add(contractor);
			// One default group shared by both boxes; the last assert checks that it still has one
			// entry after both are initialized, so neither box adds its general filter into it.
			List<IListedDetailedElementFeatureGroupValue> defaults = new List<IListedDetailedElementFeatureGroupValue> { new BaseListedDetailedElementFeatureFilterGroup(true) };

			// The same default filters serve a box with no general filters and one with a general filter.
			ListedComboBox plain = new ListedComboBox();
			plain.InitializeByType(type, null, false, false, defaults);
			ListedComboBox filtered = new ListedComboBox();
			filtered.InitializeByType(type, new List<IListedDetailedElementFeatureGroupValue> { new BaseListedDetailedElementFeatureFilterGroup(false) }, false, false, defaults);

			// The type has one element, so each box selects it by default, with or without a
			// general filter.
			Assert.Same(contractor, plain.SelectedElement);
			Assert.Same(contractor, filtered.SelectedElement);
			Assert.Single(defaults);
		}

		[Fact]
		public void APickerClosedWithoutAChoiceKeepsTheSelectionAndOpensAgain()
		{
			ContractorType type = new ContractorType();
			Contractor contractor = new Contractor { Type = type, Name = "Nowak" };
			type.Elements.Add(contractor);
			ListedComboBox box = new ListedComboBox();
			box.InitializeByType(type, null, false, false, new List<IListedDetailedElementFeatureGroupValue> { new BaseListedDetailedElementFeatureFilterGroup(true) });
			ComboBox comboBox = Ui.All<ComboBox>(box).Single();

			// The picker window is modal: the user cancels it as soon as it is shown.
			int shown = 0;
			// A WinForms timer ticks on the message loop, which keeps running while the modal
			// picker is open; each tick cancels a visible ChooseElementsForm and counts it.
			Timer user = new Timer { Interval = 50 };
			user.Tick += delegate
			{
				Form picker = Application.OpenForms.OfType<PrilaDex.UI.Forms.ChooseElementsForm>().FirstOrDefault();
				if (picker != null && picker.Visible)
				{
					shown++;
					picker.DialogResult = DialogResult.Cancel;
				}
			};
			Ui.InSession("listed-combo-test", () =>
			{
				user.Start();
				// Each selection opens the picker; cancelling it leaves the contractor selected,
				// and the second identical selection must open it again.
				comboBox.SelectedIndex = 0;
				Assert.Same(contractor, box.SelectedElement);
				comboBox.SelectedIndex = 0;
				user.Stop();
			});

			Assert.Equal(2, shown);
			Assert.Same(contractor, box.SelectedElement);
		}
	}
}
