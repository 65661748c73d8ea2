/*
 * Reads and writes the records a classification has classified. Each public method follows the
 * same path: validate parameters, run Initialize, then call a private worker (_GetRecord,
 * _GetRecordsByDimsValues, _GetRecordsIdsByDimsValues or _ClasifyRecords) inside the using block
 * opened by FApplication.AcquireStateLockIf. Exceptions are added to the returned result instead
 * of being rethrown. _GetRecord builds one DAL request that joins the classification table, an
 * element table and an element-kind table for each dimension that has an element kind, and the
 * classified table. It then turns the single returned row into a dictionary keyed by dimension
 * symbol. The obsolete Add/Modify methods forward to ClasifyRecord(s), and the overloads that take
 * IIdentifier values copy them into object-valued dictionaries first.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.DAL;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Klasa pomocnicza do obsługi klasyfikacji
    /// </summary>
    public static partial class FClasifications
    {
        /// <summary>
        /// Zwraca informacje o sklasyfikowanym primie
        /// </summary>
        static IResult _GetRecord(IIdentifier clasificationId, IIdentifier recordId, out Dictionary<string, object> values)
        {
            // values stays null on every early return, including failed validation, a failed or
            // null classification, and a classification with no dimensions. Only a run that
            // reaches the query assigns a dictionary, which can be empty.
            values = null;

            // Both identifiers must pass CIdentifier.IsNullOrEmpty. A failure returns before any
            // lookup or database work.
            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElement,
                new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)),
                new CParamValidator("recordId", recordId, !CIdentifier.IsNullOrEmpty(recordId)));

            if (!lResult)
                return lResult;

            try
            {
                IClasification lClasification = null;
                // Check merges the lookup's outcome into lResult, and a failed lookup returns at
                // once with that merged result.
                if (!lResult.Check(FClasifications.GetClasification(clasificationId, out lClasification)))
                    return lResult;

                // A null classification returns without adding an error here, so the caller gets
                // lResult as it stands and values is still null.
                if (lClasification == null)
                    return lResult;

                // A classification with no dimensions has nothing to read. It returns the same way
                // as the null case, leaving values null.
                if (lClasification.ClasificationDef.ClasificationDimensions.Count < 1)
                    return lResult;

                DataTable lClasificationTable;
                // The classification table supplies the dimension columns and the element id
                // column used for the join to the classified table further down.
                if (!lResult.Check(_GetClasificationTableWithCheck(clasificationId, out lClasificationTable)))
                    return lResult;

                // These dictionaries are keyed by dimension Symbol. Dictionary.Add throws on a
                // repeated symbol, and the catch below turns that into an error in lResult.
                Dictionary<string, DataSetClasifications.ElementsDataTable> lDatTableElements = new Dictionary<string, DataSetClasifications.ElementsDataTable>();
                Dictionary<string, DataSetClasifications.ElementKindsDataTable> lDatTableElementKinds = new Dictionary<string, DataSetClasifications.ElementKindsDataTable>();

                // All columns and joins are collected here so the whole read becomes a single DAL
                // request.
                List<IResultColumn> lResultColumns = new List<IResultColumn>();
                List<IJoinCriteria> lJoinCriteria = new List<IJoinCriteria>();

                //dodam kolumny wymiarów klasyfikacji
                foreach (IClasificationDimension lDimension in lClasification.ClasificationDef.ClasificationDimensions)
                {
                    CResultColumn lResultColumn = null;

                    // Every dimension contributes its own classification-table column, named by
                    // DimColumnName(Symbol). The loop after the query reads the row back under the
                    // same name.
                    lResultColumn = new CResultColumn(lClasificationTable.Columns[DimColumnName(lDimension.Symbol)], DimColumnName(lDimension.Symbol));
                    lResultColumns.Add(lResultColumn);

                    // Only dimensions with an element kind join element data. Each such dimension
                    // gets its own ElementsDataTable and ElementKindsDataTable instance, and its
                    // result columns and joins use that instance's columns.
                    if (!CIdentifier.IsNullOrEmpty(lDimension.ElementKind))
                    {
                        DataSetClasifications.ElementsDataTable lElements = new DataSetClasifications.ElementsDataTable();
                        DataSetClasifications.ElementKindsDataTable lElementKinds = new DataSetClasifications.ElementKindsDataTable();
                        lDatTableElements.Add(lDimension.Symbol, lElements);
                        lDatTableElementKinds.Add(lDimension.Symbol, lElementKinds);

                        // Element columns are named with ResultColumnName("_E_" + Symbol, column
                        // name). The reading loop rebuilds exactly these names, so a change to the
                        // prefix here must be made there as well.
                        lResultColumn = new CResultColumn(lElements.ElementIdColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.ElementIdColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);

                        lResultColumn = new CResultColumn(lElements.GuidColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.GuidColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.ElementKindIdColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.ElementKindIdColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.ShortcutColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.ShortcutColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.TitleColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.TitleColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.ActiveColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.ActiveColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.AccountNoColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.AccountNoColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.DescriptionColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.DescriptionColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);
                        lResultColumn = new CResultColumn(lElements.PositionColumn, ResultColumnName("_E_" + lDimension.Symbol, lElements.PositionColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);

                        // From the element-kind table only the Guid is selected, under the "_EK_"
                        // prefix. The kind's int id comes from the element row.
                        lResultColumn = new CResultColumn(lElementKinds.GuidColumn, ResultColumnName("_EK_" + lDimension.Symbol, lElementKinds.GuidColumn.ColumnName));
                        lResultColumns.Add(lResultColumn);

                        // UseIntFK decides whether the dimension column is matched to the
                        // element's int id or to its Guid. Both joins are left outer, so a record
                        // with an empty dimension still yields a row.
                        if (lClasification.UseIntFK)
                            lJoinCriteria.Add(new CJoinCriteria(lClasificationTable.Columns[DimColumnName(lDimension.Symbol)], lElements.ElementIdColumn, SSJoinType.LeftOuter));
                        else
                            lJoinCriteria.Add(new CJoinCriteria(lClasificationTable.Columns[DimColumnName(lDimension.Symbol)], lElements.GuidColumn, SSJoinType.LeftOuter));
                        // The kind table hangs off the element's kind id, also as a left outer
                        // join, so it only adds data when an element was found.
                        lJoinCriteria.Add(new CJoinCriteria(lElements.ElementKindIdColumn, lElementKinds.ElementKindIdColumn, SSJoinType.LeftOuter));
                    }
                }

                DataTable lClasifiedTable = null;
                // The classified table is the table whose records this classification points at.
                // It is fetched through the classification object instead of its id.
                if (!lResult.Add(_GetClasifiedTableWithCheck(lClasification, out lClasifiedTable)))
                    return lResult;

                // DataTable.Clone copies the schema without rows. The FK column, the Guid column
                // and the primary key used below all come from this copy.
                lClasifiedTable = lClasifiedTable.Clone();

                // FKColumn picks the classified-table column that links to the classification. It
                // is joined to the classification table's element id column with LeftInner.
                DataColumn lClasifyFK = FKColumn(lClasification, lClasifiedTable);
                DataColumn lClasifyPK = lClasificationTable.Columns[ClasificationElementIdColumnName_];

                // This join ties each classification row to its classified record. It is added
                // after all the dimension joins.
                lJoinCriteria.Add(new CJoinCriteria(lClasifyPK, lClasifyFK, SSJoinType.LeftInner));

                // lConditions always ends up with exactly one condition. For example, under
                // UseIntFK a recordId with IntId 42 filters lClasifyFK = 42, while IntId 0 filters
                // the Guid column on recordId.GuidId.
                ICondition[] lConditions = null;
                // The record filter follows the way the classified table is keyed. With UseIntFK
                // the filter is on the int id, or on the Guid when the id carries no int id. With a
                // named FK column it is on the Guid. Otherwise
                // MakeIdentifierCondition builds the filter from the record id and the table's
                // first primary key column.
                if (lClasification.UseIntFK)
                    lConditions = new ICondition[] { recordId.IntId > 0 ? new CCondition(lClasifyFK, SSOperationType.Equal, recordId.IntId) : new CCondition(lClasifiedTable.Columns[GuidColName(lClasifiedTable)], SSOperationType.Equal, recordId.GuidId) };
                else if (!string.IsNullOrEmpty(lClasification.FKColumnName))
                    lConditions = new ICondition[] { new CCondition(lClasifyFK, SSOperationType.Equal, recordId.GuidId) };
                else
                    lConditions = new ICondition[] { DALMaker.MakeIdentifierCondition(recordId, lClasifiedTable.PrimaryKey[0], lClasifyPK) };

                // The request carries the result columns, the joins and the single condition. The
                // first two constructor arguments are passed as null.
                IDALResult lDALResult = DALFExec.ExecuteCmd(new CDALRequest(null, null, lResultColumns, lJoinCriteria, lConditions));
                if (!lResult.Check(lDALResult))
                    return lResult;

                // The joined rows come back in the "LastJoinRead" table of the result data set.
                DataTable lLastJoinRead = lDALResult.ResultDataSet.Tables["LastJoinRead"];
                //mozliwa tylko 1 odpowiedz
                if (lLastJoinRead.Rows.Count > 1)
                    throw new ClasificationException("Nieoczekiwany wynik zapytania, oczekiwano co najwyżej jednego wiersza dla sklasyfikowanego itema.");

                // values is assigned only after the row-count check. If more than one row throws,
                // the catch records the exception and values stays null.
                values = new Dictionary<string, object>();

                // With zero rows the method returns an empty dictionary, not null, and lResult
                // carries no error added here.
                if (lLastJoinRead.Rows.Count == 1)
                {
                    // These new tables hold no data. They only supply column names to
                    // ResultColumnName so the row can be read under the names used when building
                    // the query.
                    DataSetClasifications.ElementsDataTable lElements = new DataSetClasifications.ElementsDataTable();
                    DataSetClasifications.ElementKindsDataTable lElementKinds = new DataSetClasifications.ElementKindsDataTable();

                    DataRow lDataRow = lLastJoinRead.Rows[0];
                    // Each dimension adds exactly one entry keyed by its Symbol. With one row,
                    // values therefore has as many entries as the classification has dimensions.
                    foreach (IClasificationDimension lDimension in lClasification.ClasificationDef.ClasificationDimensions)
                    {
                        // A dimension without an element kind returns the raw column value, with
                        // DBNull mapped to null.
                        if (CIdentifier.IsNullOrEmpty(lDimension.ElementKind))
                        {
                            if (lDataRow.IsNull(DimColumnName(lDimension.Symbol)))
                                values.Add(lDimension.Symbol, null);
                            else
                                values.Add(lDimension.Symbol, lDataRow[DimColumnName(lDimension.Symbol)]);
                        }
                        else
                        {
                            // A dimension with an element kind but an empty column maps to null.
                            // Otherwise a CElement is built from that dimension's joined element
                            // and kind columns.
                            if (lDataRow.IsNull(DimColumnName(lDimension.Symbol)))
                                values.Add(lDimension.Symbol, null);
                            else
                            {
                                CElement lElement = new CElement();
                                // ExtendedAttributes and ExtendedInfo are set to null explicitly.
                                // Only the plain element fields are filled from the row.
                                lElement.ExtendedAttributes = null;
                                lElement.ExtendedInfo = null;

                                lElement.AccountNo = lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.AccountNoColumn.ColumnName)] as string;
                                // The direct casts to bool, int and Guid throw if the joined
                                // column is DBNull. The catch then records the exception, and
                                // values keeps only the dimensions already processed.
                                lElement.Active = (bool)lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.ActiveColumn.ColumnName)];
                                lElement.Description = lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.DescriptionColumn.ColumnName)] as string;
                                int lElementKindId = (int)(lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.ElementKindIdColumn.ColumnName)]);
                                //nie sprawdzam czy ElementKind(z klasyfikacji) jest NIE nullem, bo jeżeli jest nullem to nie wejde do tych IF'ów
                                Guid lElementKindGuid = (Guid)lDataRow[ResultColumnName("_EK_" + lDimension.Symbol, lElementKinds.GuidColumn.ColumnName)];
                                // The kind identifier pairs the int id from the element row with
                                // the Guid from the kind table, because the query selects no other
                                // kind columns.
                                lElement.ElementKind = new CIdentifier(lElementKindId, lElementKindGuid);
                                lElement.Position = (int)lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.PositionColumn.ColumnName)];
                                lElement.Shortcut = lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.ShortcutColumn.ColumnName)] as string;
                                lElement.Title = lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.TitleColumn.ColumnName)] as string;

                                // The element's own identifier is rebuilt from its int id and Guid
                                // columns, both selected in the query for this dimension.
                                int lIntId = (int)lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.ElementIdColumn.ColumnName)];
                                Guid lGuid = (Guid)lDataRow[ResultColumnName("_E_" + lDimension.Symbol, lElements.GuidColumn.ColumnName)];
                                lElement.Id = new CIdentifier(lIntId, lGuid);

                                values.Add(lDimension.Symbol, lElement);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the ClasificationException for several rows, ends up in
                // lResult instead of propagating.
                lResult.Add(ex);
            }

            return lResult;
        }
        
        /// <summary>
        /// values starts as an empty dictionary, so a validation or Initialize failure returns it
        /// empty. Once _GetRecord runs, it overwrites values and may leave it null on its own early
        /// returns.
        /// </summary>
        public static IResult GetRecord(IIdentifier clasificationId, IIdentifier recordId, out Dictionary<string, Object> values)
        {
            values = new Dictionary<string, object>();

            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElement,
                new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)),
                new CParamValidator("recordId", recordId, !CIdentifier.IsNullOrEmpty(recordId)));

            // The || short-circuits, so Initialize runs only after validation has passed.
            if (!lResult || !lResult.Check(Initialize()))
                return lResult;

            try
            {
                // _GetRecord runs inside the using block, so whatever AcquireStateLockIf returns
                // is disposed whether the call finishes or throws.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    lResult.Check(_GetRecord(clasificationId, recordId, out values));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Zwraca element sklasyfikowany
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="recordId">Identyfikator wymaganego elementu</param>
        /// <param name="table">Dane wynikowe (w kolumnie IntRowId zawarty jest identyfikator elementu w dataTable)</param>
        /// <returns>DataTable zawiera w kolumnach <symbol wymiaru klasyfikacji> (wartość kolumny: fkid dla wymiaru o elemencie stałym, element tego wymiaru), pogrupowane w kolumny nazwane tak jak symbole wymiarów, dodatkowo w kolumnie <symbol wymiaru klasyfikacji>+"_E" zawarty 'surogat'(guid) elementu, w <symbol wymiaru klasyfikacji>+"_EK" - surogat rodzaju elementu, dalej <symbol wymiaru klasyfikacji>+"_";+<nazwa kolumny> dla pozostalych danych elementu</returns>
        public static IResult GetRecord(IIdentifier clasificationId, IIdentifier recordId, out DataTable table)
        {
            // This overload does not use _GetRecord. It asks _GetRecordsByDimsValues for a
            // one-element id array with an empty, non-null dimension-values dictionary.
            table = null;

            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElement,
                new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)),
                new CParamValidator("recordId", recordId, !CIdentifier.IsNullOrEmpty(recordId)));

            if (!lResult || !lResult.Check(Initialize()))
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // An empty dictionary is passed here, while the other table-returning methods
                    // pass null for the same argument.
                    lResult.Check(_GetRecordsByDimsValues(clasificationId, new IIdentifier[] { recordId }, new Dictionary<IIdentifier, object>(), out table));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Zwraca wszystkie elementy sklasyfikowane
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="table">Dane wynikowe (w kolumnie IntRowId zawarty jest identyfikator elementu w dataTable)</param>
        /// <returns>DataTable zawiera w kolumnach <symbol wymiaru klasyfikacji> (wartość kolumny: fkid dla wymiaru o elemencie stałym, element tego wymiaru), pogrupowane w kolumny nazwane tak jak symbole wymiarów, dodatkowo w kolumnie <symbol wymiaru klasyfikacji>+"_E" zawarty 'surogat'(guid) elementu, w <symbol wymiaru klasyfikacji>+"_EK" - surogat rodzaju elementu, dalej <symbol wymiaru klasyfikacji>+"_";+<nazwa kolumny> dla pozostalych danych elementu</returns>
        public static IResult GetAllRecords(IIdentifier clasificationId, out DataTable table)
        {
            table = null;

            // Only clasificationId is validated. The call below passes null for both the record
            // ids and the dimension values.
            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetAllElements,
                 new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            if (!lResult || !lResult.Check(Initialize()))
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Passing null for the ids is what distinguishes reading all records from
                    // reading selected ones in this file.
                    lResult.Check(_GetRecordsByDimsValues(clasificationId, null, null, out table));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Zwraca wymagana liste elementow sklasyfikowanych
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="requiredRecords">Wymagane elementy elementu (w kolumnie "RowId" zawarty identyfikator elementu w dataTable)</param>
        /// <param name="table">Dane wynikowe</param>
        /// <returns>DataTable zawiera w kolumnach <symbol wymiaru klasyfikacji> (wartość kolumny: fkid dla wymiaru o elemencie stałym, element tego wymiaru), pogrupowane w kolumny nazwane tak jak symbole wymiarów, dodatkowo w kolumnie <symbol wymiaru klasyfikacji>+"_E" zawarty 'surogat'(guid) elementu, w <symbol wymiaru klasyfikacji>+"_EK" - surogat rodzaju elementu, dalej <symbol wymiaru klasyfikacji>+"_";+<nazwa kolumny> dla pozostalych danych elementu</returns>
        public static IResult GetRecords(IIdentifier clasificationId, List<IIdentifier> requiredRecords, out DataTable table)
        {
            table = null;

            // No parameters are validated here. clasificationId and requiredRecords go to the
            // worker exactly as given, including null.
            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements);

            if (!lResult || !lResult.Check(Initialize()))
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // requiredRecords is passed as a List, while GetRecord passes an array to the
                    // same parameter.
                    lResult.Check(_GetRecordsByDimsValues(clasificationId, requiredRecords, null, out table));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Zwraca liste Identyfikatorów elementow sklasyfikowanych
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="records">Identyfikatory elementow</param>
        public static IResult GetAllRecords(IIdentifier clasificationId, out List<IIdentifier> records)
        {
            records = null;

            // No parameters are validated. Initialize runs unconditionally, and its outcome is
            // tested through Success before the worker is called.
            CResult lResult = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetAllElements);

            lResult.Check(Initialize());

            if (!lResult.Success)
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The identifier list comes from _GetRecordsIdsByDimsValues, and records stays
                    // null if that call never assigns it.
                    lResult.Check(_GetRecordsIdsByDimsValues(clasificationId, null, null, out records));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Resolves each dimension key through FDimensions.GetDimension and maps the dimension's
        /// int id to the value. For example, a key carrying only a Guid that resolves to a
        /// dimension with IntId 7 and value "A" yields tempAttributes[7] = "A". A dimension that is
        /// not found, or two keys resolving to the same int id, throw, and the catch adds the
        /// exception to the result.
        /// </summary>
        static IResult _GetDimsValuesByDimIntId(Dictionary<IIdentifier, object> attributes, out Dictionary<int, object> tempAttributes)
        {
            tempAttributes = new Dictionary<int, object>();

            // The result starts with an empty description string, unlike the public methods, which
            // take theirs from the validator.
            CResult lResult = new CResult("");

            try
            {
                foreach (KeyValuePair<IIdentifier, object> attribute in attributes)
                {
                    IDimension lDim = null;

                    lResult.Check(FDimensions.GetDimension(attribute.Key, out lDim));
                    // The loop stops at the first failed lookup. tempAttributes keeps whatever
                    // entries were added before it.
                    if (!lResult.Success)
                        return lResult;

                    if (lDim == null)
                        throw new ClasificationException("Nie znaleziono wymiaru o podanym identyfikatorze: {0}", attribute.Key);

                    // This writes into the caller's identifier objects. After the call, every key
                    // processed in attributes carries the resolved dimension's int id and Guid.
                    attribute.Key.IntId = lDim.Id.IntId;
                    attribute.Key.GuidId = lDim.Id.GuidId;

                    // Null values are skipped, so tempAttributes can have fewer entries than
                    // attributes, while the keys of null values are still updated.
                    if (attribute.Value != null)
                        tempAttributes.Add(attribute.Key.IntId, attribute.Value);
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

#region "Klasyfikacja elementów"
        /// <summary>
        /// Dodaje element do klasyfikacji
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elements">Lista elementów</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecords")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult AddElements(IIdentifier clasificationId, List<IIdentifier> elements, Dictionary<IIdentifier, Object> attributes)
        {
            // The obsolete wrappers add no logic. Each forwards its arguments unchanged to
            // ClasifyRecord or ClasifyRecords.
            return ClasifyRecords(clasificationId, elements, attributes);
        }

        /// <summary>
        /// Klasyfikuje element
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elementId">Element do sklasyfikowania</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult AddElement(IIdentifier clasificationId, IIdentifier elementId, Dictionary<IIdentifier, Object> attributes)
        {
            // Forwards to ClasifyRecord with object-valued dimension values.
            return ClasifyRecord(clasificationId, elementId, attributes);
        }

        /// <summary>
        /// Klasyfikuje element
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elementId">Element do sklasyfikowania</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult AddElement(IIdentifier clasificationId, IIdentifier elementId, Dictionary<IIdentifier, IIdentifier> attributes)
        {
            // Forwards to the ClasifyRecord overload that takes IIdentifier-valued dimension
            // values.
            return ClasifyRecord(clasificationId, elementId, attributes);
        }

        /// <summary>
        /// Modyfikuje atrybuty elementu
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elementId">Element</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult ModifyElement(IIdentifier clasificationId, IIdentifier elementId, Dictionary<IIdentifier, Object> attributes)
        {
            // Modifying attributes and classifying go through the same method, so a modify call
            // behaves exactly like a classify call.
            return ClasifyRecord(clasificationId, elementId, attributes);
        }

        /// <summary>
        /// Modyfikuje atrybuty elementu
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elementId">Element</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult ModifyElement(IIdentifier clasificationId, IIdentifier elementId, Dictionary<IIdentifier, IIdentifier> attributes)
        {
            // Same forwarding for IIdentifier-valued attributes.
            return ClasifyRecord(clasificationId, elementId, attributes);
        }

        /// <summary>
        /// Modyfikuje atrybuty elementu
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elements">Lista elementów</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult ModifyElements(IIdentifier clasificationId, List<IIdentifier> elements, Dictionary<IIdentifier, Object> attributes)
        {
            // Forwards to the list-based ClasifyRecords with object values.
            return ClasifyRecords(clasificationId, elements, attributes);
        }

        /// <summary>
        /// Modyfikuje atrybuty elementu
        /// </summary>
        /// <param name="clasificationId">Id klasyfikacji</param>
        /// <param name="elements">Lista elementów</param>
        /// <param name="attributes">Atrybuty</param>
        [Obsolete("Uzywaj metody ClasifyRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult ModifyElements(IIdentifier clasificationId, List<IIdentifier> elements, Dictionary<IIdentifier, IIdentifier> attributes)
        {
            // Forwards to the list-based ClasifyRecords with IIdentifier values.
            return ClasifyRecords(clasificationId, elements, attributes);
        }

        /// <summary>
        /// Klasyfikuje pojedynczy rekord
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="recordId">Identyfikator rekordu</param>
        /// <param name="dimsValues">Wartości wymiarów</param>
        /// <returns>Wynik operacji</returns>
        public static IResult ClasifyRecord(IIdentifier clasificationId, IIdentifier recordId, Dictionary<IIdentifier, Object> dimsValues)
        {
            // Unlike the read methods, each validator here gets null as its third argument instead
            // of an emptiness test.
            CResult lResult = EVRIVIKParamsValidator.Validate("Klasyfikacja rekordu w zadanej klasyfikacji za pomocą zadanych wartości wymiarów",
                new CParamValidator("clasificationId", clasificationId, null),
                new CParamValidator("elementId", recordId, null),
                new CParamValidator("dimsValues", dimsValues, null));

            if (!lResult.Success)
                return lResult;

            // Initialize runs only after validation has succeeded, and each stage returns on its
            // own failure.
            lResult.Check(Initialize());
            if (!lResult.Success)
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The single id is wrapped in a list so that single and batch classification
                    // share _ClasifyRecords.
                    List<IIdentifier> recordIds = new List<IIdentifier>();
                    recordIds.Add(recordId);

                    // This overload merges the worker's outcome with Add, while ClasifyRecords
                    // uses Check.
                    lResult.Add(_ClasifyRecords(clasificationId, recordIds, dimsValues));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Klasyfikuje pojedynczy rekord
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="recordId">Identyfikator rekordu</param>
        /// <param name="dimsValues">Wartości wymiarów</param>
        /// <returns>Wynik operacji</returns>
        public static IResult ClasifyRecord(IIdentifier clasificationId, IIdentifier recordId, Dictionary<IIdentifier, IIdentifier> dimsValues)
        {
            CResult lResult = EVRIVIKParamsValidator.Validate("Klasyfikacja rekordu w zadanej klasyfikacji za pomocą zadanych wartości wymiarów",
                new CParamValidator("clasificationId", clasificationId, null),
                new CParamValidator("elementId", recordId, null),
                new CParamValidator("dimsValues", dimsValues, null));

            if (!lResult.Success)
                return lResult;

            lResult.Check(Initialize());
            if (!lResult.Success)
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    List<IIdentifier> recordIds = new List<IIdentifier>();
                    recordIds.Add(recordId);

                    // Dictionary<IIdentifier, IIdentifier> cannot be passed where
                    // Dictionary<IIdentifier, Object> is expected, so the pairs are copied. Add
                    // cannot meet a duplicate because the keys come from a dictionary with the
                    // same default comparer.
                    Dictionary<IIdentifier, Object> lTempDimsValues = new Dictionary<IIdentifier, Object>();
                    foreach(var lValue in dimsValues)
                    {
                        lTempDimsValues.Add(lValue.Key, lValue.Value);
                    }

                    // The copied dictionary goes to the same worker as the object-valued overload,
                    // so both overloads classify identically.
                    lResult.Add(_ClasifyRecords(clasificationId, recordIds, lTempDimsValues));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Klasyfikuje listę rekordów
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="records">Lista rekordów do sklasyfikowania</param>
        /// <param name="dimsValues">Wartości wymiarów</param>
        /// <returns>Wynik operacji</returns>
        public static IResult ClasifyRecords(IIdentifier clasificationId, List<IIdentifier> records, Dictionary<IIdentifier, Object> dimsValues)
        {
            // No parameters are validated. records and dimsValues reach _ClasifyRecords as given,
            // including null.
            CResult lResult = EVRIVIKParamsValidator.Validate("Klasyfikacja rekordów w zadanej klasyfikacji za pomocą zadanych wartości wymiarów");

            lResult.Check(Initialize());
            if (!lResult.Success)
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The worker's outcome is merged with Check inside the using block opened by
                    // AcquireStateLockIf.
                    lResult.Check(_ClasifyRecords(clasificationId, records, dimsValues));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }

        /// <summary>
        /// Klasyfikuje listę rekordów
        /// </summary>
        /// <param name="clasificationId">Identyfikator klasyfikacji</param>
        /// <param name="recordsIds">Lista identyfikatorów rekordów do sklasyfikowania</param>
        /// <param name="dimsValues">Wartości wymiarów</param>
        /// <returns>Wynik operacji</returns>
        public static IResult ClasifyRecords(IIdentifier clasificationId, List<IIdentifier> recordsIds, Dictionary<IIdentifier, IIdentifier> dimsValues)
        {
            // Same as the object-valued batch overload: only Initialize can stop the call before
            // the worker.
            CResult lResult = EVRIVIKParamsValidator.Validate("Klasyfikacja rekordów w zadanej klasyfikacji za pomocą zadanych wartości wymiarów");

            lResult.Check(Initialize());
            if (!lResult.Success)
                return lResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    Dictionary<IIdentifier, object> lTemp = new Dictionary<IIdentifier, object>();

                    // A null dimsValues throws in the foreach. The exception is added to the
                    // result, and _ClasifyRecords is not called.
                    foreach (var lDimValue in dimsValues)
                    {
                        lTemp.Add(lDimValue.Key, lDimValue.Value);
                    }

                    // The copied object-valued dictionary is passed with the record ids unchanged.
                    lResult.Check(_ClasifyRecords(clasificationId, recordsIds, lTemp));
                }
            }
            catch (Exception e)
            {
                lResult.Add(e);
            }

            return lResult;
        }
#endregion
    }
}
