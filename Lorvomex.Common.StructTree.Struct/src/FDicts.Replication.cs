/*
 * Handles dictionary records. It builds and runs reader queries over dictionaries joined with
 * their element kinds, their elements and, for text search, the elements' extended attributes. It
 * also validates a dictionary before saving, creates new instances and manages the extended
 * attributes kept on the element linked to a dictionary. For replication it packs this class's
 * callbacks into a single ReplicationStep. It finds similar dictionaries or their identifiers from
 * criterion conditions. Most public entry points first run Initialize(), stop if it fails, and
 * then do their work under the state lock taken for a logged-on firm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;
using System.Collections;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct {
    /// <summary>
    /// Zbiór metod operujących na słownikach
    /// </summary>
    public static partial class FDicts {
        /// <summary>
        /// Możliwe do pobrania kolumny słowników wg struktury DataSetStruct.
        /// </summary>
        private static IResult _GetDictsReader(DataSetStruct extDataSet, out DALDataReader dr,
               IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins,
               IEnumerable<IOrderedCol> xtraOrdCols,
               IEnumerable<ICondition> extConditions, FilterItems searchFilterItems, int maxRowsCount) {
            // Builds a query over dictionaries with their element kinds and elements, then runs it
            // as a data reader. On success the open reader is returned through dr. On any failure
            // dr stays null and the error is collected in the returned result. Closing the reader
            // is left to the caller.
            CResult result = new CResult("_GetDictsReader");
            dr = null;
            try {
                bool textToSearch = false;
                // A null extDataSet means a new DataSetStruct is used. The same null test decides
                // below whether this dataset is passed to MergeRequestParameters.
                DataSetStruct ds = extDataSet == null ? new DataSetStruct() : extDataSet;
                DataSetStruct.DictionariesDataTable dt = new DataSetStruct.DictionariesDataTable();

                List<IResultColumn> resultColumns = new List<IResultColumn>();
                // Dictionaries and Elements columns are aliased with their table name as a prefix.
                // For example, a column Guid in a table named T gets the alias TGuid, so columns
                // with the same name in both tables don't clash in one result row.
                foreach (DataColumn column in ds.Dictionaries.Columns) {
                    resultColumns.Add(new CResultColumn(column, ds.Dictionaries.TableName+column.ColumnName));
                }
                // ElementKinds columns keep their bare names. Any column whose name contains "XSD"
                // is left out of the result.
                foreach (DataColumn column in ds.ElementKinds.Columns) {
                    if (!column.ColumnName.Contains("XSD")) {
                        resultColumns.Add(new CResultColumn(column, column.ColumnName));
                    }
                }
                foreach (DataColumn column in ds.Elements.Columns) {
                    resultColumns.Add(new CResultColumn(column, ds.Elements.TableName + column.ColumnName));
                }

                // These are the base joins. Joins needed for text search are appended to this same
                // list.
                List<IJoinCriteria> joins = _GetDictsJoins(ds);
                List<IAggregate> aggregates = new List<IAggregate>();
                List<IGrouppingColumn> gropCols = new List<IGrouppingColumn>();
                List<ICondition> conds = new List<ICondition>();
                List<IOrderedCol> orderedCols = new List<IOrderedCol>();

                // resColToUse starts as a copy of the result columns and also receives any
                // extended-attribute columns named by the search fields. This set is what the text
                // search and filter helpers get. The request itself is built from resultColumns.
                ICollection<IResultColumn> resColToUse = new List<IResultColumn>(resultColumns);
                TextSearchItem textSearchItem = searchFilterItems.GetTextSearchItem();
                // Only a non-empty search text adds the outer join to the element extended
                // attributes. A missing text search item or empty text leaves the query unchanged.
                // A null searchFilterItems throws here, and the exception ends up in the result.
                if (textSearchItem != null && textSearchItem.TextToSearch.Length > 0) {
                    CJoinCriteria joinExAttrs = new CJoinCriteria(ds.Elements.ElementIdColumn, ds.ElementExAttributes.ElementIdColumn,
                                                            SSJoinType.LeftOuter);
                    joins.Add(joinExAttrs);
                    // The attribute join can yield one row per attribute of the same dictionary.
                    // This flag later adds Distinct to the request so that each dictionary row
                    // comes back once.
                    textToSearch = true;
                    //dodajemy kolumny do wyników, jeżeli w kryteriach wyszukiwania są pola rozszerzeń
                    foreach (TextSearchField tsf in textSearchItem.FieldsToSearch) {
                        string colNameToSearch;
                        bool extendedAttribute;
                        // The search field is mapped to a prefixed column name. That name is
                        // compared with each ElementExAttributes column written as table name plus
                        // column name, and a match adds the column so the search condition can
                        // refer to it.
                        GetColumnNameForTextSearchField(tsf, out colNameToSearch, out extendedAttribute);
                        foreach (DataColumn column in ds.ElementExAttributes.Columns) {
                            string columnName = ds.ElementExAttributes.TableName + column.ColumnName;
                            if (colNameToSearch == columnName) {
                                resColToUse.Add(new CResultColumn(column, columnName));
                            }
                        }
                    }
                }
                // Caller-supplied result columns, joins, conditions and order columns are combined
                // with the local lists here. The dataset is passed only when this method created
                // it. Text-search conditions and then filter conditions are appended to conds
                // afterwards, in that order.
                DALMaker.MergeRequestParameters(extDataSet == null ? ds : null,
                                                extResultColumns, extJoins, extConditions, xtraOrdCols, null, null,
                                                resultColumns, joins, conds, orderedCols, aggregates, gropCols);
                DALMaker.AppendTextSearchParameters(searchFilterItems, GetColumnNameForTextSearchField,
                                                    resColToUse, conds);
                DALMaker.AppendFilterItems(searchFilterItems, resColToUse, conds);

                // The request is always a data reader. Distinct is added only when the
                // extended-attribute join was added.
                CDALRequest request = new CDALRequest(dt, ds, resultColumns, joins, conds, orderedCols, null, null,
                                                      textToSearch ? ResultSetModifiers.Distinct | ResultSetModifiers.DataReader : ResultSetModifiers.DataReader);
                // A maxRowsCount of zero or less leaves the request's row limit unchanged. For
                // example, 50 caps the reader at 50 rows.
                if (maxRowsCount > 0) {
                    request.RowsToRetrieve = maxRowsCount;
                }

                IDALResult res = DALFExec.ExecuteCmd(request);
                result.Check(res);
                if (result.Success) {
                    // The reader is handed out only when the command result reports success.
                    dr = res.DataReader;
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//_GetDictsReader()

        /// <summary>
        /// Lista joinów potrzebnych do zapytań na słownikach
        /// </summary>
        private static List<IJoinCriteria> _GetDictsJoins(DataSetStruct ds) {
            // A new list is built on each call, so a caller can append joins without affecting
            // other queries. The element join matches the dictionary Guid with the element Guid
            // and is an outer join, so dictionaries without a matching element still appear.
            List<IJoinCriteria> joins = new List<IJoinCriteria>();
            CJoinCriteria joinElementKinds = new CJoinCriteria(ds.Dictionaries.ElementKindIdColumn, ds.ElementKinds.ElementKindIdColumn,
                                                    SSJoinType.LeftInner);
            joins.Add(joinElementKinds);

            CJoinCriteria joinElements = new CJoinCriteria(ds.Dictionaries.GuidColumn, ds.Elements.GuidColumn,
                                                    SSJoinType.LeftOuter);
            joins.Add(joinElements);
            return joins;
        }//_GetDictsJoins()

        /// <summary>
        /// Walidacja przed zapisaniem do bazy danych, wykonywana za pomocą metody _CDataTargetFasade.Save<see cref="_CDataTargetFasade.Save"/>
        /// </summary>
        /// <param name="correct">True, jeżeli walidacja przeszła pomyślnie, w przeciwnym wypadku false</param>
        public static IResult ValidateDict(IDict d, out bool correct) {
            // Splits validation failures from other errors. correct becomes false if any
            // ObjectValidationException was reported, and those exceptions are then removed from
            // the result. The returned result therefore carries only non-validation problems. For
            // example, an empty name alone gives correct = false and a result without that error.
            correct = true;
            // d is an IDict, so this calls the one-argument overload, not this method.
            CResult result = new CResult(FDicts.ValidateDict(d));
            Exception[] errors = result.GetErrors(true, typeof(ObjectValidationException));
            if (errors.Length > 0) {
                correct = false;
            }
            result.RemoveError(errors);
            return result;
        }

        /// <summary>
        /// Walidacja przed zapisaniem do bazy danych, wykonywana za pomocą metody _CDataTargetFasade.Save<see cref="_CDataTargetFasade.Save"/>
        /// </summary>
        public static IResult ValidateDict(IDict d) {
            // Only the operation name is checked here, with no parameter validators. A failure
            // returns at once with an informational message added.
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.ValidateDict);
            if (!result.Success) {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_VALIDATE_ERROR,
                    FDictsResources.ValidateDict));
                return result;
            }
            result.Check(FDicts.Initialize());
            if (result.Error) {
                result.AddInfo(EVRIVIKUtility.FormatString(FDictsResources.RUI_OPER_ERROR, FDictsResources.ValidateDict, FDictsResources.ValidateDict));
                return result;
            }
            // A null dictionary is reported as a validation error, so the two-argument overload
            // turns it into correct = false.
            if (d == null) {
                result.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IDict"));
                return result;
            }
            try {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
                    // An empty ElementKinds table is created only to read the schema's MaxLength
                    // limits for the name and the shortcut.
                    DataSetStruct.ElementKindsDataTable ekt = new DataSetStruct.ElementKindsDataTable();
                    // Name and shortcut are both checked before returning, so both errors can be
                    // reported together. For each field, "empty" and "too long" exclude each
                    // other. For example, with a MaxLength of 50, a 51-character name gets only
                    // the length error.
                    if (String.IsNullOrEmpty(d.Name)) {
                        result.Add(new ObjectValidationException("Nazwa słownika nie może być pusta", "Name"));
                    } else if (d.Name.Length > ekt.NameColumn.MaxLength) {
                        result.Add(new ObjectValidationException(
                            String.Format("Długość nazwy słownika nie może przekraczać {0} znaków", ekt.NameColumn.MaxLength), "Name"));
                    }
                    if (String.IsNullOrEmpty(d.Shortcut)) {
                        result.Add(new ObjectValidationException("Skrót słownika nie może być pusty", "Shortcut"));
                    } else if (d.Shortcut.Length > ekt.ShortcutColumn.MaxLength) {
                        result.Add(new ObjectValidationException(
                            String.Format("Długość skrótu słownika nie może przekraczać {0} znaków", ekt.ShortcutColumn.MaxLength), "Shortcut"));

                    }
                    // During an active import only the field checks above apply. The shortcut
                    // uniqueness lookup, which needs the database, is skipped.
                    if (ImportScope.IsActive) {//jeżeli trwa import, to pomijamy walidacje wymagające dostępu do bazy
                        return result;
                    }
                    IDict dict = null;
                    // Looks up a stored dictionary with the same shortcut. A failed lookup ends
                    // validation and its errors are added.
                    CResult findDictResult = new CResult(FDicts.GetDictByShortcut(d.Shortcut, out dict));
                    if (!findDictResult.Success) {
                        result.Add(findDictResult);
                        return result;
                    }
                    // A DictNotFoundWarning means the shortcut is free. Otherwise a found
                    // dictionary conflicts unless d has a non-empty Id equal to the found Id,
                    // which is the case when a record is saved again under its own shortcut. A new
                    // d with a null or empty Id that finds an existing dictionary always gets the
                    // uniqueness error.
                    if (findDictResult.HasWarnings(true, typeof(DictNotFoundWarning)) == false) {
                        if (dict != null && (d.Id == null || (CIdentifier)d.Id == CIdentifier.Empty || d.Id.CompareTo(dict.Id) != 0)) {
                            result.Add(new ObjectValidationException("Skrót słownika musi być unikalny", "Shortcut"));
                        }
                    }
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//ValidateDict()

        /// <summary>
        /// Tworzy nowy słownik
        /// </summary>
        /// <param name="d">słownik utworzony</param>
        public static IResult NewDict(out IDict d) {
            // d stays null when Initialize fails or an exception occurs. A new CDict is marked
            // Unchanged.
            d = null;
            CResult result = new CResult(FDictsResources.FDicts_NewDict);
            result.Add(FDicts.Initialize());
            if (result.Error) {
                return result;
            }
            try {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
                    d = new CDict();
                    d.DataState = DataState.Unchanged;
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//NewDict()

        /// <summary>
        /// Creates an empty typed dictionaries table. The returned result carries no errors.
        /// </summary>
        private static IResult NewTable(out DataSetStruct.DictionariesDataTable table) {
            table = new DataSetStruct.DictionariesDataTable();
            return new CResult("");
        }//NewTable()

        /// <summary>
        /// The row is used only for its Guid, and the dictionary is then loaded with GetDictByGuid.
        /// A null row reaches the "wrong type" branch. A row of another DataRow type makes the cast
        /// throw, and only the exception message is added. In both cases iDict stays null.
        /// </summary>
        private static IResult MakeFromRow(DataRow row, out IDict iDict) {
            iDict = null;
            CResult result = new CResult("FDicts.MakeFromRow");
            try {
                DataSetStruct.DictionariesRow drow = (DataSetStruct.DictionariesRow)row;
                if (drow != null) {
                    result.Add(GetDictByGuid(drow.Guid, out iDict));
                } else {
                    result.Add(new Exception("Nieprawidłowy typ danych"));
                }
            } catch (Exception ex) {
                result.Add(ex.Message);
            }
            return result;
        }//MakeFromRow()

        /// <summary>
        /// Always reports success and sets shouldReplicate to true, whatever the object, target or
        /// row state. Every dictionary therefore takes part in replication.
        /// </summary>
        private static IResult DoSaveInReplication(IDict obj, ReplicationTarget targetFor,
                                                DataRowState rowState, out bool shouldReplicate) {
            shouldReplicate = true;
            CResult result = new CResult("");
            return result;
        }//DoSaveInReplication()

        /// <summary>
        /// If either side is null, equal stays false, so a dictionary with no counterpart counts as
        /// different. Otherwise CompareTo returning zero means equal.
        /// </summary>
        private static IResult CompareForReplication(IDict objMaster, IDict objSlave, out bool equal) {
            equal = false;
            CResult result = new CResult("FDicts.CompareForReplication");
            if (objMaster == null || objSlave == null) {
                return result;
            }
            equal = objMaster.CompareTo(objSlave) == 0;
            return result;
        }//CompareForReplication()

        /// <summary>
        /// Produces the text used to describe a dictionary in replication messages. An object that
        /// is not an IDict gives an empty string. When an exception is given, its message is
        /// appended to the name and id.
        /// </summary>
        public static string DescribeDictionary(object obj, Exception exc) {
            var dict = obj as IDict;
            if (dict == null) {
                return String.Empty;
            }
            if (exc != null) {
                return String.Format("Słownik (Nazwa: {0}; {1}) nie został zapisany z powodu wyjątku: {2}",
                    dict.Name, dict.Id, exc.Message);
            } else {
                return String.Format("Słownik (Nazwa: {0}; {1})", dict.Name, dict.Id);
            }
        }//DescribeDictionary()

        /// <summary>
        /// Metoda realizuje proces replikacji słowników.
        /// </summary>
        public static IResult ReplicateEx(out IReplicationExecuteInfo execInfo) {
            // Does not run replication. It builds the description of the replication and returns
            // it through execInfo. execInfo stays null if building it throws.
            execInfo = null;
            CResult result = new CResult("Replikacja słowników");
            try {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
                    DataSetStruct.DictionariesDataTable dt = new DataSetStruct.DictionariesDataTable();

                    // The step is keyed by the dictionaries Guid column. The callbacks, in
                    // constructor order, create, convert a row, read, save, remove, compare,
                    // decide on saving, prepare history data and describe the object.
                    ReplicationStep<IDict, DataSetStruct.DictionariesDataTable> step =
                        new ReplicationStep<IDict, DataSetStruct.DictionariesDataTable>(
                            dt.GuidColumn,
                            NewDict,
                            MakeFromRow,
                            GetDict,
                            SaveDict,
                            RemoveDict,
                            CompareForReplication,
                            DoSaveInReplication,
                            PrepareHistoryDataGraph,
                            null, null,
                            DescribeDictionary);

                    ReplicationExecuteInfo executeInfo = new ReplicationExecuteInfo(new IReplicationStep[] {
                       step
                    });
                    // Initialize is registered for the After phase on both the master and the
                    // slave.
                    executeInfo.AddToExecute(ReplicationPhase.After, ReplicationTarget.Master, Initialize);
                    executeInfo.AddToExecute(ReplicationPhase.After, ReplicationTarget.Slave, Initialize);

                    execInfo = executeInfo;
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//ReplicateEx()

        /// <summary>
        /// Builds a reduced dataset holding only the dictionaries table and fills its history graph
        /// for the given direction and start date. It then returns the history table whose name is
        /// derived from graphEntry. graphEntryHistory is set to an empty table first, so it is not
        /// null when filling throws.
        /// </summary>
        private static IResult PrepareHistoryDataGraph(ProgressInfo progressInfo, DataTable graphEntry,
            ReplicationDirection direction, DateTime dataOd, out DataTable graphEntryHistory) {

            CResult result = EVRIVIKParamsValidator.Validate("FDataHistory.PrepareHistoryDataGraph",
                new CParamValidator("graphEntry", graphEntry));
            graphEntryHistory = new DataTable();
            try {
                DataSetStruct ds = new DataSetStruct();
                DataSet dsSmall = DALMaker.PrepareSimplifiedDataSetForTables(ds, ds.Dictionaries);
                result.Add(FDataHistory.Replication.FillHistoryGraph(dsSmall, direction, dataOd,
                    ds.Dictionaries, progressInfo));
                string tableHistory = String.Empty;
                result.Add(FDataHistory.GetHistoryTableName(graphEntry, out tableHistory));
                graphEntryHistory = dsSmall.Tables[tableHistory];
            } catch (BadResultException ex) {
                // A BadResultException carries its own result, and that result is merged instead
                // of the exception itself.
                result.Add(ex.Result);
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }


        /// <summary>
        /// Metoda pobiera dodatkowe atrybuty ze słownika
        /// </summary>
        /// <param name="dictId">Identyfikator słownika</param>
        /// <param name="extAtt">Dodatkowe atrybuty przypisane do słownika</param>
        internal static IResult GetDictsExtendedAttributes(IIdentifier dictId, out List<CExAttribute> extAtt) {
            // dictId must be neither null nor empty. extAtt stays null on any failure and when the
            // dictionary has no linked element.
            extAtt = null;
            CResult result = EVRIVIKParamsValidator.Validate("FDicts.GetDictsExtendedAttributes",
                new CParamValidator("dictId", dictId, null, CIdentifier.Empty));
            result.Add(Initialize());
            if (!result) {
                return result;
            }

            try {
                CElement element;
                // Sub-results are passed to Verify, and any exception raised while getting the
                // element or its attributes is caught below and added to the result.
                EVRIVIKUtility.Verify(GetDictsElement(dictId, out element));
                if (element != null) {
                    EVRIVIKUtility.Verify(FElements.GetExAttributesOfElement(element.Id, out extAtt));
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//GetDictsExtendedAttributes()

        /// <summary>
        /// Metoda przypisuje dodatkowe atrybuty do elementu słownika
        /// </summary>
        private static IResult AddExAttributesToDict(IIdentifier id, IEnumerable<IExAttribute> exAttrs) {
            // Replaces the element's whole set of extended attributes with the given ones and
            // saves the element. If the dictionary has no element, nothing happens. There is no
            // try block here, so exceptions reach the caller.
            CResult result = new CResult(FDictsResources.AddingExAttributes);
            CElement element;
            EVRIVIKUtility.Verify(GetDictsElement(id, out element));
            if (element != null) {
                List<IExAttribute> attributes = new List<IExAttribute>();
                foreach (IExAttribute attr in exAttrs) {
                    attributes.Add(attr);
                }
                element.ExtendedAttributes = attributes.ToArray();
                EVRIVIKUtility.Verify(FElements.SaveElement(element));
            }
            return result;
        }//AddExAttributesToDict()

        /// <summary>
        /// Metoda usuwa wszystkie dodatkowe atrybuty słownika
        /// </summary>
        /// <param name="id">Identyfikator słownika, dla którego atrybuty są usuwane</param>
        private static IResult DeleteExAttributesFromDict(IIdentifier id) {
            // The id must have the Local kind flag for validation to pass.
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.DeletingExAttributes,
                new CParamValidator("id", id, (id.Kind & IdentifierKind.Local) != 0));
            if (result.Error) {
                return result;
            }
            CElement element;
            EVRIVIKUtility.Verify(GetDictsElement(id, out element));
            if (element != null) {
                // An empty array, not null, is saved, so the element is stored with no extended
                // attributes.
                element.ExtendedAttributes = new IExAttribute[0];
                EVRIVIKUtility.Verify(FElements.SaveElement(element));
            }
            return result;
        }

        /// <summary>
        /// Metoda zwraca pola, po których można ograniczyć wyszukiwanie słowników wg kryterium
        /// </summary>
        public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields) {
            CResult result = CResult.New(FDictsResources.FDicts_GetCriterionConditionFields);
            // The paths and types here describe the fields that conditions can name: the global
            // Guid, the shortcut and the name.
            fields = new CriterionConditionField[]{
                new CriterionConditionField("Id.GuidId",typeof(Guid),"Identyfikator globalny"),
                new CriterionConditionField("Shortcut",typeof(string),"Skrót"),
                new CriterionConditionField("Name",typeof(string),"Nazwa")
            };
            return result;
        }//GetCriterionConditionFields()


        /// <summary>
        /// Wyszukiwanie podobnych obiektów na podstawie kryteriów
        /// </summary>
        /// <param name="conditions">warunki, według których wyszukujemy</param>
        /// <param name="similarObjects">lista znalezionych obiektów</param>
        private static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects) {
            // Every condition is translated against one shared DictsDataTables instance. The first
            // translation failure ends the method with similarObjects still null.
            similarObjects = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.FDicts_GetSimilarObjects,
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (result.Success == false) {
                return result;
            }
            if (!result.Check(Initialize())) {
                return result;
            }

            try {
                DictsDataTables tables = new DictsDataTables();
                List<ICondition> conds = new List<ICondition>();
                foreach (CriterionCondition cond in conditions) {
                    CCondition condition;
                    if (!result.Check(TranslateCondition(cond, out condition, tables, true))) {
                        return result;
                    }
                    conds.Add(condition);
                }
                DREnumerable<CDict> dictEnum;
                result.Check(_GetDicts(out dictEnum, conds.ToArray()));
                if (!result) {
                    return result;
                }
                similarObjects = new List<IIdentifiable>();
                using (dictEnum) {
                    foreach (CDict dict in dictEnum) {
                        // Each dictionary read from the enumerator is copied into a new CDict
                        // before the using block disposes the enumerator.
                        similarObjects.Add(new CDict(dict));
                    }
                }
            } catch (Exception ex) {
                result.Add(ex);
            }
            return result;
        }//GetSimilarObjects()

        /// <summary>
        /// Wyszukiwanie identyfikatorów podobnych obiektów na podstawie kryteriów
        /// </summary>
        /// <param name="conditions">warunki, według których wyszukujemy</param>
        /// <param name="similarObjects">lista identyfikatorów znalezionych obiektów</param>
        private static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects) {
            // Conditions are translated the same way as in GetSimilarObjects. Instead of loading
            // whole dictionaries, it runs its own request that reads only the element kind id and
            // the Guid.
            similarObjects = null;
            CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.FDicts_GetSimilarObjects,
                new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            if (result.Success == false) {
                return result;
            }
            if (!result.Check(Initialize())) {
                return result;
            }

            try {
                DictsDataTables tables = new DictsDataTables();
                List<ICondition> conds = new List<ICondition>();
                foreach (CriterionCondition cond in conditions) {
                    CCondition condition;
                    if (!result.Check(TranslateCondition(cond, out condition, tables, true))) {
                        return result;
                    }
                    conds.Add(condition);
                }
            // If tables.Dictionaries is null after translation, the method returns success with
            // similarObjects still null.
            if (tables.Dictionaries == null) {
                return result;
            }
            //dodaje joiny jeżeli trzeba
            List<IJoinCriteria> joins = tables.GetJoins();
            CDALRequest request;
            // Without joins the request reads the Dictionaries table directly. With joins, the
            // table arguments are null and the join list supplies the sources.
            if (joins.Count == 0) {
                request = new CDALRequest(tables.Dictionaries,
                    CDALRequest.GetResCols(tables.Dictionaries.ElementKindIdColumn, tables.Dictionaries.GuidColumn),
                    conds, null, null, null, ResultSetModifiers.DataReader);
            } else {
                request = new CDALRequest(null, null,
                    CDALRequest.GetResCols(tables.Dictionaries.ElementKindIdColumn, tables.Dictionaries.GuidColumn),
                    joins, conds, null, null, null, ResultSetModifiers.DataReader);
            }
            // At most 100 identifiers are returned, however many dictionaries match.
            request.RowsToRetrieve = 100;
            IDALResult r = DALFExec.ExecuteCmd(request);
            if (!result.Check(r)) {
                return result;
            }
            similarObjects = new List<IIdentifier>();
            DALDataReader dr = r.DataReader;
            try {
                while (dr.Read()) {
                    // The identifier combines the element kind id with the dictionary Guid. Both
                    // columns are selected from the Dictionaries table by the request.
                    CIdentifier id = new CIdentifier(
                        dr.GetInt32(dr.GetOrdinal(tables.Dictionaries.ElementKindIdColumn.ColumnName)),
                        dr.GetGuid(dr.GetOrdinal(tables.Dictionaries.GuidColumn.ColumnName)));
                    similarObjects.Add(id);
                }
            } finally {
                // The reader is closed in finally, so it is released even when reading or building
                // an identifier throws.
                dr.Close();
            }

        } catch (Exception ex) {
        result.Add(ex);
    }
    return result;
}//GetSimilarObjectsId()
    }//class
}//ns
