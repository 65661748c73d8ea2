namespace Lorvomex.Common.Defs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Rozszerzenia dla AmBasic są tworzone używając właśnie tego namespace.
    /// </summary>
    public static class FAmBasic
    {
        /// <summary>
        /// Dane (w zakresie sesji) tej klasy.
        /// </summary>
        private static CSessionData SessionData
        {
            // Resolved on every access, so each session gets its own CSessionData, keyed by this
            // class's simple type name.
            get
            {
                // Ustalamu nazwę naszych danych (w zakresie sesji)
                String dataContainer = typeof(FAmBasic).Name;

                // Pobrieramy te dane
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(dataContainer);

                // Jeżeli nie ma danych, tworzymy je
                if (data == null)
                {
                    // Created lazily: the first access in a session stores an empty instance, so
                    // callers never see null here, but its dictionary stays null until Initialize
                    // runs.
                    data = new CSessionData();
                    FCommonServer.CurrentSession[dataContainer] = data;
                }

                return (data);
            }
        }

        static FAmBasic()
        {
        }

        /// <summary>
        /// Inicjalizacja.
        /// </summary>
        public static IResult Initialize()
        {
            // Returns the validation result unchanged when already initialized, so repeated calls
            // are harmless and never replace a populated registry.
            CResult res = EVRIVIKParamsValidator.Validate("Inicjalizacja rozszerzeń dla AmBasic");
            if ((SessionData.Initialized == true) || (res.Error == true))
            {
                return (res);
            }

            try
            {
                // A fresh dictionary per session; all provider lookups and registrations below
                // dereference it and throw (caught and added to the result) if Initialize was
                // never called.
                SessionData.RegisteredAmDataViewProviders = new Dictionary<String, AmDataViewHandler>();

                // Set only after the dictionary exists, so a failed allocation leaves the session
                // marked uninitialized.
                SessionData.Initialized.State = true;
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        /// <summary>
        /// Deinicjalizacja.
        /// </summary>
        public static IResult Deinitialize()
        {
            // Returns early when not initialized, so Deinitialize never touches a null dictionary.
            CResult res = EVRIVIKParamsValidator.Validate("FAmBasic.Deinitialize");
            if ((SessionData.Initialized == false) || (res.Error == true))
            {
                return (res);
            }

            try
            {
                // Clearing before dropping the reference empties the dictionary for any holder of
                // the old reference as well.
                SessionData.RegisteredAmDataViewProviders.Clear();
                SessionData.RegisteredAmDataViewProviders = null;

                SessionData.Initialized.State = false;
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        /// <summary>
        /// Metoda udostępniająca dane dostawcy widoku danych AmBasic o nazwie 'requestedDataViewName'.
        /// </summary>
        /// <param name="requestedDataViewName">Nazwa dostawcy widoku danych AmBasic.</param>
        /// <param name="handler">Dane dostawcy widoku danych AmBasic.</param>
        public static IResult GetAmDataViewHandler(String requestedDataViewName, out AmDataViewHandler handler)
        {
            // Standardowo zwróci NULL
            handler = null;

            // Rejects a null or empty view name before the dictionary is consulted.
            CResult res = EVRIVIKParamsValidator.Validate("GetProvider", new CParamValidator("requestedDataViewName", requestedDataViewName, null, String.Empty));
            if (res.Success == false)
            {
                return(res);
            }

            try
            {
                // Dostawca istnieje?
                if (SessionData.RegisteredAmDataViewProviders.ContainsKey(requestedDataViewName) == true)
                {
                    handler = SessionData.RegisteredAmDataViewProviders[requestedDataViewName];
                }
                else
                {
                    // Nie
                    res.Add(new EvrivikAmBasicException("Nie odnaleziono dostawcy widoku danych AmBasic o nazwie \"{0}\"", requestedDataViewName));
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        /// <summary>
        /// Metoda umożliwiająca rejestrację jako dostawca widoku danych AmBasic, 
        /// np. w scenariuszach AmBasic o nazwie 'dataViewName'.
        /// </summary>
        /// <param name="dataViewName">Nazwa widoku danych AmBasic udostępnianego przez dostawcę.</param>
        /// <param name="dataViewProvider">
        /// Dane dostawcy widoku danych AmBasic o nazwie 'dataViewName'. W szczególności dane te zawierają 
        /// nazwę procedury scalonej, która udostępnia dane widoku danych AmBasic o nazwie 'dataViewName'.
        /// </param>
        public static IResult RegisterAsAmDataViewProvider(String dataViewName, AmDataViewHandler dataViewProvider)
        {
            // Both the name (not null, not empty) and the provider are validated; nothing is
            // registered on failure.
            CResult res = EVRIVIKParamsValidator.Validate("RegisterAsAmDataViewProvider",
                new CParamValidator("dataViewName", dataViewName, null, String.Empty),
                new CParamValidator("dataViewProvider", dataViewProvider));
            if (res.Success == false)
            {
                return (res);
            }

            try
            {
                // A second registration under the same name is reported as an error, never
                // overwriting the first provider.
                if (SessionData.RegisteredAmDataViewProviders.ContainsKey(dataViewName) == false)
                {
                    // The existence check above runs outside this lock, so two concurrent
                    // registrations of one name can both pass it; the losing Add then throws and
                    // is caught into the result.
                    lock (SessionData.RegisteredAmDataViewProviders)
                    {
                        SessionData.RegisteredAmDataViewProviders.Add(dataViewName, dataViewProvider);
                    }
                }
                else
                {
                    res.Add(new EvrivikAmBasicException("Dostawca widoku danych AmBasic o nazwie \"{0}\" jest już zarejestrowany", dataViewName));
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        /// <summary>
        /// Metoda umożliwiająca wyrejestrowanie dostawcy widoku danych AmBasic o nazwie 'dataViewName'.
        /// </summary>
        /// <param name="dataViewName">Nazwa udostępnianego widoku danych AmBasic.</param>
        public static IResult UnRegisterAsAmDataViewProvider(String dataViewName)
        {
            CResult res = EVRIVIKParamsValidator.Validate("UnRegisterAsAmDataViewProvider", 
                new CParamValidator("dataViewName", dataViewName, null, String.Empty));
            if (res.Success == false)
            {
                return (res);
            }

            // Unregistering in an uninitialized session is a silent success, because the
            // dictionary would be null.
            lock (SessionData.Initialized)
            {
                if (SessionData.Initialized == false)
                {
                    return (res);
                }
            }

            try
            {
                // Removing an unknown name is not an error; the result stays successful.
                if (SessionData.RegisteredAmDataViewProviders.ContainsKey(dataViewName) == true)
                {
                    lock (SessionData.RegisteredAmDataViewProviders)
                    {
                        SessionData.RegisteredAmDataViewProviders.Remove(dataViewName);
                    }
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return (res);
        }

        /// <summary>
        /// Dane (w zakresie sesji) tej klasy.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Zarejestrowani dostawcy widoków danych AmBasic.
            /// 
            /// Klucz = nazwa dostawczy widoku danych AmBasic
            /// Dane = dane dostawcy
            /// </summary>
            public Dictionary<String, AmDataViewHandler> RegisteredAmDataViewProviders;

            /// <summary>
            /// Czy obiekt został zainicjowany.
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);
        }
    }
}
