/*
 * Part of the static contractor class: it checks that the contractor element kind has its required
 * operations and caches their ids in SessionData, normalizes and checks identification numbers,
 * vetoes changes to contractor elements, dictionaries and contact persons through event handlers,
 * finds or installs the contractor dictionary, and offers overload chains of query methods. The
 * overload chains fill the omitted arguments with -1 or null and end in _GetContractors or
 * _GetContractorsReader. The public query entry points validate through EVRIVIKParamsValidator,
 * run inside FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn), and turn thrown
 * exceptions into entries of the returned result. Shared state is SessionData and the
 * m_InternalCall flag; the handlers let a change through while that flag is set, so the class's
 * own writes are not cancelled.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Users;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;



namespace Lorvomex.Common.Subjects.Contractors
{
    /// <summary>
    /// Klasa obsługuje struktury kontrahentów
    /// </summary>
    public static partial class FContractors
    {
        #region Operations & EKs

        /// <summary>
        /// Returns at once with the validator result in the common-data session state or when the
        /// CD flag is set. Otherwise it resolves the contractor element kind, reads its operations
        /// and copies the id of each known operation into SessionData. All six ids must then be
        /// non-empty, or a ContractorsOperationNotAddedException is added.
        /// </summary>
        static IResult CheckContractorsOperations()
        {
            CResult result = EVRIVIKParamsValidator.Validate("FContractors.CheckContractorsOperations");

            // jeśli FK nie potrzeba
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                FCommonServer.CurrentSession.CD == true)
                return result;

            IIdentifier EKId;
            // If the element kind cannot be resolved, no operations are read and the SessionData
            // ids keep whatever they held before.
            result.Check(_GetContractorsEK(out EKId));
            if (!result.Success)
                return result;

            //sprawdzanie operacji
            List<IOperation> operations;
            // Errors are tested with result.Error here, where the previous step tested
            // result.Success.
            result.Add(FEKOperations.GetAllOperationsForElementKind(EKId, out operations));
            if (result.Error)
                return result;

            // A null list skips the copying, so the checks below decide the outcome using the ids
            // already held in SessionData.
            if (operations != null)
            {
                // The ifs are separate, not else-if, and are matched on GuidId only. An operation
                // that matches no known guid is ignored, and a later operation with the same guid
                // overwrites an earlier one.
                foreach (IOperation op in operations)
                {
                    if (op.Id.GuidId == OperationsGuids.Access)
                        SessionData.AccessOperationId = op.Id;

                    if (op.Id.GuidId == OperationsGuids.View)
                        SessionData.ViewOperationId = op.Id;

                    if (op.Id.GuidId == OperationsGuids.Remove)
                        SessionData.RemoveOperationId = op.Id;

                    if (op.Id.GuidId == OperationsGuids.EditIdentify)
                        SessionData.EditIdentifyOperationId = op.Id;

                    if (op.Id.GuidId == OperationsGuids.Edit)
                        SessionData.EditOperationId = op.Id;

                    if (op.Id.GuidId == OperationsGuids.Activity)
                        SessionData.ActivityOperationId = op.Id;
                }
            }

            // The checks run in a fixed order and the method returns at the first missing id. Only
            // one exception is reported even if several operations are absent.
            if (CIdentifier.IsNullOrEmpty(SessionData.AccessOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.AccessOperation));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.ViewOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.ViewOperation));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.RemoveOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.RemoveOperation));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.EditIdentifyOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.EditIdentifyOperation));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.EditOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.EditIdentifyOperation));
                return result;
            }
            if (CIdentifier.IsNullOrEmpty(SessionData.ActivityOperationId))
            {
                result.Add(new ContractorsOperationNotAddedException(FContractorsResource.ActivityOperation));
                return result;
            }



            // Reached only when all six ids are set, whether they were set by this call or were
            // cached earlier.
            return result;
        }

        #endregion


        /// <summary>
        /// Removes every character that is not an ASCII letter or digit. For example "12-34 56/78"
        /// becomes "12345678". Null, empty and whitespace-only input is returned unchanged rather
        /// than stripped.
        /// </summary>
        public static string UndercorateText(string number)
        {
            if (!string.IsNullOrWhiteSpace(number))
            {
                return Regex.Replace(number, "[^a-zA-Z0-9]", "");
            }

            return number;
        }

        /// <summary>
        /// The number is normalized first. It counts as correct only when the FPersons check both
        /// succeeds and reports it valid, so a failed check call yields false rather than an error.
        /// </summary>
        public static bool CheckNIP(string nip)
        {
            bool valid;

            return Lorvomex.Common.Subjects.Persons.FPersons.CheckNIP(UndercorateText(nip), out valid).Success && valid;
        }

        public static bool CheckREGON(string regon)
        {
            bool check, valid;

            // All three conditions are required: the call must succeed, and both the valid and the
            // check flags must be true.
            return Lorvomex.Common.Subjects.Persons.FPersons.CheckREGON(UndercorateText(regon), out valid, out check).Success && valid && check;
        }

        #region Event methods

        /// <summary>
        /// Cancels every change to contractor elements that does not come from this class's own
        /// internal calls. The one exception is a Modify raised inside an active TransScope that
        /// has OtherThenOriginal false, which is let through.
        /// </summary>
        static void ContractorsElemsLock(object sender, Lorvomex.Common.StructTree.Struct.CancelElementChangingEventArgs args)
        {
            if (!m_InternalCall)
            {
                if (TransScope.Current != null
                && args.ChangeType == DataChangeType.Modify
                && !args.OtherThenOriginal)
                    return;

                args.CancelEvent(FContractorsResource.ELEMS_LOCK_TEXT);
            }
        }

        /// <summary>
        /// Does nothing until the contractor dictionary is known, or during internal calls.
        /// </summary>
        static void FElements_AttributeChanging(object sender, Lorvomex.Common.StructTree.Struct.CancelExAttributesChangingEventArgs args)
        {
            if (SessionData.ContractorsDictionary == null)
                return;
            if (m_InternalCall)
                return;


            // An attribute change is cancelled, with an empty message, only when its element kind
            // guid equals the contractor dictionary's guid. A null ElementKindId passes.
            if (args.ElementKindId != null &&
                args.ElementKindId.GuidId == SessionData.ContractorsDictionary.Id.GuidId)
            {
                args.CancelEvent(string.Empty);
            }
        }

        static void ContractorsDictLock(object sender, Lorvomex.Common.StructTree.Struct.CancelDictionaryChangingEventArgs args)
        {
            // For an Add the incoming dictionary is the one examined; for a Modify or Delete it is
            // the existing one.
            IDict dict = args.ChangeType == DataChangeType.Add ? args.NewDict : args.OldDict;
            // A change with no dictionary object, or one raised during an internal call such as
            // _InstallContractorsDict, is never cancelled.
            if (!m_InternalCall && dict != null)
            {
                // Any change type aimed at the contractor dictionary itself is cancelled, and the
                // method stops there.
                if (dict.Id.Equals(SessionData.ContractorsDictionary.Id))
                {
                    args.CancelEvent(FContractorsResource.DICT_LOCK_TEXT);
                    return;
                }

                // The three related dictionaries may be added but not deleted or modified; any
                // other change type passes.
                if (args.ChangeType == DataChangeType.Delete)
                {
                    //blokada usuwania słowników powiązanych ze słownikiem kontrahenta
                    if (dict.Id.GuidId.Equals(Dict_ZnacznikKh_Guid)
                        || dict.Id.GuidId.Equals(Dict_RodzajKh_Guid)
                        || dict.Id.GuidId.Equals(Dict_KatalogKh_Guid)
                    )
                    {
                        args.CancelEvent(FContractorsResource.dictRemovingForbidden);
                        return;
                    }
                }
                else if (args.ChangeType == DataChangeType.Modify)
                {
                    //blokada modyfikacji słowników powiązanych ze słownikiem kontrahenta
                    if (dict.Id.GuidId.Equals(Dict_ZnacznikKh_Guid)
                        || dict.Id.GuidId.Equals(Dict_RodzajKh_Guid)
                        || dict.Id.GuidId.Equals(Dict_KatalogKh_Guid)
                    )
                    {
                        args.CancelEvent(FContractorsResource.dictModyfingForbidden);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Only deletions are checked. A person whose id matches SessionData.JustRemovingPersonId
        /// is let through, so a removal started from the contractor side is not blocked by this
        /// handler.
        /// </summary>
        static void OnPersonChanging(object sender, Lorvomex.Common.Subjects.Persons.CancelPersonChangingEventArgs e)
        {
            if (e.ChangeType == DataChangeType.Delete)
            {
                if (!CIdentifier.IsNullOrEmpty(SessionData.JustRemovingPersonId) 
                    && object.Equals(SessionData.JustRemovingPersonId, e.PersonId))
                    return;

                Dictionary<string, object> personsClasifications;
                // Reads the person's classification record as a map keyed by classification name.
                // The result is wrapped but its success is not tested before personsClasifications
                // is used.
                CResult result = new CResult(Lorvomex.Common.StructTree.Struct.FClasifications.GetRecord(FPersons.PersonKindClasificationId, e.PersonId, out personsClasifications));
                // A person with no ContractorContactPerson entry, or with that entry false, may be
                // deleted. Only a true flag cancels the deletion.
                if (personsClasifications.ContainsKey(PersonType.ContractorContactPerson.ToString()))
                {
                    if ((bool)personsClasifications[PersonType.ContractorContactPerson.ToString()])
                    {
                        e.CancelEvent(FContractorsResource.CannotRemoveContractorsPerson);
                    }
                }
            }
        }
        #endregion
        #region Dictionary

        /// <summary>
        /// Works in order: Initialize, then a lookup by ContractorsDictionaryGuid, then
        /// installation when the lookup finds nothing. dict stays null if Initialize or the lookup
        /// reports an error.
        /// </summary>
        public static IResult GetContractorsDict(out Lorvomex.Common.StructTree.Struct.IDict dict)
        {
            dict = null;

            IResult result = Initialize();
            if (result.Error)
                return result;

            CResult wsResult =
                EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsDict);

            try
            {
                // The lock object is disposed when the using block ends, so it is released on the
                // early return and when an exception is thrown.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    wsResult.Check(
                        FDicts.GetDictByGuid(ContractorsDictionaryGuid, out dict));
                    if (wsResult.Error)
                        return wsResult;

                    // A missing dictionary is not an error here; it is created on the spot.
                    if (dict == null)
                    {
                        //trzeba ewentualnie zainstalować
                        wsResult.Add(_InstallContractorsDict(out dict));
                    }
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }
            return wsResult;
        }

        /// <summary>
        /// Builds a dictionary object with the contractor guid and name and the Contractors and
        /// ContractorsElements table names, then saves it. Whatever SaveDict reports is returned,
        /// and dict is already assigned at that point.
        /// </summary>
        static IResult _InstallContractorsDict(out Lorvomex.Common.StructTree.Struct.IDict dict)
        {
            CResult wsResult = new CResult("Instalowanie słownika kontrahentów");

            // While m_InternalCall is true, ContractorsDictLock lets this dictionary's Add
            // through. The finally block resets the flag even when the save throws, so later
            // external changes are still blocked.
            m_InternalCall = true;
            try
            {
                // The typed dataset is created only to read the two table names.
                DSSubjects ds = new DSSubjects();
                DSSubjects.ContractorsDataTable baseTab = ds.Contractors;
                DSSubjects.ContractorsElementsDataTable relationTab = ds.ContractorsElements;
                dict = new Lorvomex.Common.StructTree.Struct.CDict(ContractorsDictionaryGuid, ContractorsDictionaryName, ContractorsDictionaryName, "CMN");
                dict.BaseTableName = baseTab.TableName;
                dict.RelationTableName = relationTab.TableName;
                dict.HasAccount = true;

                wsResult.Add(FDicts.SaveDict(dict));
            }
            finally
            {
                m_InternalCall = false;
            }

            return wsResult;
        }




        #endregion

        #region Contractors query methods

        ///<summary>
        /// UWAGA metoda o mocy administratora !!! Zwraca referencję do słownika w każdej sytuacji,
        /// nie prowadzi automatycznego zakładania słownika, ani <see>DataPermission</see>
        /// </summary>
        public static IResult GetContractorsDictId(out IIdentifier id)
        {
            id = null;
            IResult res = Initialize();
            if (res.Error) return res;

            CResult wsResult =
                EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsDict);
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // No lookup happens here; the id comes from the dictionary cached in
                    // SessionData. If that dictionary is null, the resulting exception is caught
                    // below and id stays null.
                    id = SessionData.ContractorsDictionary.Id;
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }
            return wsResult;

        }
        /// <summary>
        /// Runs a DISTINCT query over the Contractors table with the given conditions. It returns
        /// the DAL data reader wrapped as identifiers, not a filled table; contractorsIds is null
        /// on any error.
        /// </summary>
        public static IResult GetContractorsIds(out IDREnumerable<CDRIdentifier> contractorsIds, params ICondition[] conditions)
        {
            contractorsIds = null;
            IResult res = Initialize();
            if (res.Error)
                return res;

            CResult wsResult = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractor);
            wsResult.Check(Initialize());
            if (wsResult.Error)
                return wsResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSSubjects.ContractorsDataTable ct_tab = new DSSubjects.ContractorsDataTable();

                    IDALResult dalRes = DALFExec.ExecuteCmd(
                        new CDALRequest(ct_tab, ResultSetModifiers.Distinct, conditions));
                    wsResult.Check(dalRes);
                    if (wsResult.Error) return wsResult;

                    // Maps the column names that CDRIdentifier expects to the actual Id and Guid
                    // column names of the contractors table.
                    Dictionary<string, string> columnMappings = new Dictionary<string, string>();

                    columnMappings.Add(CDRIdentifier.IdColumnName, ct_tab.IdColumn.ColumnName);
                    columnMappings.Add(CDRIdentifier.GuidColumnName, ct_tab.GuidColumn.ColumnName);

                    // The enumerable takes the reader from the DAL result, so rows come from that
                    // reader, not from ct_tab.
                    DREnumerable<CDRIdentifier> enumerable = new DREnumerable<CDRIdentifier>(dalRes.DataReader, columnMappings);

                    contractorsIds = enumerable;
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }

            return wsResult;
        }

        #endregion

        #region Contractors

        public static IResult GetContractors(out DREnumerable<CContractor> contractors, FilterItems filterItems)
        {
            // Convenience overload with no row limit argument (-1), no joins, conditions or
            // ordering, and only filter items.
            return GetContractors(out contractors, -1, null, null, null, filterItems);
        }

        public static IResult GetContractors(out DREnumerable<CContractor> contractors, params ICondition[] extConditions)
        {
            // Passes the params conditions with maxCount -1, and null joins and ordering.
            return GetContractors(out contractors, -1, null, extConditions, null);
        }

        public static IResult GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)
        {
            return GetContractors(out contractors, maxCount, extJoins, extConditions, extOrderedCols, null);
        }

        /// <summary>
        /// Full public variant. It validates and takes the state lock but does not call Initialize
        /// itself, and it always passes false for the GUK view flag. contractors stays null on
        /// error.
        /// </summary>
        public static IResult GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, FilterItems filterItems)
        {
            contractors = null;
            CResult wsResult =
                EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractors);
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    wsResult.Check(_GetContractors(out contractors, maxCount, extJoins, extConditions, extOrderedCols, filterItems, false));
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }
            return wsResult;

        }

        public static IResult GetContractorsWithGUK(out DREnumerable<CContractor> contractors, FilterItems filterItems)
        {
            // Mirrors the GetContractors overloads; the only difference in the chain is that true
            // is passed for useGukInViews.
            return GetContractorsWithGUK(out contractors, -1, null, null, null, filterItems);
        }

        public static IResult GetContractorsWithGUK(out DREnumerable<CContractor> contractors, params ICondition[] extConditions)
        {
            return GetContractorsWithGUK(out contractors, -1, null, extConditions, null);
        }

        public static IResult GetContractorsWithGUK(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)
        {
            return GetContractorsWithGUK(out contractors, maxCount, extJoins, extConditions, extOrderedCols, null);
        }

        /// <summary>
        /// Same as the plain GetContractors full variant, including the absence of an Initialize
        /// call, apart from the true GUK flag.
        /// </summary>
        public static IResult GetContractorsWithGUK(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, FilterItems filterItems)
        {
            contractors = null;
            CResult wsResult =
                EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractors);
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    wsResult.Check(_GetContractors(out contractors, maxCount, extJoins, extConditions, extOrderedCols, filterItems, true));
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }
            return wsResult;
        }

        /// <summary>
        /// Internal shortcut that places the params conditions into the six-argument overload with
        /// -1 and null for the rest.
        /// </summary>
        static IResult _GetContractors(out DREnumerable<CContractor> contractors, bool useGukInViews, params ICondition[] extConditions)
        {
            return _GetContractors(out contractors, -1, null, extConditions, null, useGukInViews);
        }

        /// <summary>
        /// Requests a reader with no external dataset, result columns, aggregates, grouping or
        /// filter items. It wraps the reader only when the request succeeded and a reader was
        /// returned, so a successful result can still come with null contractors.
        /// </summary>
        static IResult _GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, bool useGukInViews)
        {
            DALDataReader reader;
            IResult result =
                _GetContractorsReader(null, out reader, maxCount, null, extJoins, extConditions, extOrderedCols, null, null, null, useGukInViews);

            if (result.Success && reader != null)
            {
                contractors = new DREnumerable<CContractor>(reader);
                return result;
            }

            contractors = null;
            return result;
        }

        /// <summary>
        /// Identical to the overload above, except that filterItems is forwarded to the reader.
        /// </summary>
        static IResult _GetContractors(out DREnumerable<CContractor> contractors, int maxCount, IEnumerable<IJoinCriteria> extJoins,
            IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, FilterItems filterItems, bool useGukInViews)
        {
            DALDataReader reader;
            IResult result =
                _GetContractorsReader(null, out reader, maxCount, null, extJoins, extConditions, extOrderedCols, null, null, filterItems, useGukInViews);

            if (result.Success && reader != null)
            {
                contractors = new DREnumerable<CContractor>(reader);
                return result;
            }

            contractors = null;
            return result;
        }

        #endregion

        #region ContractorsReader

        public static IResult GetContractorsReader(out DALDataReader dataReader, params ICondition[] extConditions)
        {
            // Shortest reader overload: no joins, and otherwise the same defaults as the next one.
            return GetContractorsReader(out dataReader, null, extConditions);
        }

        public static IResult GetContractorsReader(out DALDataReader dataReader, IEnumerable<IJoinCriteria> extJoins, params ICondition[] extConditions)
        {
            // Uses -1 for the row limit, default result columns (null) and no ordering.
            return GetContractorsReader(out dataReader, -1, null, extJoins, extConditions, null);
        }

        [Obsolete("Używać GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, " +
            "IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)")]
        [Lorvomex.Common.Defs.ObsoleteFrom("10.2.1.0")]
        public static IResult GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IOrderedCol[] orderedCols,
            IEnumerable<IJoinCriteria> extJoins, params ICondition[] extConditions)
        {
            // Deprecated shape in which ordering is passed as an array before the joins. It
            // reorders the arguments into the current signature with default result columns.
            return GetContractorsReader(out dataReader, maxRowsCount, null, extJoins, extConditions, orderedCols);
        }

        /// <summary>
        /// Pobiera reader kontrahentów, można podać odpowiednie warunki </summary>
        /// <param name="dataReader">reader z kontrahentami</param>
        /// <param name="maxRowsCount">maksymalna liczba zwróconych kontrahentów, pierwszych n zgodnie z podanym sortowaniem</param">
        /// <param name="extResultColumns">kolumny wynikowe zapytania, jeżeli null lub empty domyślne kolumny</param>
        /// <param name="extJoins">warunki złączeń dodatkowych tabel</param>
        /// <param name="extConditions">warunki wyboru, jeżeli null to bez warunków</param>
        /// <param name="extOrderedCols">sortowanie, jeżeli null to bez sortowania</param>
        /// <returns></returns>
        public static IResult GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)
        {
            // Adds null aggregates and grouping.
            return GetContractorsReader(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, null, null);
        }

        /// <summary>
        /// Pobiera reader kontrahentów, można podać odpowiednie warunki </summary>
        /// <param name="dataReader">reader z kontrahentami</param>
        /// <param name="maxRowsCount">maksymalna liczba zwróconych kontrahentów, pierwszych n zgodnie z podanym sortowaniem</param">
        /// <param name="extResultColumns">kolumny wynikowe zapytania, jeżeli null lub empty domyślne kolumny</param>
        /// <param name="extJoins">warunki złączeń dodatkowych tabel</param>
        /// <param name="extConditions">warunki wyboru, jeżeli null to bez warunków</param>
        /// <param name="extOrderedCols">sortowanie, jeżeli null to bez sortowania</param>
        /// <param name="extAggregates">agregaty</param> 
        /// <returns></returns> 
        public static IResult GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates)
        {
            // Adds null grouping to the chain.
            return GetContractorsReader(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, null);
        }

        /// <summary>
        /// Pobiera reader kontrahentów, można podać odpowiednie warunki </summary>
        /// <param name="dataReader">reader z kontrahentami</param>
        /// <param name="maxRowsCount">maksymalna liczba zwróconych kontrahentów, pierwszych n zgodnie z podanym sortowaniem</param">
        /// <param name="extResultColumns">kolumny wynikowe zapytania, jeżeli null lub empty domyślne kolumny</param>
        /// <param name="extJoins">warunki złączeń dodatkowych tabel</param>
        /// <param name="extConditions">warunki wyboru, jeżeli null to bez warunków</param>
        /// <param name="extOrderedCols">sortowanie, jeżeli null to bez sortowania</param>
        /// <param name="extAggregates">agregaty</param>
        /// <param name="extGroupping">grupowania</param>
        /// <returns></returns>
        public static IResult GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols,
            IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping)
        {
            // Adds null filter items to the chain.
            return GetContractorsReader(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, null);
        }
        public static IResult GetContractorsReader(out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns,
    IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols,
    IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
        {
            // Adds a null external dataset, which ends the public chain at the full overload
            // below.
            return GetContractorsReader(null, out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, filterItems);
        }
        /// <summary>
        /// Every public reader overload ends here. It calls Initialize, takes the state lock and
        /// always passes false for the GUK view flag. dataReader is null whenever validation,
        /// initialization or the query fails, or when an exception is thrown.
        /// </summary>
        public static IResult GetContractorsReader(DSSubjects extDataSet, out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns,
            IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols,
            IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
        {
            dataReader = null;

            CResult wsResult =
                EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsReader);
            wsResult.Check(Initialize());
            if (wsResult.Error)
                return wsResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The reader is handed back to the caller after the lock is released, so the
                    // caller reads rows outside this block.
                    wsResult.Check(_GetContractorsReader(extDataSet, out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, filterItems, false));
                }
            }
            catch (Exception ex)
            {
                wsResult.Add(ex);
            }
            return wsResult;
        }
        #endregion
        #region ContractorsReader with GUK

        public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, params ICondition[] extConditions)
        {
            // Same shape as the plain reader overloads, but it forwards into the
            // GetContractorsReaderWithGUK chain.
            return GetContractorsReaderWithGUK(out dataReader, null, extConditions);
        }

        public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, IEnumerable<IJoinCriteria> extJoins, params ICondition[] extConditions)
        {
            // Uses -1 for the row limit, null result columns and no ordering, as the plain
            // GetContractorsReader overload does.
            return GetContractorsReaderWithGUK(out dataReader, -1, null, extJoins, extConditions, null);
        }

        #endregion
    }
}
