using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Metody pomocnicze ułatwiające wywoływanie "dołączonych" delegatów reprezentujących funkcję (którą można traktować jako "metodę") !!UWAGA!!: metody dostarczone w tej klasie
    /// ------------------------------------------------- NIE SĄ SYNCHRONIZOWANE !!!! ------------------------------------------------- podczas wołania, zatem jeżeli trzeba - wystarczy zsynchronizować kod wewnątrz delegata
    /// </summary>
    public static class HandlersInvoker
    {
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz dodająca ich rezultaty wykonania do parametru "by reference" masterResult
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        [Obsolete("Użyj: Invoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static void InvokeAttachedResultHandler<T>(ResultEventHandler<T> handler, object sender, T args, ref CResult masterResult) where T : System.EventArgs
        {
            // Runs synchronously with no time limit and merges the result into masterResult; the
            // ref itself is never reassigned.
            masterResult.Check(Invoke(handler, sender, args));
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania metod</returns>
        public static IResult Invoke<T>(ResultEventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            // TimeSpan.MaxValue means no time limit, so the worker runs on the calling thread
            // instead of on a pool thread.
            return Invoke(handler, sender, args, TimeSpan.MaxValue);
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wwołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="timeout">Czas oczekiwania na zakończenie wywołania</param>
        /// <returns>Rezultat wywołania metody</returns>
        public static IResult Invoke<T>(ResultEventHandler<T> handler, object sender, T args, TimeSpan timeout) where T : EventArgs
        {
            // A single handler is wrapped in a one-element list so the same worker serves both
            // overloads; a null handler is skipped by the worker and gives a result with no
            // handler entries.
            List<ResultEventHandler<T>> lst = new List<ResultEventHandler<T>>();
            lst.Add(handler);
            List<IAsyncResult> results;
            return Invoke(lst, sender, args, out results, false, timeout);
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz dodająca ich rezultaty wykonania do parametru "by reference" masterResult
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        [Obsolete("Użyj: Invoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static void InvokeAttachedResultHandlers<T>(List<ResultEventHandler<T>> handlers, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            masterResult.Check(Invoke(handlers, sender, args));
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania metod</returns>
        public static IResult Invoke<T>(List<ResultEventHandler<T>> handlers, object sender, T args) where T : EventArgs
        {
            return Invoke(handlers, sender, args, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="timeout">Czas oczekiwania na zakończenie wywołania</param>
        /// <returns>Rezultat wywołania metod</returns>
        public static IResult Invoke<T>(List<ResultEventHandler<T>> handlers, object sender, T args, TimeSpan timeout) where T : EventArgs
        {
            List<IAsyncResult> results;
            return Invoke(handlers, sender, args, out results, false, timeout);
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz dodająca ich rezultaty wykonania do parametru "by reference" masterResult
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        [Obsolete("Użyj: Invoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static void InvokeAttachedResultHandler<T>(EventHandler<T> handler, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            masterResult.Check(Invoke(handler, sender, args));
        }


        /// <summary>
        /// Metoda wywoływana przez handlery eventów. Próba wywołania dowolnie otypowanego handlera zdefiniowanego jako "DELEGATE"
        /// </summary>
        /// <typeparam name="T">Typ handlera - handlera, do którego następuje próba konwersji</typeparam>
        /// <param name="h">Handler eventu</param>
        /// <param name="p">Parametry z jakimi handler zostanie wywołany. Ich ilość i zgodność z parametrami zdefiniowanymi przy handlerze jest weryfikowana w momencie rzeczywistego wywołania handlera</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult Invoke<T>(T h, params object[] p)
        {
            // The result is labelled with the handler's runtime type name. A null or non-delegate
            // h gives a result with no entries, since nothing is called.
            CResult rslt = new CResult(Resources.InvokingIResultHandler + " " + (h != null ? h.GetType().FullName : String.Empty));
            if (h is Delegate)
            {
                Delegate dlg = h as Delegate;
                // Each target of a multicast delegate is called separately, so a throwing target
                // does not stop the later ones, and each target's IResult is merged.
                Delegate[] arr = dlg.GetInvocationList();

                foreach (Delegate del in arr)
                {
                    try
                    {
                        // DynamicInvoke checks the count and types of p against each target only
                        // at call time; a mismatch raises an exception that is recorded in the
                        // result, not thrown to the caller.
                        object retVal = del.DynamicInvoke(p);
                        // Return values that are not IResult, including null from void targets,
                        // are dropped.
                        if (retVal is IResult)
                        {
                            rslt.Check(retVal as IResult);
                        }
                    }
                    catch (System.Reflection.TargetInvocationException tEx)
                    {
                        // DynamicInvoke wraps exceptions thrown by the target, so the inner
                        // exception is recorded to show the handler's own error rather than the
                        // wrapper.
                        if (tEx.InnerException != null)
                        {
                            rslt.Add(tEx.InnerException);
                        }
                        else
                        {
                            rslt.Add(tEx);
                        }
                    }
                    catch (Exception ex)
                    {
                        rslt.Add(ex);
                    }
                }
            }
            return rslt;
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wwołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania metody</returns>
        public static IResult Invoke<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            return Invoke(handler, sender, args, TimeSpan.MaxValue);
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="timeout">Czas oczekiwania na zakończenie wywołania</param>
        /// <returns>Rezultat wywołania metody</returns>
        public static IResult Invoke<T>(EventHandler<T> handler, object sender, T args, TimeSpan timeout) where T : EventArgs
        {
            List<EventHandler<T>> lst = new List<EventHandler<T>>();
            lst.Add(handler);
            List<IAsyncResult> results;
            return Invoke(lst, sender, args, out results, false, timeout);
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz dodająca ich rezultaty wykonania do parametru "by reference" masterResult
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        [Obsolete("Użyj: Invoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static void InvokeAttachedResultHandlers<T>(List<EventHandler<T>> handlers, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            // Same effect as the list overload without a timeout; MaxValue is only passed
            // explicitly.
            masterResult.Check(Invoke(handlers, sender, args, TimeSpan.MaxValue));
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania metod</returns>
        public static IResult Invoke<T>(List<EventHandler<T>> handlers, object sender, T args) where T : EventArgs
        {
            return Invoke(handlers, sender, args, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody) oraz zwracająca zbiorczy rezultat wywołań
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="timeout">Czas oczekiwania na zakończenie wywołania</param>
        /// <returns>Rezultat wywołania metod</returns>
        public static IResult Invoke<T>(List<EventHandler<T>> handlers, object sender, T args, TimeSpan timeout) where T : EventArgs
        {
            List<IAsyncResult> results;
            return Invoke(handlers, sender, args, out results, false, timeout);
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekt wywołujący metodę) do synchronicznego sprawdzenia stanu wywołania metody reprezentowanej przez handler
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        /// <returns>"Uchwyt" wyniku wywołania</returns>
        [Obsolete("Użyj: BeginInvoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static List<IAsyncResult> BeginInvokeAttachedResultHandlers<T>(List<ResultEventHandler<T>> handlers, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            List<IAsyncResult> retVal;
            // The list holds one handle per started non-null handler, in list order; it is null
            // when the handlers list fails validation.
            masterResult.Check(BeginInvoke(handlers, sender, args, out retVal));
            return retVal;
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(List<ResultEventHandler<T>> handlers, object sender, T args)
            where T : EventArgs
        {
            List<IAsyncResult> results;
            return BeginInvoke(handlers, sender, args, out results);
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="asyncResults">Rezultaty asynchronicznego wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(List<ResultEventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults)
            where T : EventArgs
        {
            // No time limit is given, so the worker runs on the calling thread. In async mode it
            // only starts each handler through FCommonServer.BeginInvoke and returns the handles
            // without waiting for them.
            return Invoke(handlers, sender, args, out asyncResults, true, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekt wywołujący metodę) do synchronicznego sprawdzenia stanu wywołania metody reprezentowanej przez handler
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        /// <returns>"Uchwyt" wyniku wywołania</returns>
        [Obsolete("Użyj: BeginInvoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static IAsyncResult BeginInvokeAttachedResultHandler<T>(ResultEventHandler<T> handler, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            IAsyncResult retVal;
            masterResult.Check(BeginInvoke(handler, sender, args, out retVal));
            return retVal;
        }
        /// <summary>
        /// Metoda wywołująca funkcję (metodę)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(ResultEventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            IAsyncResult asyncResult;
            return BeginInvoke(handler, sender, args, out asyncResult);
        }
        /// <summary>
        /// Metoda wywołująca funkcję (metodę)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="asyncResult">Rezultaty asynchronicznego wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(ResultEventHandler<T> handler, object sender, T args, out IAsyncResult asyncResult) where T : EventArgs
        {
            List<ResultEventHandler<T>> lst = new List<ResultEventHandler<T>>();
            lst.Add(handler);
            List<IAsyncResult> asyncResults;
            IResult rslt = Invoke(lst, sender, args, out asyncResults, true, TimeSpan.MaxValue);

            // The worker skips a null handler, so the list can be empty and asyncResult is then
            // null even on success.
            if (rslt.Success)
                asyncResult = (asyncResults != null && asyncResults.Count > 0) ? asyncResults[0] : null;
            else
                asyncResult = null;

            return rslt;
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekty wywołujące metody) do synchronicznego sprawdzenia stanu wywołania metod reprezentowanych przez handlery
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="masterResult">Główny rezultat, rezultaty wywołań zostaną do niego dodane</param>
        /// <returns>"Uchwyty" wyników wywołania</returns>
        [Obsolete("Użyj: BeginInvoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static List<IAsyncResult> BeginInvokeAttachedResultHandlers<T>(List<EventHandler<T>> handlers, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            List<IAsyncResult> retVal;
            masterResult.Check(BeginInvoke(handlers, sender, args, out retVal));
            return retVal;
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="asyncResults">Rezultaty asynchronicznego wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(List<EventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults)
            where T : EventArgs
        {
            return Invoke(handlers, sender, args, out asyncResults, true, TimeSpan.MaxValue);
        }
        /// <summary>
        /// Metoda wywołująca wszystkie funkcje (metody)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handlers">Kolekcja handlerów (reprezentantów metod) do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(List<EventHandler<T>> handlers, object sender, T args)
            where T : EventArgs
        {
            List<IAsyncResult> results;
            return Invoke(handlers, sender, args, out results, true, TimeSpan.MaxValue);
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekt wywołujący metodę) do synchronicznego sprawdzenia stanu wywołania metody reprezentowanej przez delegat
        /// </summary>
        /// <param name="delegatesToRun">Kolekcja delegatów do wywołania</param>
        /// <param name="optionalArguments">Argumenty wywołania metody(ch)</param>
        /// <returns>Rezultat działania</returns>
        [Obsolete("Użyj: BeginInvoke!")]
        [ObsoleteFrom("10.2.6.0")]
        public static List<IAsyncResult> BeginInvokeAttachedDelegates(ICollection<Delegate> delegatesToRun, params object[] optionalArguments)
        {
            List<IAsyncResult> result;
            // The IResult is discarded, so a failure while starting shows only as a list shorter
            // than delegatesToRun.
            HandlersInvoker.BeginInvoke(delegatesToRun, out result, optionalArguments);
            return result;
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekt wywołujący metodę) do synchronicznego sprawdzenia stanu wywołania metody reprezentowanej przez delegat
        /// </summary>
        /// <param name="delegatesToRun">Kolekcja delegatów do wywołania</param>
        /// <param name="asyncResults">Obiekty wywołujące (overloaded) metody przekazane jako parametry</param>
        /// <param name="optionalArguments">Argumenty wywołania metody(ch)</param>
        /// <returns>Rezultat działania</returns>
        public static IResult BeginInvoke(ICollection<Delegate> delegatesToRun, out List<IAsyncResult> asyncResults, params object[] optionalArguments)
        {
            CResult rslt = new CResult("HandlersInvoker.BeginInvoke");

            // A null delegatesToRun throws here, outside the try, rather than being recorded in
            // the result.
            asyncResults = new List<IAsyncResult>(delegatesToRun.Count);

            try
            {
                // Null entries get a null handle so handles line up with the delegates in
                // enumeration order: {d1, null, d3} gives {h1, null, h3}. An exception while
                // starting one delegate ends the loop; those already started keep running and
                // later ones are never started.
                foreach (Delegate d in delegatesToRun)
                    if (d != null)
                        asyncResults.Add(FCommonServer.BeginInvoke(d, null, optionalArguments));
                    else
                        asyncResults.Add(null);
            }
            catch (Exception ex)
            {
                rslt.Add(ex);
            }
            return rslt;
        }

        /// <summary>
        /// Metoda pomocnicza. Zwraca (obiekt wywołujący metodę) do synchronicznego sprawdzenia stanu wywołania metody reprezentowanej przez delegat
        /// </summary>
        /// <param name="delegatesToRun">Kolekcja delegatów do wywołania</param>
        /// <param name="optionalArguments">Argumenty wywołania metod</param>
        /// <returns>Rezultat działania</returns>
        public static IResult BeginInvoke(ICollection<Delegate> delegatesToRun, params object[] optionalArguments)
        {
            CResult rslt = new CResult("HandlersInvoker.BeginInvoke");

            // The handles are not returned, so callers of this overload cannot wait for or end the
            // calls.
            List<IAsyncResult> asyncResults = new List<IAsyncResult>(delegatesToRun.Count);

            try
            {
                foreach (Delegate d in delegatesToRun)
                    if (d != null)
                        asyncResults.Add(FCommonServer.BeginInvoke(d, null, optionalArguments));
                    else
                        asyncResults.Add(null);
            }
            catch (Exception ex)
            {
                rslt.Add(ex);
            }
            return rslt;
        }



        /// <summary>
        /// Starts the handler without waiting; the returned handle is null when the start fails or
        /// the handler is null.
        /// </summary>
        [Obsolete("Użyj: BeginInvoke<T>!")]
        [ObsoleteFrom("10.2.6.0")]
        public static IAsyncResult BeginInvokeAttachedResultHandler<T>(EventHandler<T> handler, object sender, T args, ref CResult masterResult) where T : EventArgs
        {
            IAsyncResult retVal;
            masterResult.Check(BeginInvoke(handler, sender, args, out retVal));
            return retVal;
        }
        /// <summary>
        /// Metoda wywołująca funkcję (metodę)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument)</typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            IAsyncResult retVal;
            return BeginInvoke(handler, sender, args, out retVal);
        }
        /// <summary>
        /// Metoda wywołująca funkcję (metodę)
        /// </summary>
        /// <typeparam name="T">Typ argumentu wywołania (event argument) </typeparam>
        /// <param name="handler">Metoda do wywołania</param>
        /// <param name="sender">sender wywołania</param>
        /// <param name="args">Argument wywołania</param>
        /// <param name="asyncResult">Rezultaty asynchronicznego wywołania</param>
        /// <returns>Rezultat wywołania</returns>
        public static IResult BeginInvoke<T>(EventHandler<T> handler, object sender, T args, out IAsyncResult asyncResult) where T : EventArgs
        {
            List<EventHandler<T>> lst = new List<EventHandler<T>>();
            lst.Add(handler);
            List<IAsyncResult> asyncResults;
            IResult rslt = Invoke(lst, sender, args, out asyncResults, true, TimeSpan.MaxValue);

            // As in the ResultEventHandler overload, a skipped null handler leaves the list empty
            // and asyncResult null.
            if (rslt.Success)
                asyncResult = (asyncResults.Count > 0) ? asyncResults[0] : null;
            else
                asyncResult = null;

            return rslt;
        }

        /// <summary>
        /// The worker is called through this delegate so that it can run on a pool thread with
        /// BeginInvoke when a time limit is set; its out list is then delivered by EndInvoke.
        /// </summary>
        private delegate IResult Invoke1Delegate<T>(List<EventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool begin, string sessionId) where T : EventArgs;

        /// <summary>
        /// Runs every non-null handler in list order inside its own SessionScope. Sync mode calls
        /// each handler with sender. Async mode does not pass sender on; it starts each handler
        /// through FCommonServer.BeginInvoke and stores one handle per started handler, so {h1,
        /// null, h3} gives two handles.
        /// </summary>
        private static IResult Invoke1Worker<T>(List<EventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool invokeAsync, string sessionId) where T : EventArgs
        {
            CResult rslt = new CResult("HandlersInvoker.Invoke1Worker<T>");
            asyncResults = new List<IAsyncResult>();

            using (SessionScope se = new SessionScope())
            {
                // sessionId is captured on the calling thread, or null when no session was open;
                // with a null or empty id no switch is made.
                if (!string.IsNullOrEmpty(sessionId))
                    FCommonServer.SwitchSession(sessionId);

                try
                {
                    // robimy kopię referencji handlerów, żeby wykluczyc sytuację queue-puj jak w wersjach sprzed 13.6.007
                    // bo wiele methodów wkłada handler do listy handlerów
                    EventHandler<T>[] ha = new EventHandler<T>[handlers.Count];
                    // Handlers added to the list while the loop runs are not called in this pass,
                    // and changes to the list cannot break the iteration.
                    handlers.CopyTo(ha);
                    foreach (EventHandler<T> h in ha)
                        if (h != null)
                            try
                            {
                                // Each handler has its own catch, so one failure is recorded with
                                // the handler's method name and the remaining handlers still run.
                                if (invokeAsync)
                                    asyncResults.Add(FCommonServer.BeginInvoke<EventHandler<T>, T>(null, h, args, null, null));
                                else
                                    h(sender, args);
                            }
                            catch (Exception ex)
                            {
                                rslt.Add(new EventHandlerFailureException(h.Method.Name, ex));
                            }
                }
                catch (Exception ex1)
                {
                    // Catches failures outside the handler calls, such as the list length changing
                    // between Count and CopyTo.
                    rslt.Add(new InvokeAttachedResultHandlersException(ex1, ex1.Message));
                }
            }
            return rslt;
        }

        private delegate IResult Invoke2Delegate<T>(List<ResultEventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool begin, string sessionId) where T : EventArgs;

        /// <summary>
        /// Same flow as Invoke1Worker, except that in sync mode each handler's IResult is added to
        /// the result.
        /// </summary>
        private static IResult Invoke2Worker<T>(List<ResultEventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool invokeAsync, string sessionId) where T : EventArgs
        {
            CResult rslt = new CResult("HandlersInvoker.Invoke2Worker<T>");
            asyncResults = new List<IAsyncResult>();

            using (SessionScope se = new SessionScope())
            {
                if (!string.IsNullOrEmpty(sessionId))
                    FCommonServer.SwitchSession(sessionId);

                try
                {
                    // robimy kopię referencji handlerów, żeby wykluczyc sytuację queue-puj jak w wersjach sprzed 13.6.007
                    // bo wiele methodów wkłada handler do listy handlerów
                    ResultEventHandler<T>[] ha = new ResultEventHandler<T>[handlers.Count];
                    handlers.CopyTo(ha);
                    foreach (ResultEventHandler<T> h in ha)
                        if (h != null)
                            try
                            {
                                if (invokeAsync)
                                    asyncResults.Add(FCommonServer.BeginInvoke<ResultEventHandler<T>, T>(null, h, args, null, null));
                                else
                                    rslt.Add(h(sender, args));
                            }
                            catch (Exception ex)
                            {
                                rslt.Add(new EventHandlerFailureException(h.Method.Name, ex));
                            }
                }
                catch (Exception ex1)
                {
                    rslt.Add(new InvokeAttachedResultHandlersException(ex1, ex1.Message));
                }
            }
            return rslt;
        }
        private static IResult Invoke<T>(List<ResultEventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool invokeAsync, TimeSpan timeout) where T : EventArgs
        {
            // asyncResults stays null when validation fails.
            asyncResults = null;

            CResult rslt = EVRIVIKParamsValidator.Validate("HandlersInvoker.Invoke<T>::List<ResultEventHandler<T>>",
                new CParamValidator("handlers", handlers));
            if (rslt.Error)
                return rslt;

            // WaitOne rejects a TimeSpan above Int32.MaxValue milliseconds, so MaxValue is turned
            // into -1 ms, the infinite-wait value. An infinite wait then takes the synchronous
            // path below.
            if (timeout == TimeSpan.MaxValue)
                timeout = TimeSpan.FromMilliseconds(-1);

            Invoke2Delegate<T> del = new Invoke2Delegate<T>(Invoke2Worker);

            if (timeout != TimeSpan.FromMilliseconds(-1))
            {
                // With a time limit the worker runs on a pool thread, and the session id is read
                // here on the calling thread so that it can be passed along.
                IAsyncResult ar = del.BeginInvoke(handlers, sender, args, out asyncResults, invokeAsync, FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : null, null, null);

                lock (ar.AsyncWaitHandle)
                {
                    // On timeout a TimeoutException is thrown rather than recorded, and the worker
                    // is never ended, so its handlers may still be running.
                    if (!ar.AsyncWaitHandle.WaitOne(timeout))
                        throw new TimeoutException();
                }

                // After a successful wait, EndInvoke supplies the worker's result and its out
                // list.
                if (ar.IsCompleted)
                    rslt.Check(del.EndInvoke(out asyncResults, ar));
                return rslt;
            }

            // No time limit: the worker runs on the calling thread.
            rslt.Check(del.Invoke(handlers, sender, args, out asyncResults, invokeAsync, FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : null));

            return rslt;
        }

        /// <summary>
        /// Same flow as the ResultEventHandler overload, except that the wait below is not taken
        /// under a lock.
        /// </summary>
        private static IResult Invoke<T>(List<EventHandler<T>> handlers, object sender, T args, out List<IAsyncResult> asyncResults, bool invokeAsync, TimeSpan timeout) where T : EventArgs
        {
            asyncResults = null;

            CResult rslt = EVRIVIKParamsValidator.Validate("HandlersInvoker.Invoke<T>::List<EventHandler<T>>",
                new CParamValidator("handlers", handlers));
            if (rslt.Error)
                return rslt;

            if (timeout == TimeSpan.MaxValue)
                timeout = TimeSpan.FromMilliseconds(-1);

            Invoke1Delegate<T> del = new Invoke1Delegate<T>(Invoke1Worker);

            if (timeout != TimeSpan.FromMilliseconds(-1))
            {
                IAsyncResult ar = del.BeginInvoke(handlers, sender, args, out asyncResults, invokeAsync, FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : null, null, null);

                if (!ar.AsyncWaitHandle.WaitOne(timeout))
                    throw new TimeoutException();

                if (ar.IsCompleted)
                    rslt.Check(del.EndInvoke(out asyncResults, ar));
                return rslt;
            }

            rslt.Check(del.Invoke(handlers, sender, args, out asyncResults, invokeAsync, FCommonServer.CurrentSessionOpened ? FCommonServer.CurrentSession.SessionId : null));

            return rslt;
        }
    }
}
