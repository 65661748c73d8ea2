using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Data;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Metody odpowiadające za obsługę elementów w Symfonii.
    /// </summary>
    /// <remarks>
    /// Klasa udostępnia metody umożliwiające wykonywanie wszystkich operacji na elementach Symfonii:
    /// dodawanie, odczyt, usuwanie itp.
    /// Wszystkie metody zwracają wynik wykonania operacji w postaci obiektu implementującego interfejs IResult.
    /// Operacje wielokrotne: dodawanie wielu elementów, usuwanie wielu elementów itp. są wykonywane w obrębie jednej transakcji.
    /// W przypadku powodzenia wszystkie operacje są zatwierdzane.
    /// W przypadku porażki wszystkie wykonane operacje zostają wycofane.
    /// </remarks>
    public static partial class FElements
    {
        /// <summary>
        /// Zwraca obiekt realizujący kryteria potrzebne przy zapisie danych tego elementu.
        /// </summary>
        /// <param name="element">Element dla którego kryteria mają być sprawdzone.</param>
        /// <param name="compliedCriteria">Tutaj ustawiony zrealizowanych kryteriów.</param>
        /// <returns>True, jeżeli operacja wykonana prawidłowo, false jeżeli wystąpiły błędy.</returns>
        private static IResult _GetCompliedCriteria(IElement element, out CompliedCriteria compliedCriteria)
        {
            compliedCriteria = null;

            var res = CResult.New("_GetCompliedCriteria");
            // For Undefined, Add and Update the element gets criteria; every other parent action
            // yields exactly one criterion carrying that action with no ids, so _SaveElement runs
            // the matching case once.
            if (ObjectWriteScope.ParentAction == WriteAction.None || ObjectWriteScope.ParentAction == WriteAction.New ||
                ObjectWriteScope.ParentAction == WriteAction.Update)
            {
                if (ObjectWriteScope.ParentAction == WriteAction.None)
                {
                    //poniżej jest sprawdzane czy kryteria w ogóle są zdefiniowane,
                    //jak nie ma żadnego kryterium, to będzie prawdziwe gałąź z compliedCriteria.DefinedCriteriaCount == 0
                    //co oznacza chyba, że utworzy się rodzaj domyślnego kryterium i zostanie tam wpisane,
                    //nowe domyślne kryterium joest dodawane na końcu kodu tej metody

                    if (!res.Check(FCriteria.CheckCriteria(element, false, out compliedCriteria)).Success)
                    {
                        return res;
                    }
                }
                else
                {
                    // For a nested Add or Update the criteria check is skipped and an empty set is
                    // created, which the block below fills with a single Undefined criterion.
                    compliedCriteria = new CompliedCriteria();
                }

                //gdy nie ma zdefiniowanych kryteriów lub nie zostało zdefiniowane żadne
                if (compliedCriteria != null && compliedCriteria.DefinedCriteriaCount == 0)
                {
                    // An empty criteria set is replaced by one Undefined criterion for this
                    // element, so the save loop always has at least one step when compliedCriteria
                    // is not null.
                    compliedCriteria.Add(new CompliedCriterion(
                        WriteAction.None
                        , new IIdentifier[]
                        {
                            element.Id
                        }
                        , new IIdentifiable[]
                        {
                            element
                        })
                    );
                }
            }
            else
            {
                compliedCriteria = new CompliedCriteria();
                compliedCriteria.Add(new CompliedCriterion(
                    ObjectWriteScope.ParentAction
                    , null
                    , null)
                    );
            }
            return res;
        }

        /// <summary>
        /// Realizuje fizyczne operacje potrzebne przy zapisie danych elementu
        /// </summary>
        /// <param name="element">Element do zapisania.</param>
        /// <returns>True, jeżeli operacja wykonana prawidłowo, false jeżeli wystąpiły błędy.</returns>
        private static IResult _SaveElement(IElement element)
        {
            var res = CResult.New(Resources.SaveElement);

            // Zapisuję zmiany w bazie danych
            try
            {
                using (var cos = new ObjectWriteScope(element))
                {
                    // Sprawdzenie kryteriów
                    CompliedCriteria ccs = null;

                    res.Add(_GetCompliedCriteria(element, out ccs));

                    // A null criteria set with a successful result still ends the save without
                    // writing anything.
                    if (!res.Success || ccs == null)
                    {
                        return res;
                    }

                    // Each criterion sets ObjectWriteScope.Action before its case runs, because
                    // __SaveElement and _SaveElement_CollectParams read the action from the scope
                    // rather than from a parameter.
                    foreach (CompliedCriterion cc in ccs) {
                        ObjectWriteScope.Action = cc.Action;
                        switch (cc.Action)
                        {
                            case WriteAction.None:
                            {
                                if (!res.Check(__SaveElement(element)))
                                {
                                    res.AddInfoIfNotExist(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.SaveElement));
                                }
                                break;
                            }
                            case WriteAction.New:
                            {
                                if (!res.Check(__SaveElement(element)))
                                {
                                    res.AddInfoIfNotExist(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.AddingNewElement));
                                }
                                break;
                            }
                            case WriteAction.Update:
                            {
                                if (!res.Check(__SaveElement(element)))
                                {
                                    res.AddInfoIfNotExist(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.ModifyElement));
                                }
                                break;
                            }
                            case WriteAction.Reject:
                            {
                                res.Add(new ObjectSaveRejectedException());
                                break;
                            }
                            case WriteAction.NoChange:
                            {
                                res.Add(new ObjectSaveIgnoredWarning());
                                break;
                            }
                            case WriteAction.Supplement:
                            {
                                // Supplement clears the account number and saves with the
                                // None action, so the stored procedure decides the action;
                                // unlike the other save cases, no operation info is added on
                                // failure.
                                element.AccountNo = "";

                                ObjectWriteScope.Action = WriteAction.None;
                                res.Check(__SaveElement(element));

                                break;
                            }
                            case WriteAction.PendingDuplicate:
                            case WriteAction.ApprovedDuplicate:
                        {
                            // The conflicting ids are placed on the scope before
                            // _AddConflictElement runs; the cast requires cc.Ids to implement
                            // IList of IIdentifier.
                            ObjectWriteScope.SetConflicts(element, cc, cc.Ids);

                            res.Check(_AddConflictElement(element));
                            //jeżeli konflikt zmiany, to należy zapisać kolizję zmiany insertem (bez update najpierw element musiałby istnieć)
                            break;
                        }

                        case WriteAction.AddReference:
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

        private static IResult __SaveElement(IElement iElement)
        {
            var res = CResult.New(Resources.SaveElement);

            // A null Id is replaced by CIdentifier.Empty so that parameter preparation and later
            // reads of Id do not meet null.
            if (iElement.Id == null)
            {
                iElement.Id = CIdentifier.Empty;
            }

            using (TransScope ts = new TransScope(TransactionScopeOption.Required))
            {
                DataSetStruct.ElementsDataTable dt = new DataSetStruct.ElementsDataTable();

                // Conflict actions and conflict-table scopes bypass the normal procedure and are
                // written by _AddConflictElement instead.
                if (!ObjectWriteScope.IsConflictAction && !ConflictsTablesScope.InScope)
                {
                    #region record update
                    string specialAccountNo = string.Empty;
                    int parsedInt;

                    // A numeric account number also sets Position, e.g. AccountNo "17" gives
                    // Position 17; a non-numeric one leaves Position unchanged.
                    if (int.TryParse(iElement.AccountNo, out parsedInt))
                    {
                        iElement.Position = parsedInt;
                    }

                    //if account no is set to this value, typed elements insert proc
                    //conditionally set this value instead of elements account no
                    if (iElement.AccountNo == "COMDA#GENERATEVALIDACCOUNTNO2008" && FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                    {
                        //if running integration, setting value to select update instead of insert procedure is necessary
                        //set form value to be set instead of account no
                        specialAccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008#";
                    }
                    else if (ReplicationScope.ReplicationInProgress && ReplicationScope.BackgroundReplication &&
                            int.TryParse(iElement.AccountNo, out parsedInt) && parsedInt > 0)
                    {
                        //when running background replication and record has positive account number, just only update
                        //lower lavel two digits representation processes' ancountNo column instead of doing insert
                        //set form value to be set instead of account no						
                        iElement.AccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008#" + iElement.AccountNo;
                    }

                    DALParameterCollection dalParams = null;

                    if (!res.Check(_SaveElement_PrepareParams(iElement, out dalParams)).Success)
                    {
                        return res;
                    }

                    CDALRequest req = new CDALRequest(sp_SaveElementAndAttrs, dt, dalParams.GetArray<DALParameter>());
                    req.CreateParametersForColumns = false;

                    //wykonanie insertu procedurą składowaną
                    res.Check(DALFExec.ExecuteCmd(req));

                    // The call to GetErrors below then scans the collected errors for the
                    // "OBJ_VER_TOO_LOW" message, which is turned into a ConcurencySaveException
                    // with a user-readable info; only the first match is converted because of the
                    // break.
                    res.HasErrors(true, new[] { typeof(BadResultException) });
                    foreach (var ex in res.GetErrors(true, new Type[] { }))
                    {
                        if (ex.Message.Equals("OBJ_VER_TOO_LOW"))
                        {
                            var cc = new ConcurencySaveException();
                            res.Add(cc);
                            res.AddInfoIfNotExist(cc.Message);
                            break;
                        }
                    }

                    // On any error the method returns before ts.Complete, so the transaction scope
                    // is disposed without completing and the write is not committed.
                    if (res.Error)
                    {
                        return res;
                    }

                    res.Check(_SaveElement_CollectParams(res, iElement, dalParams)); //przepisuje wyniki do elementu

                    //odtworzenie wcześniejszej wartości, jeżeli została tymczasowo zmieniona
                    if (specialAccountNo != string.Empty)
                    {
                        iElement.AccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008#" + iElement.AccountNo;
                    }

                    #region extended attributes
                    // Extended attributes are copied here only outside the SlaveCentral product
                    // line, and only when no type-specific insert procedure is registered for the
                    // table.
                    if (FConfig.ConfigurationProductLine != EConfigurationProductLine.Cyvetro) {
                    //sprawdzanie czy istnieje procedura zapisu dla typu elementu
                    bool procedureExists;
                    if (!res.Check(DALFRegistration.CommandExists(dt.TableName, sp_InsertElementAndAttrs, out procedureExists)).Success)
                    {
                        return res;
                    }

                    //jeżeli dla danej tabeli zostanie zdefiniowana oddzielna procedura obsługująca definicje pól
                    //np. Elementy Ewidencji Dzieci10 i EleEwDzieci15 ma procedurę SP_INSERTEWIDCODZIECI10, wtedy powyższy warunek jest true,
                    //gdy procedurę zapisu zdefiniuję wewnątrz SP_INSERTELEMENTANDATTRS to warunek będzie false i pola rozszerzone
                    //będą miały dane skopiowane z SP_INSERTELEMENTANDATTRS
                    if (!procedureExists)
                    {
                        if (ObjectWriteScope.Action == WriteAction.New)
                        {
                            // On Add an empty attribute array is skipped, while on Update
                            // ModifyExAttributesOfElement is called even for an empty array.
                            if (iElement.ExtendedAttributes.Length > 0)
                            {
                                res.Check(AddExAttributesToElement(iElement.Id, iElement.ExtendedAttributes));
                            }
                        }
                        else if (ObjectWriteScope.Action == WriteAction.Update)
                        {
                            res.Check(ModifyExAttributesOfElement(iElement.Id, iElement.ExtendedAttributes));
                        }
                    }
                    }
                    #endregion //extended attributes
                    #endregion //record update
                }
                else
                {
                    res.Check(_AddConflictElement(iElement));
                }
                // Completing only on success means any error recorded in res rolls back the
                // procedure call and the attribute writes together.
                if (res.Success)
                {
                    ts.Complete();
                }
            }
            return res;
        }

        private static IResult _SaveElement_PrepareParams(IElement iElement, out DALParameterCollection dalParams)
        {
            dalParams = null;

            var res = EVRIVIKParamsValidator.Validate(
                "_SaveElement_PrepareParams",
                new CParamValidator("iElement", iElement));
            if (res.Error)
            {
                return res;
            }

            //ValidationRule usunięty, pole AccountNo nie musi być wypełnione.
            res = EVRIVIKParamsValidator.Validate(
                "_SaveElement_PrepareParams",
                new CParamValidator("iElement.Title", iElement.Title),
                new CParamValidator("iElement.AccountNo", iElement.AccountNo, null, Resources.EDIT_ELEMENT_ACCOUNTNO),
                new CParamValidator("iElement.Description", iElement.Description),
                new CParamValidator("iElement.ElementKind", iElement.ElementKind, CIdentifier.Empty));

            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.SaveElement));
                return res;
            }

            res.Check(Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.FELEMENTS_INITIALIZE));
                return res;
            }

            try
            {
                //for proper names determining use alway the ElementsDataTable object
                DataSetStruct.ElementsDataTable dt = new DataSetStruct.ElementsDataTable();

                // Parameters are always built from ElementsDataTable with state Added so their
                // names match the element columns regardless of the element type.
                dalParams = DALParameterCollection.CreateParametersForTable(dt, DataRowState.Added);

                if (!res.Check(_PrepareElementRowAndExtAttributesParams(iElement, dt, dalParams)).Success)
                {
                    return res;
                }

                // kopiuję dane z atrybutów do zmiennych DalParameters
                res.Check(DALParameterCollection.CopyParametersValues(dt, dalParams, false, true));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        private static IResult _SaveElement_CollectParams(CResult inres, IElement iElement, DALParameterCollection dalParams)
        {
            var res = EVRIVIKParamsValidator.Validate("_SaveElement_CollectParams",
                new CParamValidator("inres", inres),
                new CParamValidator("iElement", iElement),
                new CParamValidator("dalParams", dalParams));

            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.SaveElement));
                return res;
            }

            res.Check(Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.FELEMENTS_INITIALIZE));
                return res;
            }

            try
            {
                // The write action actually performed is the one returned by the procedure in
                // @WriteAction, which may differ from the action set before the call.
                ObjectWriteScope.Action = (WriteAction)((DALParameter)dalParams["@WriteAction"]).Value;
                if (ObjectWriteScope.Action == WriteAction.New)
                {
                    if (!CanChangeScope.IsPermissionAdded(typeof(FElements), DataChangeType.Add))
                    {
                        res.Add(CanChangeElement(iElement, DataChangeType.Add, false));
                    }
                }
                else
                {
                    //dodałem sprawdzanie czy obiekt odbiega od oryginału i umieściłem na CancelElementChangingEventArgs informację
                    //czy element i wpisane rozszerzenia odbiegają od oryginału w bazie danych.
                        int otherThenOriginal = 0; //domyślnie chcemy żeby nie wystąpił wyjątek gdyż modyfikowanego elementu nie ma w bazie.

                        if (dalParams.Contains("@OtherThenOriginal")) {
                            otherThenOriginal = (int)((DALParameter)dalParams["@OtherThenOriginal"]).Value;
                        }

                        if (!CanChangeScope.IsPermissionAdded(typeof(FElements), DataChangeType.Modify))
                        {
                            // The copy made with new CElement is passed to the handlers instead of
                            // the element itself.
                            res.Add(CanChangeElement(new CancelElementChangingEventArgs(new CElement(iElement)  //klonowanie ma na celu przekazanie kopii niezmodyfikowanego elementu
                                , DataChangeType.Modify, false, otherThenOriginal > 0 /*ELEMENT ZMODYFIKOWANY*/, otherThenOriginal > 1 /*ROZSZERZENIA TAKŻE ZMODYFIKOWANE*/), true));
                        }
                }

                if (!res.Success)
                {
                    return res;
                }

                // Output values are copied back only when the procedure call succeeded; otherwise
                // database constraint errors are translated for the user.
                if (inres)
                {
                    var elementKindId = ((DALParameter)dalParams["@ElementKindId"]);
                    var elementKindGuid = ((DALParameter)dalParams["@ElementKindGuid"]);
                    // A null or DBNull kind guid becomes Guid.Empty, while @Guid is cast directly
                    // and must be set by the procedure.
                    if (elementKindGuid.Value == null || elementKindGuid.Value == DBNull.Value)
                    {
                        iElement.ElementKind = new CIdentifier((int)elementKindId.Value, Guid.Empty);
                    }
                    else
                    {
                        iElement.ElementKind = new CIdentifier((int)elementKindId.Value, (Guid)elementKindGuid.Value);
                    }

                    var iElementId = ((DALParameter)dalParams["@ElementId"]);
                    var iElementGuid = ((DALParameter)dalParams["@Guid"]);
                    iElement.Id = new CIdentifier((int)iElementId.Value, (Guid)iElementGuid.Value);

                    //jeżeli to opis tworzenia danych na potrzeby inicjalizacji to nie zmieniam żadnych parametrów w obiekcie
                    //wymóg z FCommonServer.InitalizeData()
                    if (!(iElement.AccountNo == "COMDA#RESETVALIDACCOUNTNO2008" && !FCommonServer.CurrentSession.CommonDataInitialized && FCommonServer.CurrentSession.CommonDataSessionId == FCommonServer.CurrentSession.SessionId))
                    {
                        {
                            var iElementAccountNo = ((DALParameter)dalParams["@AccountNo"]); //nowy numer konta
                            iElement.AccountNo = (string)iElementAccountNo.Value;
                        }
                    }

                    {
                        var iElementPosition = ((DALParameter)dalParams["@Position"]);
                        iElement.Position = (int)iElementPosition.Value;
                    }

                    {
                        var iElementShortcut = ((DALParameter)dalParams["@Shortcut"]);
                        iElement.Shortcut = (string)iElementShortcut.Value;
                    }

                    {
                        var iElement2 = ((DALParameter)dalParams["@ObjVer"]);
                        // ObjVer is written back only for CElement instances; other IElement
                        // implementations keep their version.
                        if (iElement is CElement)
                        {
                            ((CElement)iElement).ObjVer = (int)iElement2.Value;
                        }
                    }
                }
                else
                {
                    // The interpreter may replace inres with a new result, so its return value is
                    // reassigned here.
                    inres = DalSaveExceptionsInterpreter(inres, iElement);
                    res.AddInfo(string.Format(Resources.RUI_DAL_ERROR, ObjectWriteScope.Action == WriteAction.New ? Resources.AddingNewElement : Resources.ModifyElement));
                }

                // Change notifications are raised only for successful non-conflict writes, with
                // Insert or Update chosen from the action returned by the procedure.
                if (inres && !ObjectWriteScope.IsConflictAction)
                {
                    res.Check(InvokeElementChanged(iElement, ObjectWriteScope.Action == WriteAction.New
                        ? DataChangeType.Add : DataChangeType.Modify));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
                if (ex is StructsActionCancelledException) {
                    res.AddInfo(ex.Message); 
                }
            }
            return res;
        }

        #region Interpretery wyjątków DAL
        /// <summary>
        /// Zwraca słownik par: nazwa więzu unikalności w bazie danych oraz komunikat dla użytkownika
        /// opisujący wyjątek bazodanowy.
        /// </summary>
        /// <param name="exType">Typ wyjątku bazodanowego, dla którego należy zwrócić opisy.</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetExceptionInterpretations(Type exType)
        {
            // Returns an empty dictionary for any type other than DALSaveUQConstraintException.
            Dictionary<string, string> interpretations = new Dictionary<string, string>();
            if (exType == typeof(DALSaveUQConstraintException))
            {
                interpretations.Add("UC_Elements_Position_ElementKindId", "Istnieje już element tego rodzaju o tej samej pozycji");
                interpretations.Add("UC_Elements_ShortcutPerElementKind", "Istnieje już element tego rodzaju o tym samym skrócie");
                interpretations.Add("UC_Elements_GUID", "Istnieje już element o tym samym identyfikatorze globalnym");
            }
            return interpretations;
        }

        /// <summary>
        /// Analizuje wynik operacji w celu wykrycia kolizji i wyświetlenia kodu błędu.
        /// </summary>
        /// <param name="res">Wynik operacji.</param>
        /// <param name="elem">Element bazodanowy dla którego wykonywano operację.</param>
        /// <returns>Wynik operacji z dodanymi wyjątkami ConflictException jeżeli wykryto kolizję.</returns>
        private static CResult DalSaveExceptionsInterpreter(CResult res, IElement elem)
        {
            //używane w SaveReferenceTypeElement, SaveTypedElement (na imporcie użytkowników, podmioty, kontrahenci itd.)

            if (res.Error)
            {
                // The lookups of colliding elements run in a new transaction, separate from the
                // failed ambient one.
                using (new TransScope(TransactionScopeOption.RequiresNew))
                {
                    List<IIdentifier> ids = new List<IIdentifier>();
                    List<string> paramPaths = new List<string>();

                    foreach (var excp in res.GetErrors(false, typeof(DALSaveUQConstraintException)))
                    {
                        DALSaveUQConstraintException uexcp = (DALSaveUQConstraintException)excp;

                        if (uexcp.UQConstraintName == "UC_Elements_Position_ElementKindId")
                        {
                            string msg = "Istnieje już element tego rodzaju o pozycji \"{0}\"";
                            res.AddInfo(EVRIVIKUtility.FormatString(msg, elem.Position));

                            paramPaths.Add("AccountNo");

                            IElement uelem;
                            // The colliding element is found by kind and Position, and "AccountNo"
                            // is reported as the conflicting path.
                            var st = FElements.GetElementByKindAndAccount(elem.ElementKind.GuidId, elem.Position.ToString(), true, out uelem);
                            if (st.Error)
                            {
                                res.Add(st);
                                return res;
                            }

                            if (uelem != null) { ids.Add(uelem.Id); }
                        }
                        else if (uexcp.UQConstraintName == "UC_Elements_ShortcutPerElementKind")
                        {
                            string msg = "Istnieje już element tego rodzaju o skrócie \"{0}\"";
                            res.AddInfo(EVRIVIKUtility.FormatString(msg, elem.Shortcut));

                            paramPaths.Add("Shortcut");

                            IElement uelem;
                            var st = GetElementByShortcut(elem.Shortcut, elem.ElementKind, true, out uelem);
                            if (st.Error)
                            {
                                res.Add(st);
                                return res;
                            }

                            if (uelem != null) { ids.Add(uelem.Id); }
                        }
                        else if (uexcp.UQConstraintName == "UC_Elements_GUID")
                        {
                            string msg = "Istnieje już element o identyfikatorze globalnym \"{0}\"";
                            res.AddInfo(EVRIVIKUtility.FormatString(msg, elem.Id.GuidId.ToString()));

                            paramPaths.Add("Id.GuidId");

                            IElement uelem;
                            var st = GetElementByGuid(elem.Id.GuidId, out uelem);
                            if (st.Error)
                            {
                                res.Add(st);
                                return res;
                            }

                            if (uelem != null) { ids.Add(uelem.Id); }
                        }
                    }

                    //domyślny element dictionary, spotkkanie się referencją do wpisywanego ElementuDomyślnego w typie Dictionary, propozycjaElementry, objekt referencyjny
                    foreach (DALSaveFKConstraintException excp in res.GetErrors(false, typeof (DALSaveFKConstraintException)))
                    {
                        if (excp.FKConstraintName == "FK_Elements_Dictionaries_DefaultElem")
                        {
                            res =
                                new CResult(
                                    "Nie można usunąć elementu gdyż jest użyty jako element domyślny słownika", excp);
                            res.AddInfo("Nie można usunąć elementu gdyż jest użyty jako element domyślny słownika");
                        }
                        else if (excp.FKConstraintName == "FK_Elements_Dictionaries_SuggElem")
                        {
                            res =
                                new CResult(
                                    "Nie można usunąć elementu gdyż jest użyty jako element proponowany słownika", excp);
                            res.AddInfo("Nie można usunąć elementu gdyż jest użyty jako element proponowany słownika");
                        }
                        else if (excp.FKConstraintName == "FK_Elements_Dictionaries_NonSetElem")
                        {
                            res =
                                new CResult(
                                    "Nie można usunąć elementu gdyż jest użyty jako element pusty słownika", excp);
                            res.AddInfo("Nie można usunąć elementu gdyż jest użyty jako element pusty słownika");
                        }
                        else if (excp.FKConstraintName == "FK_Elements_Accounts")
                        {
                            res = new CResult("Nie można usunąć elementu gdyż jest użyty w rachunku bankowym", excp);
                            res.AddInfo("Nie można usunąć elementu gdyż jest użyty w rachunku bankowym");
                        }
                        // This check is a separate if, so an ElementRelations key is tested after
                        // the chain above and overrides any result set there.
                        if (excp.FKConstraintName.StartsWith("FK_Elements_ElementRelations"))
                        {
                            res =
                                new CResult(
                                    "Nie można usunąć elementu gdyż istnieje powiązanie jego z innym elementem", excp);
                            res.AddInfo("Nie można usunąć elementu gdyż istnieje powiązanie jego z innym elementem");
                        }
                    }

                    // Analizja więzów na tabeli UserInfos
                    var userInfoRes = UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                    if (userInfoRes != null)
                    {
                        res = userInfoRes;
                    }

                    //wykrycie kolizujacego wiersza
                    if (ids.Count > 0)
                    {
                        ObjectConflictException oce = new ObjectConflictException(elem, ids, paramPaths,
                            ObjectWriteScope.IsNestedObject ? ConflictStatus.Child : ConflictStatus.UnDecided);
                        res.Add(oce);
                    }
                }
            }
            return res;
        }
        #endregion //Interpretery wyjątków DAL

    }

}
