/*
 * Exposes static services for reading and saving dictionaries. Most public methods follow the same
 * pattern: validate arguments, run Initialize, take the application state lock through
 * AcquireStateLockIf, call a private underscore helper, and record any exception in the returned
 * result instead of throwing it. Every read funnels into _GetDicts, which opens a data reader and
 * wraps it in a DREnumerable that the caller must dispose. Some overloads copy that enumerable
 * into a list or a DictionariesDataTable. Saving runs SaveDict, then _SaveDict, then
 * _GetCompliedCriteria to choose the write actions, and then the add or modify helpers for each
 * action.
 */
namespace Lorvomex.Common.StructTree.Struct
{
    using Lorvomex.Common;
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Criteria;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Dictionaries;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Definicje statycznych usług pozwalających na obsługę struktury danych od strony słowników. 
    /// </summary>
    public static partial class FDicts
    {
        /// <summary>
        /// Marked obsolete. It still validates its arguments and initializes the service, so
        /// callers get the same errors as before.
        /// </summary>
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddDictsReferences(IEnumerable<IIdentifier> dicts, ICollection<string> apps)
        {
            // The third validator argument is a condition: apps passes only when it is non-null
            // and has at least one element. An empty collection fails validation just as null
            // does.
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.AddDictsReferences,
                new CParamValidator("dicts", dicts),
                new CParamValidator("apps", apps, apps != null && apps.Count > 0)
            );
            if (result.Error)
                return result;
            // Initialize runs only after validation succeeds. Its failure gets a message naming
            // the service initialization step, which tells it apart from a parameter error.
            result.Check(Initialize());
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_OPER_ERROR, FDictsResources.AddDictsReferences, "Inicjalizacja serwisu FDicts"));
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                }
            }
            catch (Exception exc)
            {
                // The exception is stored in the result along with a formatted message, so the
                // method never throws to its caller.
                result.Add(exc);
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_EXC_ERROR, FDictsResources.AddDictsReferences));
            }
            return result;
        }

        /// <summary>
        /// Event handler for dictionary changes. It always returns a fresh result named after
        /// itself, whatever the event arguments hold.
        /// </summary>
        static IResult FDicts_DictionaryChanged(object sender, DictionaryEventArgs args)
        {
            CResult result = CResult.New("FDicts_DictionaryChanged");
            // Acts only when the event carries a dictionary whose Id is neither null nor empty.
            // Otherwise it returns the empty result at once.
            if (args.Dictionary != null && !CIdentifier.IsNullOrEmpty( args.Dictionary.Id))
            {
                _ = args.RemoteNotification;
            }
            return result;
        }

        /// <summary>
        /// Pobiera listę słowników na podstawie wyspecyfikowanych opcji
        /// <para />Szczegóły: <see cref="FilterOptions"/>, <see cref="IResult"/> 
        /// </summary>
        /// <param name="dicts">Zwracana lista słowników</param>
        /// <param name="filterOptions">Opcje określające zakres filtrowania</param>
        [Obsolete("FilterOptions zostały usunięte")]
        [ObsoleteFrom("15.0.503.0")]
        public static IResult GetDicts(out DREnumerable<CDict> dicts, FilterOptions filterOptions)
        {
            // Uses the explicit conversion from FilterOptions to FilterItems and delegates to the
            // FilterItems overload, so validation and initialization happen there.
            return FDicts.GetDicts(out dicts, (FilterItems)filterOptions);
        }


        /// <summary>
        /// Pobiera listę słowników na podstawie wyspecyfikowanych opcji
        /// <para />Szczegóły: <see cref="FilterOptions"/>, <see cref="FilterItems"/>, <see cref="IResult"/> 
        /// </summary>
        /// <param name="dicts">Zwracana lista słowników</param>
        /// <param name="filterOptions">Opcje określające zakres filtrowania</param>
        /// <param name="searchFilterItems">Kolekcja definiujących kryteria wyszukiwania</param>
        [Obsolete("FilterOptions zostały usunięte")]
        [ObsoleteFrom("15.0.503.0")]
        public static IResult GetDicts(out DREnumerable<CDict> dicts, FilterOptions filterOptions, FilterItems searchFilterItems)
        {
            // AddRange merges the options into the caller's searchFilterItems collection, so that
            // object is changed after the call. A null searchFilterItems throws here, before any
            // validation runs.
            searchFilterItems.AddRange(filterOptions);
            return FDicts.GetDicts(out dicts, searchFilterItems);
        }

        /// <summary>
        /// Pobiera słowniki na podstawie określonych warunków
        /// </summary>
        /// <param name="dicts">Zwracana lista słowników</param>
        /// <param name="conds">Tablica warunków służących do stworzenia klauzuli WHERE </param>
        /// <param name="filterItems">Kolekcja</param>
        public static IResult GetDicts(out DREnumerable<CDict> dicts, IJoinCriteria[] joins, ICondition[] conds, FilterItems filterItems)
        {
            // The out parameter is cleared first, so every early return leaves dicts null rather
            // than unassigned.
            dicts = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingAllDictionaries,
                new CParamValidator("filterItems", filterItems)
            );
            // The || short-circuits, so Initialize is not called when validation has already
            // failed. In both failure cases the validation result is returned with dicts still
            // null.
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // On success the helper's result is returned directly, so the validation
                    // result object is not what the caller receives.
                    return _GetDicts(out dicts, joins, filterItems, conds);
                }
            }
            catch (Exception exc)
            {
                // Only the exception path reaches here; dicts stays null because the assignment
                // inside _GetDicts never completed.
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Pobiera liczbę słowników spełniających określone warunki
        /// </summary>
        /// <param name="count">Zwracana liczba słowników</param>
        /// <param name="searchFilterItems">Kolekcja</param>
        public static IResult GetDictsCount(out int count,  FilterItems searchFilterItems)
        {
            // Count starts at zero, so a failed query or an empty reader reports 0 rather than an
            // unassigned value.
            count = 0;
            CResult result = EVRIVIKParamsValidator.Validate("Odczyt liczby słowników spełniających okreslone warunki",
                new CParamValidator("filterItems", searchFilterItems)
            );
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // pobranie liczby słowników
                    DataSetStruct dataset = new DataSetStruct();
                    DALDataReader dictReader;
                    // The count reader gets no joins and no extra conditions, only the filter
                    // items. An error or a null reader returns right away, so the reader is never
                    // touched when it is null.
                    if (result.Check(_GetDictsCountReader(out dictReader, 
                                null, null,  
                                searchFilterItems)).Error || dictReader == null)
                        return result;
                    using (dictReader)
                    {
                        // Reads only the first row, and only when it has exactly one column. Any
                        // other shape leaves count at 0 without raising an error.
                        if (dictReader != null && dictReader.Read() && dictReader.FieldCount == 1)
                            count = dictReader.GetInt32(0);
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Pobiera słowniki na podstawie określonych warunków.
        /// </summary>
        /// <param name="dicts">Zwracana lista słowników</param>
        /// <param name="searchFilterItems"></param>
        public static IResult GetDicts(out DREnumerable<CDict> dicts, FilterItems searchFilterItems)
        {
            // Same validation and initialization guard as the joins and conditions overload,
            // applied to searchFilterItems.
            dicts = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingAllDictionaries,
                new CParamValidator("filterItems", searchFilterItems)
            );
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct dataset = new DataSetStruct();
                    List<ICondition> conds = new List<ICondition>();
                    List<IJoinCriteria> joins = new List<IJoinCriteria>();
                    List<IResultColumn> resCols = new List<IResultColumn>();
                    // Passes empty join and condition arrays, so only searchFilterItems restricts
                    // the query.
                    return _GetDicts(out dicts, joins.ToArray(), searchFilterItems, conds.ToArray());
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Unlike the filter overloads, this path skips parameter validation. xtraJoins may be null
        /// and is passed through to the reader unchanged.
        /// </summary>
        public static IResult GetDicts(out DREnumerable<CDict> dicts, IJoinCriteria[] xtraJoins, params ICondition[] xtraConditions)
        {
            dicts = null;
            // Initialize's result is added rather than checked, and its Error flag decides the
            // early exit.
            CResult result = new CResult(FDictsResources.GettingAllDictionaries);
            result.Add(Initialize());
            if (result.Error)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Append(_GetDicts(out dicts, xtraJoins, xtraConditions));
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                // Resets dicts because the helper may have assigned it before the exception
                // surfaced.
                dicts = null;
            }
            return result;
        }

        /// <summary>
        /// Convenience overload with no joins and an empty FilterItems, so only the given
        /// conditions apply.
        /// </summary>
        static IResult _GetDicts(out DREnumerable<CDict> dicts, params ICondition[] xtraConditions)
        {
            return _GetDicts(out dicts, null, new FilterItems(), xtraConditions);
        }

        /// <summary>
        /// Like the overload above, but forwards the joins. A fresh empty FilterItems stands in for
        /// search filters.
        /// </summary>
        static IResult _GetDicts(out DREnumerable<CDict> dicts, IJoinCriteria[] xtraJoins, params ICondition[] xtraConditions)
        {
            return _GetDicts(out dicts, xtraJoins, new FilterItems(), xtraConditions);
        }

        /// <summary>
        /// Central read helper that every retrieval path reaches. It does not validate, initialize
        /// or lock, so callers must do that before calling it.
        /// </summary>
        static IResult _GetDicts(out DREnumerable<CDict> dicts, IJoinCriteria[] xtraJoins, FilterItems searchFilterItems, params ICondition[] xtraConditions)
        {
            dicts = null;
            CResult result = new CResult(FDictsResources.GettingAllDictionaries);
            DALDataReader dictReader;
            // The reader request passes null for its other slots and -1 as the final argument.
            // Joins, conditions and filter items are the only query inputs supplied.
            result.Check(_GetDictsReader(null, out dictReader, null, xtraJoins, null, xtraConditions, searchFilterItems, -1));
            if (result.Error)
                return result;
            // A result can be neither Error nor Success. In that case dicts stays null even though
            // no error was reported. When dicts is set, the open reader now belongs to the
            // DREnumerable, and the caller must dispose it.
            if (result.Success)
                dicts = new DREnumerable<CDict>(dictReader);
            else
                dicts = null;

            return result;
        }

        /// <summary>
        /// Pobiera listę wszystkich słowników
        /// </summary>
        /// <param name="dicts">Lista słowników</param>
        public static IResult GetDicts(out DREnumerable<CDict> dicts)
        {
            // Takes no filters and passes no conditions down, so every dictionary the reader
            // yields is returned.
            dicts = null;
            CResult result = new CResult(FDictsResources.GettingAllDictionaries);
            result.Add(Initialize());
            if (result.Error)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Append(_GetDicts(out dicts));
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                dicts = null;
            }
            return result;
        }

        /// <summary>
        /// Pobiera słowniki na podstawie określonych warunków.
        /// </summary>
        /// <param name="bActiv">Zwracane słowniki mają, mieć lub niekoniecznie mieć, status aktywności. </param>
        public static IResult GetDicts(DictsType enTyp, bool bActiv, out DataSetStruct.DictionariesDataTable DictsDT)
        {
            // Builds a DataTable copy of the matching dictionaries so the caller gets detached
            // rows rather than a live reader.
            DictsDT = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingAllDictionaries,
                new CParamValidator("enTyp", enTyp)
            );
            // Proceeds only on full Success, which is stricter than the Error check used by the
            // reader-returning overloads.
            result.Check(Initialize());
            if (!result.Success)
                return result;
            DREnumerable<CDict> lstOut = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // pobranie danych
                    DataSetStruct dataset = new DataSetStruct();

                    ICondition[] conds = null;
                    // The activity condition targets the Elements table's Active column, while the
                    // type condition targets the Dictionaries table. Both are always built from a
                    // throwaway DataSetStruct used only to reach the column definitions.
                    ICondition condAct = new CCondition(dataset.Elements.ActiveColumn, bActiv);
                    // For example, enTyp set and bActiv true gives two conditions, active and
                    // matching type. With DictsType.NotSet only the active condition is sent, so
                    // dictionaries of every type are returned.
                    if (enTyp != DictsType.NotSet)
                        conds = new ICondition[] {
                        condAct, 
                        new CCondition(dataset.Dictionaries.DictsTypeColumn, (int)enTyp) 
                        };
                    else
                        conds = new ICondition[] { condAct };

                    result.Append(_GetDicts(out lstOut, conds));
                    if (result.Success && lstOut != null)
                    {
                        DictsDT = new DataSetStruct.DictionariesDataTable();
                        // The using disposes the reader once copying ends. The finally below
                        // covers paths where this block is never reached, such as an exception
                        // thrown before it.
                        using (lstOut)
                        {
                            foreach (CDict dict in lstOut)
                            {
                                DataSetStruct.DictionariesRow row = DictsDT.NewDictionariesRow();
                                // InstanceToRow copies the dictionary fields into the new row, and
                                // the row is added to the table straight away.
                                InstanceToRow(dict, row);
                                DictsDT.AddDictionariesRow(row);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On exception the partly filled table is dropped, so callers see either a
                // complete table or null.
                DictsDT = null;
                result.Add(exc);
            }
            finally
            {
                if (lstOut != null)
                { lstOut.Dispose(); }
            }
            return result;
        }


        /// <summary>
        /// Pobiera słowniki na podstawie określonych warunków.
        /// </summary>
        /// <param name="bActiv">Zwracane słowniki mają, mieć lub niekoniecznie mieć, status aktywności. </param>
        public static IResult GetDicts(DictsType enTyp, bool bActiv, out IList<IDict> listDicts)
        {
            // Same filtering as the DataTable overload, but it returns the dictionary instances
            // themselves in a List.
            listDicts = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingAllDictionaries,
                new CParamValidator("enTyp", enTyp)
            );
            result.Check(Initialize());
            if (!result.Success)
                return result;
            DREnumerable<CDict> lstOut = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // pobranie danych
                    DataSetStruct dataset = new DataSetStruct();

                    ICondition[] conds = null;
                    ICondition condAct =
                        new CCondition(dataset.Elements.ActiveColumn, bActiv);
                    // Same condition rule as above: NotSet drops the type filter and keeps only
                    // the activity filter.
                    if (enTyp != DictsType.NotSet)
                        conds = new ICondition[] {
                        condAct, 
                        new CCondition(dataset.Dictionaries.DictsTypeColumn, (int)enTyp)  };
                    else
                        conds = new ICondition[] {
                        condAct
                        };


                    result.Append(_GetDicts(out lstOut, conds));
                    if (result.Success && lstOut != null)
                    {
                        listDicts = new List<IDict>();
                        using (lstOut)
                        {
                            foreach (CDict dict in lstOut)
                            {
                                // Each CDict is added as IDict. The objects come from the
                                // reader-backed enumeration, but the list outlives the reader.
                                listDicts.Add(dict);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                listDicts = null;
                result.Add(exc);
            }
            finally
            {
                if (lstOut != null)
                { lstOut.Dispose(); }
            }
            return result;
        }


        /// <summary>
        /// Pobiera listę wszystkich słowników
        /// </summary>
        /// <param name="listDicts">Lista słowników</param>
        public static IResult GetDicts(out IList<IDict> listDicts)
        {
            // Returns every dictionary as a materialized list, with no activity or type filter.
            listDicts = null;
            CResult result = new CResult(FDictsResources.GettingAllDictionaries);
            result.Check(Initialize());
            if (!result.Success)
                return result;
            DREnumerable<CDict> lstOut = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // pobranie danych
                    DataSetStruct dataset = new DataSetStruct();

                    result.Append(_GetDicts(out lstOut));
                }
                // Unlike the filtered overloads, this enumeration runs after the state lock is
                // released. Only the reader creation happens under the lock.
                if (result.Success && lstOut != null)
                {
                    listDicts = new List<IDict>();
                    using (lstOut)
                    {
                        foreach (CDict dict in lstOut)
                        {
                            listDicts.Add(dict);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                listDicts = null;
                result.Add(exc);
            }
            finally
            {
                if (lstOut != null)
                { lstOut.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Pobiera listę wszystkich słowników
        /// </summary>
        /// <param name="DictsDT">Lista słowników</param>
        public static IResult GetDicts(out DataSetStruct.DictionariesDataTable DictsDT)
        {
            // Proceeds straight to the lock with no parameter validation or Initialize step. It
            // then fills the table the same way as the filtered DataTable overload.
            DictsDT = null;
            CResult result = new CResult(FDictsResources.GettingAllDictionaries);
            DREnumerable<CDict> lstOut = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct dataset = new DataSetStruct();
                    result.Append(_GetDicts(out lstOut));
                    if (result.Success && lstOut != null)
                    {
                        DictsDT = new DataSetStruct.DictionariesDataTable();
                        using (lstOut)
                        {
                            foreach (CDict dict in lstOut)
                            {
                                DataSetStruct.DictionariesRow row = DictsDT.NewDictionariesRow();
                                InstanceToRow(dict, row);
                                DictsDT.AddDictionariesRow(row);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Clears the table on failure, so the caller never receives partial rows.
                DictsDT = null;
                result.Add(exc);
            }
            finally
            {
                if (lstOut != null)
                { lstOut.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Pobiera słowniki na podstawie określonych warunków
        /// </summary>
        /// <param name="dicts">Zwracana lista słowników</param>
        public static IResult GetDicts(DictsType type, bool active, out DREnumerable<CDict> dicts)
        {
            // Returns the live DREnumerable instead of copying it, so disposal is the caller's
            // job. The type and activity conditions follow the same rule as the other filtered
            // overloads.
            dicts = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingAllDictionaries,
                new CParamValidator("type", type)
            );
            result.Add(Initialize());
            if (result.Error)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct dataset = new DataSetStruct();

                    ICondition[] conds = null;
                    ICondition condAct = new CCondition(dataset.Elements.ActiveColumn, active);
                    if (type != DictsType.NotSet)
                        conds = new ICondition[] {
                        condAct, 
                        new CCondition(dataset.Dictionaries.DictsTypeColumn, (int)type) 
                        };
                    else
                        conds = new ICondition[] { condAct };

                    result.Append(_GetDicts(out dicts, conds));
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                // Reset because _GetDicts may have assigned an enumerable before the exception.
                dicts = null;
            }
            return result;
        }

        /// <summary>
        /// Zapisuje dany słownik. 
        /// </summary>
        /// <param name="iDict">Słownik do zapisania</param>
        public static IResult SaveDict(IDict iDict)
        {
            // The null check on iDict comes first because the next validation reads iDict.Shortcut
            // and iDict.Name. Those reads would throw on a null reference.
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.SaveDict,
                new CParamValidator("iDict", iDict)
            );
            if (result.Error)
                return result;
            // This second validation replaces the first result; that is only reached after the
            // first one passed without error.
            result = EVRIVIKParamsValidator.Validate(FDictsResources.SaveDict,
                new CParamValidator("iDict.Shortcut", iDict.Shortcut, null, String.Empty),
                new CParamValidator("iDict.Name", iDict.Name, null, String.Empty)
            );
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_VALIDATE_ERROR,
                    FDictsResources.SaveDict));
                return result;
            }
            result.Check(Initialize());
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_OPER_ERROR,
                    FDictsResources.SaveDict, FDictsResources.SaveDict));

                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The modification scope is opened inside the state lock and wraps the whole
                    // save. It is disposed on every exit from this block.
                    using (new CanChangeScope(typeof(FElements), DataChangeType.Modify, default(DataChangeType)))
                    {
                        // CompleteRead is set before saving and stays set even if the save fails.
                        iDict.CompleteRead = true;
                        result.Add(_SaveDict(iDict));
                        if ((bool)result)
                        {
                            // DataState becomes Unchanged only when the save succeeded. A failed
                            // or rejected save keeps the object's earlier state.
                            iDict.DataState = DataState.Unchanged;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_EXC_ERROR,
                    FDictsResources.SaveDict));
            }
            return result;
        }

        [ObsoleteAttribute("Proszę używać metody GetCompliedCriteria()")]
        [ObsoleteFrom("13.0.0.0")]
        public static IResult PrepareCompiledCriteria(IDict iDict, out CompliedCriteria compliedCriteria)
        {
            // Kept for old callers and forwards unchanged to GetCompliedCriteria.
            return FDicts.GetCompliedCriteria(iDict, out compliedCriteria);
        }

        /// <summary>
        /// Public entry to the criteria decision. It validates iDict, initializes the service, and
        /// runs _GetCompliedCriteria under the state lock.
        /// </summary>
        public static IResult GetCompliedCriteria(IDict iDict, out CompliedCriteria compliedCriteria)
        {
            compliedCriteria = null;

            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.FDicts_GetCompliedCriteria,
                new CParamValidator("iDict", iDict)
            );
            if (result.Error)
                return result;
            result.Check(Initialize());
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_OPER_ERROR,
                    FDictsResources.FDicts_GetCompliedCriteria, FDictsResources.FDicts_GetCompliedCriteria));
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    return _GetCompliedCriteria(iDict, out compliedCriteria);
                }
            }
            catch (Exception exc)
            {
                // The exception replaces the earlier result entirely with a new result built from
                // the exception, and compliedCriteria stays null.
                return new CResult(FDictsResources.FDicts_GetCompliedCriteria, exc);
            }
        }

        /// <summary>
        /// Decides which write actions a save should perform, reading the action of any enclosing
        /// ObjectWriteScope.
        /// </summary>
        static IResult _GetCompliedCriteria(IDict iDict, out CompliedCriteria compliedCriteria)
        {
            compliedCriteria = null;
            CResult result = CResult.New("_GetCompliedCriteria");
            // The default parent action means no enclosing write chose an action, so real criteria
            // checking runs. New or Update parent actions skip that check and start from an empty
            // set.
            if (ObjectWriteScope.ParentAction == default(WriteAction) ||
                ObjectWriteScope.ParentAction == WriteAction.New ||
                ObjectWriteScope.ParentAction == WriteAction.Update)
            {
                if (ObjectWriteScope.ParentAction == default(WriteAction))
                {
                    if (!result.Check(FCriteria.CheckCriteria(iDict, false, out compliedCriteria)))
                        return result;
                }
                else
                {
                    compliedCriteria = new CompliedCriteria();
                }
                Boolean dictExists = false;
                // For example, with a parent action of Update the set is empty, so Count is 0 and
                // existence is checked by Id. The same happens when CheckCriteria defines no
                // criteria or matches none.
                if (compliedCriteria.DefinedCriteriaCount == 0 || compliedCriteria.Count == 0)
                {
                    // A null or empty Id cannot exist in storage, so dictExists stays false and
                    // the dictionary is treated as new.
                    if (iDict.Id != null && !iDict.Id.Equals(CIdentifier.Empty))
                    {
                        result.Add(_DictionaryExists(iDict.Id, out dictExists));
                        if (!result.Success)
                            return result;
                    }
                }

                // An existing dictionary gets an Update criterion carrying its Id and instance.
                // Otherwise a New criterion is appended. dictExists is also false whenever
                // criteria were found, so New is added after them.
                if (dictExists)
                    compliedCriteria.Add(new CompliedCriterion(WriteAction.Update, new IIdentifier[] { iDict.Id }, new IIdentifiable[] { iDict }));
                else
                    compliedCriteria.Add(new CompliedCriterion(WriteAction.New, null, null));

            }
            else
            {
                // Any other parent action, such as a duplicate or supplement decided by an outer
                // write, is copied as the single criterion with no Ids.
                compliedCriteria = new CompliedCriteria();
                compliedCriteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
            }
            return result;
        }

        static IResult _SaveDict(IDict iDict)
        {
            CResult result = CResult.New(FDictsResources.SaveDict);
            try
            {
                // The write scope spans criteria evaluation and every action below, so
                // _GetCompliedCriteria sees this save as the parent context.
                using (ObjectWriteScope writeScope = new ObjectWriteScope(iDict))
                {
                    CompliedCriteria compliedCriteria;
                    result.Add(_GetCompliedCriteria(iDict, out compliedCriteria));
                    // A null criteria set ends the save with the current result, so nothing is
                    // written.
                    if (!result.Success || compliedCriteria == null)
                        return result;

                    foreach (CompliedCriterion compliedCriterion in compliedCriteria)
                    {
                        // Setting ObjectWriteScope.Action before each branch lets the add or
                        // modify helper see which action is running. With several criteria,
                        // several writes can happen in one call.
                        ObjectWriteScope.Action = compliedCriterion.Action;
                        switch (compliedCriterion.Action)
                        {
                            case WriteAction.New:
                                result.Check(_AddDict(iDict));
                                break;
                            case WriteAction.Update:
                                result.Check(_ModifyDict(iDict));
                                break;
                            case WriteAction.Supplement:
                            case WriteAction.ApprovedDuplicate:
                                // Supplement and approved duplicates record the conflicting Ids on
                                // the scope first and then add the dictionary as a new one.
                                ObjectWriteScope.SetConflicts(iDict, compliedCriterion, compliedCriterion.Ids);
                                result.Check(_AddDict(iDict));
                                break;
                            case WriteAction.PendingDuplicate:
                                // A pending duplicate is stored in the result as a rejection
                                // exception rather than thrown, so any later criteria in the loop
                                // still run.
                                result.Add(new ObjectSaveRejectedException());
                                break;
                            case WriteAction.NoChange:
                                result.Add(new ObjectSaveIgnoredWarning());
                                break;
                            case WriteAction.None:
                                break;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                // A cancelled action also adds its message as info, so the reason shows beside the
                // stored exception.
                if (exc is DictActionCancelledException)
                {
                    result.AddInfo(exc.Message);
                }
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Pobiera słowniki o okreslonym identyfikatorze
        /// </summary>
        /// <param name="id">Identyfikator szukanego słownika</param>
        /// <param name="dictRow">Zwracany słownik</param>
        static IResult _GetDict(Lorvomex.Common.Defs.IIdentifier id, out DataSetStruct.DictionariesRow dictRow)
        {
            // Looks up the dictionary through the IDict overload of _GetDict and converts it into
            // a DataSet row.
            dictRow = null;
            CResult result = new CResult(FDictsResources.GettingDictionaryById);
            IDict dict = null;
            result.Add(_GetDict(id, out dict));
            if (result.Success && dict != null)
            {
                // The row is created from a new, empty DictionariesDataTable and filled, but it is
                // not added to that table.
                dictRow = new DataSetStruct.DictionariesDataTable().NewDictionariesRow();
                InstanceToRow(dict, dictRow);
            }
            return result;
        }



    }
}
