/*
 * Reads, fills, saves and exports records classified under a classification: records live in the
 * classification's type table, and their dimension values live in a separate value table joined to
 * it. The public methods check their parameters and call Initialize. They run their work inside
 * the lock returned by FApplication.AcquireStateLockIf and add any exception to the returned
 * IResult instead of letting it escape, so callers must inspect the result. Reading joins the
 * value table to the type table and builds one CClasItem per row, then replaces element GUIDs with
 * element shortcuts. Import goes the other way: FillClasItem turns text into typed values, and
 * SaveClasItem turns shortcuts back into element ids, finds the record by its unique identifiers
 * and passes everything to ClasifyRecord. The remaining methods list classifications with their
 * unique constraints for export, read a definition row from a reader, and translate criterion
 * conditions into DAL conditions to find similar definitions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Application;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FClasifications
    {
        #region Odczyt danych Klasyfikacji

        /// <summary>
        /// The validator rejects a null or Guid.Empty value. The GUID is then wrapped in a
        /// CIdentifier and sent to the same worker as the identifier overload, so both overloads
        /// return the same items.
        /// </summary>
        [Obsolete("Proszę używać metody GetAllClasifiedItems(IIdentifier clasificationId, List<string> uis, out List<CClasItem> items)", false)]
        public static IResult GetAllClasifiedItems(Guid clasificationGuid, List<string> uis, out List<CClasItem> items)
        {
            // Assigned before validation, so callers get an empty list rather than null when
            // validation or Initialize fails.
            items = new List<CClasItem>();

            var result = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetAllClasifiedItems,
                new CParamValidator("clasificationGuid", clasificationGuid, new object[] { null, Guid.Empty }));
            // Because || short-circuits, Initialize runs only after validation has passed.
            if (!result || !result.Check(Initialize())) return result;

            try
            {
                // The using block disposes the lock object even when the worker throws.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // items is an out parameter, so the worker writes straight into the caller's
                    // variable. If reading fails partway, the caller gets the items added so far,
                    // together with the error in result.
                    result.Check(_GetAllClasifiedItems(new CIdentifier(clasificationGuid), uis, out items));
                }

            }
            catch (Exception e)
            {
                // Exceptions are not rethrown; they become entries in result.
                result.Add(e);
            }

            return result;
        }


        public static IResult GetAllClasifiedItems(IIdentifier clasificationId, List<string> uis, out List<CClasItem> items)
        {
            items = new List<CClasItem>();

            // The only rule here is that CIdentifier.IsNullOrEmpty reports the identifier as
            // filled in.
            var result = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetAllClasifiedItems,
                 new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            if (!result || !result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_GetAllClasifiedItems(clasificationId, uis, out items));
                }

            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        /// <summary>
        /// Does no parameter checks, Initialize call or locking of its own; both public overloads
        /// do these first. A failed lookup or a missing column ends the read with an exception,
        /// which the caller records in its result.
        /// </summary>
        private static IResult _GetAllClasifiedItems(IIdentifier clasificationId, List<string> uis, out List<CClasItem> items)
        {
            items = new List<CClasItem>();

            var result = CResult.New(ClasificationsResources.GetAllClasifiedItems);

            IClasification clasification = null;
            // Odczyt klasyfikacji
            EVRIVIKUtility.Verify(FClasifications.GetClasification(clasificationId, out clasification));
            // An unknown classification is turned into an exception instead of an empty list.
            if (clasification == null)
            {
                throw new ClasificationNotFoundException(clasificationId);
            }

            // Tabela wymiarów
            DataTable clasificationTable = null;
            DataTable clasificationValueTable = null;

            // The type table holds the classified records; the value table, named from the
            // classification id, holds one row of dimension values per record.
            result.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet(clasification.TypeTable, out clasificationTable));
            result.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet(_GetClasificationTableName(clasification.Id), out clasificationValueTable));


            #region Tworzenie zapytania

            // The select list covers every column of both tables, and the two tables may share
            // column names.
            IResultColumn[] columns = DALMaker.MakeSelectItems(new DataTable[] { clasificationValueTable, clasificationTable });

            foreach (IResultColumn col in columns)
            {
                // Each column is aliased as TableName_ColumnName so the reader can tell the tables
                // apart; for example, column Code of table T is read back as T_Code. Every
                // GetOrdinal call below builds the same pattern.
                col.Alias = col.Table.TableName + "_" + col.Column.ColumnName;
            }

            List<IJoinCriteria> joins = new List<IJoinCriteria>();

            // FKColumn selects the type-table column that the value table's element-id column
            // points to.
            string fkColumn = FKColumn(clasification, clasificationTable).ColumnName;
            joins.Add(new CJoinCriteria(clasificationValueTable.Columns[ClasificationElementIdColumnName_],
                clasificationTable.Columns[fkColumn], SSJoinType.LeftInner));

            // The request has columns and joins but no conditions, so every joined row of the
            // classification is read.
            CDALRequest request = new CDALRequest(null, null, columns, joins.ToArray(), null, null, null, null,
                    ResultSetModifiers.None);

            #endregion


            // Wczytywanie wyników
            DALDataReader dataReader = null;

            try
            {
                IDALResult dalResult = DALFExec.ExecuteCmd(request);
                result.Check(dalResult);
                // On a DAL error the method returns before the reader is used; the finally block
                // then sees a null reader and does nothing.
                if (result.Error) return result;
                dataReader = dalResult.DataReader;

                // One CClasItem is built per joined row.
                while (dataReader.Read())
                {

                    CClasItem item = new CClasItem();
                    item.ClasificationGuid = clasification.Id.GuidId;
                    Guid recordGuid = Guid.Empty;
                    int recordId = -1;
                    // With UseIntFK the foreign key is itself the int id and the GUID stays
                    // Guid.Empty; for example, FK 42 gives CIdentifier(42, Guid.Empty). Otherwise
                    // the int comes from the first primary-key column and the GUID from the FK
                    // column.
                    if (clasification.UseIntFK)
                        recordId = dataReader.GetInt32(dataReader.GetOrdinal(clasificationTable.TableName + "_" + fkColumn));
                    else
                    {
                        recordId = dataReader.GetInt32(dataReader.GetOrdinal(clasificationTable.TableName + "_" + clasificationTable.PrimaryKey[0].ColumnName));
                        recordGuid = dataReader.GetGuid(dataReader.GetOrdinal(clasificationTable.TableName + "_" + fkColumn));
                    }
                    item.Id = new CIdentifier(recordId, recordGuid);

                    // Every requested unique-identifier name must be a column of the type table;
                    // one unknown name throws and ends the whole read. A null uis throws only when
                    // the first row is read, so an empty table returns without error.
                    foreach (string ui in uis)
                    {
                        if (clasificationTable.Columns.Contains(ui))
                        {
                            object val = dataReader.GetValue(dataReader.GetOrdinal(clasificationTable.TableName + "_" + ui));
                            item.UniqueIdents.Add(ui, val);
                        }
                        else
                        {
                            throw new ClasificationException(ClasificationsResources.TableNotContainsColumn, clasificationTable.TableName, ui);
                        }
                    }

                    // One entry is added for each dimension of the definition. DBNull is stored as
                    // null so the conversion pass below can test for value != null.
                    foreach (IClasificationDimension dim in clasification.ClasificationDef.ClasificationDimensions)
                    {
                        object val = null;
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal(clasificationValueTable.TableName + "_" + DimColumnName(dim.Symbol))))
                        {
                            val = dataReader.GetValue(dataReader.GetOrdinal(clasificationValueTable.TableName + "_" + DimColumnName(dim.Symbol)));
                        }
                        item.Values.Add(dim, val);
                    }

                    items.Add(item);

                }

            }
            finally
            {
                // The finally block closes the reader after a normal end, an early return or an
                // exception, and only if it is still open.
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                    try
                    {
                        dataReader.Dispose();
                    }
                    catch (Exception e) { }
                }

            }

            // Konwersja wartości wymiarów ze wskaźnika elementu na Shortcut elementu
            foreach (IClasItem item in items)
            {
                // This second pass runs after the reader is closed. A new dictionary is built and
                // swapped in, rather than writing into item.Values while it is being enumerated.
                Dictionary<IClasificationDimension, object> newValues = new Dictionary<IClasificationDimension, object>();
                foreach (var entry in item.Values)
                {
                    // Only dimensions with an ElementKind store element references. Their value is
                    // read as a GUID and replaced with the element's shortcut; all other values
                    // are copied unchanged.
                    if (!CIdentifier.IsNullOrEmpty(entry.Key.ElementKind) && entry.Value != null)
                    {
                        IElement element = null;
                        // new Guid(string) throws if the stored value is not in GUID form, and
                        // that exception reaches the caller's result.
                        EVRIVIKUtility.Verify(FElements.GetElementByGuid(new Guid(entry.Value.ToString()), out element));
                        newValues.Add(entry.Key, element.Shortcut);
                    }
                    else
                    {
                        newValues.Add(entry.Key, entry.Value);
                    }
                }

                item.Values = newValues;
            }

            return result;
        }

        #endregion

        #region Zapis danych Klasyfikacji

        /// <summary>
        /// Takes no parameter validation, so a null item fails inside the try and is reported in
        /// result. The steps are: load the classification named by item.ClasificationGuid, map
        /// dimension values to storable ids, resolve item.Id from the unique identifiers when there
        /// are any, then classify the record.
        /// </summary>
        public static IResult SaveClasItem(IClasItem item)
        {
            CResult result = CResult.New(ClasificationsResources.SaveClasItem);

            // Inicjalizacja...
            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    IClasification clasification = null;
                    IIdentifier id = new CIdentifier(item.ClasificationGuid);

                    EVRIVIKUtility.Verify(FClasifications.GetClasification(new CIdentifier(id), out clasification));
                    if (clasification == null)
                    {
                        throw new ClasificationNotFoundException(id);
                    }

                    Dictionary<IIdentifier, object> values = new Dictionary<IIdentifier, object>();
                    // This is the reverse of the read conversion. For a dimension with an
                    // ElementKind, the value is a shortcut looked up within that kind, and the
                    // element's Id is stored. A shortcut with no matching element throws with the
                    // shortcut and kind in the message. Keys change from dimension objects to
                    // dimension ids.
                    foreach (var entry in item.Values)
                    {
                        if (!CIdentifier.IsNullOrEmpty(entry.Key.ElementKind) && entry.Value != null)
                        {
                            IElement element = null;
                            EVRIVIKUtility.Verify(FElements.GetElementByShortcut(entry.Value.ToString(), entry.Key.ElementKind, false, out element));
                            if (element == null)
                            {
                                throw new ClasificationBaseException(EVRIVIKUtility.FormatString(ClasificationsResources.DimElementOfKindNotExist,
                                    entry.Value.ToString(), entry.Key.ElementKind));
                            }
                            values.Add(entry.Key.Id, element.Id);
                        }
                        else
                        {
                            values.Add(entry.Key.Id, entry.Value);
                        }
                    }

                    // Without unique identifiers, item.Id is used exactly as the caller set it.
                    if (item.UniqueIdents.Count > 0)
                    {
                        DataTable clasificationTable = null, cloneTable = null;
                        result.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet(clasification.TypeTable, out clasificationTable));
                        // DataTable.Clone copies only the schema, so the query fills an empty
                        // table with the same columns, and its rows are read from cloneTable.Rows
                        // below.
                        cloneTable = clasificationTable.Clone();

                        List<ICondition> conditions = new List<ICondition>();
                        string uidText = string.Empty;
                        // uidText collects pairs such as "Code = A1, Branch = 3" for the error
                        // message; each pair also adds a condition on that column and value. A
                        // null identifier value throws in ToString.
                        foreach (var entry in item.UniqueIdents)
                        {
                            if (!String.IsNullOrEmpty(uidText)) uidText += ", ";
                            uidText += entry.Key + " = " + entry.Value.ToString();

                            if (cloneTable.Columns.Contains(entry.Key))
                            {
                                conditions.Add(new CCondition(cloneTable.Columns[entry.Key], entry.Value));
                            }
                            else
                            {
                                throw new ClasificationException(ClasificationsResources.TableNotContainsColumn, cloneTable.TableName, entry.Key);
                            }
                        }
                        if (conditions.Count > 0)
                        {
                            CDALRequest request = new CDALRequest(cloneTable, conditions.ToArray());
                            IDALResult dalResult = DALFExec.ExecuteCmd(request);
                            result.Check(dalResult);
                            if (result.Error) return result;

                            // Tutaj wersja ze wskaźnikiem zadziała (wymagana już została unikalność kolumny z guidem).
                            if (cloneTable.Rows.Count == 1)
                            {
                                int valId = -1;
                                Guid valGuid = Guid.Empty;
                                // Only one part of the identifier is filled: the int from
                                // FKColumnName when UseIntFK is set, otherwise the GUID from the
                                // FK column. The other part stays -1 or Guid.Empty.
                                if (clasification.UseIntFK)
                                    valId = (int)cloneTable.Rows[0][clasification.FKColumnName];
                                else
                                    valGuid = (Guid)cloneTable.Rows[0][FKColumn(clasification, cloneTable).ColumnName];

                                // item.Id is overwritten, so the unique identifiers take
                                // precedence over any id the caller supplied.
                                item.Id = new CIdentifier(valId, valGuid);
                            }
                            else
                            {
                                throw new ClasificationException(ClasificationsResources.WrongTableKeyValues, cloneTable.TableName, uidText);
                            }
                        }
                    }

                    // Writes the mapped dimension values for the record under the classification
                    // id; any exception from it is collected by the catch below.
                    EVRIVIKUtility.Verify(ClasifyRecord(clasification.Id, item.Id, values));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion

        #region Walidacja Obiektów Importu
        public static IResult ValidateClasItem(IClasItem item, out bool valid)
        {
            valid = true;

            CResult result = CResult.New(ClasificationsResources.ValidateClasItem);

            // Inicjalizacja...
            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion

        #region Wypelnianie obiektu Importu

        /// <summary>
        /// Wypełnienie obiektu importu - metoda konwertuje dane tekstowe z pliku importu na typy właściwości używane w obiekcie.
        /// </summary>
        /// <param name="item">CClasItem - obiekt do wypełnienia</param>
        /// <param name="clasificationGuid">Guid - id klasyfikacji obiektu</param>
        /// <param name="uis">Dictionary(string, string) - klucz, wartość - identyfikatory unikalne (kolumna i wartość przypisana)</param>
        /// <param name="values">Dictionary(string, string) - klucz, wartość - wartość wymiaru (symbol wymiaru poniżej klasyfikacji, wartość przypisana do niego)</param>
        /// <returns>Wynik operacji - czy udało się wykonać operację</returns>
        [Obsolete("Proszę używać metody FillClasItem(IClasItem item, IIdentifier clasificationId, Dictionary<string, string> uis, Dictionary<string, string> values)", false)]
        public static IResult FillClasItem(IClasItem item, Guid clasificationGuid, Dictionary<string, string> uis, Dictionary<string, string> values)
        {
            // Checks that the GUID is neither null nor Guid.Empty and that item is given, then
            // wraps the GUID and delegates to the same worker as the identifier overload.
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FillClasItem,
                new CParamValidator("clasificationGuid", clasificationGuid, new object[] { null, Guid.Empty }),
                new CParamValidator("item", item));
            if (!result || !result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    result.Check(_FillClasItem(item, new CIdentifier(clasificationGuid), uis, values));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        public static IResult FillClasItem(IClasItem item, IIdentifier clasificationId, Dictionary<string, string> uis, Dictionary<string, string> values)
        {
            // Same flow as the GUID overload, but the classification is validated through
            // CIdentifier.IsNullOrEmpty.
            CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.FillClasItem,
                 new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)),
                new CParamValidator("item", item));
            if (!result || !result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_FillClasItem(item, clasificationId, uis, values));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Turns text from an import file into typed values on item and does not save anything.
        /// Element-kind dimensions keep their shortcut text, which SaveClasItem later resolves to
        /// an element id.
        /// </summary>
        private static IResult _FillClasItem(IClasItem item, IIdentifier clasificationId, Dictionary<string, string> uis, Dictionary<string, string> values)
        {
            CResult result = CResult.New(ClasificationsResources.FillClasItem);

            IClasification clasification = null;

            EVRIVIKUtility.Verify(GetClasification(clasificationId, out clasification));
            if (clasification == null)
            {
                throw new ClasificationNotFoundException(clasificationId);
            }

            // The classification's own GUID is stored, even when the caller identified it by int
            // id.
            item.ClasificationGuid = clasification.Id.GuidId;

            // uis must not be null: Count is read before anything else. An empty dictionary skips
            // the type-table lookup.
            if (uis.Count > 0)
            {
                DataTable clasificationTable = null;

                result.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet(clasification.TypeTable, out clasificationTable));

                foreach (var entry in uis)
                {
                    if (clasificationTable.Columns.Contains(entry.Key))
                    {
                        // Each text value is converted to the column's DataType; for example, "15"
                        // for an Int32 column becomes 15. Text that cannot be converted throws and
                        // ends the fill.
                        object val = Convert.ChangeType(entry.Value, clasificationTable.Columns[entry.Key].DataType);
                        item.UniqueIdents.Add(entry.Key, val);
                    }
                    else
                    {
                        throw new ClasificationException(ClasificationsResources.TableNotContainsColumn, clasificationTable.TableName, entry.Key);
                    }
                }
            }

            // Works on a copy so that removing matched symbols does not change the caller's
            // dictionary; whatever is left over afterwards is an unknown symbol.
            values = new Dictionary<string, string>(values);
            foreach (IClasificationDimension dim in clasification.ClasificationDef.ClasificationDimensions)
            {
                object value = null;
                // A dimension missing from values still gets an entry, with a null value.
                if (values.ContainsKey(dim.Symbol))
                {
                    string strVal = values[dim.Symbol];
                    // The literal text "<null>" also produces a null value.
                    if (!strVal.Equals("<null>"))
                    {
                        if (!CIdentifier.IsNullOrEmpty(dim.ElementKind))
                        {
                            value = strVal;
                        }
                        else
                        {
                            // Non-element dimensions are converted to DimCLRType with
                            // Convert.ChangeType.
                            value = Convert.ChangeType(strVal, dim.DimCLRType);
                        }
                    }

                    values.Remove(dim.Symbol);
                }

                item.Values.Add(dim, value);
            }

            // Any leftover symbol fails the whole fill. The symbols are appended to the formatted
            // message, and Substring removes the final ", "; for leftovers A and B the message
            // ends in "A, B".
            if (values.Count > 0)
            {
                string message = EVRIVIKUtility.FormatString(ClasificationsResources.ClasificationNotContainsDimensions, clasification.Name);
                foreach (var entry in values)
                {
                    message += entry.Key + ", ";
                }
                message = message.Substring(0, message.Length - 2);
                throw new ClasificationException(message);
            }

            return result;
        }
        #endregion

        #region Export

        /// <summary>
        /// Pobranie listy klasyfikacji.
        /// </summary>
        /// <param name="list">out List(List(string)) - lista klasyfikacji</param>
        /// <param name="maxCount">out int - maksymalna liczba kolumn na liście</param>
        /// <returns>Wynik operacji - czy udało się wykonać operację</returns>
        public static IResult GetClasificationsToExportList(out List<List<string>> list, out int maxCount)
        {
            // The list starts empty and maxCount at 0, so callers get both even if initialization
            // or reading fails.
            list = new List<List<string>>();

            maxCount = 0;

            CResult result = CResult.New(ClasificationsResources.ValidateClasItem);

            // Inicjalizacja...
            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    DataSetClasifications.ClasificationsDataTable clasifications = null;

                    // Each returned line starts with the classification's name and GUID, followed
                    // by one entry per qualifying unique constraint of its type table.
                    EVRIVIKUtility.Verify(_GetAllClasifications(out clasifications));

                    // No classifications gives an empty list and a successful result.
                    if (clasifications == null) return result;

                    foreach (var item in clasifications.Rows)
                    {
                        // Rows that are not ClasificationsRow are skipped and add no line.
                        DataSetClasifications.ClasificationsRow row = item as DataSetClasifications.ClasificationsRow;
                        if (row != null)
                        {
                            List<string> line = new List<string>();
                            line.Add(row.Name);
                            line.Add(row.Guid.ToString());

                            DataTable type = null;
                            // If the type table cannot be obtained, the line keeps only name and
                            // GUID.
                            if (result.CheckAndVerify(FDALInstaller.GetTableFromTotalDataSet(row.TypeTable, out type)) && type != null)
                            {
                                foreach (var constr in type.Constraints)
                                {
                                    UniqueConstraint uniqueConstr = constr as UniqueConstraint;                                        
                                    if (uniqueConstr != null)
                                    {
                                        // A single-column constraint on the primary key or on the
                                        // GUID column (matched case-insensitively) is skipped;
                                        // every other unique constraint is listed.
                                        if ( uniqueConstr.Columns.Length != 1 || ( !uniqueConstr.Columns[0].ColumnName.Equals(type.PrimaryKey[0].ColumnName) &&
                                             !uniqueConstr.Columns[0].ColumnName.Equals(ClasGuidColumnName, StringComparison.OrdinalIgnoreCase) ) )
                                        {
                                            String strUniq = "";
                                            Boolean bExtraChar = false;
                                            // A multi-column constraint is listed as one entry;
                                            // for example, columns Branch and Number become
                                            // "Branch, Number".
                                            foreach (DataColumn dattaCol in uniqueConstr.Columns)
                                            {
                                                if (bExtraChar)
                                                {
                                                    strUniq += ", ";
                                                }
                                                else
                                                    bExtraChar = true;
                                                strUniq += dattaCol.ColumnName;
                                            }
                                            line.Add(strUniq);
                                        }
                                    }
                                }
                            }

                            // maxCount is the longest line. For example, name, GUID and two
                            // constraints give 4, which tells the caller how many columns the
                            // export needs.
                            if (line.Count > maxCount)
                            {
                                maxCount = line.Count;
                            }

                            list.Add(line);
                        }
                    }


                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion

        #region ReadClasification

        /// <summary>
        /// Fills clasDef from the reader's current row, using column names taken from the typed
        /// definition table.
        /// </summary>
        public static IResult ReadClasificationDef(DALDataReader dr, Dictionary<string, string> columns, IClasificationDef clasDef)
        {
            CResult result = new CResult("ReadClasificationDef");
            try
            {
                // The typed table is created only to supply column names; no data is loaded into
                // it.
                DataSetClasifications.ClasificationsDefDataTable cdTable = new DataSetClasifications.ClasificationsDefDataTable();

                // A reader without the Id column leaves clasDef unchanged and still returns
                // success.
                if (!dr.Contains(cdTable.IdColumn.ColumnName))
                {
                    return result;

                }

                int id = dr.GetInt32(cdTable.IdColumn.ColumnName);
                Guid guid = dr.GetGuid(cdTable.GuidColumn.ColumnName);
                clasDef.Id = new CIdentifier(id, guid);
                clasDef.Name = dr.GetString(cdTable.NameColumn.ColumnName);
                clasDef.Description = dr.GetString(cdTable.DescriptionColumn.ColumnName);
                clasDef.Application = dr.GetString(cdTable.ApplicationColumn.ColumnName);
                clasDef.Owner = dr.GetString(cdTable.OwnerColumn.ColumnName);
                // A null BIDimsMaxCount becomes 0.
                if (dr.IsDBNull(cdTable.BIDimsMaxCountColumn.ColumnName))
                {
                    clasDef.BIDimsMaxCount = default(Byte);
                }
                else
                {
                    clasDef.BIDimsMaxCount = dr.GetByte(cdTable.BIDimsMaxCountColumn.ColumnName);
                }
                // A null UserGuid leaves the existing UserGuid on clasDef unchanged.
                if (!dr.IsDBNull(cdTable.UserGuidColumn.ColumnName))
                {
                    clasDef.UserGuid = dr.GetGuid(cdTable.UserGuidColumn.ColumnName);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion

        #region Przydzielanie kolumn

        /// <summary>
        /// Translates one criterion into a DAL condition against the ClasificationsDef table. An
        /// empty field name with withNested set becomes a group whose child conditions are
        /// translated recursively. A single column name becomes a column condition. Anything else
        /// produces no condition and an error in the result.
        /// </summary>
        public static IResult TranslateCDCondition(CriterionCondition critCondition, out DAL.CCondition dalCondition, ClasificationsDefDataTable tables, bool withNested)
        {
            dalCondition = null;

            var validationResult = EVRIVIKParamsValidator.Validate(
                  "FClasifications.TranslateCDConditions"
                , new CParamValidator("critCondition", critCondition, new object[] { null })
                , new CParamValidator("tables", tables, new object[] { null })
                );
            if (!validationResult.Success) return validationResult;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    string fieldName = String.Empty;
                    // A null FieldName is treated as an empty string, which takes the group
                    // branch.
                    if (critCondition.FieldName != null)
                    {
                        fieldName = critCondition.FieldName;

                    }
                    // przypadek, gdy podano id typu Guid
                    if (fieldName == "Id.GuidId")
                    {
                        fieldName = ClasGuidColumnName;
                    }

                    // The name is split at most once on "."; for example, "Name" gives one part
                    // and "Owner.Name" gives two. Two parts match no case and so end in the error
                    // below.
                    string[] split = fieldName.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
                    switch (split.Length)
                    {
                        case 0:
                            // Without withNested, or with no child conditions, no group is built
                            // and the error below is reported.
                            if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                            {

                                dalCondition = new CCondition(critCondition.Logic);

                                foreach (CriterionCondition condition in critCondition.Conditions)
                                {
                                    CCondition dalCond;
                                    // The first child that fails stops the translation; its errors
                                    // are already in validationResult.
                                    if (!validationResult.Check(TranslateCDCondition(condition, out dalCond, tables, withNested)))
                                        return validationResult;

                                    dalCondition.Conditions.Add(dalCond);
                                }
                            }
                            break;
                        case 1: // Nazwa kolumny
                            string firstPart = split[0];
                            // An unknown column name leaves dalCondition null.
                            if (tables.ClasificationsDef.Columns.Contains(firstPart))
                            {
                                DataColumn column = tables.ClasificationsDef.Columns[firstPart];
                                dalCondition = new CCondition(critCondition.Logic, column, critCondition.DALOperator,
                                    critCondition.DALValue);
                            }
                            break;
                    }

                    // Every path that built no condition ends here, with the field name in the
                    // message when there is one.
                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                        {
                            validationResult.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                        }
                        else
                        {
                            validationResult.Add(new DALException("Nie udało się utworzyć warunku DAL"));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                validationResult.Add(e);
            }
            return validationResult;
        }


        #endregion

        /// <summary>
        /// similarObjects stays null on any failure and is a list, possibly empty, only after the
        /// query succeeds. A null conditions sequence throws inside the try and is reported in
        /// result.
        /// </summary>
        public static IResult GetCDSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
        {
            similarObjects = null;
            var result = CResult.New("GetSimilarObjects");
            if (!result.Check(Initialize())) return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // This table is used only as a source of columns for the translated
                    // conditions.
                    var all = new ClasificationsDefDataTable();

                    List<ICondition> dalConditions = new List<ICondition>();
                    foreach (var condition in conditions)
                    {
                        CCondition dalCond;
                        // Nested conditions are allowed; the first condition that cannot be
                        // translated ends the search.
                        if (!result.Check(TranslateCDCondition(condition, out dalCond, all, true)))
                            return result;

                        dalConditions.Add(dalCond);
                    }

                    if (all.ClasificationsDef == null) return result;

                    DREnumerable<CClasificationDef> clasDefs;
                    // The translated conditions are passed to _GetClasificationsDefs together with
                    // -1 and null arguments.
                    result.Check(_GetClasificationsDefs(out clasDefs, -1, null, null, dalConditions, null));
                    if (!result.Success) return result;

                    similarObjects = new List<IIdentifiable>();
                    // The using block disposes the returned enumerable after enumeration, even if
                    // adding an item throws.
                    using (clasDefs)
                    {
                        foreach (var item in clasDefs)
                        {
                            similarObjects.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

    }
}
