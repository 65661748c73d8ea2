/*
 * Covers view models based on ViewModelValidationBase, which check their properties against their
 * attributes and keep errors per property. It also covers an event publish/subscribe service and a
 * manager built over a Prism EventAggregator. The validation tests read HasErrors and GetErrors
 * after Validate, and the event tests compare what a subscriber collected.
 */
using System.Linq;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Wpf.Validation.Attributes;
using PrilaDex.Common.Wpf.ViewModel;
using Prism.Events;
using Xunit;

namespace Backend.Tests.Foundation
{
	public class FoundationRulesTests
	{
		private class ContractorViewModel : ViewModelValidationBase
		{
			[NIP(ErrorMessage = "nip")]
			public string Nip { get; set; }

			/// <summary>
			/// Spaces count as separators, so the grouped 26-digit account number in the valid case
			/// passes.
			/// </summary>
			[PLBankAccountNumber(Separators = new[] { " " }, ErrorMessage = "account")]
			public string Account { get; set; }

			[Email(ErrorMessage = "email")]
			public string Mail { get; set; }

			[Phone(ErrorMessage = "phone")]
			public string Phone { get; set; }

			/// <summary>
			/// Lets the tests run ValidateAll on every property from outside the view model.
			/// </summary>
			public void Validate()
			{
				ValidateAll();
			}
		}

		private class LimitViewModel : ViewModelValidationBase
		{
			public double? Max { get; set; }

			/// <summary>
			/// The upper limit is read from the Max property by name, and {0} is filled with that
			/// limit, so Max 5 and Amount 10 give "max 5".
			/// </summary>
			[Bounds(MaxPropertyName = "Max", ErrorMessage = "max {0}")]
			public double? Amount { get; set; }

			public void Validate()
			{
				ValidateAll();
			}
		}

		[Fact]
		public void AViewModelValidatesItsPropertiesByTheirAttributes()
		{
			var model = new ContractorViewModel { Nip = "123-456-32-18", Account = "61 1090 1014 0000 0712 1981 2874", Mail = "biuro@example.com", Phone = "123-456-789" };
			model.Validate();
			Assert.False(model.HasErrors);

			// Each value breaks its own rule, and each of the four properties must then hold
			// exactly one error.
			model = new ContractorViewModel { Nip = "123-45", Account = "PL61 1090", Mail = "biuro@", Phone = "telefon" };
			model.Validate();
			Assert.True(model.HasErrors);
			foreach (var property in new[] { "Nip", "Account", "Mail", "Phone" })
				Assert.Single(model.GetErrors(property).Cast<object>());
		}

		[Fact]
		public void ABoundsRuleReadsItsLimitFromTheViewModel()
		{
			var model = new LimitViewModel { Max = 5, Amount = 10 };
			model.Validate();
			Assert.Equal(new[] { "max 5" }, model.GetErrors("Amount").Cast<object>().Select(x => x.ToString()).ToArray());
		}

		[Fact]
		public void PubSubDeliversFilteredEventsUntilUnsubscribed()
		{
			var service = new EventPubSubService(new EventAggregator());
			var received = new System.Collections.Generic.List<int>();
			// The filter lets only positive values through, so -1 is dropped. After Unsubscribe, 7
			// is not delivered either, which leaves only 5.
			service.Subscribe<int>(received.Add, value => value > 0);
			service.Publish(-1);
			service.Publish(5);
			service.Unsubscribe();
			service.Publish(7);
			Assert.Equal(new[] { 5 }, received);
		}

		[Fact]
		public void ADisposedCloneNoLongerReceivesWhatItsSourcePublishes()
		{
			var manager = EventPubSubManager.Create(new EventAggregator());
			var clone = manager.Clone();
			var received = new System.Collections.Generic.List<int>();
			clone.Subscribe<int>(received.Add);
			manager.Publish(1);
			// Disposing the clone ends its subscription, so 2, published through the manager
			// afterwards, does not arrive.
			clone.Dispose();
			manager.Publish(2);
			Assert.Equal(new[] { 1 }, received);
		}
	}
}
