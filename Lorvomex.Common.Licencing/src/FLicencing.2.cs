using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using Lorvomex.Common.Resources;

using System;
using System.Collections;
using System.Collections.Generic;

namespace Lorvomex.Common.Licencing
{
    public static partial class FLicencing
    {
        /// <summary>
        /// Funkcja ustala pełny prefiks licencji. Prefiks krótki jest uzupełniany o wersję zarejestrowanego modułu.
        /// </summary>
        /// <param name="prefix">Prefiks przekazany przy rejestracji</param>
        /// <param name="realPrefix">Pełny prefiks licencji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        private static IResult _ResolveRealPrefix(string prefix, out string realPrefix)
        {
            CResult result = new CResult("_ResolveRealPrefix");
            realPrefix = null;

            // A prefix that already has the long length is taken as it is, with its version part
            // included, and no module lookup is made.
            if (prefix != null && prefix.Length == CLicenceRegistration.LongPrefixLenght)
            {
                realPrefix = prefix;
                return result;
            }

            // A short prefix gets the version code of its installed module appended. Any other
            // length, or null, is rejected below.
            if (prefix != null && prefix.Length == CLicenceRegistration.ShortPrefixLenght)
            {
                Dictionary<string, IRegisteredModule> modules = null;
                EVRIVIKUtility.Verify(FModulesVersions.GetRegisteredModules(out modules));

                IRegisteredModule regMod;
                // Modules registered under a code containing "ZENTEDEX" are looked up under the same
                // code with "KIP" in its place, so both codes take their version from the same
                // installed module. The licence prefix itself keeps "ZENTEDEX".
                string modulePrefix = prefix.Contains("ZENTEDEX") ? prefix.Replace("ZENTEDEX", "KIP") : prefix;

                // If the module is not in the registered module list, the registration fails and
                // realPrefix stays null.
                if (modules.TryGetValue(modulePrefix, out regMod) && regMod != null)
                    realPrefix = prefix + GetLicencePrefixVersion(regMod);
                else
                    result.Add(new LicenceException("Nie można zarejestrować licencji dla modułu o kodzie '{0}'. Brak rejestracji modułu.", new object[] { prefix }));
            }
            else
            {
                result.Add(new LicenceException("Prefiks licencji '{0}' jest niepoprawny. Rejestracja nie powiodła się.", new object[] { prefix != null ? prefix : string.Empty }));
            }

            return result;
        }

        /// <summary>
        /// Funkcja dokonuje pierwszej rejestracji prawa dostępu do modułu w celu jego weryfikacji. Prawo jest przekazywane w kształtnej strukturze
        /// zawierającej podstawowe dane potrzebne do jego obsługi.
        /// </summary>
        /// <param name="registration">Rejestracja prawa dostępu do modułu</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        public static IResult RegisterLicence(ILicenceRegistration registration)
        {
            CResult result = EVRIVIKParamsValidator.Validate(LResources.RegisterLicencedModule, new IParamValidator[]
            {
                new CParamValidator("registration", registration) }) as CResult;

                // Registration is refused in online licensing mode. The error is added to the
                // validation result, so it is reported together with any parameter errors.
                if (FTemporaryOnlineLicencing.Settings.Online)
                    result.Add(new ObsoleteLicencingModeException());

                if (!result.Success) return result;

                result = EVRIVIKParamsValidator.Validate(LResources.RegisterLicencedModule, new IParamValidator[]
                {
                    new CParamValidator("registration.Prefix", registration.Prefix, string.Empty),
                    new CParamValidator("registration.RegistrationRightId", registration.RegistrationRightId) }) as CResult;

                if (!result.Success) return result;

                // A licence problem must be supplied only for modules that require a licence.
                if (registration.NotLicenced == false)
                {
                    result = EVRIVIKParamsValidator.Validate(LResources.RegisterLicencedModule, new IParamValidator[]
                    {
                        new CParamValidator("registration.LicenceProblem", registration.LicenceProblem) }) as CResult;

                    if (!result.Success) return result;
                }

                string realPrefix;

                try
                {
                    if (
                        !result.Check(_ResolveRealPrefix(registration.Prefix, out realPrefix))
                        . Success
                       )
                    {
                        return result;
                    }

                    registration.RealPrefix = realPrefix;
                    IOperation op = null;

                    // The operation is loaded only when a user is logged in and a right id is
                    // given. Otherwise Operation is left as it is.
                    if (FLoginService.IsAnyUserLoggedIn() && !CIdentifier.IsNullOrEmpty(registration.RegistrationRightId))
                    {
                        result.Check(FEKOperations.GetOperation(registration.RegistrationRightId, out op));
                        registration.Operation = op;
                    }

                    CLockLicenceRegistration lockReg = null;
                    bool registered = false;

                    // sprawdzenie czy taka licencja już jest zarejestrowana
                    if (
                        !result.Check(IsLicenceRegisteredByPrefix(registration.Prefix, out registered)).
                        Success
                       )
                        return result;

                    if (registered)
                    {
                        result.Add(new LicencingModuleRegisteredException(registration.Prefix));
                        return result;
                    }


                    // The session map is changed only under RegisteredLicencesLockObject. A
                    // duplicate prefix added between the check above and this lock would make Add
                    // throw, and the catch below reports that as an error.
                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        lockReg = new CLockLicenceRegistration(registration);
                        SessionData.RegisteredLMs.Add(registration.Prefix, lockReg);
                    } // lock

                    // zweryfikuj moduł licencji, jeżeli aplikacja została już zainicjalizowana (użytkownik logowania)        
                    if (lockReg != null && Initialized().Success)
                    {
                        // Each registration is locked on its own entry object, so verifying it
                        // does not hold the session-wide lock.
                        lock (lockReg)
                        {

                            IIdentifier userId = null;

                            // nie ma parametru hasła
                            result.Check(FLoginService.
                                GetCurrentUserIdWithoutLogon(out userId));
                            result.Check(_VerifyRegisteredModule(lockReg, userId, true));

                            // The last access date is updated only after a successful verification
                            // of a licence that has verification enabled.
                            if (
                               result.Success && registration.VerificationEnabled && registration.Licence != null)
                            {
                                result.Check(
                                    _UpdateLastAccessDate(registration.Licence));

                            } // if
                        } // lock
                    } // if
                } //try
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;

        }

