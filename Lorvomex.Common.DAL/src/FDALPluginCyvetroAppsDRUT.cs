namespace Lorvomex.Common.DAL
{
    using Common.Defs;
    using System;
    /// <summary>
    /// Implementacja wymaganych metod wykorzystywanych przez aplikację DRUT wymagane przy instalacji zainicjowanej z poziomu aplikacji Cyvetro
    /// </summary>
    /// <remarks>Publiczne metody zapewniają autoryzację wywołania poprzez wymaganie hasła zakodowanego
    /// w metodzie wywołania i zwrócenia w parametrze</remarks>
    public static class FDALPluginCyvetroAppsDRUT
    {
        /// <summary>
        /// Definicja metody do kodowania
        /// </summary>
        /// <param name="toCode">Tekst do zakodowania</param>
        /// <param name="coded">Zwracany zakodowany tekst</param>
        /// <returns>Zwraca wynik operacji</returns>
        public delegate IResult EncryptStringDelegate(string toCode, out string coded);
        /// <summary>
        /// Weryfikuje wykorzystanie przez odpowiednią aplikację
        /// </summary>
        /// <param name="encryptDelegate">Wskazana zdelegowana metoda kodowania</param>
        private static void VerifyCyvetroApp(EncryptStringDelegate encryptDelegate)
        {
            // The caller's delegate encrypts a fresh unique string. The result is decrypted
            // symmetrically and must equal the original. Any mismatch throws DALException.
            string s = EVRIVIKUtility.UniqueStringId;
            string es;
            EVRIVIKUtility.Verify(encryptDelegate(s, out es));
            // DecryptString works on es through ref, so after this call es holds the decrypted
            // text that is compared below.
            EVRIVIKUtility.Verify(FCrypt.Symmetric.DecryptString(ref es));
            // Equals on strings is ordinal and case-sensitive, so the round trip must reproduce
            // the value exactly.
            if (!s.Equals(es))            
                throw new DALException(@"Aplikacja nie jest uprawniona do używania tej metody");            
        }
        /// <summary>
        /// Pobiera aktualne parametry punktu głównego
        /// </summary>
        /// <param name="pluginParams">Parametry plugina</param>
        /// <param name="encryptDelegate">Metoda kodująca</param>
        /// <returns>Zwraca wynik operacji</returns>
        public static IResult GetMainPluginCurrentParameters(out DALPluginParameterHolderList pluginParams, EncryptStringDelegate encryptDelegate)
        {
            CResult r = new CResult(@"GetMainPluginCurrentParameters");
            pluginParams = null;
            try
            {
                // Verification runs inside the try, so a rejected caller gets its exception added
                // to the returned result instead of thrown, and pluginParams stays null.
                VerifyCyvetroApp(encryptDelegate);
                bool currentParams;
                // This delegates to the private overload of the same name and discards
                // currentParams.
                return GetMainPluginCurrentParameters(out pluginParams, out currentParams);
            }
            catch (Exception e)
            {
               r.Add(e);
            }
            return r;
        }
        /// <summary>
        /// Pobiera parametry głównego pluginu z wyszukaniem ich ewentualnie ze wskązanych baz
        /// </summary>
        /// <param name="cdbi">Informacje o poszukiwanej bazie w razie nie odnalezienia w tabeli parametrów</param>
        /// <param name="pluginParams">Zwraca parametry pluginu</param>
        /// <param name="encryptDelegate">Metoda kodująca</param>
        /// <returns></returns>
        public static IResult GetMainPluginParameters(IConfiguredDatabaseInfo cdbi, out DALPluginParameterHolderList pluginParams, EncryptStringDelegate encryptDelegate)
        {
            // The check fails for a null cdbi or an empty server or database name, and the caller
            // is then not verified at all.
            CResult r = EVRIVIKParamsValidator.Validate(@"GetMainPluginParameters",
                new CParamValidator(@"IConfiguredDatabaseInfo", cdbi,
                    cdbi != null && !String.IsNullOrEmpty(cdbi.ServerName) && !String.IsNullOrEmpty(cdbi.DatabaseName)));
            pluginParams = null;
            if (r)
            {
                try
                {
                    VerifyCyvetroApp(encryptDelegate);
                    bool currentParams;
                    return GetMainPluginParameters(cdbi, out pluginParams, out currentParams);
                }
                catch (Exception e)
                {
                   r.Add(e);
                }
            }
            return r;
        }
        /// <summary>
        /// Pobiera aktualne parametry punktu głównego
        /// </summary>
        /// <param name="pluginParams">Parametry plugina</param>
        /// <param name="currentParams">W ramach operacji zwraca wskazanie, czy parametry poklapały się z bieżącymi</param>
        /// <returns>Zwraca wynik operacji</returns>
        private static IResult GetMainPluginCurrentParameters(out DALPluginParameterHolderList pluginParams, out bool currentParams)
        {
            CResult r = new CResult(@"GetMainPluginCurrentParameters");
            pluginParams = null;
            currentParams = false;
            try
            {
                IDALPluginRegistrationInfo rl;
                if (!r.Check(FDALPlugin.GetMainPluginRegistrationInfo(out rl))) return r;
                if (!r.Check(FDALPlugin.GetCurrentParameters(rl.RuntimeRegUId, out pluginParams))) return r;

            }
            catch (Exception e)
            {
               r.Add(e);
            }
            return r;
        }
        /// <summary>
        /// Pobiera parametry głównego pluginu z wyszukaniem ich ewentualnie ze wskązanych baz
        /// </summary>
        /// <param name="cdbi">Informacje o poszukiwanej bazie w razie nie odnalezienia w tabeli parametrów</param>
        /// <param name="pluginParams">Zwraca parametry pluginu</param>
        /// <param name="currentParams">W ramach operacji zwraca wskazanie, czy parametry poklapały się z bieżącymi</param>
        /// <returns></returns>
        private static IResult GetMainPluginParameters(IConfiguredDatabaseInfo cdbi, out DALPluginParameterHolderList pluginParams, out bool currentParams)
        {
            CResult r = EVRIVIKParamsValidator.Validate(@"GetMainPluginParameters",
                new CParamValidator(@"IConfiguredDatabaseInfo", cdbi,
                    cdbi != null && !String.IsNullOrEmpty(cdbi.ServerName) && !String.IsNullOrEmpty(cdbi.DatabaseName)));
            pluginParams = null;
            currentParams = false;
            if (r)
            {
                try
                {
                    IDALPluginRegistrationInfo rl;
                    if (!r.Check(FDALPlugin.GetMainPluginRegistrationInfo(out rl))) return r;
                    if (!r.Check(FDALPlugin.GetCurrentParameters(rl.RuntimeRegUId, out pluginParams))) return r;
                    // Server and database are compared after ToUpper on both sides, so the match
                    // ignores case. Either parameter missing or null counts as no match.
                    if (pluginParams != null && pluginParams.Contains(@"SQLServer") && pluginParams.Contains(@"Database") 
                        && pluginParams.GetHoldedStringValue(@"SQLServer") != null && pluginParams.GetHoldedStringValue(@"Database") != null
                        && pluginParams.GetHoldedStringValue(@"SQLServer").ToUpper().Equals(cdbi.ServerName.ToUpper())
                        && pluginParams.GetHoldedStringValue(@"Database").ToUpper().Equals(cdbi.DatabaseName.ToUpper()))
                    {
                        // currentParams set to true tells callers that the stored parameters
                        // already point at the requested database and need not be written again.
                        currentParams = true;
                        return r;
                    }
                    else
                    {
                        // On no match, pluginParams is replaced by parameters found through the
                        // configured databases, and currentParams stays false.
                        if (!r.Check(FDALPlugin.GetMainPluginParametersFromConfiguredDatabases(cdbi, out pluginParams))) return r;
                    }
                }
                catch (Exception e)
                {
                   r.Add(e);
                }
            }
            return r;
        }
        /// <summary>
        /// Pobiera parametry głównego pluginu - ewentualnie wymuszając konfiguracje. W razie potrzeby ustawia nowe...
        /// </summary>
        /// <param name="cdbi">Specyfikacja poszukiwanej bazy</param>
        /// <param name="pluginParams">Zwracane parametry plugina</param>
        /// <param name="encryptDelegate">Metoda kodująca</param>
        /// <returns>Wynik operacji</returns>
        public static IResult GetMainPluginParametersWithCheckAndConfigure(IConfiguredDatabaseInfo cdbi, out DALPluginParameterHolderList pluginParams, EncryptStringDelegate encryptDelegate)
		{
            CResult r = EVRIVIKParamsValidator.Validate(@"GetMainPluginParametersWithCheckAndConfigure",
                new CParamValidator(@"IConfiguredDatabaseInfo", cdbi,
                    cdbi != null && !String.IsNullOrEmpty(cdbi.ServerName) && !String.IsNullOrEmpty(cdbi.DatabaseName)));
            pluginParams = null;
            if(r)
            {
                try
                {
                    VerifyCyvetroApp(encryptDelegate);
                    IDALPluginRegistrationInfo rl;
                    // The registration info is read once, and its RuntimeRegUId is reused in every
                    // round below.
                    if (!r.Check(FDALPlugin.GetMainPluginRegistrationInfo(out rl))) return r;
                    // At most three rounds. Each round reads the parameters, stores them if they
                    // were not current, initialises the plugins, and reads again. The loop stops
                    // as soon as that second read yields non-null parameters. If all three rounds
                    // leave them null, the method returns with pluginParams null.
                    for (int nTry = 0; nTry < 3; ++nTry)
                    {
                        bool currentParams;
                        if (!r.Check(GetMainPluginParameters(cdbi, out pluginParams, out currentParams))) return r;
                        // Storing is skipped when the current parameters already match cdbi.
                        if (!currentParams)
                            if (!r.Check(FDALPlugin.SetPluginParameters(rl.RuntimeRegUId, pluginParams))) return r;
                        // Plugin initialisation runs in every round, whether or not anything was
                        // stored.
                        if (!r.Check(DALFInitialization.InitializeDALPluginsWithUI(null))) return r;
                        if (!r.Check(GetMainPluginParameters(cdbi, out pluginParams, out currentParams))) return r;
                        if (pluginParams != null)
                            break;
                    }
                }
                catch (Exception e)
                {
                    r.Add(e);
                }
            }
            return r;

		}
    }
}
