/*
 * Dialog view model for choosing whether licences come from an external multi-company database,
 * and for saving that choice. The constructor reads the current configuration, lists the candidate
 * databases and preselects the one that matches the configured server and database.
 * SelectedDatabase is checked by a static validator that asks the database list service; changing
 * UseExternalLicence raises SelectedDatabase again so its validation runs again. Save shows errors
 * and stops if there are any, otherwise it writes the settings; Save and Cancel report the outcome
 * through DialogResult.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Styles.Generic.Commons;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
	/// <summary>
	/// DevExpress POCO generation makes the virtual auto-properties raise change notifications and
	/// exposes data annotation errors through IDataErrorInfo; ModuleLicenceSources is not virtual
	/// and gets no notification.
	/// </summary>
	[POCOViewModel(ImplementIDataErrorInfo = true)]
	public class SwitchLicenceSourceViewModel : ViewModelBase
	{
		private IExternalLicenceConfiguration externalLicenceConfiguration;
		private LicenceData externalLicenceData;
		private ILicenceProbe licenceProbe;
		private ILicencingManager licencingManager;
		private LicenceData localLicenceData;
		private IMultiCompanyDatabaseList multiCompanyDatabaseList;
		private IShowMessage showMessage;

		public SwitchLicenceSourceViewModel(IExternalLicenceConfiguration externalLicenceConfiguration, IMultiCompanyDatabaseList multiCompanyDatabaseList, List<MultiCompanyDatabaseRecord> companyWithMultiLicence, IShowMessage showMessage)
		{
			ModuleLicenceSources = new ObservableCollection<ModuleLicenceSourceViewModel>();

			// Dane początkowe
			this.externalLicenceConfiguration = externalLicenceConfiguration;
			this.multiCompanyDatabaseList = multiCompanyDatabaseList;
			this.showMessage = showMessage;

			UseExternalLicence = externalLicenceConfiguration.IsExternalLicence;

			var server = this.externalLicenceConfiguration.ExternalLicenceServer;
			var database = this.externalLicenceConfiguration.ExternalLicenceDatabase;

			AvailableDatabases = new ObservableCollection<MultiCompanyDatabaseRecord>(companyWithMultiLicence);
			// If no record matches both server and database, ignoring case, SelectedDatabase stays
			// null.
			SelectedDatabase = AvailableDatabases.FirstOrDefault(i => string.Equals(i.Location, server, StringComparison.OrdinalIgnoreCase)
																				&& string.Equals(i.DatabaseName, database, StringComparison.OrdinalIgnoreCase));

			// Subscribed after the initial assignments, so the handler reacts only to later
			// changes.
			PropertyChanged += SwitchLicenceSourceViewModelPropertyChanged;
		}
		public virtual System.Collections.ObjectModel.ObservableCollection<MultiCompanyDatabaseRecord> AvailableDatabases
		{
			get;
			set;
		}
		public virtual Nullable<bool> DialogResult
		{
			get;
			set;
		}

		/// <summary>
		/// Assigned from outside; Save calls it with true before reading HasErrors, and skips it
		/// when it is null.
		/// </summary>
		public virtual Action<bool> ForceShowErrors
		{
			get;
			set;
		}

		public virtual bool HasErrors 
		{ 
			get; 
			set; 
		}

		public ObservableCollection<ModuleLicenceSourceViewModel> ModuleLicenceSources
		{
			get;
			set;
		}

		[CustomValidation(typeof(SwitchLicenceSourceViewModel), nameof(SelectedDatabaseValidation))]
		public virtual MultiCompanyDatabaseRecord SelectedDatabase
		{
			get;
			set;
		}
		/// <summary>
		/// Asks the database list service on every read; a null selection returns false without
		/// calling it, and the message returned by ref is discarded.
		/// </summary>
		public bool SelectedDatabaseContainsMulticompanyLicence
		{
			get
			{
				var message = default(string);

				if (SelectedDatabase is null)
				{
					return false;
				}

				return multiCompanyDatabaseList.ContainsMulticompanyLicence(SelectedDatabase, ref message);
			}
		}

		public virtual bool UseExternalLicence
		{
			get;
			set;
		}

		public static ValidationResult SelectedDatabaseValidation(object value, ValidationContext context)
		{
			return ValidationExtensions.ProtectCustomValidation(() =>
			{
				// The validator reads UseExternalLicence and SelectedDatabase from the instance
				// being validated.
				var viewModel = context.ObjectInstance as SwitchLicenceSourceViewModel;

				if (viewModel.UseExternalLicence && value is null)
				{
					return new ValidationResult("Nie wskazano bazy zawierającej licencję wielofirmową.");
				}

				// Uses the view model's current SelectedDatabase rather than value.
				if (!viewModel.SelectedDatabaseContainsMulticompanyLicence)
				{
					return new ValidationResult("Wskazana baza nie zawiera licencji wielofirmowej.");
				}

				return ValidationResult.Success;
			});
		}

		public void Cancel()
		{
			DialogResult = false;
		}

		public void Save()
		{
			// Lets the view display errors before HasErrors is checked; on failure DialogResult is
			// left unset.
			ForceShowErrors?.Invoke(true);
			if (HasErrors)
			{
				return;
			}

			// The flag is stored first, in both branches.
			externalLicenceConfiguration.SetIsExternalLicence(UseExternalLicence);

			if (UseExternalLicence)
			{
				// Stores the chosen database's location and name, then one source setting per
				// module entry.
				externalLicenceConfiguration.SetExternalLicenceServerAndDatabase(SelectedDatabase.Location, SelectedDatabase.DatabaseName);

				foreach (var moduleLicenceSource in ModuleLicenceSources)
				{
					externalLicenceConfiguration.SetLicenceSourceConfiguration(moduleLicenceSource.ModuleCode, moduleLicenceSource.LicenceSource);
				}
			}
			else
			{
				// Turning external licensing off clears all per-module source settings.
				externalLicenceConfiguration.ClearLicenceSourceConfiguration();
			}

			DialogResult = true;
		}
		private void SwitchLicenceSourceViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(string.Equals(e.PropertyName,nameof(UseExternalLicence)))
			{
				// The validation result depends on UseExternalLicence, so SelectedDatabase is
				// raised again to make the view re-query its error.
				this.RaisePropertyChanged(i => i.SelectedDatabase);
			}
		}
	}
}