        /// <summary>
        /// Metoda zwraca prefiks licencji odpowiadający wersji binariów programu i modułu
        /// </summary>
        /// <param name="regMod">Stan rejestracji modułu</param>
        /// <returns></returns>
        public static string GetLicencePrefixVersion(IRegisteredModule regMod)
        {
            if (regMod == null) return null;
            IRegisteredModule2 regMod2 = regMod as IRegisteredModule2;

            // A module that exposes a binaries version is licensed by that version, not by its own
            // module version.
            return GetLicencePrefixVersion(regMod2 != null ? regMod2.BinariesVersion : regMod.Version);

        }

        /// <summary>
        /// Metoda zwraca prefiks licencji odpowiadający wersji binariów programu i modułu
        /// </summary>
        /// <param name="moduleVersion">Wersja modułu</param>
        /// <returns></returns>
        public static string GetLicencePrefixVersion(Version moduleVersion)
        {
            // A null version gives a null code. Callers that call Equals on the result would then
            // throw.
            if (moduleVersion == null) return null;
            // licencje są rejestrowane dla wersji głównej i wersji minor wygenerowanej z wersji minor modułu
            // binarnie zgodnej (w tym samym przedziale 0-9 lub 10-19, itd.)

            return moduleVersion.Major.ToString() + (moduleVersion.Minor/10).ToString();

        }

        /// <summary>
        /// Funkcja anuluje rejestrację prawa dostępu do modułu i jego licencji.
        /// </summary>
        /// <param name="prefiks">
        /// Prefiks modułu licencjonowanego, identyfikujący go uniwersalnie. 
        /// </param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        public static IResult UnregisterLicencedModule(string prefiks)
        {
            CResult result = EVRIVIKParamsValidator.Validate(LResources.UnregisterLicencedModule, new IParamValidator[]
            {
                new CParamValidator("prefiks", prefiks, string.Empty) }) as CResult;

                if (FTemporaryOnlineLicencing.Settings.Online)
                    result.Add(new ObsoleteLicencingModeException());

                if (!result.Success) return result;

                try
                {
                    CLockLicenceRegistration lockReg = null;

                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        // pobranie wpisu wyszukanego po prefiksie, pozostawionego, lub nie
                        result.Check(_GetRegistrationByPrefix(prefiks, out lockReg));

                        // Returning here leaves the lock through the lock statement, so the
                        // session lock is released.
                        if (!result.Success) return result;

                        if (lockReg == null)
                        {
                            result.Add(new LicencingModuleNotRegisteredWarning(prefiks));
                            return result;
                        }

                        // usunięcie prefiksu podanego
                        if (SessionData.RegisteredLMs.ContainsKey(lockReg.Registration.Prefix))
                            SessionData.RegisteredLMs.Remove(lockReg.Registration.Prefix);
                        // lub prefiksu realnego
                        else if (SessionData.RegisteredLMs.ContainsKey(lockReg.Registration.RealPrefix))
                            SessionData.RegisteredLMs.Remove(lockReg.Registration.RealPrefix);
                    }
                    // This is called outside the session lock, after the entry has been removed
                    // from the map, so lookups no longer find it while its licence is being
                    // released.
                    result.Check(_EndRegisteredModule(lockReg)); // zablokuj licencję - powiadom pozostałe aplikacje (np. wzorca)
                } //try
                catch (Exception e)
                {
                    result.Add(e);
                }

