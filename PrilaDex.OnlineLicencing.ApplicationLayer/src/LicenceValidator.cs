/*
 * Checks licences before the program may work and reports each problem as a ValidationError with a
 * message and a code; an empty result means the check passed. The first Validate checks the
 * licence set as a whole: its target identifier against the one read from the current target, and
 * its creation date against the local clock. The second Validate checks one module licence in
 * stages and returns at the first failing stage: module registration, multi-company support,
 * version bounds, kind-specific dates, then the requested functionalities. Only a licence that
 * passes all of those reaches the version-range step, which switches the module's emergency mode
 * on or off through the injected service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using Entities = PrilaDex.OnlineLicencing.Interfaces.Entities;
using Enums = PrilaDex.OnlineLicencing.Interfaces.Enums;
using Exceptions = PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class LicenceValidator : ILicenceValidator
    {
        /// <summary>
        /// Supplies the trial start date and the date company data changed; the second Validate
        /// turns a LicencingException from either call into an error instead of letting it escape.
        /// </summary>
        private readonly ILicenceDateLogService licenceDateLogService; 
        /// <summary>
        /// Fixed for the life of the instance; when it is Database, each module licence must allow
        /// multi-company work or validation stops at that step.
        /// </summary>
        private readonly Enums.LicenceSource licenceSource;
        private readonly IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider;
        private readonly IRegisteredModulesProvider registeredModulesService;
        private readonly ITargetInfoProvider targetInfoProvider;
        private readonly ILicencesEmergencyModeService emergencyModeService;

        public LicenceValidator(
            ILicenceDateLogService licenceDateLogService,
            ITargetInfoProvider targetInfoProvider,
            IRegisteredModulesProvider registeredModulesService,
            IRegisteredModuleToLicenceRelationProvider moduleToLicenceRelationProvider,
            Enums.LicenceSource licenceSource,
            ILicencesEmergencyModeService emergencyModeService)
        {
            this.licenceDateLogService = licenceDateLogService;
            this.targetInfoProvider = targetInfoProvider;
            this.registeredModulesService = registeredModulesService;
            this.moduleToLicenceRelationProvider = moduleToLicenceRelationProvider;
            this.licenceSource = licenceSource;
            this.emergencyModeService = emergencyModeService;
        }

        /// <summary>
        /// Collects errors instead of throwing; the two checks after the target read are
        /// independent, so both of their errors can come back together.
        /// </summary>
        public IEnumerable<ValidationError> Validate(LicenceData licenceData)
        {
            List<ValidationError> errors = new List<ValidationError>();
            if (licenceData is null)
            {
                errors.Add(new ValidationError("Brak wymaganej licencji do pracy programu.", "EMPTY_LICENCE_DATA"));
                return errors;
            }

            Entities.TargetInfo targetInfo;
            try
            {
                // The target is read before any licence field is touched, so a failed read hides
                // every other problem in the set.
                targetInfo = this.targetInfoProvider.GetTargetInfo();
            }
            catch (Exception e)
            {
                errors.Add(new ValidationError($"Problem z odczytem TargetId: {e.Message}", "INVALID_TARGET_ID"));
                return errors; // wychodzimy tutaj ponieważ wszystkie niepożądane przypadki będą zrzucane na sam wyjątek Exception
            }

            // The identifiers are compared only when at least one item's Kind differs from the
            // trial kind and the set carries a non-empty TargetId; a set holding only trial items,
            // an empty item list or an empty TargetId skips the comparison. The != test is
            // ordinal, so identifiers that differ only in letter case do not match.
            if (licenceData.Licences.Items.Any(i => !string.Equals(i.Kind, "Próbna")) && !string.IsNullOrEmpty(licenceData.Licences.TargetId) &&
                targetInfo.TargetId != licenceData.Licences.TargetId)
                errors.Add(new ValidationError("TargetId licencji jest niezgodny z bazą danych.", "INVALID_TARGET_ID"));

            // Compared with local time from DateTime.Now, so even a creation time one minute ahead
            // of the local clock adds INVALID_LICENCE_CREATE_DATE.
            if (licenceData.Licences.CreateDate > DateTime.Now)
                errors.Add(new ValidationError("Data wystawienia licencji jest późniejsza od aktualnej.", "INVALID_LICENCE_CREATE_DATE"));

            return errors;
        }

        /// <summary>
        /// Each early return below leaves exactly one error; only the date stage and the
        /// functionality loop can add more. A null or empty requiredFunctionalities skips the
        /// functionality stage, and the result is empty when the licence passes and its version is
        /// in range or emergency mode accepts it.
        /// </summary>
        public IEnumerable<ValidationError> Validate(Entities.Licence licence, IList<string> requiredFunctionalities)
        {
            List<ValidationError> errors = new List<ValidationError>();
            if (licence is null)
            {
                errors.Add(new ValidationError("Brak wymaganej licencji do pracy programu.", "EMPTY_LICENCE"));
                return errors; // dalsza walidacja nie ma sensu bez instancji licencji
            }

            // The licence's Module code is first mapped to a registered module code, which is then
            // used to look up the module; its name feeds later messages and its version feeds the
            // range check at the end.
            string moduleCode = moduleToLicenceRelationProvider.GetModuleCodeForLicenceCode(licence.Module);
            if (moduleCode is null)
            {
                errors.Add(new ValidationError($"Nie zarejestrowano modułu odpowiadającego licencji '{licence.Module}'.", "MODULE_NOT_REGISTERED"));
                return errors; // dalsza walidacja nie ma sensu bez informacji o module
            }

            RegisteredModuleInfo registeredModuleInfo = registeredModulesService.GetRegisteredModuleInfo(moduleCode);
            if (registeredModuleInfo is null)
            {
                errors.Add(new ValidationError($"Nie zarejestrowano modułu o kodzie '{moduleCode}'.", "MODULE_NOT_REGISTERED"));
                return errors; // dalsza walidacja nie ma sensu bez informacji o module
            }
            string moduleName = registeredModuleInfo.Name;

            // With the Database source, a licence whose MultiCompany is false fails here, before
            // versions or dates are read.
            if (licenceSource == Enums.LicenceSource.Database && !licence.MultiCompany)
            {
                errors.Add(new ValidationError("Licencja nie umożliwa pracy w trybie wielofirmowym.", "MULTI_COMPANY_NOT_SUPPORTED"));
                return errors; // dalsza walidacja spowoduje błąd i nie ma sensu
            }

            // Version.TryParse needs two to four numeric parts, so a value such as "2" ends
            // validation here just as a missing one does. Both bounds are parsed now, before the
            // date checks, although they are compared only at the end.
            if (!Version.TryParse(licence.VersionMin, out Version licenceVersionMin))
            {
                errors.Add(new ValidationError("Licencja nie zawiera wersji minimalnej.", "EMPTY_MINIMUM_VERSION"));
                return errors; // dalsza walidacja nie ma sensu bez informacji o wersji minimalnej
            }
            if (!Version.TryParse(licence.VersionMax, out Version licenceVersionMax))
            {
                errors.Add(new ValidationError("Licencja nie zawiera wersji maksymalnej.", "EMPTY_MAXIMUM_VERSION"));
                return errors; // dalsza walidacja nie ma sensu bez informacji o wersji maksymalnej
            }

            // Kinds other than the three listed get no date check and go straight on to the
            // functionality stage. Both date branches catch only LicencingException; other
            // exception types leave the method.
            switch (licence.Kind)
            {
                case "Próbna":
                    try
                    {
                        // A missing start date is reported instead of being treated as expired,
                        // and the break leaves the switch without running the expiry test.
                        DateTime? trialStartDate = licenceDateLogService.GetTrialStartDate();
                        if (trialStartDate is null)
                        {
                            errors.Add(new ValidationError("Nie ustalono daty rozpoczęcia licencji próbnej.", "TRIAL_LICENCE_START_DATE_NOT_SET"));
                            break;
                        }
                        const string msgExp1 = "Licencja próbna na moduł '{0}' wygasła w dniu {1}.";
                        // The trial ends ValidPeriod days after its start: a trial started 10 days
                        // ago with ValidPeriod 7 expired 3 days ago and adds
                        // TRIAL_LICENCE_EXPIRED, while ValidPeriod 14 still passes. The message
                        // shows that end date as yyyy-MM-dd.
                        if (((DateTime)trialStartDate).AddDays(licence.ValidPeriod) < DateTime.Now)
                            errors.Add(new ValidationError(string.Format(msgExp1, moduleName, ((DateTime)trialStartDate).AddDays(licence.ValidPeriod).ToString("yyyy-MM-dd")), "TRIAL_LICENCE_EXPIRED"));
                    }
                    catch (Exceptions.LicencingException ex)
                    {
                        errors.Add(new ValidationError(ex.Message, ex.ErrorCode));
                    }
                    break;
                case "Seryjna":
                case "Proforma":
                    try
                    {
                        // A null date means no recorded change, and the licence passes. Otherwise
                        // the licence stays valid for 30 days after the change: a change 29 days
                        // ago passes, and one 31 days ago adds the expiry error.
                        DateTime? companyDataChangedDate = licenceDateLogService.GetCompanyDataChangedDate();
                        const string msgExp2 = "Upłynął czas ważności licencji na moduł '{0}' po zmianie NIP firmy.";
                        if (companyDataChangedDate != null && ((DateTime)companyDataChangedDate).AddDays(30) < DateTime.Now)
                            errors.Add(new ValidationError(string.Format(msgExp2, moduleName), "LICENCE_VALID_PERIOD_AFTER_COMPANY_DATA_CHANGED_EXPIRED"));
                    }
                    catch (Exceptions.LicencingException ex)
                    {
                        errors.Add(new ValidationError(ex.Message, ex.ErrorCode));
                    }
                    break;
            }

            // Registration, multi-company, version-format or date errors stop here, so
            // functionality errors are reported only for a licence that is otherwise valid.
            if (errors.Any())
                return errors;

            if (requiredFunctionalities != null)
            {
                // Each requested code adds at most one error, so a code listed twice can give the
                // same error twice. Codes are matched with ordinal, case-sensitive equality.
                foreach (string funcCode in requiredFunctionalities)
                {
                    Entities.Functionality licenceFunc = licence.Functionalities.FirstOrDefault(f => string.Equals(f.Code, funcCode));
                    if (licenceFunc != null)
                    {
                        if (!licenceFunc.IsAvailable())
                        {
                            StringBuilder message = new StringBuilder();
                            // The "Main" functionality stands for the module itself, so its
                            // message says the module has no licence instead of naming a
                            // functionality.
                            if (string.Equals(licenceFunc.Code, "Main", StringComparison.Ordinal))
                            {
                                message.AppendLine($"Brak licencji dla modułu '{moduleName}'.");
                            }
                            else
                            {
                                const string commonPrefix = "Licencja na funkcjonalność ";
                                // The prefix is added only when the name does not already begin
                                // with it, so a name that starts with the prefix does not get it
                                // twice.
                                if (!licenceFunc.Name.StartsWith(commonPrefix))
                                {
                                    message.Append(commonPrefix);
                                }
                                message.AppendLine($"'{licenceFunc.Name}' modułu '{moduleName}' nie jest dostępna.");
                            }
                            if (licenceFunc.ValidTo < DateTime.Now)
                            {
                                // ReSharper disable once UseStringInterpolation
                                message.AppendLine(string.Format("Licencja wygasła w dniu {0}. ", licenceFunc.ValidTo.ToString("yyyy-MM-dd")));
                            }
                            if (!string.IsNullOrEmpty(licenceFunc.UserInfo))
                            {
                                message.AppendLine(licenceFunc.UserInfo);
                            }
                            // The same ValidTo test that added the expiry line picks the code
                            // here, so a functionality that is unavailable for another reason and
                            // has a future ValidTo gets LICENCE_FUNCTIONALITY_NOT_AVAILABLE.
                            if (licenceFunc.ValidTo < DateTime.Now)
                            {
                                errors.Add(new ValidationError(message.ToString(), "LICENCE_FUNCTIONALITY_EXPIRED"));
                            }
                            else
                            {
                                errors.Add(new ValidationError(message.ToString(), "LICENCE_FUNCTIONALITY_NOT_AVAILABLE"));
                            }
                        }
                    }
                    else
                    {
                        // A required code that is absent from the licence counts as unavailable,
                        // never as expired.
                        string errorMsg = $"Funkcjonalność o kodzie '{funcCode}' nie jest dostępna w licencji modułu '{moduleName}'.";
                        errors.Add(new ValidationError(errorMsg, "LICENCE_FUNCTIONALITY_NOT_AVAILABLE"));
                    }
                }
            }

            // Emergency mode is touched only for a licence with no earlier errors, so a licence
            // that fails leaves the mode as it was.
            if (errors.Any())
                return errors;

            // check tryb awaryjny
            if (licenceVersionMin > registeredModuleInfo.Version || registeredModuleInfo.Version > licenceVersionMax)
            {
                // Both ends of the range are inclusive. Version treats a missing part as lower, so
                // with a maximum of "2.5" a module at 2.5.1 is out of range. The mode is enabled
                // first and then read back; the error is added only when the service did not
                // enable it.
                try
                {
                    this.emergencyModeService.EnableEmergencyMode(licence.Module, registeredModuleInfo.Version);
                    if (!this.emergencyModeService.IsEmergencyModeEnabled(licence.Module))
                    {
                        errors.Add(new ValidationError("Wersja modułu wykracza poza zakres licencji.", "MODULE_VERSION_EXCEEDS_LICENCE_VERSION_RANGE"));
                    }
                }
                catch (Exceptions.LicencingEmergencyModeException ex)
                {
                    errors.Add(new ValidationError(ex.Message, ex.ErrorCode));
                }
            }
            else
            {
                // A version back inside the range turns emergency mode off for the licence's
                // module code, so the mode lasts only while the version stays outside.
                this.emergencyModeService.DisableEmergencyMode(licence.Module);
            }

            return errors;
        }

    }
}
