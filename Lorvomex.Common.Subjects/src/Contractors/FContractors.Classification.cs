/*
 * Keeps contractors attached to a three-dimension classification (znacznik, rodzaj, katalog) and
 * reads those attachments back. The public SetContractorDimAttrs overloads check their input, call
 * Initialize and work inside the scope from FApplication.AcquireStateLockIf. They find the
 * contractor when given only its identifier and pass everything to _SetContractorDimAttrs. That
 * method turns any shortcuts into element identifiers and calls FClasifications.ClasifyRecord.
 * InitializeContractorClassification fills the shared ClasifSessionData with element kind ids,
 * dimension ids, the classification id and empty caches, and registers change handlers that
 * DeinitializeContractorClassification removes again. GetClasificatedElements reads a contractor's
 * classified elements through a DAL join, and the two After... methods add or remove the
 * classification record when a contractor is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Contractors
{
    public static partial class FContractors
    {
        #region Operations
        /// <summary>
        /// Fixed operation Guids for contractors, exposed one by one and together through All.
        /// </summary>
        public static class OperationsGuids
        {
            #region fields
            /// <summary>
            /// Each Guid is parsed once, when the type is first initialized, and stays the same for
            /// the life of the process.
            /// </summary>
            public static readonly Guid Access = new Guid("{D81460E9-D62B-46c3-AF3A-B24B8E998166}");
            public static readonly Guid View = new Guid("{6B12C9E0-7DDE-425d-949B-E1BAC2A03886}");
            public static readonly Guid Remove = new Guid("{A546F15F-50DD-428b-A486-F6810DB88C64}");
            public static readonly Guid EditIdentify = new Guid("{1622CBBB-D198-4236-8B10-B6E384F29881}");
            public static readonly Guid Edit = new Guid("{0C33B1FB-24DC-4f78-A3AF-5B241F21D3A7}");
            public static readonly Guid Activity = new Guid("{5B09486B-355F-41db-BB92-2923428ED4A8}");
            #endregion fields
            #region properties
            public static Guid[] All
            {
                get
                {
                    // A new array is built on every get, so a caller that changes the returned
                    // array changes neither the fields nor what other callers receive; it holds
                    // the six constants in declaration order.
                    return new Guid[]
                    {
                        OperationsGuids.Access, OperationsGuids.View, OperationsGuids.Remove,
                        OperationsGuids.EditIdentify, OperationsGuids.Edit, OperationsGuids.Activity
                    };
                }
            }
            #endregion properties
        }
        #endregion Operations

        // Klasa do przechowywania danych sesji
        private partial class CSessionData
        {
            #region fields
            public IIdentifier JustRemovingPersonId = CIdentifier.Empty; //jeszcze wogóle nie usunięty
            #region operations
            /// <summary>
            /// Six per-session operation identifiers whose names follow those in OperationsGuids;
            /// each starts as CIdentifier.Empty.
            /// </summary>
            public IIdentifier AccessOperationId = CIdentifier.Empty;
            public IIdentifier ViewOperationId = CIdentifier.Empty;
            public IIdentifier RemoveOperationId = CIdentifier.Empty;
            public IIdentifier EditIdentifyOperationId = CIdentifier.Empty;
            public IIdentifier EditOperationId = CIdentifier.Empty;
            public IIdentifier ActivityOperationId = CIdentifier.Empty;
            #endregion operations slownik operacji na osobach
            /// <summary>
            /// Stays null until it is assigned, so code that reads it has to allow for null.
            /// </summary>
            public CDict ContractorsDictionary = null; // słownik otwarty umożliwiających dostęp do danych osób
            #endregion fields
        }

        #region Klasyfikacja kontrahentów
        /// <summary>
        /// Ustawia domyślne wartości dla wszystkich wymiarów kontrahenta
        /// </summary>
        private static IResult _SetDefaultDimAttrs(IIdentifier znacznikId,
            IIdentifier rodzajId,
            IIdentifier katalogId,
            string znacznikShortcut,
            string rodzajShortcut,
            string katalogShortcut)
        {
            // The result is named from the resource, and no parameter validators are passed, so
            // any identifier or shortcut combination reaches the body.
            CResult ret = EVRIVIKParamsValidator.Validate(FContractorsResource.SetDefaultDimAttrs);

            try
            {
                // A shortcut wins over the matching identifier, and a null shortcut leaves that
                // identifier as passed. Example: znacznikShortcut "A", the other shortcuts null
                // and rodzajId R gives a znacznikId resolved from "A", while rodzajId stays R and
                // katalogId stays as passed.
                if (znacznikShortcut != null || rodzajShortcut != null || katalogShortcut != null)
                {
                    IIdentifier _znacznikId = null;
                    IIdentifier _rodzajId = null;
                    IIdentifier _katalogId = null;
                    // All three shortcuts are resolved in one call; if that fails, the method
                    // returns before any default value is written.
                    ret.Check(GetAttrsIdsByShortcuts(znacznikShortcut, rodzajShortcut, katalogShortcut, out _znacznikId, out _rodzajId, out _katalogId));
                    if (!ret.Success)
                        return ret;

                    if (znacznikShortcut != null)
                        znacznikId = _znacznikId;
                    if (rodzajShortcut != null)
                        rodzajId = _rodzajId;
                    if (katalogShortcut != null)
                        katalogId = _katalogId;
                }

                // Values are element GuidIds keyed by the dimension ids stored in
                // ClasifSessionData; a null identifier leaves its dimension out of the dictionary
                // instead of adding a null value.
                Dictionary<IIdentifier, object> dimensionValues = new Dictionary<IIdentifier, object>();
                //Ustawianie wartości znaczników
                if (znacznikId != null)
                {
                    dimensionValues.Add(ClasifSessionData.DimZnaczId, znacznikId.GuidId);
                }
                //Ustawianie wartości rodzajów
                if (rodzajId != null)
                {
                    dimensionValues.Add(ClasifSessionData.DimRodzId, rodzajId.GuidId);
                }
                if (katalogId != null)
                {
                    dimensionValues.Add(ClasifSessionData.DimKatId, katalogId.GuidId);
                }

                // The defaults are written against the contractors classification id cached in
                // ClasifSessionData, so the session data must already be filled.
                ret.Check(FClasifications.SetDimensionsDefaultValues(ClasifSessionData.ContractorsClasificationId, dimensionValues));
            }
            catch (Exception e)
            {
                // Exceptions are gathered into the result and not rethrown, so callers only see
                // failure through the returned IResult.
                ret.Add(e);
            }

            return ret;
        }

        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IIdentifier contractorId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // contractorId is not checked here; GetContractor is what reports a missing or bad
            // identifier.
            CResult ret = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs);

            // Initialize runs before anything reads ClasifSessionData; on failure the method
            // returns before taking the state lock.
            ret.Check(Initialize());
            if (!ret.Success)
                return ret;

            try
            {
                // The object from AcquireStateLockIf is disposed at the end of the using block, so
                // the contractor lookup and the classification run inside one scope.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    // Classification runs only when the lookup succeeded. With null identifiers
                    // passed on, a dimension whose shortcut is null reaches ClassifyRecord with a
                    // null value.
                    ret.Check(GetContractor(contractorId, out contractor));
                    if (ret.Success)
                        ret.Check(_SetContractorDimAttrs(contractor, null, null, null, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }
        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IContractor contractor, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // The validator needs a non-null contractor with a non-empty Id. Its outcome is in
            // result, so the Success test after Initialize covers both checks.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs,
                                                         new CParamValidator("contractor", contractor, contractor != null && !CIdentifier.IsNullOrEmpty(contractor.Id)));

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // This overload skips the lookup and classifies the given contractor object
                    // using shortcuts only.
                    result.Check(_SetContractorDimAttrs(contractor, null, null, null, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IContractor contractor, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // Takes identifiers and shortcuts together; per dimension, a non-null shortcut
            // replaces the identifier given with it.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs,
                                                         new CParamValidator("contractor", contractor, contractor != null && !CIdentifier.IsNullOrEmpty(contractor.Id)));

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetContractorDimAttrs(contractor, znacznikId, rodzajId, katalogId, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IIdentifier contractorId, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // Same mix of identifiers and shortcuts as the overload above, but the contractor is
            // first looked up from its identifier inside the lock.
            CResult ret = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs);

            ret.Check(Initialize());
            if (!ret.Success)
                return ret;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    ret.Check(GetContractor(contractorId, out contractor));
                    if (ret.Success)
                        ret.Check(_SetContractorDimAttrs(contractor, znacznikId, rodzajId, katalogId, znacznikShortcut, rodzajShortcut, katalogShortcut));
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }
        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IContractor contractor, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId)
        {
            // Identifiers only: with all shortcuts null, _SetContractorDimAttrs skips shortcut
            // resolution and uses the identifiers as given.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs,
                                                         new CParamValidator("contractor", contractor, contractor != null && !CIdentifier.IsNullOrEmpty(contractor.Id)));

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetContractorDimAttrs(contractor, znacznikId, rodzajId, katalogId, null, null, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }
        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        private static IResult _SetContractorDimAttrs(IContractor contractor, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
        {
            // Shared worker for every SetContractorDimAttrs overload; callers have already run
            // Initialize and either validated the contractor or looked it up, so contractor.Id can
            // be read here.
            CResult ret = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs);

            try
            {
                // Same precedence rule as in _SetDefaultDimAttrs. Example: rodzajShortcut "B" with
                // rodzajId R2 gives the identifier resolved from "B", and R2 is dropped.
                if (znacznikShortcut != null || rodzajShortcut != null || katalogShortcut != null)
                {
                    IIdentifier _znacznikId = null;
                    IIdentifier _rodzajId = null;
                    IIdentifier _katalogId = null;
                    ret.Check(GetAttrsIdsByShortcuts(znacznikShortcut, rodzajShortcut, katalogShortcut, out _znacznikId, out _rodzajId, out _katalogId));
                    if (!ret.Success)
                        return ret;

                    if (znacznikShortcut != null)
                        znacznikId = _znacznikId;
                    if (rodzajShortcut != null)
                        rodzajId = _rodzajId;
                    if (katalogShortcut != null)
                        katalogId = _katalogId;
                }
                // Unlike the defaults path, all three dimensions are always added, with
                // IIdentifier values that may be null rather than GuidIds, so the classification
                // call receives a value for every dimension.
                Dictionary<IIdentifier, IIdentifier> dimensionValues = new Dictionary<IIdentifier, IIdentifier>();
                //Ustawianie wartości znaczników
                dimensionValues.Add(ClasifSessionData.DimZnaczId, znacznikId);
                //Ustawianie wartości rodzajów
                dimensionValues.Add(ClasifSessionData.DimRodzId, rodzajId);
                dimensionValues.Add(ClasifSessionData.DimKatId, katalogId);

                //Klasyfikujemy
                ret.Check(FClasifications.ClasifyRecord(ClasifSessionData.ContractorsClasificationId, contractor.Id, dimensionValues));
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }

        /// <summary>
        /// Ustawienie wartości skrótów wymiarów dla kontrahenta
        /// </summary>
        public static IResult SetContractorDimAttrs(IIdentifier contractorId, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId)
        {
            // Looks up the contractor by identifier and then classifies it by identifiers only,
            // with no shortcut resolution.
            CResult ret = EVRIVIKParamsValidator.Validate(FContractorsResource.SetContractorDimAttrs);

            ret.Check(Initialize());
            if (!ret.Success)
                return ret;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IContractor contractor;
                    ret.Check(GetContractor(contractorId, out contractor));
                    if (ret.Success)
                        ret.Check(_SetContractorDimAttrs(contractor, znacznikId, rodzajId, katalogId, null, null, null));
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }
        /// <summary>
        /// Zwraca identyfikator klasyfikacji kontrahentów
        /// </summary>
        public static IResult GetContractorsClasificationId(out IIdentifier id)
        {
            // The result is named after the running method through reflection, not from a
            // resource.
            CResult ret = new CResult(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            id = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Lazy cache: while the session id is still Empty, the classification is read
                    // by ContractorsClasificationGuid and stored, and later calls return the
                    // stored id without a lookup.
                    if (ClasifSessionData.ContractorsClasificationId.Equals(CIdentifier.Empty))
                    {
                        DataSetClasifications.ClasificationsRow clsRow;
                        ret.Check(FClasifications.GetClasification(new CIdentifier(ContractorsClasificationGuid), out clsRow));
                        // On a lookup error the method returns with id still null.
                        if (ret.Error)
                            return ret;

                        // A lookup that succeeds but finds no row is reported as
                        // ObjectNotFoundException plus an info message, and id stays null.
                        if (clsRow == null)
                        {
                            ret.Add(new ObjectNotFoundException("Nie znaleziono klasyfikacji kontrahentów"));
                            ret.AddInfo("Nie znaleziono klasyfikacji kontrahentów");
                            return ret;
                        }
                        // The cached identifier combines the row's Id and Guid.
                        ClasifSessionData.ContractorsClasificationId = new CIdentifier(clsRow.Id, clsRow.Guid);
                    }
                    id = ClasifSessionData.ContractorsClasificationId;
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }
        /// <summary>
        /// Zwraca sklasyfikowane elementy kontrahenta
        /// </summary>
        public static IResult GetClasificatedElements(IIdentifier contractorId, out Dictionary<string, IElement> DimElements)
        {
            // The first validator checks contractorId against null and CIdentifier.Empty. The
            // second needs the Global flag in contractorId.Kind, since the query filters on
            // contractorId.GuidId.
            CResult ret = EVRIVIKParamsValidator.Validate("Pobieranie sklasyfikowanych elementów kontrahenta",
                new CParamValidator("contractorId", contractorId, null, CIdentifier.Empty),
                new CParamValidator("contractorId2", contractorId, contractorId != null && (contractorId.Kind & IdentifierKind.Global) != 0));

            // The dictionary and its three keys are set before any early return, so callers always
            // get all three shortcuts as keys, and a null value means no element was found for
            // that dimension.
            DimElements = new Dictionary<string, IElement>();

            // przygotowanie słownika - domyślnie każdy akronim dostaje wartość pustą
            DimElements.Add(Dict_ZnacznikKh_Shortcut, null);
            DimElements.Add(Dict_RodzajKh_Shortcut, null);
            DimElements.Add(Dict_KatalogKh_Shortcut, null);

            // A failed validation or initialization returns here, with every entry still null.
            ret.Check(Initialize());
            if (!ret.Success)
                return ret;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DSSubjects.ElementsDataTable ElementsTable = new DSSubjects.ElementsDataTable();
                    // The classification table schema gives the columns used in the join request,
                    // one per dimension plus the element id column, each found by name through
                    // FClasifications.
                    DataTable clasificationTable = FClasifications.GetClasificationTable(ClasifSessionData.ContractorsClasificationId);
                    // These column objects feed the DAL request below, which joins ElementsTable
                    // rows to the contractor's classification row along the lines of the Csql
                    // comment.
                    DataColumn clasificationZnacznikColumn = clasificationTable.Columns[FClasifications.DimColumnName(Dict_ZnacznikKh_Shortcut)],
                               clasificationRodzajColumn = clasificationTable.Columns[FClasifications.DimColumnName(Dict_RodzajKh_Shortcut)],
                               clasificationKatalogColumn = clasificationTable.Columns[FClasifications.DimColumnName(Dict_KatalogKh_Shortcut)],
                               clasificationElementIdColumn = clasificationTable.Columns[FClasifications.ClasificationElementIdColumnName];

                    // Csql: SELECT *
                    //       FROM [ElementsTable], [ClasificationsTable]
                    //       WHERE
                    //           ( [ClasifTable].[ElementId] = @GuidId AND
                    //             [ElementsTable].[Guid] = [ClasifTable].[Znacznik]
                    //           ) OR
                    //           ( [ClasifTable].[ElementId] = @GuidId AND
                    //             [ElementsTable].[Guid] = [ClasifTable].[Rodzaj]
                    //           ) OR
                    //           ( [ClasifTable].[ElementId] = @GuidId AND
                    //             [ElementsTable].[Guid] = [ClasifTable].[Katalog]
                    //           )
                    IDALResult dalresult = DALFExec.ExecuteCmd(
                        new CDALRequest(
                                null,
                                null,
                                CDALRequest.GetResCols(ElementsTable),
                                new IJoinCriteria[] { 
                                    new CJoinCriteria(clasificationZnacznikColumn,
                                ElementsTable.GuidColumn, SSJoinType.LeftInner, 
                                new ICondition[] { 
                                        new CCondition( SSLogic.None, clasificationElementIdColumn, SSOperationType.Equal, contractorId.GuidId),
                                        new CCondition( SSLogic.And, ElementsTable.GuidColumn, SSOperationType.Equal, clasificationRodzajColumn),
                                        new CCondition( SSLogic.None, clasificationElementIdColumn, SSOperationType.Equal, contractorId.GuidId),
                                        new CCondition( SSLogic.And, ElementsTable.GuidColumn, SSOperationType.Equal, clasificationKatalogColumn),
                                        new CCondition( SSLogic.None, clasificationElementIdColumn, SSOperationType.Equal, contractorId.GuidId)
                                    }
                                )
                                },
                                new ICondition[0],
                                null,
                                null,
                                null,
                                ResultSetModifiers.None
                        ));
                    // A DAL failure ends the method, and the dictionary keeps the nulls it already
                    // holds.
                    ret.Check(dalresult);
                    if (!ret.Success)
                        return ret;

                    // The joined rows come back in the "LastJoinRead" table.
                    // MissingSchemaAction.Error makes Merge throw if that table has columns that
                    // ElementsTable lacks, and the catch below turns that into a result error.
                    ElementsTable.Merge(dalresult.ResultDataSet.Tables["LastJoinRead"], false, MissingSchemaAction.Error);
                    // Each merged row becomes a CElement and is placed by its element kind.
                    foreach (DSSubjects.ElementsRow element in ElementsTable)
                    {
                        // The kind identifier holds only the integer ElementKindId and Guid.Empty
                        // as its Guid.
                        IElement value = new CElement(
                            new CIdentifier(element.ElementId, element.Guid),
                            element.Shortcut,
                            element.Title,
                            element.Active,
                            element.AccountNo,
                            element.Description,
                            null,
                            new CIdentifier(element.ElementKindId, Guid.Empty));

                        // The kind is matched on the IntId of the kind ids stored by
                        // InitializeContractorClassification. The three tests are not chained with
                        // else, so a later row of the same kind overwrites an earlier one: two
                        // Znacznik rows leave the second in the dictionary.
                        if (element.ElementKindId == ClasifSessionData.ZnacznikEkId.IntId)
                            DimElements[Dict_ZnacznikKh_Shortcut] = value;

                        if (element.ElementKindId == ClasifSessionData.RodzajEkId.IntId)
                            DimElements[Dict_RodzajKh_Shortcut] = value;

                        if (element.ElementKindId == ClasifSessionData.KatalogEkId.IntId)
                            DimElements[Dict_KatalogKh_Shortcut] = value;
                    }
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }

            return ret;
        }
        #endregion Klasyfikacja kontrahentów

        #region Wewnętrzne funkcje sesji do obsługi klasyfikacji kontrahentów
        /// <summary> Funkcja wewnetrzna </summary>
        private static IResult DeinitializeContractorClassification()
        {
            // Takes the three change handlers back off, using the element kind ids still held in
            // ClasifSessionData, so it has to run before those ids change.
            CResult ret = EVRIVIKParamsValidator.Validate("Deinicjalizacja klasyfikacji kontrahentow");

            /* Wyrejestrowanie zdarzeń  */
            ret.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.ZnacznikEkId, new EventHandler<CancelElementChangingEventArgs>(DimZnacznikElementsChangeEventHandler)));
            // Delegates made from the same static method with no target are equal, so these new
            // instances match the ones created during registration.
            ret.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.RodzajEkId, new EventHandler<CancelElementChangingEventArgs>(DimRodzajElementsChangeEventHandler)));
            ret.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.KatalogEkId, new EventHandler<CancelElementChangingEventArgs>(DimKatalogElementsChangeEventHandler)));
            // Results are gathered with Add and not Check, so all three unregister calls run
            // whatever the earlier ones returned.
            return ret;
        }
        /// <summary> Funkcja wewnetrzna </summary>
        private static IResult InitializeContractorClassification()
        {
            // Order of steps: element kinds, then caches and handlers, then the classification
            // definition and classification, then dimensions. Dimension ids and the classification
            // id are written to the session only at the end.
            CResult ret = EVRIVIKParamsValidator.Validate("Inicjalizacja klasyfikacji kontrahentow");
            try
            {
                /* Ustalenie identyfikatorów rodzajów elementów klasyfikacji kontrahentów. */
                IElementKind ek;
                // Element kinds are found by shortcut; a missing kind is reported as
                // ObjectNotFoundException and returns before anything is written to
                // ClasifSessionData.
                ret.Check(FElementKind.GetElementKindByShortcut(Dict_ZnacznikKh_Shortcut, out ek));
                if (ret.Error)
                    return ret;

                if (ek == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_ZnacznikKh_Shortcut + "\""));
                    ret.AddInfo("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_ZnacznikKh_Shortcut + "\"");
                    return ret;
                }

                IElementKind ek1;
                ret.Check(FElementKind.GetElementKindByShortcut(Dict_RodzajKh_Shortcut, out ek1));
                if (ek1 == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_RodzajKh_Shortcut + "\""));
                    ret.AddInfo("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_RodzajKh_Shortcut + "\"");
                    return ret;
                }

                IElementKind ek2;
                ret.Check(FElementKind.GetElementKindByShortcut(Dict_KatalogKh_Shortcut, out ek2));
                if (ek2 == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_KatalogKh_Shortcut + "\""));
                    ret.AddInfo("Nie znaleziono rodzaju elementu o skrócie \"" + Dict_KatalogKh_Shortcut + "\"");
                    return ret;
                }

                // wszystko gotowe
                // przypisanie wszystkich odczytanych wartości do danych sesji
                ClasifSessionData.ZnacznikEkId = ek.Id;
                ClasifSessionData.RodzajEkId = ek1.Id;
                ClasifSessionData.KatalogEkId = ek2.Id;

                // Each initialization replaces the three caches with new empty dictionaries, so
                // identifiers cached in an earlier session are dropped.
                ClasifSessionData.CashedZnacznikElemIds = new Dictionary<string, IIdentifier>();
                ClasifSessionData.CashedRodzajElemIds = new Dictionary<string, IIdentifier>();
                ClasifSessionData.CashedKatalogElemIds = new Dictionary<string, IIdentifier>();

                // The handlers are registered for the kind ids just stored.
                // DeinitializeContractorClassification unregisters them by reading those same
                // session fields.
                ret.Add(FElements.RegisterForElementChanging(ClasifSessionData.ZnacznikEkId, new EventHandler<CancelElementChangingEventArgs>(DimZnacznikElementsChangeEventHandler)));
                ret.Add(FElements.RegisterForElementChanging(ClasifSessionData.RodzajEkId, new EventHandler<CancelElementChangingEventArgs>(DimRodzajElementsChangeEventHandler)));
                ret.Add(FElements.RegisterForElementChanging(ClasifSessionData.KatalogEkId, new EventHandler<CancelElementChangingEventArgs>(DimKatalogElementsChangeEventHandler)));

                /* Ustalenie identyfikatora klasyfikacji kontrahentów. */
                DataSetClasifications.ClasificationsDefRow clasifdefRow = null;
                IIdentifier ClasifDefId = CIdentifier.Empty;

                // If the definition is missing, this is not treated as an error: ClasifDefId stays
                // Empty, the classification lookup below is skipped and the session classification
                // id ends up Empty.
                ret.Check(FClasifications.GetClasificationDef(new CIdentifier(ContractorsClasificationDefGuid), out clasifdefRow));
                if (!ret.Success)
                    return ret;

                if (clasifdefRow != null)
                    ClasifDefId = new CIdentifier(clasifdefRow.Id, clasifdefRow.Guid);

                DataSetClasifications.ClasificationsRow clasifRow = null;
                IIdentifier ContractorsClasificationId = CIdentifier.Empty;
                // The classification is only looked up when its definition exists; a missing
                // classification under an existing definition is reported as not found.
                if (!ClasifDefId.Equals(CIdentifier.Empty))
                {
                    ret.Check(FClasifications.GetClasification(new CIdentifier(ContractorsClasificationGuid), out clasifRow));
                    if (clasifRow != null)
                        ContractorsClasificationId = new CIdentifier(clasifRow.Id, clasifRow.Guid);
                    else
                    {
                        ret.Add(new ObjectNotFoundException("Nie znaleziono klasyfikacji kontrahentów"));
                        ret.AddInfo("Nie znaleziono klasyfikacji kontrahentów");
                        return ret;
                    }
                }

                IIdentifier shortcutsDimensionId;
                // Each dimension is found by its Guid, and a missing dimension ends initialization
                // with ObjectNotFoundException before any dimension id is stored.
                ret.Check(FDimensions.GetDimensionByGuid(dim_ZnacznikKh_Guid, out shortcutsDimensionId));
                if (shortcutsDimensionId == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono wymiaru znaczników kontrahentów"));
                    ret.AddInfo("Nie znaleziono wymiaru znaczników kontrahentów");
                    return ret;
                }

                IIdentifier DimRodzDimensionId;
                ret.Check(FDimensions.GetDimensionByGuid(dim_RodzajKh_Guid, out DimRodzDimensionId));
                if (DimRodzDimensionId == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono wymiaru rodzajów kontrahentów"));
                    ret.AddInfo("Nie znaleziono wymiaru rodzajów kontrahentów");
                    return ret;
                }

                IIdentifier DimKatDimensionId;
                ret.Check(FDimensions.GetDimensionByGuid(dim_KatalogKh_Guid, out DimKatDimensionId));
                if (DimKatDimensionId == null)
                {
                    ret.Add(new ObjectNotFoundException("Nie znaleziono wymiaru katalogu kontrahentów"));
                    ret.AddInfo("Nie znaleziono wymiaru katalogu kontrahentów");
                    return ret;
                }

                // All three dimension ids are stored together, and only after all three were
                // found, so the session never holds a partial set from this pass.
                ClasifSessionData.DimZnaczId = shortcutsDimensionId;
                ClasifSessionData.DimRodzId = DimRodzDimensionId;
                ClasifSessionData.DimKatId = DimKatDimensionId;

                // Written last and possibly Empty; GetContractorsClasificationId treats Empty as
                // not yet loaded and tries the lookup again when next called.
                ClasifSessionData.ContractorsClasificationId = ContractorsClasificationId;
            }
            catch (Exception e)
            {
                ret.Add(e);
            }
            return ret;
        }
        #endregion Wewnętrzne funkcje sesji do obsługi klasyfikacji kontrahentów

        #region Obsługa cache w sesji
        /// <summary>
        /// Metoda usuwająca rekord klasyfikacji po usunięciu kontrahenta z bazy
        /// </summary>
        private static IResult AfterRemovedContractor(IIdentifier contractorid)
        {
            // The result is named through reflection. When ConflictsTablesScope.InScope is set,
            // the method returns at once without touching the classification.
            CResult ret = new CResult(System.Reflection.MethodInfo.GetCurrentMethod().Name);
            // jeżeli chcemy cofnąć operację określoną w ewencie to natychmiast wychodzimy
            if (ConflictsTablesScope.InScope)
                return ret;
            try
            {
                IIdentifier ClasificationId;
                // The classification id comes from the lazy cache, so this works even if it was
                // not resolved at initialization.
                ret.Check(GetContractorsClasificationId(out ClasificationId));
                if (ret.Error)
                    return ret;

                // Only an erroring removal status is merged into ret; a status that is not an
                // error is dropped.
                IResult clasificationRemoveStatus = FClasifications.RemoveRecord(ClasificationId,
                                                                                   contractorid);
                if (clasificationRemoveStatus.Error)
                    ret.Add(clasificationRemoveStatus);
            }
            catch (Exception e)
            {
                ret.Add(e);
            }
            return ret;
        }
        /// <summary>
        /// Metoda dodająca rekord klasyfikacji po dodaniu kontrahenta do bazy
        /// </summary>
        private static IResult AfterAddedContractor(IIdentifier contractorid)
        {
            // Returns at once during a conflict action. There is no try/catch here, so exceptions
            // from the calls below go to the caller.
            CResult ret = EVRIVIKParamsValidator.Validate("AfterAddedContractor");

            // teraz są to tylko operacje systemowe - nie mogę cofać
            if (ObjectWriteScope.IsConflictAction)
                return ret;

            IIdentifier ClasificationId;
            ret.Check(GetContractorsClasificationId(out ClasificationId));
            if (ret.Error)
                return ret;

            // An empty dimension dictionary creates the contractor's classification record with no
            // dimension values given.
            ret.Check(FClasifications.ClasifyRecord(ClasificationId, contractorid, new Dictionary<IIdentifier, IIdentifier>()));
            return ret;
        }
        #endregion Obsługa cache w sesji
    }
}