                return result;
        }

        #region Odczyt stanu licencji

        /// <summary>
        /// Funkcja zwraca stan zarejestrowanej licencji modułu (czy jest poprawna, czy wymaga uaktualnienia, czy wygasła).
        /// </summary>
        /// <param name="prefiks">Identyfikuje uniwersalnie moduł licencjonowany</param>
        /// <param name="Status">Stan zarejestrowanej licencji (jego kształt)</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        public static IResult GetRegisteredModuleStatus(string prefiks, out LicenceEventType Status)
        {
            return GetRegisteredModuleStatus(prefiks, false, out Status);
        }

        public static IResult GetRegisteredModuleStatus(string prefiks, bool forceVerify, out LicenceEventType Status)
        {
            Status = LicenceEventType.Unknown;
            CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredModuleStatus", new IParamValidator[]
            {
                new CParamValidator("prefiks", prefiks, string.Empty) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    CLockLicenceRegistration lockReg = null;

                    if (!result.Check(_GetRegistrationByPrefix(prefiks, out lockReg)).Success) return result;

                    if (lockReg == null)
                    {
                        result.Add(new LicencingModuleNotRegisteredWarning(prefiks));
                        return result;
                    }

                    if (lockReg != null)
                    {
                        lock (lockReg)
                        {
                            // wymuszenie weryfikacji zarejestrowanego modułu
                            if (forceVerify)
                            {
                                IIdentifier userId = null;
                                result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out userId));
                                result.Check(_VerifyRegisteredModule(lockReg, userId, false));
                            }

                            Status = lockReg.Registration.Status;
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                    result.AddInfo("Odczyt stanu licencji dla modułu " + prefiks + " nie powiódł się.");
                }

                return result;
        }
        public static bool IsLicenceValid(LicenceEventType Status)
        {
            // Validity depends on the order of LicenceEventType values. Every status at or after
            // ExpiringSoon counts as valid, so reordering or inserting enum members
            // changes which statuses pass.
            return Status >= LicenceEventType.ExpiringSoon;
        }


        public static IResult IsLicenceValid(string prefiks, out bool valid)
        {
            valid = false;
            CResult result = EVRIVIKParamsValidator.Validate("IsLicenceValid", new IParamValidator[]
            {
                new CParamValidator("prefiks", prefiks, string.Empty) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    CLockLicenceRegistration lockReg = null;

                    if (!result.Check(_GetRegistrationByPrefix(prefiks, out lockReg)).Success) return result;

                    if (lockReg == null)
                    {
                        result.Add(new LicencingModuleNotRegisteredWarning(prefiks));
                        return result;
                    }

                    lock (lockReg)
                    {
                        valid = IsLicenceValid(lockReg.Registration.Status);
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                    result.AddInfo("Odczyt stanu licencji dla modułu " + prefiks + " nie powiódł się.");
                }

                return result;
        }

        /// <summary>
        /// Funkcja zwraca stan zarejestrowanej licencji modułu (czy jest poprawna, czy wymaga uaktualnienia, czy wygasła).
        /// UWAGA: Wymaga jej wywoływania wielokrotnie lub przerywa wykonanie funkcji w celu dokonania akcji wymaganej przez jej wynik (okienko logowania do autoryzacji)
        /// </summary>
        /// <param name="prefiks">Identyfikuje uniwersalnie moduł licencjonowany</param>
        /// <returns>Stan zarejestrowanej licencji (jego kształt)</returns>
        public static IResult GetRegisteredModuleStatusException(string prefiks)
        {
            CResult result = EVRIVIKParamsValidator.Validate(LResources.GetRegisteredModuleStatusException, new IParamValidator[]
            {
                new CParamValidator("prefiks", prefiks, string.Empty) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    CLockLicenceRegistration lockReg = null;

                    // A missing registration returns success with no warning here. The check below
                    // is never reached.
                    if (!result.Check(_GetRegistrationByPrefix(prefiks, out lockReg)).Success || lockReg == null) return result;

                    if (lockReg == null)
                    {
                        result.Add(new LicencingModuleNotRegisteredWarning(prefiks));
                        return result;
                    }

                    lock (lockReg)
                    {
                        ILicenceRegistration registration = lockReg.Registration;

                        if (registration != null)
                        {
                            String moduleName = prefiks;

                            if (registration.Operation != null && !String.IsNullOrEmpty(registration.Operation.Name))
                                moduleName = registration.Operation.Name;

                            // Statuses not listed here add nothing, so the result stays
                            // successful.
                            switch (registration.Status)
                            {
                                case LicenceEventType.LicenceNotFound:
                                    result.Add(new LicenceException("Nie istnieje aktywna licencja odpowiadająca modułowi " + moduleName));
                                    break;
                                case LicenceEventType.FindingLicenceError:
                                    if (registration.Licence != null && !String.IsNullOrEmpty(registration.Licence.ErrorInfo))
                                        result.Add(new LicenceException("Odczyt aktywnej licencji odpowiadającej modułowi " + moduleName + " zakończył się błędem: " + registration.Licence.ErrorInfo));
                                    else
                                        result.Add(new LicenceException("Odczyt aktywnej licencji odpowiadającej modułowi " + moduleName + " zakończył się błędem"));
                                    break;
                                case LicenceEventType.ExpiredLicence:
                                case LicenceEventType.ExpiredActivatedLicence:
                                    if (registration.Licence != null && !String.IsNullOrEmpty(registration.Licence.ErrorInfo))
                                        result.Add(new LicenceException("Aktywna licencja odpowiadająca modułowi " + moduleName + " wygasła: " + registration.Licence.ErrorInfo));
                                    else
                                        result.Add(new LicenceException("Aktywna licencja odpowiadająca modułowi " + moduleName + " wygasła"));
                                    break;
                                case LicenceEventType.ExpiringSoon:
                                    String licenceExpiringReminderText = "";
                                    // If building the reminder text fails, a generic expiring-soon
                                    // warning is used. If it succeeds with empty text, no warning
                                    // is added.
                                    if (result.Check(GetLicenceExpiringReminderText(registration.Licence, moduleName, out licenceExpiringReminderText)).Error)
                                    {
                                        result.Add(new LicenceExpiringSoonWarning("W najbliższym czasie licencja odpowiadająca modułowi " + moduleName + " stanie się nieaktualna"));
                                    }
                                    else
                                        if (!String.IsNullOrEmpty(licenceExpiringReminderText))
                                        result.Add(new LicenceExpiringSoonWarning(licenceExpiringReminderText));
                                    break;
                                case LicenceEventType.ToManyUsersLoggedOn:
                                    result.Add(new LicenceException("Limit zalogowanych użytkowników dla modułu " + moduleName + " został przekroczony"));
                                    break;
                                case LicenceEventType.ToManyUsersGrantedOn:
                                    result.Add(new LicenceException("Limit użytkowników z prawem do modułu " + moduleName + " został przekroczony"));
                                    break;
                                case LicenceEventType.NoPermissionToModule:
                                    result.Add(new LicenceException("Użytkownik nie ma uprawnień do modułu " + moduleName));
                                    break;
                                case LicenceEventType.LockLicenceError:
                                    result.Add(new LicenceException("Błąd zablokowania licencji do modułu " + moduleName));
                                    break;
                                case LicenceEventType.NotSupportedDBServerEdition:
                                    if (registration.Licence != null)
                                        result.Add(new LicenceException("Licencja " + registration.Licence.Prefix + " odpowiadająca modułowi " +
                                                    moduleName + " nie wspiera edycji serwera bazy danych, na którym działa firma.")
                                                  );
                                    else
                                        result.Add(new LicenceException("Licencja odpowiadająca modułowi " + moduleName + " nie wspiera edycji serwera bazy danych, na którym działa firma."));
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                    result.AddInfo("Odczyt stanu licencji dla modułu " + prefiks + " nie powiódł się.");
                }

                return result;
        }


        /// <summary>
        /// Funkcja zwraca zarejestrowaną licencję modułu bądź NULL, gdy nie ma takiej licencji zarejestrowanej.
        /// </summary>
        /// <param name="rightId">Identyfikator prawa, czyli zwykle operacji</param>
        /// <param name="licence">Zarejestrowana licencja poszukiwana</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        public static IResult GetRegisteredLicenceByRightId(IIdentifier rightId, out ILicence licence)
        {
            licence = null;

            CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredLicenceByRightId", new IParamValidator[]
            {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        ILicence foundLic = null;

                        // The lock order is the session lock first, then the entry lock. Keeping
                        // this order everywhere avoids deadlocks between these methods.
                        foreach (string prefix in SessionData.RegisteredLMs.Keys)
                        {
                            if (SessionData.RegisteredLMs[prefix] != null)
                            {
                                lock (SessionData.RegisteredLMs[prefix])
                                {
                                    if (SessionData.RegisteredLMs[prefix].Registration != null && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId != null
                                       && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId.CompareTo(rightId) == 0
                                       )
                                    {
                                        foundLic = SessionData.RegisteredLMs[prefix].Registration.Licence; // pobierz licencję
                                        // Only the first registration with a matching right is
                                        // used, in the order of the map's keys.
                                        break; // ZNALEZIONe - można przerwać przeszukiwanie
                                    } // if
                                } // lock L1
                            } // if
                        } // foreach

                        if (foundLic != null)
                            licence = new CLicence(foundLic); // bezpieczna kopia
                    } // lock L2
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
        }

        /// <summary>
        /// Odczyt rejestracji modułu związanego z prawem o zadanym identyfikatorze.
        /// </summary>
        /// <param name="rightId">Identyfikator prawa, czyli zwykle operacji</param>
        /// <param name="registration">Pierwsza rejestracja znaleziona dla uchwytu operacji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        [Obsolete("Używaj metody GetFirstValidModuleRegistrationByRightId")]
        [ObsoleteFrom("14.10.204.0")]
        public static IResult GetModuleRegistrationByRightId(IIdentifier rightId, out ILicenceRegistration registration)
        {
            registration = null;

            CResult result = EVRIVIKParamsValidator.Validate("GetModuleRegistrationByRightId", new IParamValidator[]
            {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        foreach (string prefix in SessionData.RegisteredLMs.Keys)
                        {
                            if (SessionData.RegisteredLMs[prefix] != null)
                            {
                                lock (SessionData.RegisteredLMs[prefix])
                                {
                                    if (SessionData.RegisteredLMs[prefix].Registration != null && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId != null
                                       && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId.CompareTo(rightId) == 0
                                       )
                                    {
                                        registration = new CLicenceRegistration(SessionData.RegisteredLMs[prefix].Registration); // bezpieczna kopia
                                        break; // ZNALEZIONe - można przerwać przeszukiwanie
                                    } // if
                                } // lock L1
                            } // if
                        } // foreach
                    } // lock L2              
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
        }


        /// <summary>
        /// Odczyt rejestracji modułu związanego z prawem o zadanym identyfikatorze.
        /// </summary>
        /// <param name="rightId">Identyfikator prawa, czyli zwykle operacji</param>
        /// <param name="registration">Pierwsza rejestracja znaleziona dla uchwytu operacji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetFirstValidModuleRegistrationByRightId(IIdentifier rightId, out ILicenceRegistration registration)
        {
            registration = null;

            CResult result = EVRIVIKParamsValidator.Validate("GetValidModuleRegistrationByRightId", new IParamValidator[]
            {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    List<ILicenceRegistration> regList = null;

                    // A failed lookup or a null list leaves registration null.
                    if (result.Check(GetModuleRegistrationsByRightId(rightId, out regList)).Error || regList == null)
                        return result;

                    foreach (ILicenceRegistration reg in regList)
                    {
                        // A registration is usable when it needs no licence or its licence has not
                        // expired. The first one in list order wins.
                        if (reg.NotLicenced || reg.Licence != null && !reg.Licence.Expired)
                        {
                            registration = reg;
                            break;
                        }
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
        }

        public static IResult ModuleRightCanBeVisible(IIdentifier rightId, out bool canBe)
        {
            canBe = false;

            CResult result = EVRIVIKParamsValidator.Validate("GetValidModuleRegistrationByRightId", new IParamValidator[
                ] {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    ILicenceRegistration reg = null;

                    result.Check(GetFirstValidModuleRegistrationByRightId(rightId, out reg));

                    if (reg != null)
                    {
                        // The right is visible if the module has its own licence or names no
                        // parent licences. A module that is not licensed is visible only if one of
                        // its parents has a visible licence that has not expired.
                        if (reg.Licence != null || reg.ParentLicencePrefixes == null || reg.ParentLicencePrefixes.Count == 0)
                        {
                            canBe = true;
                        }
                        else if (reg.NotLicenced && reg.ParentLicencePrefixes != null && reg.ParentLicencePrefixes.Count > 0)
                        {
                            ILicence plic = null;

                            foreach (string parLicPref in reg.ParentLicencePrefixes)
                            {
                                ILicence nplic;
                                // Each parent licence prefix is combined with the three characters
                                // of this module's real prefix that follow its first three.
                                // Example: with "ABC140" and parent "XYZ", this looks up "XYZ140".
                                // The code assumes RealPrefix holds at least six characters.
                                if (result.Check(GetRegisteredLicenceByPrefix(parLicPref + reg.RealPrefix.Substring(3, 3), out nplic)).Error)
                                    return result;

                                if (nplic != null && nplic.Expired == false && nplic.Visible)
                                {
                                    plic = nplic;
                                    break;
                                }
                            }

                            canBe = plic != null;
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }

                return result;
        }

        /// <summary>
        /// Odczyt listy rejestracji modułów związanych z zadanym identyfikatorem prawa dostępu do modułu.
        /// </summary>
        /// <param name="rightId">Identyfikator prawa dostępu do modułu, czyli zwykle operacji</param>
        /// <param name="regList">Lista rejestracji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetModuleRegistrationsByRightId(IIdentifier rightId, out List<ILicenceRegistration> regList)
        {
            regList = new List<ILicenceRegistration>();

            CResult result = EVRIVIKParamsValidator.Validate("Odczyt list rejestracji modułów związanych z zadanym identyfikatorem prawa do modułu (operacji)", new IParamValidator[]
            {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        foreach (string prefix in SessionData.RegisteredLMs.Keys)
                        {
                            if (SessionData.RegisteredLMs[prefix] != null)
                            {
                                lock (SessionData.RegisteredLMs[prefix])
                                {
                                    if (SessionData.RegisteredLMs[prefix].Registration != null && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId != null
                                        && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId.CompareTo(rightId) == 0
                                       )
                                    {
                                        regList.Add(
                                            new CLicenceRegistration(SessionData.RegisteredLMs[prefix].Registration)); // pobierz rejestrację
                                    } // if
                                } // lock L1
                            } // if
                        } // foreach
                    } // lock L2
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
        }

        /// <summary>
        /// Odczyt listy wszystkich zarejestrowanych modułów licencjonowanych w programie Menadżer licencji (defensywna programistycznie).
        /// </summary>
        /// <param name="registrations">Lista, do której dodawane są pozycje rejestracji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetAllModuleRegistrations(out List<ILicenceRegistration> registrations)
        {
            registrations = new List<ILicenceRegistration>();

            CResult result = new CResult("Odczyt listy wszystkich rejestracji modułów");

            result.Check(Initialized());

            if (!result.Success) return result;

            try
            {
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string prefix in SessionData.RegisteredLMs.Keys)
                    {
                        if (SessionData.RegisteredLMs[prefix] != null)
                        {
                            lock (SessionData.RegisteredLMs[prefix])
                            {
                                registrations.Add((new CLicenceRegistration(SessionData.RegisteredLMs[prefix].Registration))); // pobierz rejestrację
                            } // lock L1
                        } // if
                    } // foreach
                } // lock L2
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }


        /// <summary>
        /// Odczyt listy wszystkich zarejestrowanych modułów licencjonowanych w programie Menadżer licencji, które nie wymagają licencjonowania (defensywna programistycznie).
        /// </summary>
        /// <param name="registrations">Lista, do której dodawane są pozycje rejestracji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetNoLicencedModuleRegistrations(out List<ILicenceRegistration> registrations)
        {
            registrations = new List<ILicenceRegistration>();

            CResult result = new CResult("Odczyt listy rejestracji modułów, które nie wymagają licencjonowania");

            result.Check(Initialized());

            if (!result.Success) return result;

            try
            {
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string prefix in SessionData.RegisteredLMs.Keys)
                    {
                        if (SessionData.RegisteredLMs[prefix] != null)
                        {
                            lock (SessionData.RegisteredLMs[prefix])
                            {
                                ILicenceRegistration registration = SessionData.RegisteredLMs[prefix].Registration;

                                // Registration is not checked for null here, unlike in the
                                // searches by right id.
                                if (registration.NotLicenced)
                                    registrations.Add((new CLicenceRegistration(registration))); // zarejestruj
                            } // lock L1
                        } // if
                    } // foreach
                } // lock L2
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }


        /// <summary>
        /// Odczyt listy wszystkich zarejestrowanych licencji w programie Menadżer licencji, które reprezentują licencje zużyte (defensywna programistycznie).
        /// </summary>
        /// <param name="registrations">Lista, do której dodawane są pozycje rejestracji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetLicencesInUse(out List<ILicenceRegistration> registrations)
        {
            registrations = new List<ILicenceRegistration>();

            CResult result = new CResult("Odczyt listy rejestracji licencji, które są skonsumowane");

            result.Check(Initialized());

            if (!result.Success) return result;

            try
            {
                lock (SessionData.RegisteredLicencesLockObject)
                {
                    foreach (string prefix in SessionData.RegisteredLMs.Keys)
                    {
                        if (SessionData.RegisteredLMs[prefix] != null)
                        {
                            lock (SessionData.RegisteredLMs[prefix])
                            {
                                // Registrations that need no licence, have no licence or have an
                                // invalid status are not counted as licences in use.
                                if (SessionData.RegisteredLMs[prefix].Registration.NotLicenced)
                                    continue;

                                if (SessionData.RegisteredLMs[prefix].Registration.Licence == null)
                                    continue;

                                if (!IsLicenceValid(SessionData.RegisteredLMs[prefix].Registration.Status))
                                    continue;

                                registrations.Add(
                                    new CLicenceRegistration(SessionData.RegisteredLMs[prefix].Registration)); // zarejestruj
                            } // lock L1
                        } // if
                    } // foreach
                } // lock L2
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }



        /// <summary>
        /// Utworzenie listy wszystkich zarejestrowanych licencji w programie Menadżer licencji, posortowanych zgodnie z prefiksem (defensywna programistycznie).
        /// Uzyskanie posortowanej tablicy mieszającej pogrupowanej modułowo (prefiksy trzyznakowe) zawierającej najnowsze licencje posiadane dla każdego modułu.
        /// Bierzemy tylko te, które nas interesują: widzialne, niewygasłe i zgodne z wersją zarejestrowanego modułu.
        /// </summary>
        /// <param name="licences">Dodawane pozycje obiektów licencji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetUsableLicences(out IDictionary<string, ILicence> licences)
        {
            licences = null;

            CResult result = new CResult("FLicencing.GetUsableLicences");

            result.Check(Initialized());

            if (!result.Success) return result;

            try
            {
                // Pobierz licencje uprawnione do podglądu
                List<ILicence> licencesList = null;

                result.CheckAndVerify(GetVisibleLicences(out licencesList));

                List<ILicenceRegistration> registrations = null;
                result.CheckAndVerify(GetLicencesInUse(out registrations));

                SortedList<String, ILicence> sortedLicences = new SortedList<string, ILicence>();


                // Dodaj je do tabeli sortowanej zgodnie z prefiksem
                if (licencesList != null)
                {
                    foreach (ILicence licence in licencesList)
                    {
                        // pomiń licencję wygasłą
                        if (licence.Expired)
                            continue;

                        // Licences are grouped by their first three characters, the module code.
                        // Licence prefixes shorter than three characters throw.
                        String licencePrefix = licence.Prefix.Substring(0, 3);

                        // Na podstawie danych z rejestracji wykluczeniu podlegają licencje, które nie odpowiadają zarejestrowanej licencji modułu
                        ILicenceRegistration reg = null;

                        if (
                           registrations != null && registrations.Count > 0) // jeżeli występuje jakaś rejestracja
                            reg = registrations.Find(r => r.Prefix.StartsWith(licencePrefix));

                        if (reg != null)
                        {
                            if (licence.Prefix.Equals(reg.Prefix))
                            {
                                if (IsLicenceValid(reg.Status))
                                {
                                    // czy dodajemy wersję lepszą niż taka, która już się znajduje w kolekcji
                                    if (sortedLicences.ContainsKey(licencePrefix))
                                    {
                                        if
                                           (int.Parse(licence.Prefix.Substring(3)) >
                                              int.Parse(sortedLicences[licencePrefix].Prefix.Substring(3))
                                           )
                                            sortedLicences[licencePrefix] = licence;
                                    }
                                    else
                                    {
                                        sortedLicences.Add(licencePrefix, licence);
                                    }
                                }
                            }
                        }
                        else // moduł nie jest licencjonowany lub żadna rejestracja modułu jeszcze nie została dokonana

                        {
                            IRegisteredModule registeredCurModule = null;
                            result.Check(FModulesVersions.GetRegisteredModule(licencePrefix, out registeredCurModule));

                            // When no licence in use matches, the licence is kept only if its
                            // version code matches the installed module. If the module is not
                            // installed, the licence is kept with no version check.
                            if (registeredCurModule != null)
                            {
                                if (!GetLicencePrefixVersion(registeredCurModule).Equals(licence.Prefix.Substring(3)))
                                    continue;
                            }

                            if (
                               sortedLicences.ContainsKey(
                                  licencePrefix)) // jeżeli taki prefik już jest w tablicy, to porównujemy wersje (dodajemy nowszą)
                            {
                                if
                                   (int.Parse(licence.Prefix.Substring(3)) >
                                      int.Parse(sortedLicences[licencePrefix].Prefix.Substring(3))
                                   )
                                    sortedLicences[licencePrefix] = licence;
                            }
                            else
                            {
                                sortedLicences.Add(licencePrefix, licence);
                            }


                        } // else
                    } // foreach

                    // licences stays null if the visible licences could not be read. Callers must
                    // handle a null dictionary when the result succeeds.
                    licences = sortedLicences; // zwróć przygotowane licencje
                } // if
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Odczyt licencji zarejestrowanej dla modułu o zadanym prefiksie.
        /// </summary>
        /// <param name="prefix">Prefiks modułu</param>
        /// <param name="licence">Licencja modułu</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetRegisteredLicenceByPrefix(string prefix, out ILicence licence)
        {
            licence = null;

            CResult result = EVRIVIKParamsValidator.Validate("GetRegisteredLicenceByPrefix", new IParamValidator[]
            {
                new CParamValidator("prefix", prefix, string.Empty) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    CLockLicenceRegistration lockReg = null;

                    if (!result.Check(_GetRegistrationByPrefix(prefix, out lockReg)).Success) return result;

                    if (lockReg == null)
                        return result;

                    lock (lockReg)
                    {
                        if (lockReg.Registration.Licence != null)
                            licence = new CLicence(lockReg.Registration.Licence); // bezpieczna kopia
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                    result.AddInfo("Odczyt licencji związanej z modułem " + prefix + " nie powiódł się.");
                }

                return result;
        }




        /// <summary>
        /// Odczyt sposobu weryfikacji użytkowników dla modułu związanego z prawem o zadanym identyfikatorze.
        /// </summary>
        /// <param name="rightId">Identyfikator prawa dostępu do modułu, czyli zwykle operacji</param>
        /// <param name="userVerificationType">Sposób weryfikacji użytkowników licencji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        /// <remarks>Nie powinna być wywoływana z zablokowanym dostępem do deletagtów, ponieważ w liście subskrybentów może się znaleźć delegat zmieniający te informacje</remarks>
        public static IResult GetLicenceVerificationByRightId(IIdentifier rightId,
                                                              out UserVerificationType userVerificationType)
        {
            // When no registration matches the right, ConcurrentUser is returned by default.
            userVerificationType = UserVerificationType.ConcurrentUser;

            CResult result = EVRIVIKParamsValidator.Validate("GetLicenceVerificationByRightId", new IParamValidator[]
            {
                new CParamValidator("rightId", rightId) }) as CResult;

                if (!result.Success) return result;

                result.Check(Initialized());

                if (!result.Success) return result;

                try
                {
                    lock (SessionData.RegisteredLicencesLockObject)
                    {
                        foreach (string prefix in SessionData.RegisteredLMs.Keys)
                        {
                            if (SessionData.RegisteredLMs[prefix] != null)
                            {
                                lock (SessionData.RegisteredLMs[prefix])
                                {
                                    if (SessionData.RegisteredLMs[prefix].Registration != null && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId != null
                                       && SessionData.RegisteredLMs[prefix].Registration.RegistrationRightId.CompareTo(rightId) == 0)
                                    {
                                        userVerificationType = SessionData.RegisteredLMs[prefix].Registration.UserVerification;
                                        // Returning from inside both locks releases them in
                                        // reverse order.
                                        return result;
                                    } // if
                                } // lock L1
                            } // if
                        } // foreach
                    } // lock L2
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                return result;
        }


        #endregion

        #region Weryfikacja licencji

        /// <summary>
        /// Funkcja weryfikuje wszystkie licencje dopuszczalne do weryfikacji zawarte w kolekcji rejestracji dokonanych.
        /// </summary>
        /// <param name="registering">Wskazuje, czy weryfikacja odbywa się podczas rejestracji</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        private static IResult _VerifyRegisteredModules(bool registering)
        {
            CResult result = new CResult("_VerifyRegisteredModules");

            // Before initialisation this returns success without verifying anything.
            if (!Initialized().Success) return result;

            try
            {
                IIdentifier userId = null;
                result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out userId));
                result.Check(_VerifyRegisteredModules(registering, userId));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Funkcja weryfikuje wszystkie licencje dopuszczalne do weryfikacji zawarte w kolekcji rejestracji dokonanych.
        /// </summary>
        /// <param name="registering">Wskazuje, czy weryfikacja odbywa się podczas rejestracji</param>
        /// <param name="userId">Identyfikator użytkownika zalogowanego aktualnie</param>
        /// <returns>Kształt struktury obsługi wyniku działania funkcji</returns>
        private static IResult _VerifyRegisteredModules(bool registering, IIdentifier userId)
        {
            CResult result = new CResult("_VerifyRegisteredModules");

            if (!Initialized().Success)
                return result;

            try
            {
                // Each registration is checked even if an earlier one fails, and all errors are
                // collected in one result.
                foreach (CLockLicenceRegistration regLock in _Registrations)
                    result.Check(_VerifyRegisteredModule(regLock, userId, registering));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }







        #endregion
    }
}
