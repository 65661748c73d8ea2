/*
 * Backs a dialog that decides whether licences come from the local source or from an external
 * database holding a multicompany licence, and which source each module uses. The constructor
 * reads the stored configuration, picks the matching database from the list, loads local licence
 * data, probes the selected database and builds one row per module. After that, each change of
 * SelectedDatabase or UseExternalLicence re-probes the database and rebuilds the rows through the
 * PropertyChanged handler. Save has the view show validation errors, then writes the choices back
 * to the external licence configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Commons;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
	/// <summary>
	/// The generated proxy raises PropertyChanged for the virtual properties and implements
	/// IDataErrorInfo from the data annotations, so the CustomValidation on SelectedDatabase shows
	/// up as a field error.
	/// </summary>
	[POCOViewModel(ImplementIDataErrorInfo = true)]
	public class LicenceSourceConfigurationViewModel : DevExpress.Mvvm.ViewModelBase
	{
		private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
		
		/// <summary>
		/// Null when nothing is selected or when no probe has succeeded yet.
		/// </summary>
		private LicenceData externalLicenceData;
		
		private readonly ILicenceProbe licenceProbe;
		
		private readonly ILicencingManager licencingManager;
		
		/// <summary>
		/// Stays null if reading local data fails in the constructor, and then no module gets a row
		/// from the local side.
		/// </summary>
		private LicenceData localLicenceData;
		
		private readonly IMultiCompanyDatabaseList multiCompanyDatabaseList;
		
		private readonly IShowMessage showMessage;
		
		public virtual ObservableCollection<MultiCompanyDatabaseRecord> AvailableDatabases
		{
			get;
			set;
		}
		
		public virtual bool? DialogResult
		{
			get;
			set;
		}
		
		/// <summary>
		/// Assigned by the view; Save calls it without a null check, so it must be set before Save
		/// runs.
		/// </summary>
		public virtual Action<bool> ForceShowErrors
		{
			get;
			set;
		}
		
		/// <summary>
		/// Nothing in this class sets it; Save relies on the view reporting the validation state
		/// here.
		/// </summary>
		public virtual bool HasErrors
		{
			get;
			set;
		}
		
		/// <summary>
		/// Not virtual, so replacing it raises no notification; the handlers clear and refill the
		/// same collection instead.
		/// </summary>
		public ObservableCollection<ModuleLicenceSourceViewModel> ModuleLicenceSources
		{
			get;
			set;
		}
		
		[CustomValidation(typeof(LicenceSourceConfigurationViewModel), "SelectedDatabaseValidation")]
		public virtual MultiCompanyDatabaseRecord SelectedDatabase
		{
			get;
			set;
		}
		
		/// <summary>
		/// The rejection reason from the list is discarded; only the yes/no answer is exposed.
		/// </summary>
		public bool SelectedDatabaseContainsMulticompanyLicence
		{
			get
			{
				string rejectionReason = null;
				if (this.SelectedDatabase == null)
				{
					return false;
				}
				return this.multiCompanyDatabaseList.ContainsMulticompanyLicence(this.SelectedDatabase, ref rejectionReason);
			}
		}
		
		public virtual bool UseExternalLicence
		{
			get;
			set;
		}
		
		public LicenceSourceConfigurationViewModel(ILicencingManager licencingManager, IExternalLicenceConfiguration externalLicenceConfiguration, IMultiCompanyDatabaseList multiCompanyDatabaseList, IShowMessage showMessage, ILicenceProbe licenceProbe)
		{
			this.ModuleLicenceSources = new ObservableCollection<ModuleLicenceSourceViewModel>();
			this.licencingManager = licencingManager;
			this.externalLicenceConfiguration = externalLicenceConfiguration;
			this.multiCompanyDatabaseList = multiCompanyDatabaseList;
			this.showMessage = showMessage;
			this.licenceProbe = licenceProbe;
			this.UseExternalLicence = externalLicenceConfiguration.IsExternalLicence;
			string server = this.externalLicenceConfiguration.ExternalLicenceServer;
			string database = this.externalLicenceConfiguration.ExternalLicenceDatabase;
			this.AvailableDatabases = new ObservableCollection<MultiCompanyDatabaseRecord>(multiCompanyDatabaseList.GetAllList());
			// Matches the stored server and database case-insensitively; null when that pair is
			// not in the list.
			this.SelectedDatabase = Enumerable.FirstOrDefault<MultiCompanyDatabaseRecord>(this.AvailableDatabases, (MultiCompanyDatabaseRecord i) => string.Equals(i.Location, server, StringComparison.OrdinalIgnoreCase) && string.Equals(i.DatabaseName, database, StringComparison.OrdinalIgnoreCase));
			// Subscribed after the initial SelectedDatabase assignment, so that assignment
			// triggers no probe; the explicit calls below do the first one.
			base.PropertyChanged += new PropertyChangedEventHandler(this.LicenceSourceConfigurationViewModelPropertyChanged);
			try
			{
				this.localLicenceData = licencingManager.GetLicenceData(LicenceSource.Local);
			}
			catch
			{
			}
			this.RefreshExternalLicence();
			this.FillModuleLicenceSources();
		}
		
		public static ValidationResult SelectedDatabaseValidation(object value, ValidationContext context)
		{
			return ValidationExtensions.ProtectCustomValidation(() =>
			{
				LicenceSourceConfigurationViewModel licenceSourceConfigurationViewModel = context.ObjectInstance as LicenceSourceConfigurationViewModel;
				// With an external licence in use, a missing database is reported before the
				// licence check.
				if (licenceSourceConfigurationViewModel.UseExternalLicence && value == null)
				{
					return new ValidationResult("Nie wskazano bazy zawierającej licencję wielofirmową.");
				}
				if (!licenceSourceConfigurationViewModel.SelectedDatabaseContainsMulticompanyLicence)
				{
					return new ValidationResult("Wskazana baza nie zawiera licencji wielofirmowej.");
				}
				return ValidationResult.Success;
			});
		}
		
		public void Cancel()
		{
			this.DialogResult = new bool?(false);
		}
		
		public void Save()
		{
			// Makes the view show every field error and update HasErrors before it is checked.
			this.ForceShowErrors.Invoke(true);
			if (this.HasErrors)
			{
				return;
			}
			this.externalLicenceConfiguration.SetIsExternalLicence(this.UseExternalLicence);
			if (this.UseExternalLicence)
			{
				// With UseExternalLicence true, validation rejects a null SelectedDatabase, so
				// HasErrors stops Save before this dereference.
				this.externalLicenceConfiguration.SetExternalLicenceServerAndDatabase(this.SelectedDatabase.Location, this.SelectedDatabase.DatabaseName);
				foreach (ModuleLicenceSourceViewModel t in this.ModuleLicenceSources)
				{
					// Every row is stored, including rows whose LicenceSource was never changed
					// from the enum default.
					this.externalLicenceConfiguration.SetLicenceSourceConfiguration(t.ModuleCode, new LicenceSource?(t.LicenceSource));
				}
			}
			else
			{
				this.externalLicenceConfiguration.ClearLicenceSourceConfiguration();
			}
			this.DialogResult = new bool?(true);
			this.showMessage.ShowMessage("Zmiany w konfiguracji licencji wielofirmowej będą zastosowane po ponownym zalogowaniu do firmy.",(object)null);
		}
		
		private void FillModuleLicenceSources()
		{
			this.ModuleLicenceSources.Clear();
			Licence[] localLicences;
			try
			{
				localLicences = this.licencingManager.GetAvailableLicences(LicenceSource.Local);
			}
			catch
			{
				localLicences = new Licence[0];
			}
			Licence[] externalLicences;
			try
			{
				LicenceData licenceData = this.externalLicenceData;
				// External candidates are only multicompany licences whose Main functionality
				// exists and is available; a licence without Main is left out.
				Licence[] multiCompanyLicences = ((licenceData != null) ? (from i in (IEnumerable<Licence>)licenceData.Licences.Items
				where i.MultiCompany && (i.Functionalities.FirstOrDefault((Functionality ii) => string.Equals(ii.Code, "Main", StringComparison.OrdinalIgnoreCase))?.IsAvailable() ?? false)
				select i).ToArray<Licence>() : null);
				externalLicences = (multiCompanyLicences ?? new Licence[0]);
			}
			catch
			{
				externalLicences = new Licence[0];
			}
			LicenceData licenceData2 = this.localLicenceData;
			IEnumerable<string> localModules;
			if (licenceData2 == null)
			{
				localModules = null;
			}
			else
			{
				// Module names come from all licences, so a module whose external licence fails
				// the filter still gets a row with a null ExternalLicence.
				localModules = from i in ((IEnumerable<Licence>)licenceData2.Licences.Items)
				select i.Module;
			}
			localModules = localModules ?? new string[0];
			LicenceData licenceData3 = this.externalLicenceData;
			IEnumerable<string> externalModules;
			if (licenceData3 == null)
			{
				externalModules = null;
			}
			else
			{
				externalModules = from i in ((IEnumerable<Licence>)licenceData3.Licences.Items)
				select i.Module;
			}
			externalModules = externalModules ?? new string[0];
			// The two group joins with DefaultIfEmpty give a full outer join on module name: each
			// module yields one row per local and external licence pair, with null for a missing
			// side. Example: local A, external A and B, with only B passing the filter, gives rows
			// A (local A, null) and B (null, B). A module with two local licences would get two
			// rows.
			IEnumerable<ModuleLicenceSourceViewModel> moduleLicenceSources =
				from module in localModules.Concat(externalModules).Distinct(StringComparer.OrdinalIgnoreCase)
				join local in localLicences on module equals local.Module into localGroup
				join external in externalLicences on module equals external.Module into externalGroup
				from l in localGroup.DefaultIfEmpty()
				from x in externalGroup.DefaultIfEmpty()
				select new ModuleLicenceSourceViewModel
				{
					ModuleCode = module,
					LocalLicence = l,
					ExternalLicence = x
				};
			foreach (ModuleLicenceSourceViewModel moduleLicenceSource in moduleLicenceSources)
			{
				this.ModuleLicenceSources.Add(moduleLicenceSource);
			}
		}
		
		private void LicenceSourceConfigurationViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (string.Equals(e.PropertyName, "UseExternalLicence"))
			{
				// Re-raising SelectedDatabase makes its validation run again for the new flag and
				// also reaches the branch below, so the database is probed again.
				POCOViewModelExtensions.RaisePropertyChanged(this, (i => i.SelectedDatabase));
			}
			if (string.Equals(e.PropertyName, "SelectedDatabase"))
			{
				this.RefreshExternalLicence();
				this.FillModuleLicenceSources();
			}
		}
		
		private void RefreshExternalLicence()
		{
			try
			{
				// A failed probe is swallowed and leaves the previous externalLicenceData in
				// place.
				this.externalLicenceData = ((this.SelectedDatabase != null) ? this.licenceProbe.GetLicenceData(this.SelectedDatabase.Location, this.SelectedDatabase.DatabaseName, LicenceSource.Local) : null);
			}
			catch
			{			
			}
		}


	}
}
