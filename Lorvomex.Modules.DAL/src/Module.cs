/*
 * Plugs the data access layer into the host's module lifecycle. The constructor runs static setup
 * for the DAL, tracing, licensing, data history and notifications. InitializeServices and
 * InternalPrepare then register versions and hook the upgrade, migration and configuration events.
 * Controller_StartModule initializes the DAL, points the data history at conflict handling and
 * checks the database's last-access stamp. One database-scope config key holds that stamp: start
 * compares it with the current time and warns when the clock is behind it, and stop writes it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Application;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Services;
using Lorvomex.Common.Services.Notifications;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Versions;

namespace Lorvomex.Modules.DAL
{
    #region class DALModule : CModule
    /// <summary>
    /// CModule wrapper
    /// </summary>
    public sealed class DALModule : CModule, IWinFormsConfigurableModule
    {
        private const string MODULE_GUID = "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}";
        /// <summary>
        /// Database-scope config key that holds the time of the last database access;
        /// _EnsureLastDatabaseAccess reads it and _SetLastDatabaseAccess writes it.
        /// </summary>
        private const string KEY_LAST_FIRM_ACCESS = "LastFirmAccess_{A42C185A-216D-406c-93D6-626358326AEC}";

		[Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
		[ObsoleteFromAttribute("15.0.508.0")]
		public const string TRACE_ID = "DAL_MODULE";

        #region METHODY NOWYCH MODULI

        protected override string ModuleGuid()
        {
            return MODULE_GUID;
        }

        protected override string ModuleName()
        {
            return "Warstwa dostępu i abstrakcji danych (DAL)";
        }

        protected override string ModuleDesc()
        {
            return "Zapewnia poprawne działanie mechanizmów dostępu do danych niezależnych od użytego silnika bazy danych";
        }

        protected override ICollection<ModuleDependency> GetDependentOnModules()
        {
            // Both dependencies are required; only the second passes an explicit NoOrder, while
            // the first uses the constructor without an order argument.
            return new ModuleDependency[] {
                     new ModuleDependency(this, "{C845E853-89C8-4a61-A03C-EAC55310E2E9}", ModuleDependencyPresence.Required), 
                     new ModuleDependency(this, "{5545431A-3C65-47de-87CE-CF5E1DC43AE4}", ModuleDependencyOrder.NoOrder, ModuleDependencyPresence.Required)
                     };
        }

        #endregion

        #region METODY WŁAŚCIWE LUB REDEFINICJE

        private List<IOptionsItem> PrepareOptions()
        {
            List<IOptionsItem> list = new List<IOptionsItem>();
            list.Add(new DALPlugGlobalOptions());
            return list;
        }

        /// <summary>
        /// Strony opcji modułu w oknie ustawień programu.
        /// </summary>
        public List<IOptionsItem> Options
        {
            // PrepareOptions builds a new list on every read, so each access returns a fresh
            // DALPlugGlobalOptions whose settings control has not been created yet.
            get { return PrepareOptions(); }
        }

        /// <summary>
        /// Handler for DALFInitialization.ConfigurationRequired, which InternalPrepare attaches. It
        /// shows the plugin configuration dialog modally and returns true only when the dialog
        /// closes with OK; any other dialog result gives false.
        /// </summary>
        public static bool DALFInitialization_ConfigurationRequired(DALUIConfiguration cfg)
        {
            FormDALMultiPluginCfg frm = new FormDALMultiPluginCfg();
            return frm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        public DALModule() : base()
        {
            // The static setup runs each time a module object is constructed, before any lifecycle
            // method below uses these services.
            DALFInitialization.StaticConstruct();
            DALTraceListener.StaticConstruct();
            FLicencing.StaticConstruct();
            FOnlineLicencing.InitializeInSession();
            FDataHistory.StaticConstruct();
            FNotifications.StaticConstruct();
        }

		protected override IResult InitializeServices()
		{
			// No step returns early, so all three initializers are called in this order, and their
			// outcomes are merged into the result that starts from the base result.
			CResult oResult = new CResult(base.InitializeServices());

			oResult.Check(DALTraceListener.Initialize());
			oResult.Check(DALFInitialization.Initialize());
			oResult.Check(FModulesVersions.Initialize());

			return oResult;
		}

		protected override IResult DeinitializeServices()
		{
			CResult oResult = new CResult(base.DeinitializeServices());

			return oResult;
		}

		/// <summary>
		/// Wykonaj operacje przygotowujące do pracy z modułem.
		/// Odsprzęganie Form() iad. 
		/// Nie wszystkie moduły tego potrzebują. 
		/// Można bezpiecznie nie redefiniować tej metody.
		/// </summary>
		/// <returns>
		/// Wynik działania metody w postaci <see cref="CResult"/> 
		/// </returns>
		public override IResult InternalPrepare()
		{
			var oResult = CResult.New("Przygotowanie modułu");
			oResult.Add(base.InternalPrepare());

			try
			{
				// Version registration runs before the event hooks; an exception from any step is
				// caught below and added to the result, so the subscriptions after the failing
				// step are not made.
				oResult.CheckAndVerify(ModuleVersionsRegistrar.RegisterModuleVersions());
				FDALUpgrader.UpgradeCancelled += new EventHandler(this.FDALUpgrader_UpgradeCancelled);
				FDatabase.StartingDatabaseMigration += new ResultEventHandler<StartingDatabaseMigrationEventArgs>(this.FDatabase_StartingDatabaseMigration);
				// The configuration window opens only where the session allows UI; a plugin's
				// DALConfigurationRequired handler, where one is attached, is asked instead.
				if (FCommonServer.CurrentSession.UiAllowed)
					DALFInitialization.ConfigurationRequired += DALFInitialization_ConfigurationRequired;
			}
			catch (Exception exc)
			{
				oResult.Add(exc);
			}

			return oResult;
		}

        /// <summary>
        /// Handles FDatabase.StartingDatabaseMigration. The product-line case is tested first, so
        /// when both flags are set only the user question runs. Any answer other than Yes calls
        /// CancelEvent with a message naming the target line. The other migration kind is handed,
        /// with the args, to a window service resolved through FServiceLocator. Exceptions go into
        /// the returned result rather than out of the handler.
        /// </summary>
        private IResult FDatabase_StartingDatabaseMigration(object sender, StartingDatabaseMigrationEventArgs args)
        {
            var oResult = CResult.New("FDatabase_StartingDatabaseMigration");

            try
            {
                if (args.MigrationParameters.IsProductLineMigrationNeeded)
                {
                    // {0} is the database name, {1} the current product line (used twice) and {2}
                    // the target line, in the order of the arguments below.
                    string message = EVRIVIKUtility.FormatString("Baza danych '{0}' pochodzi z linii produktowej '{1}'." +
                        "\nMożliwa jest migracja bazy danych do linii '{2}'. Po migracji nie będzie możliwości otworzenia bazy danych w linii '{1}'." +
                        "\nCzy chcesz wykonać migrację bazy danych do linii '{2}'?",
                        FDatabase.DatabaseName,
                        FConfig.GetProductLineName(args.MigrationParameters.ActualProductLine),
                        FConfig.GetProductLineName(args.MigrationParameters.TargetProductLine)
                        );

                    InteractionResult answer = UserInteraction.ShowMessage(Form.ActiveForm, message, "Migracja bazy danych",
                        PossibleInteractions.YesNo, InteractionType.Warning);
                    if (answer != InteractionResult.Yes)
					{
						args.CancelEvent(EVRIVIKUtility.FormatString("Migracja bazy danych do linii produktowej '{0}' została anulowana przez użytkownika.", 
							FConfig.GetProductLineName(args.MigrationParameters.TargetProductLine)));
					}
                }
                else if (args.MigrationParameters.IsSageDatabaseTypeMigrationNeeded)
				{
                    IShowStartingDatabaseMigrationWindow dlg = FServiceLocator.GetInstance<IShowStartingDatabaseMigrationWindow>();
                    dlg.ShowWindow(args);
                }
            }
            catch (Exception exc)
            {
                oResult.Add(exc);
            }

            return oResult;
        }

        /// <summary>
        /// Subscribed in InternalPrepare and removed in InternalUnprepare; it only informs the user
        /// and returns nothing to the upgrader.
        /// </summary>
        private void FDALUpgrader_UpgradeCancelled(object sender, EventArgs e)
        {
            UserInteraction.ShowMessage("Konwersja bazy do nowej wersji została anulowana.", "Informacja", PossibleInteractions.OK, InteractionType.Warning);
        }

		/// <summary>
		/// Wystartuj moduł.
		/// Główny punkt wejścia do Modułu. Moduł powierza Ci kontrolę.
		/// </summary>
		/// <param name="controller">
		/// Referencja do kontrolera Modułu
		/// </param>
		/// <returns>
		/// Wynik działania metody w postaci <see cref="CResult"/> 
		/// </returns>
		/// <exception cref="EVRIVIKParamValidationException">
		/// Nie udało się zwalidować któregoś z parametrów. 
		/// </exception>
		protected override IResult Controller_StartModule(IModuleController controller)
		{
			CResult oResult = EVRIVIKParamsValidator.Validate(Resource.StartModule
				, new CParamValidator("controller", controller));

			// The base start is added before the error check, so a null controller or a failed
			// base start returns here before any DAL work.
			oResult.Add(base.Controller_StartModule(controller));
			if (oResult.Error)
			{
				return oResult;
			}

			try
			{
				oResult.CheckAndVerify(DALFInitialization.Initialize());

				// jeżeli moduły mają być oddzielone, to trzeba będzie przionść wartości tego delegata do modułu konfliktów
				FDataHistory.GetConflictsTableSchema = FConflicts.GetConflictsTableSchema;
				FDataHistory.isConflictsTableInstalled = FConflicts.isConflictsTableInstalled;
				FDataHistory.Replication.RemoveConflictKeysFromDictionary = FConflicts.RemoveConflictKeysFromDictionary;

                // A failed DAL initialization ends start here, so neither the access-stamp check
                // nor the notification setup runs.
                if (!oResult)
				{
					return oResult;
				}

				// The stamp check's result is merged, but start goes on to the notification setup
				// whatever it reports.
				oResult.Check(_EnsureLastDatabaseAccess());

				// musi być na końcu, gdy DAL jest już zainicjowany.
				oResult.Check(FNotifications.Initialize());
			}
			catch (Exception exc)
			{
				oResult.Add(exc);
			}

			return oResult;
		}

		/// <summary>
		/// Compares the stored last-access stamp with the current time. Nothing happens when the
		/// config table is not installed. When the key is missing, lastAccess stays at MinValue,
		/// the comparison below passes and the key is created. Example: with a stored 10:00 and a
		/// current 09:30, the method traces a warning and adds an info entry and a
		/// DatabaseAccessTimeViolationWarning, and the stamp stays 10:00. A current 10:30 writes a
		/// new stamp.
		/// </summary>
		private IResult _EnsureLastDatabaseAccess()
		{
			CResult oResult = new CResult(Resource.EnsureLastDBAccess);

			bool bInstalled = false;
			DSConfigData.ConfigDataDataTable tmpCfg = new DSConfigData.ConfigDataDataTable();
			// The check uses a fresh, empty schema table instance; a failed check returns at once
			// with its error recorded.
			if (!oResult.Check(FDALInstaller.IsTableInstalled(tmpCfg, null, out bInstalled)))
			{
				return oResult;
			}

			if (!bInstalled)
			{
				return oResult;
			}

			oResult.Check(DALFInitialization.LoadDatabaseConfig());
			bool bExists;
			oResult.Check(FConfig.EntityExists(KEY_LAST_FIRM_ACCESS, ConfigEntryScope.Database, out bExists));

			DateTime lastAccess = EVRIVIKDateTime.MinValue,
				dtNow = EVRIVIKDateTime.Now;

			// The single & evaluates both sides; the stored value is read only when the earlier
			// steps succeeded and the key exists.
			if (oResult.Success & bExists)
			{
				oResult.Check(FConfig.GetEntityValue<DateTime>(KEY_LAST_FIRM_ACCESS, ConfigEntryScope.Database, out lastAccess));

				if (oResult.Success)
				{
					// Tries a time synchronization with a five-second limit; dtNow keeps the value
					// read before this call, and the sync outcome only goes into the trace below.
					Lorvomex.Common.Defs.TimeSync.FTimeManagement.TrySynchronize(TimeSpan.FromSeconds(5));

					if (oResult.Success && dtNow < lastAccess)
					{
						string sMessage = EVRIVIKUtility.FormatString(Resource.WN_FIRM_STAMP_VIOLATION, dtNow, lastAccess);
						FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "DALModule.LastAccess", sMessage,
							dtNow, lastAccess, Lorvomex.Common.Defs.TimeSync.FTimeManagement.LastSynchronizationResult);

						oResult.AddInfo(EVRIVIKUtility.FormatString(Resource.WN_FIRM_STAMP_VIOLATION, dtNow, lastAccess));

						oResult.Add(new DatabaseAccessTimeViolationWarning(lastAccess, dtNow));
						EVRIVIKUtility.Verify(oResult);
					}
				}
			}

			// The stamp is written only when the clock is not behind it, so this path never lowers
			// the stored value; a missing key leaves lastAccess at MinValue, so the stamp is
			// created.
			if (dtNow >= lastAccess)
			{
				_SetLastDatabaseAccess();
			}

			return oResult;
		}

		/// <summary>
		/// Writes the current time under the key, updating it when it exists and defining it
		/// otherwise, then saves the database config. Each call's result goes to Verify instead of
		/// being returned. The method reads its own Now, separate from the caller's dtNow.
		/// </summary>
		private void _SetLastDatabaseAccess()
		{
			bool bExists;
			EVRIVIKUtility.Verify(FConfig.EntityExists(KEY_LAST_FIRM_ACCESS, ConfigEntryScope.Database, out bExists));
			DateTime dtNow = EVRIVIKDateTime.Now;

			if (bExists)
			{
				EVRIVIKUtility.Verify(FConfig.SetEntityValue(KEY_LAST_FIRM_ACCESS, dtNow, ConfigEntryScope.Database));
			}
			else
			{
				EVRIVIKUtility.Verify(FConfig.DefineEntity(KEY_LAST_FIRM_ACCESS, dtNow, ConfigEntryScope.Database));
			}
			EVRIVIKUtility.Verify(DALFInitialization.SaveDatabaseConfig());
		}

		/// <summary>
		/// Zatrzymanie modułu.
		/// </summary>
		/// <param name="controller">
		/// Referencja do kontrolera Modułu
		/// </param>
		/// <returns>
		/// Wynik działania metody w postaci <see cref="CResult"/> 
		/// </returns>
		/// <exception cref="EVRIVIKParamValidationException">
		/// Nie udało się zwalidować któregoś z parametrów. 
		/// </exception>
		protected override IResult Controller_StopModule(IModuleController controller)
		{
			CResult oResult = EVRIVIKParamsValidator.Validate(Resource.StopModule
				, new CParamValidator("controller", controller));


			// A failed validation returns before any step, including the base stop.
			if (oResult.Error)
			{
				return oResult;
			}

			try
			{
				// The stamp is written with no comparison against the stored value, and then the
				// DAL and the version service are deinitialized; the base stop comes after the
				// catch, so it is reached even when one of these throws.
				_SetLastDatabaseAccess();
				oResult.Check(DALFInitialization.Deinitialize());
				oResult.Check(FModulesVersions.Deinitialize());
			}
			catch (Exception exc)
			{
				oResult.Add(exc);
			}

			oResult.Add(base.Controller_StopModule(controller));

			return oResult;
		}

		protected override IResult InstallModule(IModuleInstallParams args)
		{
			// No step returns early; licensing, the version service and the upgrader each install
			// in turn, and their results are merged into the base result.
			CResult oResult = new CResult(base.InstallModule(args));

			oResult.Check(Lorvomex.Common.Licencing.FLicencing.Install(args));
			oResult.Check(FModulesVersions.Install(args));
			oResult.Check(FDALUpgrader.Install(args));

			return oResult;
		}

		protected override IResult UpgradeModule(IModuleUpgradeParams args)
		{
			// The upgrade follows the same pattern but runs the data-history upgrade in place of
			// the upgrader install.
			CResult oResult = new CResult(base.UpgradeModule(args));

			oResult.Check(Lorvomex.Common.Licencing.FLicencing.Upgrade(args));
			oResult.Check(FDataHistory.Upgrade(args));
			oResult.Check(FModulesVersions.Upgrade(args));

			return oResult;
		}

		/// <summary>
		/// Wycofanie przygotowań działania Modułu. 
		/// Nie wszystkie moduły tego potrzebują. 
		/// Można bezpiecznie nie redefiniować tej metody.
		/// </summary>
		/// <returns>
		/// Wynik działania metody w postaci <see cref="CResult"/> 
		/// </returns>
		public override IResult InternalUnprepare()
		{
			// A newly built delegate still removes the earlier subscription, because delegates
			// compare equal by target and method. Removing a handler that was never attached, as
			// with the configuration handler when UI was not allowed, leaves a C# event unchanged.
			FDALUpgrader.UpgradeCancelled -= new EventHandler(this.FDALUpgrader_UpgradeCancelled);
			DALFInitialization.ConfigurationRequired -= DALFInitialization_ConfigurationRequired;

			return new CResult(base.InternalUnprepare());
		}

		#endregion
	}
	#endregion
}
