using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Lorvomex.Common.Application;


namespace Lorvomex.Common.Licencing
{
	#region FLicencing
	public static partial class FLicencing
	{
		private static readonly string SqlLockString = "B646B24A-907D-4e25-996F-58191620F1F6";
        private static readonly string HKConfKey = "9D257916-8607-4f6c-900B-71B4C0AABC1A";
		private static readonly string SKey = "64D208B1-9DEC-45d3-BD64-6A86D2F35903";

		private static readonly string _LicencesContextKey = "{A0075084-3472-4647-93F9-922CADBB0210}";

        /// <summary>
        /// Per-session state is created lazily under the class name, so each company session keeps
        /// its own registrations, handlers and flags.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string SessionDataName = typeof(FLicencing).Name;
                CSessionData CurrentSessionData = FCommonServer.CurrentSession.GetData<CSessionData>(SessionDataName);
                if (CurrentSessionData == null)
                {
                    CurrentSessionData = new CSessionData();
                    FCommonServer.CurrentSession[SessionDataName] = CurrentSessionData;
                }
                return CurrentSessionData;
            }
        }

        private static readonly string Config_Key_SageProductLine = "Config_Key_SageProductLine";

        /// <summary>
        /// Metoda statyczna odpowiedzialna za zinicjowanie klasy
        /// </summary>
        static FLicencing()
        {
            // The static constructor only hooks SessionOpened. All other events are hooked per
            // session, and not at all in online mode.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

            // The entity registration above is hooked in every mode. The firm, login and migration
            // events below are hooked only when licensing is not online.
            if (FTemporaryOnlineLicencing.Settings.Online) return; // w trybie online nie potrzeba spinać metod 

            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            FLoginService.UserLoggingOn += new Defs.ResultEventHandler<EventArgs>(FLoginService_UserLoggingOn);
            FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
            FDatabase.MigrateDatabase += new ResultEventHandler<MigrateDatabaseEventArgs>(FDatabase_MigrateDatabase);
        }

        private static Defs.IResult FDatabase_MigrateDatabase(object sender, MigrateDatabaseEventArgs args)
        {
            CResult Result = new CResult("FLicencing.FDatabase_MigrateDatabase");
            if (FTemporaryOnlineLicencing.Settings.Online) return Result;
            try
            {
                Result.Check(_CreateLicencesShadow());
            }
            catch (Exception exception)
            {
                Result.Add(exception);
            }
            return Result;
        }

        #region metody do wyrejestrowania na zdarzeniach logowania do firmy i wychodzenia z firmy

        private static Defs.IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            // Rejestracja encji do modułu
            return DALFRegistration.RegisterEntitiesDefault(new DSLicencing(), true);
        }

        private static Defs.IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            CResult Result = new CResult("FApplication_FirmLoggedOn");
            try
            {
                SessionData.DBServerEdition = string.Empty;
                if (!FTemporaryOnlineLicencing.Settings.Online)
                {
                    ServerProperties serverProperties;
                    Result.Check(FDatabase.GetServerProperties(out serverProperties));
                    if (serverProperties.ContainsKey("Edition") && serverProperties["Edition"] != null)
                        SessionData.DBServerEdition = serverProperties["Edition"].ToString();
                    _SpawnLicencesVerifierThread();
                    Result.Check(SetResourcesSageProductLine());
                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        /// <summary>
        /// This returns a copy taken under the lock, with null entries dropped, so callers can loop
        /// over it and call out without holding RegisteredLicencesLockObject.
        /// </summary>
        private static List<CLockLicenceRegistration> _Registrations
        {
            get
            {
                List<CLockLicenceRegistration> l = new List<CLockLicenceRegistration>();
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string key in SessionData.RegisteredLMs.Keys)
                    {
                        if (SessionData.RegisteredLMs[key] != null)
                            l.Add(SessionData.RegisteredLMs[key]);
                    }
                }
                return l;
            }
        }

        private static Defs.IResult FLoginService_UserLoggingOn(object sender, EventArgs args)
        {
            CResult Result = new CResult("FLoginService_UserLoggingOn");
            try
            {
                if (!FTemporaryOnlineLicencing.Settings.Online)
                {
                    // Tutaj zarejestruj prawa użytkownika dla zalogowanego użytkownika
                    if (!Initialized().Success) // Po ostatnim wylogowaniu z firmy służbowej mogła nastąpić deinicjalizacja
                        return Result;

                    IIdentifier userId;

                    // The login name arrives as the sender. An empty login or an unknown user
                    // leaves the result successful and skips verification.
                    string login = sender as string;
                    if (string.IsNullOrEmpty(login))
                        return Result;

                    Result.Check(FUsers.GetUser(login, out userId));
                    if (CIdentifier.IsNullOrEmpty(userId))
                        return Result;

                    // This must run before permissions load operations, so the user's module
                    // rights are bound first.
                    Result.Check(_VerifyRegisteredModules(true, userId)); // Przed FPermissions.LoadOperations
                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        private static Defs.IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            CResult Result = new CResult("FLoginService_UserLoggedOn");
            if (!FTemporaryOnlineLicencing.Settings.Online)
            {
                try
                {
                    if (!Initialized().Success) // Po ostatnim wylogowaniu z firmy służbowej mogła nastąpić deinicjalizacja
                        return Result;

                    // The operation for each registration's right is looked up only after the user
                    // is logged on. A failed lookup is passed to EVRIVIKUtility.Verify and does not
                    // stop the loop.
                    foreach (CLockLicenceRegistration item in _Registrations)
                    {
                        if (item.Registration != null)
                        {
                            IIdentifier pid = item.Registration.RegistrationRightId;
                            if (!CIdentifier.IsNullOrEmpty(pid))
                            {
                                IOperation operation = null;
                                EVRIVIKUtility.Verify(FEKOperations.GetOperation(pid, out operation));
                                if ((item != null) && (item.Registration != null))
                                    item.Registration.Operation = operation;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Result.Add(e);
                }
            }

            return Result;
        }

        private static Defs.IResult FApplication_FirmLoggingOff(object sender, EventArgs args)
        {
            CResult Result = new CResult("FApplication_FirmLoggingOff");

            if (!FTemporaryOnlineLicencing.Settings.Online)
            {
                // The verifier thread is stopped first, so it cannot touch licences while they are
                // being hidden and the modules are ended.
                _ShutdownLicencesVerifierThread();

                // Visible flags are cleared only during a database upgrade. That hides licences
                // that match no installed module after the module set has changed.
                if (DatabaseUpgradingScope.Upgrading)
                {
                    // Czyszczenie pola Visible
                    List<ILicence> licences;
                    // An error here, or an empty list to clear, returns before
                    // _EndRegisteredModules, so registered modules are not ended on that path.
                    if (Result.Check(GetAllLicences(false, out licences)).Error || licences == null)
                        return Result;
                    List<Guid> licencesToClear = new List<Guid>();
                    foreach (ILicence licence in licences)
                    {
                        if (licence.Visible && !_LicenceCanBeVisible(licence))
                        {
                            licencesToClear.Add(licence.ID.GuidId);
                        }
                    }
                    if (licencesToClear.Count == 0)
                        return Result;

                    DSLicencing.LicencesDataTable licencesTable = new DSLicencing.LicencesDataTable();
                    // The rows are read again from the database by Guid, so only licences that
                    // need clearing are loaded and saved.
                    if (Result.Check(_GetLicences(licencesTable, new ICondition[] { new CCondition(licencesTable.GuidColumn, SSOperationType.In, licencesToClear) })).Error)
                        return Result;
                    foreach (DSLicencing.LicencesRow row in licencesTable)
                    {
                        row.Visible = false;
                    }
                    // The save runs only when the table has real changes. Rows that were already
                    // hidden produce none.
                    DataTable licencesDataChanges = licencesTable.GetChanges();
                    if (licencesDataChanges != null && licencesDataChanges.Rows.Count > 0)
                    {
                        Result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", licencesTable)));
                    }
                }
                Result.Check(_EndRegisteredModules());
            }
            return Result;
        }

        private static Defs.IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            CResult Result = new CResult("FApplication_FirmLoggedOff");
            // The server edition is cleared in every mode, even online, so it never carries over
            // to the next firm.
            SessionData.DBServerEdition = string.Empty;
            if (!FTemporaryOnlineLicencing.Settings.Online)
            {
                // Trzeba zdeinicjalizować licencjonowanie
                Result.Add(Deinitialize());
                // The product line resource is set again after deinitialisation, so it reflects
                // the state with no firm logged on.
                Result.Check(SetResourcesSageProductLine());
            }

            return Result;
        }

        #endregion

        #region Inicjalizacja i deinicjalizacja
        /// <summary>
        /// Metoda odpowiedzialna za walidację czy mechanizm licencjonowania został zainicjowany w danej chwili
        /// </summary>
        /// <returns>Zwraca rezultat sprawdzenia</returns>
        public static IResult Initialized()
        {
            CResult Result = CResult.New("FLicencing.Initialized");
            // SessionData.Initialized is used both as the lock object and as the flag, so every
            // check and change of the initialisation state in this class locks on it. A call made
            // from inside Initialize or Deinitialize sees Initializing set and counts as
            // initialized, so it does not fail.
            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized && !SessionData.Initializing)
                {
                    Result.Add(new LicenceException("Serwis licencjonowania nie został zainicjowany"));
                }
            }
            if (FTemporaryOnlineLicencing.Settings.Online)
                Result.Add(new ObsoleteLicencingModeException());
            return Result;
        }

        public static bool InitializedBool()
        {
            lock (SessionData.Initialized)
            {
                return SessionData.Initialized || SessionData.Initializing;
            }
        }

        /// <summary>
        /// Metoda odpowiedzialna za poprawną inicjalizację mechanizmu licencjonowania
		/// </summary>
		/// <returns>Zwraca rezultat przeprowadzonej operacji</returns>
		internal static IResult Initialize(string companyName, string NIP, Guid companyGuid, CompanyDataNeeded CompanyDataNeededHandler)
		{
			CResult Result = CResult.New(LResources.Initialize_FLicencing);
			// Checking the state and changing it are kept in one locked block. Without that, two
			// callers could both see the service as uninitialized and initialize it twice.
			lock (SessionData.Initialized)
			{
				if (SessionData.Initialized)
				{
					Result.Add(new ObsoleteLicencingModeException());
					return Result;
				}

				// A second call made while initialisation is already running returns an empty,
				// successful result. Only the first caller does the work.
				if (SessionData.Initializing)
				{
					// FMV modul nadbudowany wywolal juz raz Initialize, nie rob nic
					return Result;
				}

				// Every early return inside this try skips setting Initialized.State, so a failed
				// start leaves the service uninitialized. The finally block still clears
				// Initializing, so a later call can try again.
				try
				{
					SessionData.Initializing = true;
					if (!FTemporaryOnlineLicencing.Settings.Online)
					{
						bool hasValue = false;
                        Result.Check(FConfig.EntityExists(SKey, ConfigEntryScope.Global, out hasValue));
						if (Result.Error)
							return Result;

						// odczyt licencji usług --- z pliku! nie mylcić z usługą w FMV
						CServiceLicence[] licences = null;
                        // The service licence file is read before the configuration key is
                        // checked. If that check then fails, ServiceLicencesDict stays filled, and
                        // Service reports true for the rest of the session.
                        if (File.Exists(LResources.ServiceLicencesFileName))
                        {
                            //odczyt gotowych licencji usług sprzedawcy
                            SessionData.ServiceLicencesDict.Clear();
                            XmlSerializer serializer = new XmlSerializer(typeof(CServiceLicence[]));
                            using (FileStream fileStream = new FileStream(LResources.ServiceLicencesFileName, FileMode.Open))
                            {
                                licences = (CServiceLicence[])serializer.Deserialize(fileStream);
                                // Dictionary.Add throws on a repeated Prefix. A file holding two
                                // licences with the same prefix therefore ends in the catch below,
                                // with the dictionary only partly filled.
                                if (licences != null)
                                    foreach (CServiceLicence licence in licences)
                                        SessionData.ServiceLicencesDict.Add(licence.Prefix, licence);
                            }
                        }

						int testFile = -1;
						if (!hasValue)
						{
							Result.Add(new LicencingDamagedException());
							return Result;
						}
						Result.Check(FConfig.GetEntityValue(SKey, ConfigEntryScope.Global, out testFile));
						if (!Result.Success)
						{
							Result.Add(new LicencingDamagedException());
							return Result;
						}

						// The handler must be stored before FSecure.Initialize, because
						// _ReadCompanyData has nothing to call until it is set.
						SessionData.CompanyDataNeededHandler = CompanyDataNeededHandler.Invoke;
                        Result.Check(FSecure.Initialize(testFile, Guid.NewGuid().GetHashCode(), companyName, NIP, companyGuid));
						if (!Result.Success)
							return Result;

						// Service licences are created only after FSecure has been initialized.
						// Each one's result is collected, and a failure does not stop the others.
						if ((licences != null) && (licences.Length > 0))
						{
							foreach (CServiceLicence licence in licences)
							{
								Result.Check(_CreateServiceLicence(licence));
							}
						}
		
						// The shadow check is skipped when the terminal has service licences or a
						// database upgrade is running. Only in other cases can a failed check stop
						// initialisation.
						if (!Service && !DatabaseUpgradingScope.Upgrading)
						{
							Result.Check(_CheckLicencesShadow());
							if (!Result.Success)
								return Result;
						}

						// Module registrations are verified before the context subscription and
						// the event hooks. Initializing is still true here, so calls to
						// Initialized() made from inside pass.
						Result.Check(_VerifyRegisteredModules(true));
                        Result.Check(FContext.SubscribeForValueChanges(_LicencesContextChanged, _LicencesContextKey, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
						FPermissions.PermissionsChanging += new EventHandler<CancelPermissionsChangingEventArgs>(PermissionsChanging);
						FDatabase.ConnectionResetDone += _ConnectionResetDone;
					}
					// This is also reached in online mode, so the service is marked initialized
					// without any licence work. Initialized() still reports
					// ObsoleteLicencingModeException in that mode.
					SessionData.Initialized.State = true;
				}
				catch(Exception e)
				{
					Result.Add(e);
				}
                finally
                {
                    SessionData.Initializing = false;
                }
			}
			return Result;
		}

		///<summary>
		/// Metoda odpowiedzialna za poprawną deinicjalizację mechanizmu licencjonowania
		/// </summary>
		/// <returns>Metoda zwraca rezultat operacji</returns>
		public static IResult Deinitialize()
		{
            CResult Result = EVRIVIKParamsValidator.Validate(LResources.Deinitialize_FLicencing);
			lock (SessionData.Initialized)
			{
				if (!SessionData.Initialized)
				{
					return Result;
				}
                if (SessionData.Initializing)
                {
                    // FMV modul nadbudowany wywolal juz raz Deinitialize, nie rob nic
                    return Result;
                }

				try
				{
                    SessionData.Initializing = true;
					if (!FTemporaryOnlineLicencing.Settings.Online)
					{
						// Teardown mirrors Initialize. It unsubscribes from the context first,
						// then clears each registration's licence and status, then deinitializes
						// FSecure, and only then unhooks the events.
						Result.Check(FContext.UnSubscribeFromValueChanges(_LicencesContextChanged, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}", _LicencesContextKey));

                        foreach (CLockLicenceRegistration item in _Registrations)
                        {
                            // Each registration is locked on its own while its Licence and Status
                            // are reset together, so no reader sees one field cleared and the
                            // other not.
                            lock (item)
                            {
                                CLicenceRegistration registration = item.Registration;
                                if (registration != null)
                                {
                                    registration.Licence = null;
                                    registration.Status = LicenceEventType.Unknown;
                                }
                            }
                        }

                        EVRIVIKUtility.Verify(FSecure.Deinitialize());
                        SessionData.CompanyDataNeededHandler = null;

                        FPermissions.PermissionsChanging -= new EventHandler<CancelPermissionsChangingEventArgs>(PermissionsChanging);
						FDatabase.ConnectionResetDone -= _ConnectionResetDone;
					}
					SessionData.Initialized.State = false;
				}
				catch(Exception e)
				{
					Result.Add(e);
				}
                finally
                {
                    SessionData.Initializing = false;
                }
			}
			return Result;
		}
        #endregion

        public static void StaticConstruct()
        {
            FSecure.StaticConstruct();
        }

        /// <summary>
        /// Metoda odpowiedzialna za zwracanie informacji czy siedzimy na terminalu zaserwisowanym przez sprzedawce.
        /// </summary>
        private static bool Service
        {
            get
            {
                // The terminal counts as serviced exactly when at least one service licence was
                // loaded from the file.
                return SessionData.ServiceLicencesDict.Count > 0;
            }
        }


        #region Instalacja i aktualizacja
        /// <summary>
		/// Metoda służąca do utworzenia struktury bazodanowej obsługującej licencjonowanie
		/// </summary>
		/// <returns>Metoda zwraca rezultat operacji</returns>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult Result = new CResult("Install");
            try { 
                //wykonanie instalacji dla wersji sage
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    //utworzenie w bazie struktur dla licencjonowania
                    Result.Add(Create());
                }
            }
            catch (Exception x)
            {
                Result.Add(x);
            }
            return Result;
        }

		/// <summary>
		/// Metoda służąca do upgrade'u struktury bazodanowej obsługującej licencjonowanie
		/// </summary>
		/// <param name="upgradeParams">Parametry aktualizacji modułu</param>
		/// <returns>Metoda zwraca rezultat operacji</returns>
		public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            CResult Result = new CResult("Upgrade");
            try { 
                // The shadow is created only when upgrading to 13.10, 14.2 or 14.3.
                if (upgradeParams.UpgradingModuleToVersion(new Version(13, 10)) || upgradeParams.UpgradingModuleToVersion(new Version(14, 2)) || upgradeParams.UpgradingModuleToVersion(new Version(14, 3)))
                   Result.Check(_CreateLicencesShadow());
                // In online mode every licence still marked Visible is hidden during the upgrade.
                if (FTemporaryOnlineLicencing.Settings.Online)
                {
                    DSLicencing.LicencesDataTable licDataTable = new DSLicencing.LicencesDataTable();
                    Result.Check(DALFExec.ExecuteCmd(new CDALRequest(licDataTable, new ICondition[] { new CCondition(licDataTable.VisibleColumn, true) })));
                    if (licDataTable.Count > 0)
                    {
                        foreach (DSLicencing.LicencesRow row in licDataTable)
                        {
                            row.Visible = false;
                        }
                        Result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", licDataTable)));
                    }
                }
            }
            catch (Exception x)
            {
                Result.Add(x);
            }
            return Result;
        }
        #endregion

        /// <summary>
        /// Metoda na podstawie prefiksu licencji odpowiada na pytanie czy można ją pokazać na liście dostępnych licencji przy np. przy "Jestem na"
        /// Odpowiada także na pytanie czy można ją pokazać w kontekście rejestracji.
        /// Zdefiniowana jako prywatna gdyż musi byc punktem kontrolnym dla wszelkich algorytmów licencjonowania.
        /// </summary>
        /// <param name="lic">Licencja dla której metoda ma oszacować czy można je wystawić do użytku w programie oraz w Kontekście rejestracji.</param>
        /// <returns>True jeżeli licencja jest do użytku</returns>
		private static bool _LicenceCanBeVisible(ILicence lic)
		{
            // This returns false whenever there is no session state, the mode is online, or the
            // licence has no prefix.
            if ((SessionData == null) || (SessionData.RegisteredLMs == null))
                return false;

            if (FTemporaryOnlineLicencing.Settings.Online)
                return false;

			if ((lic == null) || (string.IsNullOrEmpty(lic.Prefix)))
				return false;

            bool found_partial_okDts = false;
            foreach (CLockLicenceRegistration item in SessionData.RegisteredLMs.Values)
            {
                if ((item != null) && (item.Registration != null) && (!string.IsNullOrEmpty(item.Registration.RealPrefix)))
                {
                    // An exact prefix match with any registered module, ignoring case, makes the
                    // licence visible at once.
                    if (item.Registration.RealPrefix.ToUpper() == lic.Prefix.ToUpper()) return true;
                    // If the first ShortPrefixLenght characters match but the full prefix does
                    // not, the match is only remembered. It hides the licence only when no
                    // installed module decides first.
                    if (item.Registration.RealPrefix.Length > (CLicenceRegistration.ShortPrefixLenght - 1) && lic.Prefix.Length > (CLicenceRegistration.ShortPrefixLenght - 1))
                    {
                        if (item.Registration.RealPrefix.ToUpper().Substring(0, CLicenceRegistration.ShortPrefixLenght) ==
                            lic.Prefix.ToUpper().Substring(0, CLicenceRegistration.ShortPrefixLenght))
                            found_partial_okDts = true;
                    }
                }
            }


            Dictionary<string, IRegisteredModule> mmodules = null;
            EVRIVIKUtility.Verify(FModulesVersions.GetRegisteredModules(out mmodules));

            // The first installed module whose name starts the licence number decides the answer.
            // The licence is visible only if its prefix equals that module name plus its version
            // suffix. A licence number starting with ZENTEDEX is matched against the KIP module.
            foreach (string module in mmodules.Keys)
            {
                string prefix;

                if (lic.LicenceNumber.StartsWith(module))
                    prefix = module + GetLicencePrefixVersion(mmodules[module]);
                else if (module.Equals("KIP") && lic.LicenceNumber.StartsWith("ZENTEDEX"))
                    prefix = "ZENTEDEX" + GetLicencePrefixVersion(mmodules[module]);
                else
                    continue;

                return lic.Prefix.ToUpper() == prefix.ToUpper();
            }

            // A licence that matches neither a registered prefix nor an installed module is
            // visible, unless it shared a short prefix with a registered module.
            if (found_partial_okDts) return false;
            
            return true;
        }

		/// <summary>
		/// Metoda na podstawie prefiksu licencji odpowiada na pytanie czy można ją pokazać na liście dostępnych licencji przy np. przy "Jestem na"
		/// Otacza proste w sensowny EVRIVIKResult.
		/// </summary>
		/// <param name="lic">Licencja dla której metoda ma oszacować czy można je wystawić do użytku w programie.</param>
		/// <returns>True jeżeli licencja jest do użytku</returns>
		public static bool LicenceCanBeVisible(ILicence lic)
		{
            if (FTemporaryOnlineLicencing.Settings.Online)
                return false;
			CResult Result = EVRIVIKParamsValidator.Validate("Sprawdzenie czy licencja może być oznaczona jako widoczna",
				new CParamValidator("lic", lic));
			if (!Result.Success)
				return false;
			// Initialized() fails in online mode as well, so this method returns false there a
			// second time, even before the inner check.
			Result.Check(Initialized());
			if (!Result.Success)
				return false;
			return _LicenceCanBeVisible(lic);
		}

        /// <summary>
        /// Pobiera bezpośrednio z konfiguracji nazwę firmy, NIP oraz guid
        /// </summary>		
        /// <param name="CompanyName">Nazwa firmy</param>
        /// <param name="CompanyNIP">NIP firmy</param>
        /// <param name="CompanyGuid">Guid firmy</param>
        private static IResult _ReadCompanyData(out string CompanyName, out string CompanyNIP, out Guid CompanyGuid)
        {
            CResult Result = new CResult(LResources._ReadCompanyData);
            CompanyName = String.Empty;
            CompanyNIP = String.Empty;
            CompanyGuid = Guid.Empty;
            try
            {
                // If no handler was stored, which is the case before Initialize or after
                // Deinitialize, the result holds a LicenceException and the outputs stay empty,
                // with Guid.Empty.
                if (SessionData.CompanyDataNeededHandler != null)
                {
                    Result.Add(SessionData.CompanyDataNeededHandler(out CompanyName, out CompanyNIP, out CompanyGuid));
                }
                else
                {
                    Result.Add(new LicenceException(LResources._ReadCompanyDataNull));

                }
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        /// <summary>
        /// Event propagujący informację o zmienionej licencji
        /// </summary>
        public static event Defs.ResultEventHandler<LicenceChangedEventArgs> LicenceChanged
		{
			add
			{
                // Subscribing in online mode throws to the caller. A duplicate subscription only
                // reports its exception through EVRIVIKUtility.Verify and is not added twice.
                if (FTemporaryOnlineLicencing.Settings.Online)
                    throw new ObsoleteLicencingModeException();
				if (value != null)
					try
					{
						lock (SessionData.LicenceChangedHandlers)
						{
							if (SessionData.LicenceChangedHandlers.Contains(value))
								throw new LicenceHandlerAlreadyRegisteredException();
							SessionData.LicenceChangedHandlers.Add(value);
						}
					}
					catch (Exception e)
					{
                        EVRIVIKUtility.Verify(new CResult("RegisterForLicenceChanged", e));
					}
			}
			remove
			{
				// Removing a handler that was never added reports a warning through Verify and
				// does not throw.
				if (value != null)
					try
					{
						lock (SessionData.LicenceChangedHandlers)
						{
							if (SessionData.LicenceChangedHandlers.Contains(value))
								SessionData.LicenceChangedHandlers.Remove(value);
							else
								throw new LicenceHandlerNotRegisteredWarning();
						}
					}
					catch (Exception e)
					{
                        EVRIVIKUtility.Verify(new CResult("UnregisterForLicenceChanged", e));
					}
			}
		}

        /// <summary>
        /// Metoda wywołująca event "o zmianie licencji"
        /// </summary>
        /// <param name="args">Zmienne opisujące szczegóły zmiany</param>
        /// <returns>Zwraca rezultat operacji</returns>
        private static IResult InvokeLicenceChanged(LicenceChangedEventArgs args)
        {
            CResult Result = EVRIVIKParamsValidator.Validate(LResources.InvokeLicenceChanged,
                new CParamValidator("args", args));
            if (!Result)
                return Result;
            try
            {
                // The operations cache is cleared before subscribers are notified, so handlers
                // that read operations see the new licence state.
                FEKOperations.InvalidateOperationsCache();
                Result.Check(HandlersInvoker.BeginInvoke(SessionData.LicenceChangedHandlers, null, args));
            }
            catch (Exception e)
            {
                Result.Add(e);
            }
            return Result;
        }

        /// <summary>
        /// Event "o zmianie licencji" wywoływany przed wykonaniem operacji zarejestrowania/wyrejestrowania 
        /// licencji modułów. Obsługiwany przez moduł nadbudowany jako mechanizm wymuszania
        /// odpowiedniego dla licencji schematu danych.
        /// <para>Źródeł rejestrowania oraz wyrejestrowania licencji modułów jest kilka. Przede wszystkim:
        /// zalogowanie/wylogowanie z firmy, logowanie/wylogowanie się operatora, upgrade oraz
        /// wymiany i zmiany licencji dokonanej przez operatora.</para>
        /// </summary>
        public static event EventHandler<CancelLicenceChangingEventArgs> LicenceChanging
        {
            add
            {
                // This has the same rules as LicenceChanged: it throws in online mode, and a
                // duplicate is reported, not added.
                if (FTemporaryOnlineLicencing.Settings.Online)
                    throw new ObsoleteLicencingModeException();
                if (value != null)
                    try
                    {
                        lock (SessionData.LicenceChangingHandlers)
                        {
                            if (SessionData.LicenceChangingHandlers.Contains(value))
                                throw new LicenceHandlerAlreadyRegisteredException();
                            SessionData.LicenceChangingHandlers.Add(value);
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new CResult("RegisterForLicenceChanging", e));
                    }
            }
            remove
            {
                if (value != null)
                    try
                    {
                        lock (SessionData.LicenceChangingHandlers)
                        {
                            if (SessionData.LicenceChangingHandlers.Contains(value))
                                SessionData.LicenceChangingHandlers.Remove(value);
                            else
                                throw new LicenceHandlerNotRegisteredWarning();
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new CResult("UnregisterForLicenceChanging", e));
                    }
            }
        }

        /// <summary>
        /// Sprawdza czy zmiana licencji jest akceptowalna dla zarejstrowanych modułów nadbudowanych na FLicencing.
        /// </summary>
        /// <param name="args">Parametry zdarzenia <see cref="LicenceChanging"/>.</param>
        /// <param name="addException">Jeśli <strong>true</strong> to dodaje wyjątek <see cref="LicencesActionCancelledException"/> jeśli zmiana licencji jest niedozwolona przez któryś z zarejstrowanych modułów.</param>
        /// <returns>Zwraca rezultat sprawdzenia, dodaje wyjątek <see cref="LicencesActionCancelledException"/> z informacją o tym, który moduł i dlaczego wyrażył niezgodę na zmianę licencji.</returns>
        public static IResult CanChangeLicence(CancelLicenceChangingEventArgs args, bool addException)
        {
            CResult Result = EVRIVIKParamsValidator.Validate(LResources.CanChangeLicence, new CParamValidator("args", args));
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                // With no licence in the arguments no handler is asked, and the change is treated
                // as allowed.
                if (args.Licence == null)
                    return Result;
                foreach (EventHandler<CancelLicenceChangingEventArgs> item in SessionData.LicenceChangingHandlers)
                {
                    // Handlers are asked in the order they subscribed. The first one that fails or
                    // sets Cancel stops the loop, so later handlers are never asked.
                    if (!Result.Check(HandlersInvoker.Invoke(item, null, args)))
                        return Result;
                    if (args.Cancel)
                    {
                        // Without addException, a veto returns a successful result. The caller
                        // must then read args.Cancel.
                        if (addException)
                        {
                            LicencesActionCancelledException exception = null;
                            if (!String.IsNullOrEmpty(args.CancelReason))
                                exception = new LicencesActionCancelledException(args.CancelReason, args.Licence != null ? args.Licence.ID : null, args.ChangeType, args.LicenceOperation, item);
                            else
                                exception = new LicencesActionCancelledException(args.Licence != null ? args.Licence.ID : null, args.ChangeType, args.LicenceOperation, item);
                            Result.Add(exception);
                        }
                        return Result;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Metoda odpowiedzialna za rejestrację własnego modułu do posiadanej licencji na podstawie
        /// przekazanych argumentów.
        /// </summary>
        /// <param name="registration">Obiekt opisujący rejestrowany moduł.</param>                
        /// <returns>Zwraca rezultat sprawdzenia</returns>
        [Obsolete("Używaj metody IResult RegisterLicence(ILicenceRegistration registration)"),ObsoleteFrom("12.0.53.0")]
        public static IResult RegisterLicencedModule(ILicenceRegistration registration)
        {
            return RegisterLicence(registration);
        }
        #region Podleczenie

        /// <summary>
        /// Metoda odpowiedzialna za walidację czy licencja jest zarejestrowana dla przekazanego prefiksu.
        /// </summary>
        /// <param name="prefix">Prefiks dla którego ma być dokonana walidacja czy licencja jest zarejestrowana</param>
        /// <param name="registered"><strong>true</strong> jeżeli licencja jest wykorzystywana w aktualnym prefiksie</param>
        /// <returns>Zwraca rezultat sprawdzenia</returns>
        public static IResult IsLicenceRegisteredByPrefix(string prefix, out bool registered)
        {
            registered = false;
            CResult Result = EVRIVIKParamsValidator.Validate("Sprawdzenie czy licencja została już zarejestrowanan na okreslonym prefiksie"
                , new CParamValidator("prefix", prefix, "")
                                                        );
            if (!Result.Success)
                return Result;

            CLockLicenceRegistration registration = null;
            if (!Result.Check(_GetRegistrationByPrefix(prefix, out registration)).Success)
                return Result;
            registered = registration != null;

            return Result;
        }

        private static IResult _GetRegistrationByPrefix(string prefix, out CLockLicenceRegistration registration)
        {
            registration = null;
            CResult Result = EVRIVIKParamsValidator.Validate("Sprawdzenie czy licencja została już zarejestrowanan na okreslonym prefiksie"
                , new CParamValidator("prefix", prefix, "")
                                                        );
            if (!Result.Success)
                return Result;

            // A prefix must be exactly ShortPrefixLenght long or at least LongPrefixLenght long.
            // Any length in between is rejected.
            if ((prefix.Length != CLicenceRegistration.ShortPrefixLenght) && (prefix.Length < CLicenceRegistration.LongPrefixLenght))
            {
                Result.Add(new LicenceException("Prefiks licencji jest niepoprawny. Sprawdzenie nie powiodło się."));
                return Result;
            }

            lock (SessionData.RegisteredLicencesLockObject)
            {
                // The lookup order is: the exact prefix, then a ZENTEDEX entry for any prefix
                // containing KIP, then the resolved real prefix, then the first ShortPrefixLenght
                // characters of a long prefix. No match leaves registration null with a successful
                // result.
                if (SessionData.RegisteredLMs.TryGetValue(prefix, out registration) ||
                    (prefix.Contains("KIP") && SessionData.RegisteredLMs.TryGetValue("ZENTEDEX", out registration)))
                {
                    return Result;
                }
                string realPrefix = String.Empty;
                if (!Result.Check(_ResolveRealPrefix(prefix, out realPrefix)).Success)
                    return Result;
                if (realPrefix != prefix && SessionData.RegisteredLMs.ContainsKey(realPrefix))
                {
                    registration = SessionData.RegisteredLMs[realPrefix];
                    return Result;
                }
                else if (prefix.Length > CLicenceRegistration.ShortPrefixLenght && SessionData.RegisteredLMs.ContainsKey(prefix.Substring(0, CLicenceRegistration.ShortPrefixLenght)))
                {
                    registration = SessionData.RegisteredLMs[prefix.Substring(0, CLicenceRegistration.ShortPrefixLenght)];
                    return Result;
                }
            }
            return Result;
        }
        #endregion Podleczenie
	}
	#endregion
}
