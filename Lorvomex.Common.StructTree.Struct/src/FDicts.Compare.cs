/*
 * Defines part of the dictionary facade: it turns criterion conditions into DAL conditions over
 * the dictionaries table, compares two dictionaries field by field and attribute by attribute, and
 * pairs their related GUIDs. It also supplies the conflict-column and text-search field lists, the
 * fixed operation GUIDs and the operation objects built from them. It raises dictionary-changed
 * events and forwards locally made changes to the remote notification context. Several methods
 * take the application state lock when a firm is logged on, and all report failures through
 * IResult rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FDicts
    {
        /// <summary>
        /// Recursively maps one criterion onto a CCondition over the dictionaries table. When the
        /// table is given an ElementKind condition, the matching DataTable and join are added to it
        /// as a side effect. If no condition can be built, an error is added to the result and
        /// dalCondition stays null.
        /// </summary>
        private static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, DictsDataTables table, Boolean withNested)
        {
            // Assigned first so the out parameter is set even when validation fails and the method
            // returns early.
            dalCondition = null;
            var result = EVRIVIKParamsValidator.Validate("FDicts.TranslateConditions", new CParamValidator("critCondition", critCondition), new CParamValidator("table", table));
            if (!result)
                return result;
            try
            {
                // A null FieldName becomes an empty string, so Split yields no parts and only a
                // nested group can produce a condition.
                String strCriterFieldName = String.Empty;
                if (critCondition.FieldName != null)
                    strCriterFieldName = critCondition.FieldName;
                // Criterion names are renamed to dictionary column paths: "Id.GuidId" maps to the
                // Guid column, and the bare "Shortcut" and "Name" are moved onto the ElementKind
                // join, e.g. "Name" becomes "ElementKind.Name".
                if (strCriterFieldName == "Id.GuidId")
                    strCriterFieldName = "Guid";
                if (strCriterFieldName == "Shortcut")
                    strCriterFieldName = "ElementKind.Shortcut";
                if (strCriterFieldName == "Name")
                    strCriterFieldName = "ElementKind.Name";
                // The split stops after two parts, so "A.B.C" gives ["A", "B.C"] and everything
                // after the first dot goes to the joined table's translator.
                var crSplit = strCriterFieldName.Split(new[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (crSplit.Length == 0)
                {
                    // A condition with no field name only acts as a group: each child is
                    // translated with the same table and flag, and the first child that fails
                    // aborts the whole group.
                    if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                    {
                        dalCondition = new CCondition(critCondition.Logic);
                        foreach (CriterionCondition nestedCond in critCondition.Conditions)
                        {
                            CCondition nestedDalCondition;
                            // The result is checked and merged before the child is added, so a
                            // failing child never reaches dalCondition.Conditions.
                            if (!(Boolean)result.Check(TranslateCondition(nestedCond, out nestedDalCondition, table, withNested)))
                                return result;
                            dalCondition.Conditions.Add(nestedDalCondition);
                        }
                    }
                }
                else if (crSplit.Length == 1)
                {
                    // A single-part name is matched only against columns of the dictionaries table
                    // itself. An unknown name leaves dalCondition null and falls through to the
                    // error below.
                    if (table.Dictionaries.Columns.Contains(crSplit[0]))
                    {
                        var dataCol = table.Dictionaries.Columns[crSplit[0]];
                        dalCondition = new CCondition(critCondition.Logic, dataCol, critCondition.DALOperator, critCondition.DALValue);
                    }
                }
                else if (crSplit.Length == 2)
                {
                    // The condition is copied with its first path segment removed, e.g.
                    // "ElementKind.Shortcut" becomes "Shortcut", and the copy is then translated
                    // against the joined table.
                    var newCt = new CriterionCondition(critCondition);
                    newCt.FieldName = crSplit[1];
                    var joinTable = crSplit[0];
                    switch (joinTable)
                    {
                        case "ElementKind":
                            {
                                // The ElementKinds table is created only when first needed, so the
                                // same instance is reused by later conditions on the same
                                // DictsDataTables.
                                if (table.ElementKinds == null)
                                    table.ElementKinds = new DataSetStruct.ElementKindsDataTable();
                                // Nested groups are not expanded on the joined table (withNested
                                // is false).
                                if (!(Boolean)result.Check(FElementKind.TranslateCondition(newCt, out dalCondition, table.ElementKinds, false)))
                                    return result;
                                // The join is registered once per table key, and only when the
                                // condition really filters, so a condition with the None operator
                                // adds no join.
                                if (!table.Joins.ContainsKey(joinTable) && newCt.DALOperator != SSOperationType.None)
                                    table.Joins.Add(joinTable, new CJoinCriteria(table.Dictionaries.ElementKindIdColumn, table.ElementKinds.ElementKindIdColumn));
                                break;
                            }
                        // Any other prefix is ignored here, which leaves dalCondition null and
                        // produces the error below.
                        default:
                            break;
                    }
                }
                // This runs for every branch, so an empty group, an unknown column or an unknown
                // prefix all end as an error entry rather than a null condition with a success
                // result.
                if (dalCondition == null)
                    if (critCondition.FieldName != null)
                        result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                    else
                        result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
            }
            catch (Exception exc)
            {
                // Exceptions are recorded in the result. Whatever was already assigned to
                // dalCondition is still returned through the out parameter.
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Adapter for IIdentifiable-based callers. Because of the 'as' cast, an object that is not
        /// an IDict is passed on as null.
        /// </summary>
        private static IResult _SaveDict(IIdentifiable dict)
        {
            return _SaveDict(dict as IDict);
        }

        /// <summary>
        /// Adapter that exposes GetDict through the IIdentifiable out type. The dictionary is
        /// passed through together with the unchanged result.
        /// </summary>
        private static IResult _GetDict(IIdentifier id, out IIdentifiable dict)
        {
            IDict iDictionary;
            IResult rResult = GetDict(id, out iDictionary);
            dict = iDictionary;
            return rResult;
        }

        #region Funkcje wyszukiwania duplikatów

        /// <summary>
        /// Builds a fresh DataSetStruct and returns its Dictionaries table together with a single
        /// join from the dictionary's default element id to the element GUID. Each call gets new,
        /// empty tables.
        /// </summary>
        private static IResult GetTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
        {
            var result = CResult.New("GetTableAndJoinCriteria");
            dt = null;
            joinCrit = null;
            try
            {
                var dsSymbole = new DataSetStruct();
                dt = dsSymbole.Dictionaries;
                joinCrit = new[]
                {
                    new CJoinCriteria(dsSymbole.Dictionaries.DefaultElementIdColumn, dsSymbole.Elements.GuidColumn)
                };
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        /// <summary>
        /// Fills a map from conflict column keys to their display labels. The dictionary is created
        /// before the try block, so a caller always receives a non-null map, even if filling it
        /// fails partway.
        /// </summary>
        private static IResult GetConflictColumns(out Dictionary<String, String> columns)
        {
            var result = CResult.New("GetConflictColumns");
            columns = new Dictionary<String, String>();
            try
            {
                // The lock is taken only while a firm is logged on. Adding the same key twice
                // would throw, and the exception would be recorded in the result.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    columns.Add("ElementsCon_Shortcut", "Skrót");
                    columns.Add("ElementsCon_Name", "Nazwa");
                    columns.Add("ElementsCon_Active", "Aktywny");
                    columns.Add("ElementsCon_Description", "Opis");
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        #endregion

        #region Funkcje porównania słowników i ich atrybutów

        /// <summary>
        /// Uzyskuje listę Guidów powiązanych w itemach odpowiednio pierwszego i drugiego słownika, tj. elementu dla MainDict i atrybutu.
        /// </summary>
        /// <param name="master">Obiekt bazowy, którego guidy będą mapowane do guidów w obiekcie local.</param>
        /// <param name="local">Obiekt pomocniczy którego guidy będą mapowane do guidów w obiekcie master.</param>
        /// <param name="guids">Wynikowa lista.</param>
        public static IResult GetRelatedGuidsPairs(IIdentifiable master, IIdentifiable local, out IList<RelatedGuidPairs> guids)
        {
            // Both arguments must be IDict instances. The list is created before the error check,
            // so on invalid input the caller still gets an empty, non-null list.
            CResult result = EVRIVIKParamsValidator.Validate("FDicts.GetRelatedGuidsPairs",
                new CParamValidator("master", master, master is IDict), new CParamValidator("local", local, local is IDict));
            guids = new List<RelatedGuidPairs>();
            if (result.Error)
                return result;
            IDict masterDict = (IDict) master;
            IDict localDict = (IDict) local;
            // The main-dictionary element pair is reported only when both sides have such an
            // element and at least one of them points to an element other than the dictionary
            // itself.
            if (masterDict.ElementInMainDict != null && localDict.ElementInMainDict != null)
            {
                if (masterDict.ElementInMainDict.Id.GuidId != masterDict.Id.GuidId ||
                    localDict.ElementInMainDict.Id.GuidId != localDict.Id.GuidId)
                {
                    guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(masterDict.ElementInMainDict.Id.GuidId, localDict.ElementInMainDict.Id.GuidId), "Element"));
                }
            }
            // Attributes are paired by equal Name and Title over every master/local combination.
            // If two local attributes match one master attribute, both pairs are added, so the
            // list may contain the same master GUID more than once.
            if (masterDict.ExtendedAttributes != null && localDict.ExtendedAttributes != null)
            {
                foreach (IExAttribute ia in masterDict.ExtendedAttributes)
                {
                    foreach (IExAttribute lia in localDict.ExtendedAttributes)
                        if (lia.Name == ia.Name && lia.Title == ia.Title)
                            guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(ia.ExAttributeGuid, lia.ExAttributeGuid), "Atrybut"));
                }
            }
            return result;
        }

        /// <summary>
        /// Metoda porównuje ze sobą dwa słowniki wraz z ich atrybutami.
        /// </summary>
        /// <param name="dict1">Pierwszy słownik</param>
        /// <param name="dict2">Drugi słownik</param>
        /// <param name="result">Informacja czy słowniki są takie same</param>
        public static IResult CompareDicts(IDict dict1, IDict dict2, out Boolean result)
        {
            // Convenience overload that always includes the extended attributes in the comparison.
            return CompareDicts(dict1, dict2, true, out result);
        }

        /// <summary>
        /// Metoda porównuje ze sobą dwa słowniki.
        /// </summary>
        /// <param name="dict1">Pierwszy słownik.</param>
        /// <param name="dict2">Drugi słownik.</param>
        /// <param name="result">Informacja czy słowniki są takie same.</param>
        /// <param name="compAttribs">Czy porównywać atrybuty.</param>
        /// <returns>Wynik wykonania metody.</returns>
        public static IResult CompareDicts(IDict dict1, IDict dict2, Boolean compAttribs, out Boolean result)
        {
            // Starts as false, so a validation failure or an exception leaves the dictionaries
            // reported as different.
            result = false;
            var rResult = EVRIVIKParamsValidator.Validate("FDicts.CompareDicts",
                new CParamValidator("dict1", dict1), new CParamValidator("dict2", dict2));
            if (rResult.Error)
                return rResult;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Reference equality short-circuits the comparison. Otherwise every scalar
                    // property must match, strings through SafeCompare, and each nullable
                    // reference must be null on both sides or compare equal with CompareTo.
                    if (dict1 == dict2)
                        result = true;
                    else if (dict1.Active == dict2.Active
                             && EVRIVIKUtility.SafeCompare(dict1.BaseTableName, dict2.BaseTableName) == 0
                             && EVRIVIKUtility.SafeCompare(dict1.BaseTableSchema, dict2.BaseTableSchema) == 0
                             && dict1.ChangesLogged == dict2.ChangesLogged
                             && ((dict1.ChangesNotification == null && dict2.ChangesNotification == null)
                                 || (dict1.ChangesNotification != null && dict2.ChangesNotification != null && dict1.ChangesNotification.CompareTo(dict2.ChangesNotification) == 0))
                             && ((dict1.DefaultElement == null && dict2.DefaultElement == null)
                                 || (dict1.DefaultElement != null && dict2.DefaultElement != null && dict1.DefaultElement.CompareTo(dict2.DefaultElement) == 0))
                             && dict1.DictGuid.CompareTo(dict2.DictGuid) == 0
                             && ((dict1.ElementInMainDict == null && dict2.ElementInMainDict == null)
                                 || (dict1.ElementInMainDict != null && dict2.ElementInMainDict != null && dict1.ElementInMainDict.CompareTo(dict2.ElementInMainDict) == 0))
                             && dict1.ElementsBaseRelation.CompareTo(dict2.ElementsBaseRelation) == 0
                             && dict1.ElementType.CompareTo(dict2.ElementType) == 0
                             && ((dict1.EmptyElement == null && dict2.EmptyElement == null)
                                 || (dict1.EmptyElement != null && dict2.EmptyElement != null && dict1.EmptyElement.CompareTo(dict2.EmptyElement) == 0))
                             && dict1.HasAccount == dict2.HasAccount
                             && ((CIdentifier.IsNullOrEmpty(dict1.Id) && CIdentifier.IsNullOrEmpty(dict2.Id))
                                 || (!CIdentifier.IsNullOrEmpty(dict1.Id) && !CIdentifier.IsNullOrEmpty(dict2.Id) && dict1.Id.Equals(dict2.Id)))
                             && EVRIVIKUtility.SafeCompare(dict1.Name, dict2.Name) == 0
                             && EVRIVIKUtility.SafeCompare(dict1.Shortcut, dict2.Shortcut) == 0
                             && EVRIVIKUtility.SafeCompare(dict1.Owner, dict2.Owner) == 0)
                    {
                        // The properties match at this point. When attributes are skipped, the
                        // method returns here with a true result.
                        result = true;
                        if (!compAttribs)
                            return rResult;
                        // Attributes match in two cases: both arrays are null and the
                        // HasExtendedAttributes flags agree, or both arrays exist with the same
                        // length. Any other combination sets result to false.
                        if ((dict1.HasExtendedAttributes == dict2.HasExtendedAttributes && dict1.ExtendedAttributes == null && dict2.ExtendedAttributes == null) ||
                            (dict1.ExtendedAttributes != null && dict2.ExtendedAttributes != null && dict1.ExtendedAttributes.Length == dict2.ExtendedAttributes.Length))
                        {
                            // Both arrays are null with equal flags, so there is nothing more to
                            // compare.
                            if (dict1.ExtendedAttributes == null)
                                return rResult;
                            // Order does not matter: each non-null attribute of dict1 is looked up
                            // in dict2 by ExAttributeGuid. With dict1 [A(g1), B(g2)] and dict2
                            // [B(g2), A(g1)], both lookups succeed and the result stays true.
                            for (int i = 0; i < dict1.ExtendedAttributes.Length; i++)
                            {
                                // Null entries in dict1 are not checked at all. Null entries in
                                // dict2 are skipped during the search.
                                if (dict1.ExtendedAttributes[i] == null)
                                    continue;
                                int idx = -1;
                                // The bound is dict1's length. This is valid for dict2 because the
                                // lengths were checked to be equal above.
                                for (int j = 0; j < dict1.ExtendedAttributes.Length; j++)
                                {
                                    if (dict2.ExtendedAttributes[j] == null)
                                        continue;
                                    if (dict1.ExtendedAttributes[i].ExAttributeGuid == dict2.ExtendedAttributes[j].ExAttributeGuid)
                                    {
                                        idx = j;
                                        // A GUID match counts only if the access flag, name, title
                                        // and value also agree. Value is compared with
                                        // object.Equals, so two null values count as equal.
                                        if (dict1.ExtendedAttributes[i].AccessFlag != dict2.ExtendedAttributes[j].AccessFlag
                                            || EVRIVIKUtility.SafeCompare(dict1.ExtendedAttributes[i].Name, dict2.ExtendedAttributes[j].Name) != 0
                                            || EVRIVIKUtility.SafeCompare(dict1.ExtendedAttributes[i].Title, dict2.ExtendedAttributes[j].Title) != 0
                                            || !Equals(dict1.ExtendedAttributes[i].Value, dict2.ExtendedAttributes[j].Value))
                                        {
                                            result = false;
                                            break;
                                        }
                                    }
                                }
                                // Stops the outer loop as soon as the inner loop has found a
                                // mismatching attribute.
                                if (!result)
                                    break;
                                // An attribute of dict1 with no GUID match anywhere in dict2 makes
                                // the dictionaries different.
                                if (idx < 0)
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                        else
                            result = false;
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception is recorded, and the out value keeps whatever it held at that
                // moment.
                rResult.Add(exc);
            }
            return rResult;
        }

        #endregion

        #region Funkcje wyszukiwania tekstowego

        /// <summary>
        /// Returns four searchable fields: the shortcut and name, plus two fields on element
        /// extended attributes. The latter two are marked with a true flag.
        /// </summary>
        public static IResult GetTextSearchFields(out TextSearchField[] textToSearchField)
        {
            var result = new CResult("FDicts_GetSearchFilters");
            textToSearchField = new[]
                {
                    new TextSearchField("Shortcut", "Skrót", false),
                    new TextSearchField("Name", "Nazwa", false),
                    new TextSearchField("ElementExAttributesName", "Atrybut tekstowy", true),
                    new TextSearchField("ElementExAttributesStringValue", "Wartość atrybutu", true)
                };
            return result;
        }

        /// <summary>
        /// The column name is taken straight from the field, and isNIP is always false for
        /// dictionaries. A null tsf would throw here, because nothing checks it first.
        /// </summary>
        public static IResult GetColumnNameForTextSearchField(TextSearchField tsf, out String columnName, out Boolean isNIP)
        {
            var result = new CResult("FContractors.GetColumnNameForTextSearchField");
            columnName = tsf.Field;
            isNIP = false;
            return result;
        }
        /// <summary>
        /// Fixed GUIDs for the dictionary operations. They are used as fallback ids when the
        /// session provides none.
        /// </summary>
        public static class OperationsGuids
        {
            #region GUIDY OPERACJI

            public static readonly Guid AddDict = new Guid("{97257002-82CE-4126-8C76-07C661ABA033}");
            public static readonly Guid EditDict = new Guid("{BE5A0218-F252-4e1a-9144-D80D6F2A99A2}");
            public static readonly Guid DeleteDict = new Guid("{BCC00F86-1A3A-4e5f-A98B-702A09480157}");
            /// <summary>
            /// Alias of DeleteDict with the same value, so it is left out of All to avoid a
            /// duplicate.
            /// </summary>
            [Obsolete("Proszę używać OperationsGuids.DeleteDict"), ObsoleteFrom("12.0.42.0")] public static readonly Guid RemoveDict = DeleteDict;
            public static readonly Guid EditAttributes = new Guid("{361175DF-4684-4f2e-ABAC-D4D60A5393B4}");
            public static readonly Guid Delegate = new Guid("{45C11CA0-1369-4c49-8CFC-2E715E41B391}");
            public static readonly Guid AddElements = new Guid("{1DDB2731-D8B6-4e7f-964D-DF2378835E25}");
            public static readonly Guid EditElements = new Guid("{65CC740F-B5F1-4b1a-AEC6-9A94B97760F1}");
            public static readonly Guid DeleteElements = new Guid("{862CFEB0-6FE1-4b04-890A-7336A596E1B4}");
            public static readonly Guid ChangeActivity = new Guid("{D391A228-B4A4-4927-A3E0-75A77EEE3BE5}");

            /// <summary>
            /// Builds a new array on every call. It holds the nine distinct operation GUIDs, so
            /// callers may change their copy without affecting others.
            /// </summary>
            public static Guid[] All
            {
                get
                {
                    return new[]
					{
						EditElements,
						AddElements,
						DeleteElements,
						ChangeActivity,
						EditDict,
						DeleteDict,
						EditAttributes,
						Delegate,
						AddDict
					};
                }
            }

            #endregion
        }

        public static partial class Operations
        {
            /// <summary>
            /// Returns a new array of the nine dictionary operations. Each entry is a freshly built
            /// object from the properties below.
            /// </summary>
            public static IOperation[] GetAllOperations()
            {
                var lstResults = new List<IOperation>();
                lstResults.Add(AddElements);
                lstResults.Add(ChangeActivity);
                lstResults.Add(Delegate);
                lstResults.Add(DeleteDict);
                lstResults.Add(DeleteElements);
                lstResults.Add(EditAttributes);
                lstResults.Add(EditDict);
                lstResults.Add(EditElements);
                lstResults.Add(AddDict);
                return lstResults.ToArray();
            }

            /// <summary>
            /// Each operation property builds a new COperation on every access. Its id comes from
            /// the session when one is set there, and otherwise from the fixed GUID in
            /// OperationsGuids, so the same operation can have different ids in different sessions.
            /// </summary>
            public static IOperation EditElements
            {
                get
                {
                    return new COperation
                    {
                        Id = SessionData.EditElementsOperationId ?? new CIdentifier(OperationsGuids.EditElements),
                        Shortcut = FDictsResources.EditElementsOperationName,
                        Name = FDictsResources.EditElementsOperationName,
                        Description = FDictsResources.EditElementsOperationName
                    };
                }
            }

            public static IOperation AddElements
            {
                get
                {
                    return new COperation
                    {
                        Id = SessionData.AddElementsOperationId ?? new CIdentifier(OperationsGuids.AddElements),
                        Shortcut = FDictsResources.AddElementsOperationName,
                        Name = FDictsResources.AddElementsOperationName,
                        Description = FDictsResources.AddElementsOperationName
                    };
                }
            }

            public static IOperation DeleteElements
            {
                get
                {
                    return new COperation
                    {
                        Id = SessionData.DeleteElementsOperationId ?? new CIdentifier(OperationsGuids.DeleteElements),
                        Shortcut = FDictsResources.DeleteElementsOperationName,
                        Name = FDictsResources.DeleteElementsOperationName,
                        Description = FDictsResources.DeleteElementsOperationName
                    };
                }
            }

            public static IOperation ChangeActivity
            {
                get
                {
                    // Unlike the other operations shown here, this one takes its description from
                    // a separate resource instead of repeating the name.
                    return new COperation
                    {
                        Id = SessionData.ChangeActivityOperationId ?? new CIdentifier(OperationsGuids.ChangeActivity),
                        Shortcut = FDictsResources.ChangeActivityOperationName,
                        Name = FDictsResources.ChangeActivityOperationName,
                        Description = FDictsResources.ChangeActivityOperationDsc
                    };
                }
            }

            public static IOperation EditDict
            {
                get
                {
                    return new COperation
                    {
                        Id = SessionData.EditDictOperationId ?? new CIdentifier(OperationsGuids.EditDict),
                        Shortcut = FDictsResources.EditDictOperationName,
                        Name = FDictsResources.EditDictOperationName,
                        Description = FDictsResources.EditDictOperationName
                    };
                }
            }

            public static IOperation DeleteDict
            {
                get
                {
                    return new COperation
                               {
                                   Id = SessionData.DeleteDictOperationId ?? new CIdentifier(OperationsGuids.DeleteDict),
                                   Shortcut = FDictsResources.DeleteDictOperationName,
                                   Name = FDictsResources.DeleteDictOperationName,
                                   Description = FDictsResources.DeleteDictOperationName
                               };
                }
            }
        }

        #region GlobalEvents

        /// <summary>
        /// Handles a notification from the shared context. Values that are not a NotificationValue,
        /// or that carry no DictionaryEventArgs, are ignored.
        /// </summary>
        private static void _RemoteNotificationAboutChangesInTheDictionary(object sender, ContextEventArgs args)
        {
            NotificationValue notValue = args.Value as NotificationValue;
            if (notValue != null)
            {
                // Nie przejmujemy się powiadomieniem wywołanym w tej sesji
                if (notValue.GeneratedInThisSession)
                    return;
                // The remote origin is attached before the event is raised.
                // InvokeDictionaryChanged then sees RemoteNotification set and does not send the
                // change out again, which stops notifications from echoing between sessions.
                var rArgs = notValue.Value as DictionaryEventArgs;
                if (rArgs != null)
                {
                    rArgs.RemoteNotification = RemoteNotificationInformation.FromNotificationValue(notValue);
                    CResult.Verify(InvokeDictionaryChanged(rArgs));
                }
            }
        }

        /// <summary>
        /// Publishes a copy of the event arguments under the changed-dictionary key, so the stored
        /// value does not share the caller's args object.
        /// </summary>
        private static void NotifyRemoteServiceOnChangedDictionary(DictionaryEventArgs args)
        {
            CResult.Verify(FContext.SetValue(GE_CHANGED_DICTIONARY_KEY, new DictionaryEventArgs(args), "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        private static IResult InvokeDictionaryChanged(IDict iDict, DataChangeType changeType)
        {
            return InvokeDictionaryChanged(new DictionaryEventArgs(iDict, changeType));
        }

        /// <summary>
        /// Raises the dictionary-changed event for local handlers and, for changes made in this
        /// session, forwards it to the remote context.
        /// </summary>
        private static IResult InvokeDictionaryChanged(DictionaryEventArgs args)
        {
            var rResult = EVRIVIKParamsValidator.Validate("Informowanie o zmianie słownika", new CParamValidator("args", args));
            if (!(Boolean) rResult)
                return rResult;
            try
            {
                // Jeśli w trakcie importowania jest ustawiony import scope i obiekt o takiej samej guid-zie był importowany to nie powiadamiamy o zmianie.
                if (ImportScope.IsActive && args.Id != null && ImportScope.HasImportedObjGuid(args.Id.GuidId))
                    return rResult;
                rResult.Check(HandlersInvoker.BeginInvoke(m_DictionaryChangedHandlers, null, args));
                // Changes are forwarded only when they came from this session and no database
                // creation, database upgrade or import is in progress.
                if (args.RemoteNotification == null && !DatabaseCreatingScope.Creating && !DatabaseUpgradingScope.Upgrading && !ImportScope.IsActive)
                {
                    rResult.Check(HandlersInvoker.BeginInvoke(new[] { new NotifyRemoteServiceOnChangedDictionaryDelegate(NotifyRemoteServiceOnChangedDictionary) }, args));
                }
            }
            catch (Exception exc)
            {
                rResult.Add(exc);
            }
            return rResult;
        }

        /// <summary>
        /// Variant for handlers that use Invoke instead of BeginInvoke. It skips the import check
        /// and does no remote forwarding.
        /// </summary>
        private static IResult Invoke_Synchronous_DictionaryChanged(IDict iDict, DataChangeType changeType)
        {
            var rResult = EVRIVIKParamsValidator.Validate(nameof(Invoke_Synchronous_DictionaryChanged), new CParamValidator("iDict", iDict));
            if (!(Boolean) rResult)
                return rResult;
            try
            {
                var args = new DictionaryEventArgs(iDict, changeType);
                rResult.Check(HandlersInvoker.Invoke(m_Synchronous_DictionaryChangedHandlers, null, args));
            }
            catch (Exception exc)
            {
                rResult.Add(exc);
            }

            return rResult;
        }
        #endregion

        /// <summary>
        /// Umieszcza na elemencie wszystkie atrybuty rozszerzone dziedziczone przypisane do słownika.
        /// </summary>
        /// <param name="dictId">Identyfikator słownika.</param>
        /// <param name="element">Element.</param>
        /// <returns>Wynik wykonania metody.</returns>
        public static IResult PropagateInheritedAttributes2Element(IIdentifier dictId, IElement element)
        {
            // Copies every inherited attribute of the dictionary onto the element, unless the
            // element already has an attribute with the same name. Each copy gets a new GUID, so
            // it is not tied to the dictionary's attribute.
            var rResult = EVRIVIKParamsValidator.Validate("Dodawanie do elementu atrybutów rozszerzonych ze słownika",
                new CParamValidator("dictId", dictId, !CIdentifier.IsNullOrEmpty(dictId)), new CParamValidator("element", element, element != null));
            try
            {
                IDict dict;
                GetDict(dictId, out dict);
                // Null attribute arrays on the dictionary or the element are treated as empty, so
                // an element with no attributes receives all inherited ones.
                var exAttributesInherited = (dict.ExtendedAttributes ?? new IExAttribute[0]).Where(a => a.InheritedFlag).ToArray();
                var exAttributes = element.ExtendedAttributes ?? new IExAttribute[0];
                List<IExAttribute> lstNewAttributes = exAttributes.ToList();
                for (var idx = 0; idx < exAttributesInherited.Length; idx++)
                {
                    // Names are checked against the element's attributes as they were before this
                    // loop, not against the list being built.
                    if (!exAttributes.Any(e => e.Name == exAttributesInherited[idx].Name))
                    {
                        var newAttrib = new CExAttribute(exAttributesInherited[idx]);
                        newAttrib.ExAttributeGuid = Guid.NewGuid();
                        lstNewAttributes.Add(newAttrib);
                    }
                }
                // The element's array is replaced, not edited in place. Existing attributes come
                // first and the new copies are appended in dictionary order.
                element.ExtendedAttributes = lstNewAttributes.ToArray();
            }
            catch (Exception exc)
            {
                rResult.Add(exc);
            }
            return rResult;
        }
        #endregion
    }
}
