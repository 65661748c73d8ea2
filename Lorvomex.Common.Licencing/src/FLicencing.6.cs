/*
 * Validates, decodes and classifies licences, and forwards document-count and application-code
 * requests to the FSecure module. Most public methods build a CResult, validate their arguments,
 * require Initialized() to succeed and then call FSecure, catching exceptions into the result
 * instead of throwing. Several methods refuse to work in online licensing mode. Shared state lives
 * in SessionData, which holds the registered licence managers, the company-sync flag and the time
 * of the last company data read, and in the database configuration entry
 * Config_Key_SageProductLine. That entry is read when a new licence's product line is judged, and
 * written by MarkDatabaseWithSageProductLine, which then saves the configuration and refreshes
 * FResources.ProductLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Licencing
{
    public static partial class FLicencing
    {
        #region TryLicence
        /// <summary>
        /// Checks one licence without a running secure session. When the module is already
        /// initialized, the work goes to the two-argument overload. Otherwise the method opens a
        /// short FSecure session, checks the formats, initializes with the company name and NIP,
        /// tries the licence and decodes it when load is set.
        /// </summary>
        public static IResult TryLicence(CLicence licence, string companyName, string NIP, bool load, CHardKeyConfiguration hkConfig)
        {
            CResult res = EVRIVIKParamsValidator.Validate("TryDecode", new CParamValidator("licence", licence));

            // The online-mode error is only added here, so the caller gets it together with any
            // argument errors from the validator.
            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                // licencja nie moze byc sprawdzona w trybie online - zwracamy blad
                res.Add(new ObsoleteLicencingModeException());
            }

            if (!res.Success)
                return res;

            // An existing session is reused instead of being initialized and torn down a second
            // time.
            if (InitializedBool())
            {
                return TryLicence(licence, load);
            }

            try
            {
                // The scope covers every FSecure call below. It is disposed before the finally
                // block runs Deinitialize.
                using (new HKConfigScope(hkConfig))
                {
                    // Format errors end the attempt before FSecure is initialized. The finally
                    // block still runs Deinitialize.
                    if (!res.Check(_ValidateLicences(new ILicence[] { licence })))
                        return res;

                    // The session gets a fresh random integer from a new Guid's hash and an empty
                    // Guid. The company name and NIP passed in are the ones checked against the
                    // licence.
                    if (!res.Check(FSecure.Initialize(1000, Guid.NewGuid().GetHashCode(), companyName, NIP, Guid.Empty)))
                        return res;

                    res.Check(FSecure.TryLicence(licence, load));

                    if (res.Success && load)
                    {
                        // A missing hard key counts as an error only when a hard-key configuration
                        // was supplied, because hkConfig != null is passed as
                        // errorIfHKUnavailable.
                        res.Check(FSecure.DecodeLicence(licence, false, hkConfig != null, false));
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                // This runs on every path once the try is entered, including the early returns
                // above. Because res is a reference, errors from Deinitialize still reach the
                // caller even after a return inside the try.
                res.Check(FSecure.Deinitialize());
            }

            return res;
        }

        /// <summary>
        /// Checks the licence number and activation code of each licence. Errors from all licences
        /// are collected without stopping early. A null collection yields an empty, successful
        /// result.
        /// </summary>
        private static IResult _ValidateLicences(IEnumerable<ILicence> licences)
        {
            CResult res = new CResult("_ValidateLicences");

            if (licences == null)
                return res;

            foreach (ILicence licence in licences)
            {
                // An empty number gets its own message, and the pattern test is skipped for it, so
                // a licence never gets both errors.
                if (String.IsNullOrEmpty(licence.LicenceNumber))
                {
                    res.Add(new LicenceNumberException(LResources.LicenceNumberEmpty));
                }
                else
                {
                    // The anchors force the whole value to match. Upper-casing first makes input
                    // case-insensitive: "abc123-12345" passes, while "ABC123-12345X" fails because
                    // of the trailing character.
                    Regex licIdNumberRegex = new Regex("^" + LicenceNumberRegularExpr + "$");

                    if (!licIdNumberRegex.IsMatch(licence.LicenceNumber.ToUpper()))
                    {
                        res.Add(new LicenceNumberException(String.Format(LResources.LicenceNumberInvalidFormat, licence.LicenceNumber)));
                    }
                }

                if (String.IsNullOrEmpty(licence.ActivationCode))
                {
                    res.Add(new ActivationCodeException(LResources.ActivationCodeEmpty));
                }
                else
                {
                    // A valid code is four hyphen-separated groups of five letters or digits, such
                    // as "AB1CD-23EFG-4HIJ5-KLMN6" after upper-casing.
                    Regex licActivationCodeRegex = new Regex("^" + ActivationCodeRegularExpr + "$");

                    if (!licActivationCodeRegex.IsMatch(licence.ActivationCode.ToUpper()))
                    {
                        res.Add(new ActivationCodeException(String.Format(LResources.ActivationCodeInvalid, licence.ActivationCode)));
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Three capital letters, three digits, a hyphen, then five or six digits. It has no
        /// anchors, so callers add ^ and $ when the whole value must match.
        /// </summary>
        public static string LicenceNumberRegularExpr { get { return @"[A-Z]{3}\d{3}-\d{5,6}"; } }
        public static string ActivationCodeRegularExpr { get { return @"[A-Z\d]{5}-[A-Z\d]{5}-[A-Z\d]{5}-[A-Z\d]{5}"; } }
        /// <summary>
        /// A licence number and an activation code joined by one character from the class [\\e].
        /// GetLicencesFromString splits each match at its first backslash.
        /// </summary>
        public static string LicenceNumberWithActivationCodeRegularExpr { get { return @"[A-Z]{3}\d{3}-\d{5,6}[\\e]{1}[A-Z\d]{5}-[A-Z\d]{5}-[A-Z\d]{5}-[A-Z\d]{5}"; } }

        /// <summary>
        /// Builds a CLicence from a database row by copying the identifier, visibility, hard-key
        /// flag, binary blob, number and code. With fullDecode it also runs the default decode. lic
        /// is assigned even when decoding fails, so the caller gets the licence together with the
        /// errors.
        /// </summary>
        private static IResult _MakeFromRow(DSLicencing.LicencesRow row, bool fullDecode, out ILicence lic)
        {
            CResult res = new CResult(LResources._MakeFromRow);

            CLicence lic_ = new CLicence();

            lic_.ID = new CIdentifier(row.ID, row.Guid);
            lic_.Visible = row.Visible;
            lic_.HardKey = row.HardKey;
            lic_.Binary = row.Licence;
            lic_.LicenceNumber = row.LicenceNumber;
            lic_.ActivationCode = row.ActivationCode;

            if (fullDecode)
                res.Check(_DecodeLicence(lic_));

            lic = lic_;
            return res;
        }
        #endregion

        #region CheckFirmName CheckNIP
        /// <summary>
        /// In online mode it returns an empty successful result and never contacts FSecure.
        /// Otherwise it needs an initialized module, and it returns FSecure's own result rather
        /// than merging it into res.
        /// </summary>
        public static IResult CheckFirmName(string firmName)
        {
            CResult res = new CResult(LResources.CheckFirmName);

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                // w trybie online nie sprawdzamy firmy
                return res;
            }

            if (!res.Check(Initialized()).Success)
                return res;

            return FSecure.CheckFirmName(firmName);
        }

        /// <summary>
        /// Works the same way as CheckFirmName, but for the NIP: it is skipped in online mode and
        /// otherwise needs an initialized module.
        /// </summary>
        public static IResult CheckNIP(string NIP)
        {
            CResult res = new CResult(LResources.CheckNIP);

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                // w trybie online nie sprawdzamy firmy
                return res;
            }

            if (!res.Check(Initialized()).Success)
                return res;

            return FSecure.CheckNIP(NIP);
        }
        #endregion CheckFirmName CheckNIP

        #region Decode Licence

        /// <summary>
        /// Decodes with no CRC check, no error for a missing hard key and no time check.
        /// </summary>
        private static IResult _DecodeLicence(CLicence lic)
        {
            return _DecodeLicence(lic, false, false, false);

        }

        /// <summary>
        /// Decodes through FSecure. When company sync is off and the result holds company name or
        /// NIP mismatch errors, it rereads company data, pushes it to FSecure and decodes again. On
        /// success it may swap the licence's limits for named-user registrations.
        /// </summary>
        private static IResult _DecodeLicence(CLicence lic, bool useCRC, bool errorIfHKUnavailable, bool checkTime)
        {
            CResult res = new CResult(FSecure.DecodeLicence(lic, useCRC, errorIfHKUnavailable, checkTime));

            if (!SessionData.SynchroWithCompany)        // jesli nie synchroniozujemy z bazą danych
            {
                // Picks out only the LicencingDifferentNameOrNIPException errors. Other failures
                // fall through to the final check unchanged.
                Exception[] ex_cd = res.GetErrors(true, new Type[] { typeof(LicencingDifferentNameOrNIPException) });

                if (ex_cd != null && ex_cd.Length > 0)  // blad dotyczacy niezgodnosci typu licencji, niezgodnosc danych firmy
                {
                    // Limits rereads to one per 10 seconds. If the last read was 7 seconds ago,
                    // the mismatch error is returned as it is. At 15 seconds the timestamp is
                    // reset before rereading, so a refresh that fails still starts a new 10-second
                    // window.
                    TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - SessionData.LastCompanyDataRead.Ticks);
                    if (ts.TotalSeconds < 10)
                        return res;
                    else
                        SessionData.LastCompanyDataRead = DateTime.Now;
                    // With the mismatch errors removed, any error left over cannot be fixed by a
                    // company-data refresh, so it is returned without a retry.
                    res.RemoveError(ex_cd);     // usuniecie bledow dotyczacych niezgodnosci danych firmy
                    if (!res.Success)
                        return res;

                    string name, nip;
                    Guid companyGuid;

                    if (!res.Check(_ReadCompanyData(out name, out nip, out companyGuid)).Success)
                        return res;
                    // If reading or updating the company data fails, that error is returned.
                    // Otherwise the licence is decoded again, and the new result replaces the
                    // earlier one entirely.
                    if (!res.Check(FSecure.UpdateFirmData(name, nip, companyGuid)).Success)
                        return res;
                    // proba powtórnego dekodowania
                    res = new CResult(FSecure.DecodeLicence(lic, useCRC, errorIfHKUnavailable, checkTime));
                }
            }
            // i dirty hack
            if (res.Success)
            {
                // The registration is looked up first by the full prefix and then by its first
                // three characters; the || stops at the first match. A prefix shorter than three
                // characters makes Substring throw when the full prefix is not registered.
                if ((SessionData.RegisteredLMs.ContainsKey(lic.Prefix) && SessionData.RegisteredLMs[lic.Prefix].Registration.UserVerification == UserVerificationType.NamedUser) ||
                    (SessionData.RegisteredLMs.ContainsKey(lic.Prefix.Substring(0, 3)) && SessionData.RegisteredLMs[lic.Prefix.Substring(0, 3)].Registration.UserVerification == UserVerificationType.NamedUser))
                {
                    // For NamedUser verification the two limits trade places. For example,
                    // HardAppLimit 5 and UsersLimit 20 become HardAppLimit 20 and UsersLimit 5.
                    int tmp = lic.HardAppLimit;
                    lic.HardAppLimit = lic.UsersLimit;
                    lic.UsersLimit = tmp;
                }
            }
            return res;
        }

        #endregion Decode Licence

        #region Sage Product Line - layout

        /// <summary>
        /// Maps a licence to a product line. A null licence or online mode gives Unknown. Two
        /// configuration product lines map to a fixed line whatever the licence says. Otherwise the
        /// licence prefix and switch flags decide.
        /// </summary>
        public static SageProductLine GetSageProductLineFromLicence(ILicence lic)
        {
            if (lic == null)
                return SageProductLine.Unknown;
            if (FTemporaryOnlineLicencing.Settings.Online)
                return SageProductLine.Unknown;

            // Trial licences are first checked and loaded through TryLicence, and the result goes
            // to CResult.Verify. The cast requires the object to be a CLicence.
            if (lic.Kind == KindOfLicence.Trial)
                CResult.Verify(TryLicence((CLicence)lic, true));

            switch (FConfig.ConfigurationProductLine)
            {
                case EConfigurationProductLine.Cyvetro:
                    return SageProductLine.Lorvomex;
                case EConfigurationProductLine.Lorvomex:
                    return SageProductLine.LorvomexPro;
            }

            // For these prefixes, only Przelacznik5 set with Przelacznik6 clear gives LorvomexPro.
            // Each other flag combination, and each other prefix, gives Lorvomex.
            if (lic.Prefix.StartsWith("ZENTEDEX")  //prefiksy licencji NORMA Premium
                || lic.Prefix.StartsWith("KIP")
                || lic.Prefix.StartsWith("FKF")
                || lic.Prefix.StartsWith("HMF")
                || lic.Prefix.StartsWith("STF"))
            {
                if (!lic.Przelacznik5 && !lic.Przelacznik6)
                    return SageProductLine.Lorvomex;

                if (lic.Przelacznik5 && !lic.Przelacznik6)
                    return SageProductLine.LorvomexPro;

                return SageProductLine.Lorvomex;
            }

            return SageProductLine.Lorvomex;
        }

        /// <summary>
        /// Extracts every number-and-code pair found in free text. licences is never null. Null or
        /// empty text gives an empty list and a successful result. The pattern is case-sensitive
        /// and unanchored, so pairs may sit inside longer text.
        /// </summary>
        public static IResult GetLicencesFromString(string strLicences, out List<ILicence> licences)
        {
            CResult res = new CResult("Utworzenie obiektów licencji na podstawie numerów seryjnych w podanym tekście");
            licences = new List<ILicence>();

            try
            {
                if (string.IsNullOrEmpty(strLicences))
                    return res;

                Regex licIdNumberRegex = new Regex(LicenceNumberWithActivationCodeRegularExpr);
                MatchCollection licMatches = licIdNumberRegex.Matches(strLicences);

                foreach (Match licMatch in licMatches)
                {
                    if (!string.IsNullOrEmpty(licMatch.Value))
                    {
                        // The text is split at the first backslash. For example,
                        // "ABC123-12345\AB1CD-23EFG-4HIJ5-KLMN6" gives the number "ABC123-12345"
                        // and the code after the backslash. If an exception is caught, licences
                        // added before it stay in the list.
                        string licenceNumber = licMatch.Value.Substring(0, licMatch.Value.IndexOf(@"\"));
                        string licenceCode = licMatch.Value.Substring(licMatch.Value.IndexOf(@"\") + 1);


                        CLicence lic = new CLicence();
                        // Each parsed licence gets a new Guid, so two identical pairs in the text
                        // become two distinct licences, all marked as not hard-key.
                        lic.ID.GuidId = System.Guid.NewGuid();
                        lic.LicenceNumber = licenceNumber;
                        lic.ActivationCode = licenceCode;
                        lic.HardKey = false;
                        licences.Add(lic);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Decides whether a set of licences may be registered together. It rejects online mode and
        /// duplicate prefixes. Under the Lorvomex configuration it also requires every pair of
        /// product lines to be compatible and each line to be acceptable against the line recorded
        /// in the database.
        /// </summary>
        public static IResult CanAcceptLicences(IEnumerable<ILicence> licences)
        {
            CResult res = new CResult("Weryfikacja wielu licencji");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                res.Add(new ObsoleteLicencingModeException());
                return res;                 
            }

            try
            {
                // Nie mamy akceptować licencji w trybie wymuszonym przez wewnętrzne operacje
                if (licences == null || InternalOperationScope.IsActive(InternalOperationScope.SynchroLicencesWithCompany))
                    return res;

                // weryfikacja pretendnetów             
                Dictionary<string, SageProductLine> productLines = new Dictionary<string, SageProductLine>();

                foreach (ILicence lic in licences)
                {
                    // Duplicates are detected by prefix, and the first repeat ends the check. The
                    // dictionary also keeps the product line of each prefix for the pairwise test.
                    if (productLines.ContainsKey(lic.Prefix))
                    {
                        res.Add(new LicenceException("Numery licencji w zestawie powtarzają się"));
                        return res;
                    }

                    // For trial licences this runs TryLicence, so computing product lines can
                    // initialize and tear down a secure session.
                    SageProductLine productLine = GetSageProductLineFromLicence(lic);
                    productLines.Add(lic.Prefix, productLine);
                }

                if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
                {
                    // Pobranie całego zestawu nie powinno być możliwe kiedy rejestruje się licencje z różnych linii produktowych
                    if (productLines.Count > 0)
                    {
                        // sprawdzamy czy wszystkie w parach są ze sobą kompatybilne
                        int lineCout = (from l1 in productLines.Values
                                        join l2 in productLines.Values on 1 equals 1
                                        select new { l1, l2 }
                                            into e
                                            where !(e.l1.CanWorkWith(e.l2))
                                            select new { e.l1, e.l2 }).Count();

                        // The query above pairs every product line with every other one, including
                        // itself and in both orders, and counts the pairs for which CanWorkWith is
                        // false. A single incompatible pair rejects the whole set.
                        if (lineCout > 0)
                        {
                            res.Add(new LicenceException("Wprowadzone licencje nie są ze sobą zgodne.Nie można zarejestrować licencji w różnych linii produktowych."));
                            return res;
                        }
                    }

                    foreach (ILicence lic in licences)
                    {
                        // The product line is computed again for each licence. The loop stops at
                        // the first licence whose check gives an error, while warnings from
                        // earlier licences remain in res.
                        if (res.Check(AcceptLicenceSageProductLine(lic, GetSageProductLineFromLicence(lic))).Error)
                            return res;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        // Konfigutacja bazy danych zawiera informację o linii produktowej
        // Linia prod. może być zmieniona tylko w górę i tylko jeżeli nowa linia prod. jest kompatybilna ze starą
        private static IResult AcceptLicenceSageProductLine(ILicence lic, SageProductLine prodLine)
        {
            // Compares the licence's product line with the line currently configured for the
            // database. An equal line passes. A higher line only adds warnings, and only for
            // visible licences when WarnAboutChangingTo asks for it. A lower line that cannot work
            // with the configured one is an error. Nothing is written here.
            CResult res = new CResult("AcceptLicenceSageProductLine");

            // aktualna linia produktowa bazy danych
            SageProductLine configured = GetSageProductLine();


            if (prodLine == configured)
                return res;

            // Product lines are ranked by their enum order, so "higher" means a larger enum value.
            if (prodLine > configured) // upgrade
            {
                if (lic.Visible && LicenceCanBeVisible(lic) && configured.WarnAboutChangingTo(prodLine))
                {
                    res.Add(new LicencingValidationWarning("Zapis licencji o numerze {0} spowoduje nieodwracalne podniesienie linii produktowej firmy z {1} do {2}",
                        lic.LicenceNumber, configured.GetDescription(), prodLine.GetDescription()));

                    res.Add(new LicenceChangeLineWarning("Wprowadzenie powyższych licencji spowoduje zmianę wersji modułów na {0}." +
                        "Zmiana wersji modułów jest nieodwracalna." +
                        "Po zmianie, moduły w wersji innej niż {0} nie będą dostępne w tej firmie.", prodLine.GetDescription()));
                }
            }
            else if (prodLine.CanWorkWith(configured) == false) // downgrade 
            {
                res.Add(new LicenceException("Możliwe jest zapisanie licencji tylko z linii produktowej '{0}' lub wyższej.", configured.GetDescription()));
            }

            return res;
        }

        /// <summary>
        /// Starts from the line mapped from the configuration product line. Under the Lorvomex
        /// configuration with a firm logged on, a stored database entry overrides it. On any
        /// exception it returns whatever value line held at that moment, falling back to Unknown
        /// only if the mapping itself failed.
        /// </summary>
        public static SageProductLine GetSageProductLine()
        {
            SageProductLine line = SageProductLine.Unknown;
            try
            {
                line = FConfig.GetSageProductLineFromConfigurationProductLine();

                if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex && FApplication.State == ApplicationState.FirmLoggedOn)
                {
                    bool exists;
                    CResult.Verify(FConfig.EntityExists(Config_Key_SageProductLine, ConfigEntryScope.Database, out exists));

                    if (exists)
                    {
                        CResult.Verify(FConfig.GetEntityValue<SageProductLine>(Config_Key_SageProductLine, ConfigEntryScope.Database, out line));
                    }

                    // A stored LorvomexStart is promoted to LorvomexPro and saved at once, so
                    // later calls read LorvomexPro straight from the database.
                    if (line == SageProductLine.LorvomexStart)
                    {
                        line = SageProductLine.LorvomexPro;
                        CResult.Verify(FConfig.SetEntityValue(Config_Key_SageProductLine, line, ConfigEntryScope.Database));
                        CResult.Verify(DALFInitialization.SaveDatabaseConfig());
                    }
                }

                return line;
            }
            catch
            {
                return line;
            }
        }

        /// <summary>
        /// Refreshes the product line held by FResources from GetSageProductLine, except for
        /// instance "ACC", which returns a successful result without changing it. Exceptions become
        /// errors in the result.
        /// </summary>
        private static IResult SetResourcesSageProductLine()
        {
            CResult res = new CResult("SetResourcesSageProductLine");

            try
            {
                if (FApplication.InstanceId == "ACC") // odwolanie do AC 
                    return res;

                FResources.ProductLine = FLicencing.GetSageProductLine();
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;

        }

        /// <summary>
        /// Records a product line in the database configuration only under the Lorvomex
        /// configuration, and only upward. An equal or lower line returns without saving. A higher
        /// line overwrites the entry, and a missing entry is created.
        /// </summary>
        private static void MarkDatabaseWithSageProductLine(SageProductLine prodLine)
        {
            if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
            {
                bool exists;
                CResult.Verify(FConfig.EntityExists(Config_Key_SageProductLine, ConfigEntryScope.Database, out exists));

                if (exists)
                {
                    SageProductLine cur_line;
                    CResult.Verify(FConfig.GetEntityValue<SageProductLine>(Config_Key_SageProductLine, ConfigEntryScope.Database, out cur_line));

                    if (cur_line == prodLine)
                    {
                        return;
                    }
                    else if (prodLine < cur_line)
                    {
                        return;
                    }
                    else
                    {
                        CResult.Verify(FConfig.SetEntityValue(Config_Key_SageProductLine, prodLine, ConfigEntryScope.Database));
                    }
                }
                else
                {
                    CResult.Verify(FConfig.DefineEntity(Config_Key_SageProductLine, prodLine, ConfigEntryScope.Database));
                }

                // This is reached only after the entry was changed or created. Saving comes before
                // the refresh, because SetResourcesSageProductLine reads the line back from the
                // database.
                CResult.Verify(DALFInitialization.SaveDatabaseConfig());
                CResult.Verify(SetResourcesSageProductLine());
                
            }
        }

        #endregion Sage Product Line - layout

        #region Liczby dokumentów
        /// <summary>
        /// Finds the registered licence for the prefix and hands it to the licence overload. That
        /// overload's result is returned in place of res. A prefix with no registered licence is an
        /// error, and available stays false.
        /// </summary>
        public static IResult CheckDocumentsCountAvailable(string prefix, int count, out bool available)
        {
            available = false;

            CResult res = EVRIVIKParamsValidator.Validate(LResources.CheckDocumentsCountAvailable,
                                                    new CParamValidator("prefix", prefix, string.Empty));

            if (!res.Success)
                return res;

            try
            {
                res.Check(Initialized());

                if (!res.Success)
                    return res;

                ILicence licence = null;
                if (!res.Check(GetRegisteredLicenceByPrefix(prefix, out licence)).Success)
                    return res;

                if (licence == null)
                {
                    res.Add(new LicenceException(string.Format("Nie odnaleziono zarejestrowanej licencji o prefiksie {0}", prefix)));
                    return res;
                }

                return FLicencing.CheckDocumentsCountAvailable(licence, count, out available);

            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Sprawdza w Secure czy dana licencja posiada określona liczbę dokumentów
        /// </summary>
        /// <param name="licence">licencja</param>
        /// <param name="count">liczba dokumentów</param>
        /// <param name="available">wartosc true dla zgdonego sprawdzenia</param>
        public static IResult CheckDocumentsCountAvailable(ILicence licence, int count, out bool available)
        {
            // Setting available to false first means every early return reports the count as
            // unavailable.
            available = false;


            CResult res = EVRIVIKParamsValidator.Validate(LResources.CheckDocumentsCountAvailable,
                                            new CParamValidator("licence", licence));

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                // w trybie online taka licencja nie ma szans zadzialac - zwracamy blad
                res.Add(new ObsoleteLicencingModeException());
            }

            if (!res.Success)
                return res;

            // Document counts exist only on hard-key licences, so a licence without a hard key is
            // rejected before the module check.
            if (!licence.HardKey)             // funkcja mozliwa tylko na licencjach z  kluczem
            {
                res.Add(new LicenceException(string.Format("Licencja o numerze {0} nie współpracuje z kluczem sprzętowym", licence.LicenceNumber)));
                return res;
            }

            res.Check(Initialized());

            if (!res.Success)
                return res;

            try
            {
                res.Add(FSecure.CheckDocumentsCountAvailable(licence, count, out available));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Resolves the prefix to a registered licence, with the same checks as
        /// CheckDocumentsCountAvailable, and then declares the count through the licence overload.
        /// </summary>
        public static IResult DeclareDocumentsCount(string prefix, int count)
        {
            CResult res = EVRIVIKParamsValidator.Validate(LResources.DeclareDocumentsCount,
                                                    new CParamValidator("prefix", prefix, string.Empty));

            if (!res.Success)
                return res;

            try
            {
                res.Check(Initialized());

                if (!res.Success)
                    return res;

                ILicence licence = null;
                if (!res.Check(GetRegisteredLicenceByPrefix(prefix, out licence)).Success)
                    return res;

                if (licence == null)
                {
                    res.Add(new LicenceException(string.Format("Nie odnaleziono zarejestrowanej licencji o prefiksie {0}", prefix)));
                    return res;
                }

                return FLicencing.DeclareDocumentsCount(licence, count);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Deklaruje w Secure liczbę dokumentów dla danej licencji
        /// </summary>
        /// <param name="licence">licencja</param>
        /// <param name="count">liczba dokumentów</param>
        public static IResult DeclareDocumentsCount(ILicence licence, int count)
        {
            // Declares a document count for a hard-key licence in FSecure once the module is
            // initialized. A licence that is not hard-key is rejected with its number in the
            // message.
            CResult res = EVRIVIKParamsValidator.Validate(LResources.DeclareDocumentsCount,
                                            new CParamValidator("licence", licence));

            if (!res.Success)
                return res;

            if (!licence.HardKey)             // funkcja mozliwa tylko na licencjach z  kluczem
            {
                res.Add(new LicenceException(string.Format("Licencja o numerze {0} nie współpracuje z kluczem sprzętowym", licence.LicenceNumber)));
                return res;
            }

            res.Check(Initialized());

            if (!res.Success)
                return res;

            try
            {
                res.Add(FSecure.DeclareDocumentsCount(licence, count));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Resolves the prefix to a registered licence and returns the document info from the
        /// licence overload. An unknown prefix is an error and leaves documentInfo null.
        /// </summary>
        public static IResult GetDocumentInfo(string prefix, out CSerialNumberDocumentsInfo documentInfo)
        {
            documentInfo = null;

            CResult res = EVRIVIKParamsValidator.Validate(LResources.GetDocumentInfos,
                                                    new CParamValidator("prefix", prefix, string.Empty));

            if (!res.Success)
                return res;

            try
            {
                res.Check(Initialized());

                if (!res.Success)
                    return res;

                ILicence licence = null;
                if (!res.Check(GetRegisteredLicenceByPrefix(prefix, out licence)).Success)
                    return res;

                if (licence == null)
                {
                    res.Add(new LicenceException(string.Format("Nie odnaleziono zarejestrowanej licencji o prefiksie {0}", prefix)));
                    return res;
                }

                return FLicencing.GetDocumentInfo(licence, out documentInfo);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        public static IResult GetDocumentInfo(ILicence licence, out CSerialNumberDocumentsInfo documentInfo)
        {
            documentInfo = null;

            CResult res = EVRIVIKParamsValidator.Validate(LResources.GetDocumentInfos,
                                                    new CParamValidator("licence", licence));

            if (!res.Success)
                return res;

            res.Check(Initialized());
            if (!res.Success)
                return res;


            try
            {
                // FSecure returns XML holding an array of CSerialNumberDocumentsInfo. The entry
                // whose SerialNumber exactly equals the licence number is picked. Empty XML or no
                // matching entry leaves documentInfo null, without adding an error here.
                string xml = string.Empty;
                res.Add(FSecure.GetDocumentInfos(licence, out xml));

                if (!string.IsNullOrEmpty(xml))
                {
                    // A deserialization failure throws and is caught below, so it becomes an error
                    // in the result rather than an exception for the caller.
                    CSerialNumberDocumentsInfo[] compCounts = (CSerialNumberDocumentsInfo[])new XmlSerializer(typeof(CSerialNumberDocumentsInfo[])).Deserialize(new System.IO.StringReader(xml));
                    if (compCounts != null)
                    {
                        foreach (CSerialNumberDocumentsInfo sci in compCounts)
                        {
                            if (sci.SerialNumber == licence.LicenceNumber)
                            {
                                documentInfo = sci;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Zwraca informację o deklarowanej liczbie dokumentów
        /// </summary>
        /// <param name="licence">żądana licencja</param>
        /// <param name="count">żądana liczba dokumentów</param>
        public static IResult GetDocumentsCount(ILicence licence, out int count)
        {
            // Unlike GetDocumentInfo, a missing entry is an error here, and count keeps its
            // default of 0.
            count = 0;

            CResult res = EVRIVIKParamsValidator.Validate(LResources.GetDocumentsCount,
                                            new CParamValidator("licence", licence));

            if (!res.Success)
                return res;

            res.Check(Initialized());
            if (!res.Success)
                return res;

            try
            {
                CSerialNumberDocumentsInfo documentInfo = null;

                if (!res.Check(GetDocumentInfo(licence, out documentInfo)).Success)
                    return res;

                if (documentInfo != null)
                {
                    count = documentInfo.DocumentsCount;
                }
                else
                {
                    res.Add(new LicenceException(string.Format("Klucz sprzętowy nie zwrócił informacji o liczbie dokumentów na numerze seryjnym {0}", licence.LicenceNumber)));
                }


            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Narrows the licence's document info to the entry for the company currently known to
        /// FSecure. A missing entry leaves compantDInfo null with a successful result.
        /// </summary>
        public static IResult GetDocumentInfoForCurrentCompany(ILicence licence, out CCompanyDocumentsInfo compantDInfo)
        {
            compantDInfo = null;

            CResult res = EVRIVIKParamsValidator.Validate(LResources.GetDocumentInfoForCurrentCompany,
                                            new CParamValidator("licence", licence));

            if (!res.Success)
                return res;

            res.Check(Initialized());
            if (!res.Success)
                return res;

            try
            {
                CSerialNumberDocumentsInfo documentInfoFull = null;

                if (!res.Check(GetDocumentInfo(licence, out documentInfoFull)).Success)
                    return res;

                string CName, CNIP;
                Guid CInitGuid = Guid.Empty;
                if (!res.Check(FSecure.GetCurrentFirmData(out CName, out CNIP, out CInitGuid)).Success)
                    return res;

                if (documentInfoFull != null && documentInfoFull.CompanyDocumentsInfos != null)
                {
                    foreach (CCompanyDocumentsInfo info in documentInfoFull.CompanyDocumentsInfos)
                    {
                        // An entry must match both the company Guid and the exact company name. A
                        // malformed or null CompanyGuid string makes the Guid constructor throw,
                        // and the catch below records that as an error.
                        if (new Guid(info.CompanyGuid) == CInitGuid && info.CompanyName == CName)
                        {
                            compantDInfo = info;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        #endregion Liczby dokumentów

        #region Kod aplikacji

        /// <summary>
        /// Pobiera z Secure aktualny kod dla wybranego numeru seryjnego
        /// </summary>
        /// <param name="prefix">prefiks licencji</param>
        /// <param name="code">kod aplikacji</param>
        public static IResult GenerateAppCode(string prefix, out Guid code)
        {
            // code stays Guid.Empty on every failure path. The prefix is validated, a registration
            // must exist and its licence must be present and not expired before FSecure is asked
            // for the code.
            code = Guid.Empty;

            CResult res = EVRIVIKParamsValidator.Validate("Generowanie kodu aplikacji z Secure'a",
                new CParamValidator("prefix", prefix, null, string.Empty));

            if (!res.Success) return res;

            res.Check(Initialized());
            if (!res.Success) return res;

            try
            {
                ILicence licence = null;
                CLockLicenceRegistration lrego = null;
                if (!res.Check(_GetRegistrationByPrefix(prefix, out lrego)).Success) return res;
                if (lrego == null)
                {
                    res.Add(new LicenceException(string.Format("Licencja o prefiksie {0} nie jest zarejestrowana", prefix)));
                    return res;
                }

                // The registration object is locked while its licence is read and wrapped in a new
                // CLicence, so this read is serialized with other code that locks the same
                // registration.
                lock (lrego)
                {
                    if (lrego.Registration.Licence != null)
                        licence = new CLicence(lrego.Registration.Licence);
                }

                if (licence == null)
                {
                    res.Add(new LicenceException(string.Format("Licencja o prefiksie {0} nie istnieje", prefix)));
                    return res;
                }

                // An expired licence is rejected here, before FSecure is called, with the licence
                // number in the message.
                if (licence.Expired)
                {
                    res.Add(new LicenceException(string.Format("Licencja {0} wygasła", licence.LicenceNumber)));
                    return res;
                }

                res.Add(FSecure.GetAppCode((CLicence)licence, out code));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        #endregion Kod aplikacji
    }
}
