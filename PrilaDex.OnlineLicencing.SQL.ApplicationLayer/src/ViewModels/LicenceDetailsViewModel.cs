/*
 * Shows the details of one selected licence. A shared synchronisation object reports selections
 * into CurrentLicence, and the PropertyChanged raised for it runs Refresh. Refresh picks database
 * or file licence data, rebuilds the Limits and Functionalities collections, and derives the
 * licence status and validity texts from the Main functionality's calculated end date and the
 * registered module version. Functionality rows take the licence status as input, so it is settled
 * before they are built.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
	using System;
	using System.Collections.ObjectModel;
	using DevExpress.Mvvm;
	using Enums;
	using Interfaces;
	using Interfaces.Entities;
	using Interfaces.Enums;
	using Interfaces.Events;
	using System.Linq;
	using PrilaDex.OnlineLicencing.ApplicationLayer.Constans;

	public class LicenceDetailsViewModel : ViewModelBase, ISynchronizable {
		#region Fields

		private readonly ILicencingManager licencingManager;

		private readonly IRegisteredModulesProvider registeredModulesProvider;

		private readonly IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider;

		private ISynchroObject synchroObject;

		#endregion

		#region Constructors

		public LicenceDetailsViewModel(
      ILicencingManager licencingManager,
      IRegisteredModulesProvider registeredModulesProvider,
      IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider) {
			this.licencingManager = licencingManager;
			this.registeredModulesProvider = registeredModulesProvider;
			this.moduleToLicenceRelationProvider = moduleToLicenceRelationProvider;

			// Manager licence changes only re-notify CurrentLicenceData; collections and statuses
			// are rebuilt only when CurrentLicence changes.
			this.licencingManager.LicenceChanged += LicencingManagerLicenceChanged;

			PropertyChanged += LicenceDatailsViewModelPropertyChanged;

			// Created once here; Refresh clears and refills these collections rather than
			// replacing them, so bound views keep the same instances.
			Functionalities = new ObservableCollection<LicenceDetailsFunctionalityViewModel>();
			Limits = new ObservableCollection<LicenceDetailsLimitViewModel>();
		}

		private void SynchroObject_CurrentChange(object sender, CurrentChangeEventArgs e) {
			if (e.CurrentObject is Licence)
				CurrentLicence = e.CurrentObject as Licence;
		}

		#endregion

		#region Interfaces - licenceDetailsFunctionality

		#region ISynchronizable

		public ISynchroObject SynchroObject {
			get => synchroObject;
			set {
				synchroObject = value;
				// Each assignment subscribes to selection changes, which is the path by which
				// CurrentLicence is set from outside.
				synchroObject.CurrentChange += SynchroObject_CurrentChange;
			}
		}

		#endregion

		#endregion

		#region Public Properties

		public virtual Licence CurrentLicence { get; set; }

		public virtual LicenceData CurrentLicenceData { get; protected set; }

		public virtual LicenceStatus CurrentLicenceStatus { get; set; }

		public virtual LicenceToRegister CurrentLicenceToRegister { get; set; }

		public virtual string CurrentLicenceValidTo { get; set; }

		public virtual string CurrentLicenceValidToInfo { get; set; }

		public virtual ObservableCollection<LicenceDetailsFunctionalityViewModel> Functionalities { get; set; }

		public virtual bool HasFunctionalities { get; set; }

		public virtual bool HasLimits { get; set; }

		public virtual bool IsLicenceToRegister => CurrentLicenceToRegister != null;

		public virtual bool IsRegisteredLicence => CurrentLicence != null;

		#endregion

		public virtual ObservableCollection<LicenceDetailsLimitViewModel> Limits { get; set; }

		#region Private Methods

		/// <summary>
		/// A use-limit line is added only for a positive UseLimit, worded as a user limit for
		/// Concurrent and NamedUser and as a typed limit otherwise; each Numbers entry then adds a
		/// "Name - Value" line. Example: Concurrent, UseLimit 5 and a number X valued 3 give the
		/// user-limit line with 5 and then "X - 3".
		/// </summary>
		private System.Collections.Generic.List<string> GetFunctionalityLimits(Functionality functionality) {
			var limits = new System.Collections.Generic.List<string>();
			if (functionality.UseLimit > 0) {
				switch (functionality.Type) {
					case "Concurrent":
					case "NamedUser":
						limits.Add(string.Format("Limit użytkowników - {0}", functionality.UseLimit));
						break;
					default:
						limits.Add(string.Format("Limit \"{0}\" - {1}", functionality.Type, functionality.UseLimit));
						break;
				}
			}

			limits.AddRange(functionality.Numbers.Select(i => string.Format("{0} - {1}", i.Name, i.Value)));

			return limits;
		}

		private LicenceDetailsFunctionalityViewModel GetFunctionalityViewModel(Functionality functionality, DateTime? functionalityValidTo, System.Collections.Generic.List<string> limits, LicenceStatus licenceStatus) {

			// Limit lines are joined by newlines, with "brak" when there are none; no end date
			// gives an empty ValidTo.
			LicenceDetailsFunctionalityViewModel viewModel = new LicenceDetailsFunctionalityViewModel() {
				Name = functionality.Name,
				ValidTo = functionalityValidTo.HasValue ? functionalityValidTo.Value.ToShortDateString() : String.Empty,
				Limits = limits.Any() ? String.Join(Environment.NewLine, limits) : "brak"
			};

			// For an available functionality an Inactive licence wins, then an end date before
			// today gives Expired, then one inside the expiring-soon span gives Expiring, else
			// Active; the end day itself still counts as valid.
			if (functionality.IsAvailable()) {
				if (licenceStatus == LicenceStatus.Inactive) {
					viewModel.Status = LicenceStatus.Inactive;
					viewModel.StatusLabel = "Nieaktywny";
				} else if (functionalityValidTo.HasValue && (functionalityValidTo.Value).Date < DateTime.Now.Date) {
					viewModel.Status = LicenceStatus.Expired;
					viewModel.StatusLabel = "Licencja wygasła";
				} else if (functionalityValidTo.HasValue && (functionalityValidTo.Value).Date.Subtract(Date.ExpiringSoonTimeSpan) < DateTime.Now.Date) {
					viewModel.Status = LicenceStatus.Expiring;
					viewModel.StatusLabel = "Wkrótce wygaśnie";
				} else {
					viewModel.Status = LicenceStatus.Active;
					viewModel.StatusLabel = "Aktywny";
				}
			} else {
				// An unavailable functionality is only ever Expired, when its end date has passed,
				// or Inactive.
				if (functionalityValidTo.HasValue && (functionalityValidTo.Value).Date < DateTime.Now.Date) {
					viewModel.Status = LicenceStatus.Expired;
					viewModel.StatusLabel = "Licencja wygasła";
				} else {
					viewModel.Status = LicenceStatus.Inactive;
					viewModel.StatusLabel = "Nieaktywny";
				}
			}

			return viewModel;
		}

		/// <summary>
		/// Both computed flags raise nothing themselves, so they are re-notified here when their
		/// source property changes; only a CurrentLicence change rebuilds the details.
		/// </summary>
		private void LicenceDatailsViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			switch (e.PropertyName) {
				case nameof(CurrentLicence):
					Refresh();
					RaisePropertyChanged(nameof(IsRegisteredLicence));
					break;
				case nameof(CurrentLicenceToRegister):
					RaisePropertyChanged(nameof(IsLicenceToRegister));
					break;
			}
		}

		private void LicencingManagerLicenceChanged(object sender, LicenceChangedEventArgs e) => RaisePropertyChanged(nameof(CurrentLicenceData));

		private void Refresh() {
			if (CurrentLicence == null)
				return;

			var licenceDataFromFile = licencingManager.GetLicenceData(LicenceSource.File);
			var licenceDataFromDatabase = licencingManager.GetLicenceData(LicenceSource.Database);
			// Database data is chosen only when it holds a licence with the same number, compared
			// case-insensitively; otherwise file data is used.
			CurrentLicenceData = licenceDataFromDatabase != null && licenceDataFromDatabase.Licences.Items.Any(i => String.Equals(i.LicenceNumber, CurrentLicence.LicenceNumber, StringComparison.InvariantCultureIgnoreCase))
				? licenceDataFromDatabase
				: licenceDataFromFile;

			Limits.Clear();
			Functionalities.Clear();
			// Reset before rebuilding; no branch below sets Active, so a licence passing every
			// check keeps status None.
			CurrentLicenceStatus = LicenceStatus.None;
			CurrentLicenceValidTo = null;
			CurrentLicenceValidToInfo = null;

			Functionality mainFunctionality = CurrentLicence.Functionalities.FirstOrDefault(i => String.Equals(i.Code, "Main", StringComparison.OrdinalIgnoreCase));
			if (mainFunctionality != null) {
				switch (mainFunctionality.Type) {
					case "Concurrent":
					case "NamedUser":
						// Only the Concurrent type, compared case-sensitively, gets an Info text;
						// a UseLimit of zero or less shows as no limit.
						Limits.Add(new LicenceDetailsLimitViewModel() {
							Name = "Limit użytkowników",
							Value = mainFunctionality.UseLimit > 0 ? mainFunctionality.UseLimit.ToString() : "Bez limitu",
							Info = String.Equals(mainFunctionality.Type, "Concurrent") ? "Liczba użytkowników, którzy mogą korzystać z aplikacji w tym samym czasie." : null
						});
						break;
					default:
						Limits.Add(new LicenceDetailsLimitViewModel() {
							Name = $"Limit \"{mainFunctionality.Type}\"",
							Value = mainFunctionality.UseLimit > 0 ? mainFunctionality.UseLimit.ToString() : "Bez limitu"
						});
						break;
				}
				foreach (IntValue number in mainFunctionality.Numbers) {
					Limits.Add(new LicenceDetailsLimitViewModel() {
						Name = number.Name,
						Value = number.Value
					});
				}
			}
			HasLimits = Limits.Any();

			// A null end date gives an empty validity text and can never count as Expired or
			// Expiring.
			var functionalityValidTo = licencingManager.GetCalculatedLicenceFunctionalityValidToDate(CurrentLicence, "Main");

			// A disabled Main makes the licence Inactive, appending Main's UserInfo on a new line
			// when present; CurrentLicenceValidTo stays null here.
			if (mainFunctionality != null && !mainFunctionality.Enabled) {
				CurrentLicenceStatus = LicenceStatus.Inactive;
				CurrentLicenceValidToInfo = "Licencja jest niedostępna";
				if (!String.IsNullOrWhiteSpace(mainFunctionality.UserInfo))
					CurrentLicenceValidToInfo += Environment.NewLine + mainFunctionality.UserInfo;
			} else {
				CurrentLicenceValidTo = functionalityValidTo.HasValue ? functionalityValidTo.Value.ToShortDateString() : String.Empty;

				if (functionalityValidTo.HasValue && (functionalityValidTo.Value).Date < DateTime.Now.Date) {
					CurrentLicenceStatus = LicenceStatus.Expired;
					CurrentLicenceValidToInfo = "Licencja wygasła";
				} else if (functionalityValidTo.HasValue && (functionalityValidTo.Value).Date.Subtract(Date.ExpiringSoonTimeSpan) < DateTime.Now.Date) {
					CurrentLicenceValidToInfo = "Wkrótce wygaśnie";
					CurrentLicenceStatus = LicenceStatus.Expiring;
				} else {
					// The version check runs only when the licence is neither expired nor
					// expiring, and is skipped when the module is not registered.
					var sourceCode = moduleToLicenceRelationProvider.GetModuleCodeForLicenceCode(CurrentLicence.Module);
					var moduleInfo = registeredModulesProvider.GetRegisteredModuleInfo(sourceCode);
					if (moduleInfo != null) {
						System.Version minVersion = null;
						System.Version maxVersion = null;

						// A bound that is null or unparsable is ignored. Example: VersionMin 2.0
						// with module version 1.5 gives too low, VersionMax 3.0 with module 3.1
						// gives too high, and both make the licence Inactive.
						var minIsSet = System.Version.TryParse(CurrentLicence.VersionMin, out minVersion);
						var maxIsSet = System.Version.TryParse(CurrentLicence.VersionMax, out maxVersion);

						if (minIsSet && moduleInfo.Version < minVersion) {
							CurrentLicenceValidToInfo = "Wersja modułu za niska";
							CurrentLicenceStatus = LicenceStatus.Inactive;
						} else if (maxIsSet && moduleInfo.Version > maxVersion) {
							CurrentLicenceValidToInfo = "Wersja modułu za wysoka";
							CurrentLicenceStatus = LicenceStatus.Inactive;
						}
					}
				}
			}

			// Non-Main functionalities become rows after the licence status is final; only an
			// Inactive licence status changes their result.
			foreach (Functionality functionality in CurrentLicence.Functionalities.Where(i => !String.Equals(i.Code, "Main", StringComparison.OrdinalIgnoreCase))) {
				var functionalityValidToDate = licencingManager.GetCalculatedLicenceFunctionalityValidToDate(CurrentLicence, functionality.Code);
				var functionalityLimits = GetFunctionalityLimits(functionality);
				Functionalities.Add(GetFunctionalityViewModel(functionality, functionalityValidToDate, functionalityLimits, CurrentLicenceStatus));
			}
			HasFunctionalities = Functionalities.Any();
		}

		#endregion
	}
}
