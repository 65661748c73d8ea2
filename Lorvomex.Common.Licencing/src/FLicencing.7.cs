/*
 * Builds the warning text shown as a licence nears its timeout, and uses a per-user registry value
 * to limit how often that warning repeats as the deadline gets closer. The same partial class also
 * holds the session state container, two overloads that take a three-character prefix from a
 * licence or a licence registration, and two delegate types. The reminder method reports failures
 * through its IResult and does not throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;


namespace Lorvomex.Common.Licencing
{
    public static partial class FLicencing
    {
        public static IResult GetLicenceExpiringReminderText(ILicence lic, string ModulName, out string RemindingText)
        {
            // If initialisation fails, the method returns at once and RemindingText stays empty.
            CResult ret_val = new CResult("GetLicenceExpiringReminderText");
            RemindingText = "";
            ret_val.Check(Initialized());
            if (!ret_val.Success)
                return ret_val;

            try
            {
                if (lic != null)
                {
                    //pobranie informacji o midentyfikatorze bazy do obliczenia hashu
                    Guid g = DAL.DALFInitialization.DatabaseGuid;
                    // The hash of the database GUID names a registry subkey under the licence
                    // prefix, so each database keeps its own last-reminder date.
                    string gg = g.GetHashCode().ToString();

                    string path = @"HKEY_CURRENT_USER\Software\Lorvomex\Activation\" + lic.Prefix;
                    object value;
                    DateTime tmp = new DateTime();
                    DateTime data = new DateTime();

                    // If the value name is missing, GetValue returns the DateTime default instead
                    // of a long. The cast below then throws and is swallowed, so data stays at
                    // DateTime.MinValue and the reminder counts as never shown.
                    value = Registry.GetValue(path + @"\" + gg.ToString(), "date", tmp);
                    if (value != null)
                    {
                        try
                        {
                            data = new DateTime((long)value);
                        }
                        catch { }
                    }

                    // ts is the number of whole days since the last reminder, and tm is the number
                    // of whole days left until lic.TimeOut.
                    TimeSpan ts = new TimeSpan(DateTime.Now.Date.Ticks - data.Date.Ticks);
                    TimeSpan tm = new TimeSpan(lic.TimeOut.Date.Ticks - DateTime.Now.Date.Ticks);

                    // The closer the timeout, the shorter the gap between reminders. For example,
                    // with tm.Days = 10 and ts.Days = 2, the 7–13 band applies and the text says
                    // 11 days. Under 7 days, including after expiry when tm is negative, a
                    // reminder appears once per day. On the last day (tm.Days == 0) it always
                    // appears.
                    if ((tm.Days < 30 && tm.Days >= 21 && ts.Days >= 5) ||
                        (tm.Days < 21 && tm.Days >= 14 && ts.Days >= 3) ||
                        (tm.Days < 14 && tm.Days >= 7 && ts.Days >= 2) ||
                        (tm.Days < 7 && ts.Days >= 1) ||
                        (tm.Days == 0))
                    {
                        // Today's date is stored as a QWord tick count, the form the (long) cast
                        // above reads back, so later calls count ts from today.
                        Registry.SetValue(path + @"\" + gg.ToString(), "date", DateTime.Now.Date.Ticks, RegistryValueKind.QWord);

                        // A hardware key takes precedence. Seryjna and Proforma licences come
                        // next, and Przelacznik4 picks between their two message variants. Every
                        // other licence gets the generic blocking message.
                        if (lic.HardKey)
                        {
                            RemindingText = String.Format("Za {0} {1} dostęp licenci klucza sprzętowego zostanie zablokowany. Dokonaj aktywacji klucza sprzętowego.\nInstrukcja rejestracji i aktywacji programu dostępna jest w podręczniku użytkownika.", tm.Days + 1, tm.Days == 0 ? "dzień" : "dni");
                        }
                        else if (lic.Kind == KindOfLicence.Seryjna || lic.Kind == KindOfLicence.Proforma)
                        {
                            if (lic.Przelacznik4)
                            {
                                RemindingText = String.Format("Dane firmy posiadają ograniczenia czasowe i za {0} {1} staną się niedostępne.\n\n1. Rozważ przedłużenie licencji.\n2. Otrzymałeś przedłużenie - sprawdź poprawność nazwy firmy i numeru NIP.\n3. Wyślij zgłoszenie aktywacji z Menu Aktywacja.", tm.Days + 1, tm.Days == 0 ? "dzień" : "dni");
                            }
                            else
                            {
                                RemindingText = String.Format("Dane firmy posiadają ograniczenia czasowe i za {0} {1} staną się niedostępne.\n\n1. Jeśli zmieniłeś dane firmy - wyślij dokumenty potwierdzające zmianę na adres zmianadanych@producent.example.\n2. Sprawdź poprawność nazwy firmy i numeru NIP.\n3. Wyślij zgłoszenie aktywacji z Menu Aktywacja.\n4. Aktywuj dane firmy.", tm.Days + 1, tm.Days == 0 ? "dzień" : "dni");
                            }
                        }
                        else
                        {
                            RemindingText = String.Format("Za {0} {1} dostęp do danych zostanie zablokowany.\nInstrukcja rejestracji i aktywacji programu dostępna jest w podręczniku użytkownika.", tm.Days + 1, tm.Days == 0 ? "dzień" : "dni");
                        }
                    }

                }
                else
                {
                    // Without a licence, the module text is produced on every call, with no
                    // registry throttling.
                    if (ModulName != "")
                    {
                        RemindingText = String.Format("W najbliższym czasie licencja odpowiadająca modułowi {0} stanie się nieaktualna", ModulName);
                    }
                    else
                    {
                        RemindingText = String.Format("W najbliższym czasie licencja tego modułu stanie się nieaktualna");
                    }

                }
            }
            catch (Exception e)
            {
                // Any exception, for example from registry access, is recorded in the result
                // together with a Polish info message. RemindingText keeps whatever value it had
                // reached.
                ret_val.Add(e);
                ret_val.AddInfo("Błąd podczas tworzenia tekstu przypominającego o wygaśnięciu licencji.");
            }

            return ret_val;
        }


        /// <summary>
        /// Container for mutable licencing session state: initialisation flags, registered licences
        /// and service licences by key, lists of change and changing handlers, the verifier thread,
        /// and licence decorators.
        /// </summary>
        private class CSessionData
        {

            public BoolLock Initialized = new BoolLock(false);
            public Boolean Initializing = false;
            public CompanyDataNeeded CompanyDataNeededHandler;

            public Dictionary<string, CLockLicenceRegistration> RegisteredLMs = new Dictionary<string, CLockLicenceRegistration>();
            public Dictionary<string, CServiceLicence> ServiceLicencesDict = new Dictionary<string, CServiceLicence>();
            public Boolean SynchroWithCompany = false;
            public List<ResultEventHandler<LicenceChangedEventArgs>> LicenceChangedHandlers = new List<ResultEventHandler<LicenceChangedEventArgs>>();
            public List<EventHandler<CancelLicenceChangingEventArgs>> LicenceChangingHandlers = new List<EventHandler<CancelLicenceChangingEventArgs>>();
            public System.Threading.Thread LicencesVerifierThread;

            /// <summary>
            /// Starts at DateTime.MinValue, which is earlier than any real read time.
            /// </summary>
            public DateTime LastCompanyDataRead = DateTime.MinValue;

            /// <summary>
            /// A plain object intended to be used as a lock monitor.
            /// </summary>
            public Object RegisteredLicencesLockObject = new Object();

            public Dictionary<string, LicenceDecoratorDelegate> LicenceDecorators = new Dictionary<string, LicenceDecoratorDelegate>();
            public string DBServerEdition = String.Empty;
        }


        /// <summary>
        /// Always returns a fresh result, and prefix is empty when the licence is null.
        /// </summary>
        public static IResult GetLicensesPrefix(ILicence license, out string prefix)
        {
            var result = CResult.New("Pobranie prefixu z licencji");
            prefix = String.Empty;
            if (license != null)
            {
                // The prefix is the first three characters of the licence number, and a shorter
                // number makes Substring throw. The "ZENTEDEX" prefix is reported as "KIP".
                prefix = license.LicenceNumber.Substring(0, 3);
                //Pobranie prefixu dla licencji "ZENTEDEX" - zastąpienie go "KIP"
                if (prefix.Equals("ZENTEDEX")) prefix = "KIP";
            }

            return result;
        }


        /// <summary>
        /// Same as the licence overload, except the characters come from the registration's Prefix
        /// property.
        /// </summary>
        public static IResult GetLicensesPrefix(ILicenceRegistration licenseRegistration, out string prefix)
        {
            var result = CResult.New("Pobranie prefixu z licencji");
            prefix = String.Empty;
            if (licenseRegistration != null)
            {
                // Here the three characters come from the registration's Prefix and follow the
                // same "ZENTEDEX" to "KIP" mapping.
                prefix = licenseRegistration.Prefix.Substring(0, 3);
                //Pobranie prefixu dla licencji "ZENTEDEX" - zastąpienie go "KIP"
                if (prefix.Equals("ZENTEDEX")) prefix = "KIP";
            }

            return result;
        }


        /// <summary>
        /// Maps a licence to a CLicenceDecorate. Instances are stored by string key in
        /// CSessionData.LicenceDecorators.
        /// </summary>
        public delegate CLicenceDecorate LicenceDecoratorDelegate(ILicence licence);

        /// <summary>
        /// Receives the number of a licence that has been saved.
        /// </summary>
        delegate void NotifyRemoteServiceOnLicenceSavedDelegate(string licenceNumber);


    }
}
