/*
 * Lists the licences from file data and, when present, database data as rows, and keeps the
 * selected row in step with a shared synchronisation object so other views follow. The list is
 * built in the constructor and again after an online refresh; the object and the selected row may
 * be set in either order, as each setter pushes the licence once both exist.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
	using System;
	using System.Collections.ObjectModel;
	using DevExpress.Mvvm;
	using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
	using Interfaces;
	using Interfaces.Entities;
	using Interfaces.Enums;
	using Lorvomex.Common.UI.Controls.Interfaces;
	using System.Linq;

	public class LicenceListViewModel : ViewModelBase, ISynchronizable {
		private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
		private readonly ILicencingManager licencingManager;
		private readonly IShowWindow showWindow;
		private readonly IMultiCompanyDatabaseList multiCompanyDatabaseList;

		protected bool resetTargetID = false;

		protected bool switchToDemo = false;

		public LicenceListViewModel(
			ILicencingManager licencingManager,
			IExternalLicenceConfiguration externalLicenceConfiguration,
			IShowWindow showWindow,
			IMultiCompanyDatabaseList multiCompanyDatabaseList) {
			this.licencingManager = licencingManager;
			this.externalLicenceConfiguration = externalLicenceConfiguration;
			this.showWindow = showWindow;
			this.multiCompanyDatabaseList = multiCompanyDatabaseList;

			ListInfo = new ObservableCollection<LicenceListItemViewModel>();
			AddColection();
		}

		#region Interfaces - licenceList

		#region ISynchronizable

		private ISynchroObject synchroObject;

		public ISynchroObject SynchroObject {
			get => synchroObject;
			set {
				synchroObject = value;
				if (_currentLicenceRow != null) {
					synchroObject.SetCurrent(_currentLicenceRow.Licence);
				}
			}
		}

		#endregion

		public virtual Licence CurrentLicence { get; set; }

		public virtual LicenceToRegister CurrentLicenceToRegister { get; set; }

		public virtual ObservableCollection<LicenceListItemViewModel> ListInfo { get; set; }

		private LicenceListItemViewModel _currentLicenceRow;
		public LicenceListItemViewModel CurrentLicenceRow {
			get => _currentLicenceRow;
			set {
				_currentLicenceRow = value;
				// A null selection is not pushed, leaving the shared current object as it was.
				if (synchroObject != null && value != null) {
					synchroObject.SetCurrent(value.Licence);
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Re-reads the app setting on each get; only the exact value 1 enables it, and the result
		/// is also stored in resetTargetID. AllowSwitchToDemo works likewise with its own key and
		/// field.
		/// </summary>
		public bool AllowResetTargetId {
			get {
				if (String.Equals(System.Configuration.ConfigurationManager.AppSettings["AllowResetTargetId"], "1")) {
					return resetTargetID = true;
				} else {
					return resetTargetID = false;
				}
			}
		}

		public bool AllowSwitchToDemo {
			get {
				if (String.Equals(System.Configuration.ConfigurationManager.AppSettings["AllowSwitchToDemoLicence"], "1")) {
					return switchToDemo = true;
				} else {
					return switchToDemo = false;
				}
			}
		}


		public void OnButtonRefreshOnlineLicences() {
			// The manager refreshes first so the rebuilt list reads the updated data.
			licencingManager.RefreshLicence();
			AddColection();
		}

		public LicenceListItemViewModel GetLicenceListInfoViewModel(Licence licence) {
			var licenceListInfoViewModel = new LicenceListItemViewModel();
			licenceListInfoViewModel.Licence = licence;
			licenceListInfoViewModel.Kind = licence.Kind;

			// Exceptions are swallowed and the partly filled row is still returned; a null Kind,
			// for example, stops at Activated with Number already set and the rest at defaults.
			try {

				licenceListInfoViewModel.Number = licence.LicenceNumber;
				// True when Kind contains any of these words, matched case-sensitively.
				licenceListInfoViewModel.Activated = licence.Kind.Contains("Seryjna") || licence.Kind.Contains("Edukacyjna") || licence.Kind.Contains("Proforma");
				// Compared with the licence the manager holds for the same module; when none is
				// held, a licence with a number gets false.
				licenceListInfoViewModel.IsUsed = licence.LicenceNumber == licencingManager.GetModuleLicence(licence.Module)?.LicenceNumber;
				licenceListInfoViewModel.ValidTo = licencingManager.GetCalculatedLicenceFunctionalityValidToDate(licence, "Main") ?? DateTime.MinValue;
				licenceListInfoViewModel.Kind = licence.Kind;
				licenceListInfoViewModel.Type = licence.MultiCompany ? "Wielofirmawa" : "Lokalna";
			} catch {
				// ignored
			}

			return licenceListInfoViewModel;
		}

		#endregion

		#region Private Methods

		private void AddColection() {
			var licenceDataFromFile = licencingManager.GetLicenceData(LicenceSource.File);
			var licenceDataFromDatabase = licencingManager.GetLicenceData(LicenceSource.Database);

			ListInfo.Clear();

			// File licences come first, then database ones, with no de-duplication across sources.
			foreach (Licence licence in licenceDataFromFile.Licences.Items) {
				// Single throws unless exactly one functionality has the code Main, compared
				// case-sensitively, which aborts the rebuild after ListInfo was cleared.
				Functionality mainFunctionality = licence.Functionalities.Single(f => f.Code.Equals("Main"));

				ListInfo.Add(GetLicenceListInfoViewModel(licence));
			}

			if (licenceDataFromDatabase != null) {
				foreach (Licence licence in licenceDataFromDatabase.Licences.Items) {
					Functionality mainFunctionality = licence.Functionalities.Single(f => f.Code.Equals("Main"));

					ListInfo.Add(GetLicenceListInfoViewModel(licence));
				}
			}
		}

		#endregion
	}
}
