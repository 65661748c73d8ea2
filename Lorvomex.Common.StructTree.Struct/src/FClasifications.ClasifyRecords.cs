/*
 * Assigns records to a classification and fills in their dimension values. It also removes records
 * from a classification, writes a dimension's default value into every stored classification row,
 * and lets callers subscribe to classification and classification-definition change events.
 * _ClasifyRecords splits the incoming ids by key kind and uses _SuplementInts or _SuplementGuids
 * to resolve the other key kind. It reads the existing classification rows and hands them to
 * _ModifyRecords, which updates matching rows and creates the rest through SetRowValues and
 * ColValue. It then saves the table in one DAL request. The event accessors and raisers all keep
 * their handler lists in SessionData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FClasifications
    {
        #region ClasifyRecords

        /// <summary>
        /// <c>ClasifyRecords(...)</c> metoda umożliwia klasyfikację rekordów
        /// zdefiniowanych na liście paaremetru <c>recordsIds</c> klasyfikacji o Id-fikatorze
        /// przekazanym poprzez parametr <c>clasificationId</c>, wykorzystując metodę
        /// klasyfikacji do wartościowania wymiarów za pomocą słownika <c>dimsValues</c>.
        /// Wymagane jest podanie co najmniej jednego wymiaru do sklasyfikowania.
        /// </summary>
        /// <param name="clasificationId">identyfikator klasyfikacji, do której
        /// rekordy mają zostać sklasyfikowane</param>
        /// <param name="recordsIds">lista identyfikatorów rekordów klasyfikowanych
        /// do podanej wyżej klasyfikacji</param>
        /// <param name="dimsValues">lista wymiarów do sklasyfikowania wraz z ich
        /// wartościami</param>
        /// <returns>wynik operacji klasyfikacji rekordów</returns>
        static IResult _ClasifyRecords(
            IIdentifier clasificationId,
            List<IIdentifier> recordsIds, 
            Dictionary<IIdentifier,object> dimsValues)
        {
            // sprawdzanie parametrów wejściowych
            CResult res = EVRIVIKParamsValidator.Validate("Klasyfikacja rekordów z danej klasyfikacji za pomocą zadanych wartości wymiarów",
                new CParamValidator("clasificationId", clasificationId),
                new CParamValidator("recordsIds", recordsIds),
                new CParamValidator("dimsValues", dimsValues));
            // A validation failure returns before any lookup or database work, so the result
            // carries only the parameter errors.
            if (!res.Success)
                return res;

            // pobranie informacji o klasyfikacji
            IClasification cd;
            // The classification object supplies UseIntFK, the type table, the FK column name and
            // the definition id that the later steps depend on.
            res.Check(GetClasification(clasificationId, out cd));
            if (!res.Success)
                return res;

            // Exceptions from any later step, including the save and the event call, are caught at
            // the end and added to res rather than thrown to the caller.
            try
            {
                // tabela, do której wstawiane są wiersze do klasyfikacji
                DataTable table = null;

                // pobranie wartości wymiarów
                Dictionary<int, object> dimList = null;
                res.Check(_GetDimsValuesByDimIntId(dimsValues, out dimList));
                if (!res.Success)
                    return res;

                // rozdzielenie rekordów ze względu na typ identyfikatora
                List<int> elementINTs = new List<int>();
                List<Guid> elementGuids = new List<Guid>();

                // dodawanie rekordów do klasyfikacji
                if (cd.UseIntFK)
                {
                    // rozdzielenie rekordów
                    for (int i = 0; i < recordsIds.Count; i++)
                    {
                        // Null or empty identifiers are skipped, so they never reach the table or
                        // the key resolution.
                        if (!CIdentifier.IsNullOrEmpty(recordsIds[i]))
                        {
                            // In int mode a positive IntId wins. For example, ids (7, empty) and
                            // (0, G) give elementINTs [7] and elementGuids [G].
                            if (recordsIds[i].IntId > 0)
                                elementINTs.Add(recordsIds[i].IntId);
                            else
                                elementGuids.Add(recordsIds[i].GuidId);
                        }
                    }
                    // The guid lookup only runs when some id lacked an int key. It appends the
                    // resolved ints to elementINTs, so after it the int list covers both groups.
                    if(elementGuids.Count > 0 &&
                        res.Check(_SuplementInts(cd, elementINTs, elementGuids)).Error)
                        return res;
                    // dodawanie wyszystkich rekordów razem
                    List<IIdentifier> alltogetherSupplemented = new List<IIdentifier>();
                    // The rows are read by int key alone, so every identifier is rebuilt with
                    // Guid.Empty. Ids from the guid group only appear here if _SuplementInts
                    // resolved them.
                    foreach (int i in elementINTs)
                        alltogetherSupplemented.Add(new CIdentifier(i, Guid.Empty));

                    // An empty dimension dictionary is passed instead of dimsValues. The table
                    // that comes back is the set of existing rows that _ModifyRecords will update
                    // in place and append new rows to.
                    if (res.Add(_GetRecordsByDimsValues(
                        clasificationId,
                        alltogetherSupplemented,
                        new Dictionary<IIdentifier, object>(),                        
                        out table)).Error)
                        return res;
                }
                else
                {
                    // In guid mode the rule is reversed: any non-empty GuidId is used, and only
                    // ids without one go to the int list.
                    for (int i = 0; i < recordsIds.Count; i++)
                    {
                        if (!CIdentifier.IsNullOrEmpty(recordsIds[i]))
                        {
                            if (recordsIds[i].GuidId != Guid.Empty)
                                elementGuids.Add(recordsIds[i].GuidId);
                            else
                                elementINTs.Add(recordsIds[i].IntId);
                        }
                    }
                    // The int-to-guid lookup appends to elementGuids, which is the list that
                    // _ModifyRecords later compares against the table's element id column.
                    if (elementINTs.Count > 0 &&
                        res.Check(_SuplementGuids(cd, elementINTs, elementGuids)).Error)
                        return res;
                    // dodawanie wyszystkich rekordów razem
                    if (res.Add(_GetRecordsByDimsValues(
                        clasificationId,
                        recordsIds,
                        new Dictionary<IIdentifier, object>(),                        
                        out table)).Error)
                        return res;
                }

                // pobranie wartości domyślnych wymiarów
                Dictionary<int, object> defDimList = null;
                // Defaults are keyed by the dimension's IntId and taken from the classification's
                // definition. _ModifyRecords applies them only to newly created rows.
                res.Check(GetCachedDimensionsDefaultValues(
                    cd.ClasificationDef.Id, out defDimList));
                if (!res.Success)
                    return res;
                
                // The generic type must match the runtime type stored in the element id column,
                // because _ModifyRecords unboxes that column's value to T.
                if (cd.UseIntFK)
                {
                    // modyfikacja danych
                    res.Check(_ModifyRecords<int>(elementINTs, table, dimsValues, defDimList));
                }
                else
                {
                    // modyfikacja danych
                    res.Check(_ModifyRecords<Guid>(elementGuids, table, dimsValues, defDimList));
                }
                if (res.Error)
                    return res;

                // zapisanie zmian
                CDALRequest req = DALMaker.MakeRequest(DALCommands.Save, table);
                // The result modifier is cleared, so the save request does not carry a modifier
                // such as the Distinct used by the key lookups.
                req.ResultModifier = ResultSetModifiers.None;
                res.Add(DALFExec.ExecuteCmd(req));

                // Subscribers are notified with DataChangeType.Add and the ids as the caller
                // passed them, whether the rows were updated or inserted, and even if the save
                // added an error to res.
                InvokeRecordsClasified(new RecordsClasifiedEventArgs(
                    clasificationId,
                    recordsIds,
                    DataChangeType.Add));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        /// <summary>
        /// Reconciles the requested ids with the rows already read for them. Matching rows get only
        /// the supplied dimension values. Ids with no row get a new row filled with the supplied
        /// values plus the defaults for any dimension not supplied. The method mutates recordIDs
        /// and table, and the caller later saves table.
        /// </summary>
        private static IResult _ModifyRecords<T>(
            List<T> recordIDs, 
            DataTable table,
            Dictionary<IIdentifier, object> dimsValues,
            Dictionary<int, object> dimsDefaultValues)
        {
            CResult res = new CResult("_ModifyRecords");
            // modyfikacja istniejących rekordów
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // The row is passed by ref to SetRowValues only to satisfy its signature. The same
                // DataRow object stays in the table.
                DataRow row = table.Rows[i];

                // The value is unboxed straight to T. For example, an int column read with T =
                // Guid would throw, and the caller's catch would record the exception.
                T id = (T)table.Rows[i][ClasificationElementIdColumnName_];
                // Contains and Remove work on the first equal entry. An id listed twice therefore
                // loses one copy per matching row, and the remaining copy still gets a new row
                // below.
                if (recordIDs.Contains(id))
                {
                    // ustawienie wartości
                    res.Add(SetRowValues(dimsValues, table, ref row));
                    // usunięcie identyfikatora z listy rekordów do dodania
                    recordIDs.Remove(id);
                }
            }
            // If every requested id already had a row, nothing is inserted. A failure from
            // updating existing rows also stops before any new rows are created.
            if (!res.Success || recordIDs.Count == 0)
                return res;

            // klonowanie dimsValues celem możliwości dodania <wymiar, wartość_domyślna> z słownika dimsDefaultValues
            Dictionary<IIdentifier, object> dims = new Dictionary<IIdentifier, object>(dimsValues);

            // pobranie słownika wartości wymiarów do postaci <IntId, wartość>
            Dictionary<int, object> dimsValuesAsInts = null;
            // Supplied keys are converted to IntIds only so they can be compared with the IntId
            // keys of the defaults.
            if (dimsDefaultValues != null)
            {
                res.Check(_GetDimsValuesByDimIntId(dims, out dimsValuesAsInts));
                if (!res.Success)
                    return res;
                // dodanie do dims te wartości z dimsDefaultValues, których w dims nie ma
                foreach (KeyValuePair<int, object> dimDefVal in dimsDefaultValues)
                {
                    // Supplied values win over defaults. For example, dimsValues {3: "A"} with
                    // defaults {3: "X", 5: 10} gives new rows dimension 3 = "A" and dimension 5 =
                    // 10.
                    if (!dimsValuesAsInts.ContainsKey(dimDefVal.Key))
                        dims.Add(new CIdentifier(dimDefVal.Key, Guid.Empty), dimDefVal.Value);
                }
            }
            // dodawanie nowych rekordów do klasyfikacji
            for (int i = 0; i < recordIDs.Count; i++)
            {
                // NewRow gives the table's schema with column defaults. SetRowValues then writes
                // the element id, a row guid and the dimension values before the row is attached.
                DataRow row = table.NewRow();
                res.Add(SetRowValues(recordIDs[i], dims, table, ref row));

                // The row is added even if SetRowValues reported a problem. The accumulated res is
                // returned so the caller can stop before saving.
                table.Rows.Add(row);
            }

            return res;
        }
        /// <summary>
        /// Converts global guid keys into local int keys for the classified type. It looks up the
        /// FK column values whose global-identifier column is in guidElements and appends them to
        /// elementINTs. If the type table or its metadata is missing, it returns without adding
        /// anything and without an error.
        /// </summary>
        static IResult _SuplementInts(IClasification clas, List<int> elementINTs,List<Guid> guidElements)
        {
            CResult res = new CResult("Uzupełnienie wartości Int na liscie identyfikatorów obiektów do sklasyfikowania");

            DataTable dt;
            string elementGlobalIndentifierColumn = string.Empty;
            // The type table is taken from the whole DAL data set by the name in clas.TypeTable.
            // dt may come back null, and each later step checks for that.
            if (res.Check(FDALInstaller.GetTableFromTotalDataSet(clas.TypeTable, out dt)).Error)
                return res;
            DALExtendedPropAttribute[] dalepas=null;
            if(dt!=null)
            {
                // The name of the global-identifier column is read from the
                // DALExtendedPropAttribute on the table's runtime type, including inherited ones.
                // Only the first attribute found is used.
                dalepas = dt.GetType().GetCustomAttributes(
                    typeof(DALExtendedPropAttribute), true)
                    as DALExtendedPropAttribute[];
            }
            if (dalepas != null && dalepas.Length > 0)
                elementGlobalIndentifierColumn = dalepas[0].GlobalIdentifierColumn;
            
            // Jeśli potrafie ustalić jakie pola odnoszą się do klucza globalnego
            // i jakie odnoszą się do klucza lokalnego, to wyciągam listę kluczy 
            // lokalnych i na jej podstawie uzupełniam listę elementINTs
            if(dt!=null && elementGlobalIndentifierColumn != string.Empty && 
                dt.Columns.Contains(clas.FKColumnName) &&
                dt.Columns.Contains(elementGlobalIndentifierColumn))
            {
                // The query selects distinct FK values where the global column is in the guid
                // list. Several guids that map to the same int therefore add that int only once
                // per call.
                IDALResult result = DALFExec.ExecuteCmd(new CDALRequest(
                    dt,
                    new List<IResultColumn>(new IResultColumn[]{
                        new CResultColumn(dt.Columns[clas.FKColumnName])}),
                    new List<ICondition>(new ICondition[] { 
                        new CCondition(
                            dt.Columns[elementGlobalIndentifierColumn],
                            //Kompatybilność wstecz
                            SSOperationType.In,
                            guidElements)}),
                    null, null, null, ResultSetModifiers.Distinct));

                // A failed query returns before the reader is touched, and elementINTs is left
                // unchanged.
                if (res.CheckAndVerify(result).Error)
                    return res;

                // The reader is disposed after reading. Each row adds its first column as an
                // Int32, so the FK column must hold int values.
                using (DALDataReader ddr = result.DataReader)
                {
                    while (ddr.Read())
                        elementINTs.Add(ddr.GetInt32(0));
                }
            }
            return res;
        }
        /// <summary>
        /// The reverse of _SuplementInts: it appends the global guids of the rows whose primary key
        /// is in elementINTs. The classified table is obtained through _GetClasifiedTableWithCheck,
        /// and any failure there is returned.
        /// </summary>
        static IResult _SuplementGuids(IClasification clas, List<int> elementINTs, List<Guid> guidElements)
        {
            CResult res = new CResult("Uzupełnienie wartości Int na liscie identyfikatorów obiektów do sklasyfikowania");
            DataTable dt;
            if (res.Check(_GetClasifiedTableWithCheck(clas, out dt)).Error)
                return res;
            // If no DALExtendedPropAttribute is found, the column name stays empty and the lookup
            // below is skipped.
            string elementGlobalIndentifierColumn = string.Empty;
            DALExtendedPropAttribute[] dalepas = null;
            if(dt!=null)
            {
                dalepas = dt.GetType().GetCustomAttributes(
                    typeof(DALExtendedPropAttribute), true)
                    as DALExtendedPropAttribute[];
            }

            if (dalepas != null && dalepas.Length > 0)
                elementGlobalIndentifierColumn = dalepas[0].GlobalIdentifierColumn;

            // Jeśli potrafie ustalić jakie pola odnoszą się do klucza globalnego
            // i jakie odnoszą się do klucza lokalnego, to wyciągam listę kluczy 
            // globalnych i na jej podstawie uzupełniam listę guidElements
            if(dt!=null && dt.PrimaryKey != null && dt.PrimaryKey.Length == 1 &&
                dt.PrimaryKey[0].DataType == typeof(int) &&
                !string.IsNullOrEmpty(elementGlobalIndentifierColumn) &&
                dt.Columns.Contains(elementGlobalIndentifierColumn))
            {
                // Distinct values of the global-identifier column are selected, filtered by
                // primary key IN elementINTs.
                IDALResult result = DALFExec.ExecuteCmd(new CDALRequest(
                    dt,
                    new List<IResultColumn>(new IResultColumn[]{
                        new CResultColumn(dt.Columns[elementGlobalIndentifierColumn])}),
                    new List<ICondition>(new ICondition[] { 
                        new CCondition(
                            dt.PrimaryKey[0],
                            //Kompatybilność wstecz
                            SSOperationType.In,
                            elementINTs)}),
                    null, null, null, ResultSetModifiers.Distinct));

                if (res.CheckAndVerify(result).Error)
                    return res;

                // Each row adds its first column via GetGuid, so the global-identifier column must
                // hold guid values.
                using (DALDataReader ddr = result.DataReader)
                {
                    while (ddr.Read())
                        guidElements.Add(ddr.GetGuid(0));
                }
            }
            return res;
        }
        #endregion // ClasifyRecords

        #region RemoveElement i RemoveAllElements
        /// <summary>
        /// <c>RemoveElement(...)</c> metoda usuwa wybrany rekord z danej klasyfikacji o
        /// identyfikatorze <c>clasificationId</c>.
        /// </summary>
        /// <param name="clasificationId">identyfikator klasyfikacji</param>
        /// <param name="elementId">identyfikator usuwanego rekordu</param>
        /// <returns>wynik operacji usunięcia rekordu z danej klasyfikacji</returns>
        [Obsolete("Uzywaj metody RemoveRecord")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult RemoveElement(
            IIdentifier clasificationId, 
            IIdentifier elementId)
        {
            // Forwards to RemoveRecord with the same arguments and returns its result unchanged.
            return RemoveRecord(clasificationId, elementId);
        }
        /// <summary>
        /// <c>RemoveRecord(...)</c> metoda usuwa wybrany rekord z danej klasyfikacji o
        /// identyfikatorze <c>clasificationId</c>.
        /// </summary>
        /// <param name="clasificationId">identyfikator klasyfikacji</param>
        /// <param name="recordId">identyfikator usuwanego rekordu</param>
        /// <returns>wynik operacji usunięcia rekordu z danej klasyfikacji</returns>
        public static IResult RemoveRecord(
            IIdentifier clasificationId,
            IIdentifier recordId)
        {
            // Deletes one classification row for the given record. It reads the row with
            // GetRecord, marks it deleted and saves the table in one DAL request.
            CResult res = EVRIVIKParamsValidator.Validate("Usuwanie wybranego rekordu z zadanej klasyfikacji",
                new CParamValidator("clasificationId", clasificationId),
                new CParamValidator("recordId", recordId));
            if (!res.Success)
                return res;
            // Initialize must succeed before any record is read, and its failure is returned as
            // is.
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                // The state lock is requested only under the FirmLoggedOn condition. The using
                // block releases it on every exit, including the early returns inside.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // odczytanie rekordu
                    DataTable table = null;
                    res.Add(GetRecord(clasificationId, recordId, out table));
                    if (!res.Success)
                        return res;

                    // A null table is treated as a read error. Both an exception and an info
                    // message are recorded so callers see the failure either way.
                    if(table == null)
                    {
                        res.Add(new ClasificationException(
                            "Błąd odczytu klasyfikowanych rekordów"));
                        res.AddInfo("Błąd odczytu klasyfikowanych rekordów");
                        return res;
                    }
                    // A missing row is reported as an ObjectNotFoundWarning, and no save request
                    // is sent.
                    if (table.Rows.Count == 0)
                    {
                        // nie ma nic do usunięcia
                        res.Add(new ObjectNotFoundWarning("Klasyfikowany rekord nie został odnaleziony"));
                    }
                    else
                    {
                        // usunięcie wiersza
                        table.Rows[0].Delete();
                        // zapisanie zmian
                        IDALRequest req = DALMaker.MakeRequest(
                            DALCommands.Save, table);
                        // Only the first returned row is deleted. Delete just marks it, and the
                        // Save command is what removes it from the database.
                        IDALResult dalResult = DALFExec.ExecuteCmd(req);
                        res.Add(dalResult);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;

        }
        /// <summary>
        /// <c>RemoveAllElements(...)</c> metoda usuwa wszystkie rekordy z danej klasyfikacji o
        /// identyfikatorze <c>clasificationId</c>.
        /// </summary>
        /// <param name="clasificationId">identyfikator klasyfikacji</param>
        /// <returns>wynik operacji usunięcia rekordów z danej klasyfikacji</returns>
        [Obsolete("Uzywaj metody RemoveAllRecords")]
        [ObsoleteFrom("14.0.800.0")]
        public static IResult RemoveAllElements(
            IIdentifier clasificationId)
        {
            // Forwards to RemoveAllRecords and returns its result unchanged.
            return RemoveAllRecords(clasificationId);
        }
        /// <summary>
        /// <c>RemoveAllRecords(...)</c> metoda usuwa wszystkie rekordy z danej klasyfikacji o
        /// identyfikatorze <c>clasificationId</c>.
        /// </summary>
        /// <param name="clasificationId">identyfikator klasyfikacji</param>
        /// <returns>wynik operacji usunięcia rekordów z danej klasyfikacji</returns>
        public static IResult RemoveAllRecords(
            IIdentifier clasificationId)
        {
            // Deletes every row of the classification. It reads all rows through GetAllRecords,
            // marks each one deleted and saves them in a single DAL request.
            CResult res = EVRIVIKParamsValidator.Validate("Usuwanie wszystkich rekordów z zadanej klasyfikacji",
                new CParamValidator("clasificationId", clasificationId));
            if (!res.Success)
                return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // odczytanie wszystkich rekordów
                    DataTable table = null;
                    // The table is used without a null check, so a null result here would throw
                    // and be caught below as an exception.
                    res.Add(GetAllRecords(clasificationId, out table));
                    if (!res.Success)
                        return res;

                    // With zero rows, no save request is sent and res holds only the earlier
                    // results.
                    if (table.Rows.Count > 0)
                    {
                        // usunięcie wszystkich wierszy
                        for (int i = 0; i < table.Rows.Count; i++)
                            table.Rows[i].Delete();
                        // usunięcie istniejących wierszy
                        IDALRequest req = DALMaker.MakeRequest(
                            DALCommands.Save, table);
                        // The Delete calls in the loop above only mark rows. This single Save
                        // sends all the deletions together.
                        IDALResult dalResult = DALFExec.ExecuteCmd(req);
                        res.Add(dalResult);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;

        }
        #endregion // RemoveElement i RemoveAllElements

        #region Pomocnicze metody

        /// <summary>
        /// Metoda <c>SetRowValues(...)</c> ustawia wszystkie wartości wierszy w zależności o
        /// wartości <c>elementId</c> na liście wymiarów <c>dimsValues</c>.
        /// </summary>
        /// <param name="elementId">identyfikator elementu</param>
        /// <param name="dimsValues">słownik wartości wymiarów</param>
        /// <returns>wynik ustawiania </returns>
        static IResult SetRowValues<T>(
            T elementId,
            Dictionary<IIdentifier, object> dimsValues,
            DataTable table,
            ref DataRow row)
        {
            // Fills a row for one element. It writes the element id and ensures a row guid, then
            // writes each dimension value whose column exists in the table. Dimensions without a
            // matching column are skipped silently.
            CResult res = EVRIVIKParamsValidator.Validate(
                ClasificationsResources.AddingNewClasification,
                new CParamValidator("elementId", elementId),
                new CParamValidator("dimsValues", dimsValues));
            if (!res.Success)
                return res;
            try
            {
                // ustawienie kolumn domyślnych
                row[ClasificationElementIdColumnName_] = elementId;
                // A row guid is generated only when the column is empty, so a guid that is already
                // set is kept.
                if(row.IsNull(ClasGuidColumnName))
                    row[ClasGuidColumnName] = Guid.NewGuid();

                // ustawienie wartości wymiarów
                foreach(KeyValuePair<IIdentifier, object> pair in dimsValues)
                {
                    // pobranie alternatywnego symbolu
                    string dimSymbol = "";
                    // The symbol is resolved for each dimension key. The loop continues to the
                    // next dimension whether or not this lookup reported a problem.
                    res.Check(_GetDimSymbol(pair.Key, out dimSymbol));

                    // pobranie nazwy kolumny wymiaru
                    string dimColumnName = DimColumnName(dimSymbol);

                    // ustawienie wartości w przypadku zgodności nazw kolumn
                    if(table.Columns[dimColumnName] != null)
                    {
                        // A null dimension value clears the column to DBNull rather than leaving
                        // the old value in place.
                        if(pair.Value == null)
                        {
                            row[dimColumnName] = DBNull.Value;
                        }
                        else
                        {
                            // ColValue turns identifier-like values into the int or guid form that
                            // matches the column's type.
                            row[dimColumnName] =
                                ColValue(table.Columns[dimColumnName].DataType, pair.Value);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        static IResult SetRowValues(            
            Dictionary<IIdentifier, object> dimsValues,
            DataTable table,
            ref DataRow row)
        {
            // Updates an existing row. It never touches the element id, adds a row guid only if
            // missing, and, unlike the generic overload, truncates string values to the column's
            // MaxLength.
            CResult res = EVRIVIKParamsValidator.Validate(
                ClasificationsResources.AddingNewClasification,                
                new CParamValidator("dimsValues", dimsValues));
            if (!res.Success)
                return res;
            try
            {
               if(row.IsNull(ClasGuidColumnName))
                    row[ClasGuidColumnName] = Guid.NewGuid();

                // ustawienie wartości wymiarów
                foreach(KeyValuePair<IIdentifier, object> pair in dimsValues)
                {
                    // pobranie alternatywnego symbolu
                    string dimSymbol = "";
                    res.Check(_GetDimSymbol(pair.Key, out dimSymbol));

                    // pobranie nazwy kolumny wymiaru
                    string dimColumnName = DimColumnName(dimSymbol);

                    // ustawienie wartości w przypadku zgodności nazw kolumn
                    if(table.Columns[dimColumnName] != null)
                    {
                        if(pair.Value == null)
                        {
                            row[dimColumnName] = DBNull.Value;
                        }
                        else
                        {
                            // MaxLength is -1 for columns without a length limit, and the check
                            // below then skips truncation.
                            object cv = ColValue(table.Columns[dimColumnName].DataType, pair.Value);
                            int dimMaxLenght = table.Columns[dimColumnName].MaxLength;
                            string tmpString = cv as String;
                            // An over-long string keeps MaxLength - 3 characters plus "...". For
                            // example, with MaxLength 10 a 15-character value becomes its first 7
                            // characters followed by "...", 10 characters in total.
                            if (tmpString != null && dimMaxLenght > 0 && tmpString.Length > dimMaxLenght) // uproszczona trunkacja stringów
                            {
                                cv = tmpString.Substring(0, dimMaxLenght - 3) + "...";
                            }
                            row[dimColumnName] = cv;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Metoda <c>ColValue(...)</c> dopasowuje typ wartości do typu pola.
        /// </summary>
        /// <param name="dimType">typ wymiaru</param>
        /// <param name="_Value">wartość</param>
        /// <returns>wartość odpowiednia dla przypadku</returns>
        static object ColValue(Type dimType, object _Value)
        {
            // w przypadku przekazania jako wartości identyfikatora, uwzględniany jest
            // typ wymiaru
            if (_Value is CIdentifier)
            {
                // Only CIdentifier instances take this path. For example, CIdentifier(5, g) in an
                // int column yields 5, and in any other column it yields g.
                IIdentifier iid = _Value as IIdentifier;
                if (dimType == typeof(int))
                    return iid.IntId;
                else
                    return iid.GuidId;
            }
            else if (_Value is IDataTargetFasade)
            {
                // Data target facades are reduced to the IntId or GuidId of their Id, using the
                // same column-type rule as identifiers.
                IIdentifiable iible = _Value as IIdentifiable;
                if (dimType == typeof(int))
                    return iible.Id.IntId;
                else
                    return iible.Id.GuidId;
            }
            else
            {
                // Other values are returned unchanged, and the DataRow indexer then applies its
                // own type conversion when the value is assigned.
                return _Value;
            }
        }

        #endregion // Pomocnicze metody

        #region Inne

        /// <summary>
        /// Applies the default value of one dimension to every classification that has it. All
        /// classifications are handled inside one TransScope, and each one is done by the
        /// per-classification method below.
        /// </summary>
        public static IResult SetDimensionDefaultValueInAllExistingClassificationsRecords(IIdentifier dimensionId)
        {
            CResult res = EVRIVIKParamsValidator.Validate("FClasifications.SetDimensionDefaultValueInAllExistingClassificationsRecords",
                new CParamValidator("dimensionId", dimensionId, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                // Complete is reached only if no exception escapes the loop. An exception skips it
                // and goes to the catch below.
                using (TransScope ts = new TransScope())
                {
                    List<IIdentifier> clasIds = new List<IIdentifier>();
                    res.CheckAndVerify(
                        GetAllClasificationsHavingDimension(dimensionId, out clasIds));
                    // Each classification is processed even after an earlier one reported an
                    // error, and all results are collected in res.
                    foreach (var clasId in clasIds)
                    {
                        res.CheckAndVerify(
                            SetDimensionDefaultValueInAllExistingClassificationRecords(
                                clasId, dimensionId));
                    }
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Overwrites one dimension column in every row of a classification's table with that
        /// dimension's current default value, using a single UPDATE with no conditions.
        /// </summary>
        public static IResult SetDimensionDefaultValueInAllExistingClassificationRecords(
            IIdentifier clasificationId, IIdentifier dimensionId)
        {
            CResult res = EVRIVIKParamsValidator.Validate("FClasifications.SetDimensionDefaultValueInAllExistingClassificationsRecords",
                new CParamValidator("clasificationId", clasificationId, null, CIdentifier.Empty),
                new CParamValidator("dimensionId", dimensionId, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (TransScope ts = new TransScope())
                {
                    IDimension dim = null;
                    res.CheckAndVerify(
                        FDimensions.GetDimension(dimensionId, out dim));
                    if (dim == null)
                    {
                        // A missing dimension ends the call with DimensionNotFoundException before
                        // the classification is read.
                        res.Add(new DimensionNotFoundException(dimensionId));
                        return res;
                    }

                    IClasification clas;
                    res.CheckAndVerify(
                        GetClasification(clasificationId, out clas));

                    DataTable clasTable;
                    res.CheckAndVerify(
                        _GetClasificationTableWithCheck(clas.Id, out clasTable));
                    // Clone copies only the schema, without any rows. The table is needed only to
                    // describe the columns for the update request.
                    clasTable = clasTable.Clone();

                    string dimColumnName;
                    res.CheckAndVerify(
                        GetDimColumnName(dimensionId, out dimColumnName));

                    Dictionary<int, object> DimIdAndValue;
                    res.CheckAndVerify(
                        GetCachedDimensionsDefaultValues(clas.ClasificationDef.Id, out DimIdAndValue));

                    object value;
                    // If the dimension has no default, TryGetValue leaves value null, and null is
                    // what the update writes.
                    DimIdAndValue.TryGetValue(dim.Id.IntId, out value);

                    // An empty condition array puts no filter on the update, so every row of the
                    // classification table gets the new value.
                    CDALUpdateRequest dalRequest = new CDALUpdateRequest(
                        clasTable,
                        new IUpdateItem[] {
                            new CUpdateColumn(
                                clasTable.Columns[dimColumnName],
                                value)},
                        new ICondition[0]);
                    res.CheckAndVerify(DALFExec.ExecuteCmd(dalRequest));

                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        #endregion

        #region Eventy

        #region Event związany ze zmianami klasyfikacji
        /// <summary>
        /// Obsolete with error set to true, so any code that subscribes to or unsubscribes from
        /// this event fails to compile. The accessors keep their handlers in the SessionData list.
        /// </summary>
        [Obsolete("Używaj eventu ChangedClasificationDef", true)]
        public static event EventHandler<ModifiedClasificationDefEventArgs> ModifiedClasificationDef
        {
            add
            {
                // When no list exists yet, a new one is created, and it is stored into SessionData
                // only inside the lock.
                List<EventHandler<ModifiedClasificationDefEventArgs>> handlers =
                    SessionData.ModifiedClasificationDefHandlers;
                if (handlers == null)
                    handlers = new List<EventHandler<ModifiedClasificationDefEventArgs>>();
                // This event locks the handler list itself, not the CSessionData type used by the
                // other events.
                lock (handlers)
                {
                    // The same delegate is never stored twice, so a repeated subscription has no
                    // effect.
                    if (!handlers.Contains(value))
                        handlers.Add(value);
                    SessionData.ModifiedClasificationDefHandlers = handlers;
                }
            }
            remove
            {
                List<EventHandler<ModifiedClasificationDefEventArgs>> handlers =
                    SessionData.ModifiedClasificationDefHandlers;
                if (handlers == null)
                    return;
                lock (handlers)
                {
                    if (handlers.Contains(value))
                        handlers.Remove(value);
                }
            }
        }

        /// <summary>
        /// Subscribers are kept in a per-session list in SessionData, guarded by a lock on the
        /// CSessionData type. The raisers below take the same lock, so subscribing cannot
        /// interleave with dispatch.
        /// </summary>
        public static event EventHandler<ChangedClasificationDefEventArgs> ChangedClasificationDef
        {
            add
            {
                lock(typeof(CSessionData))
                {
                    if (SessionData.ChangedClasificationDefHandleres == null)
                        SessionData.ChangedClasificationDefHandleres =
                            new List<EventHandler<ChangedClasificationDefEventArgs>>();
                    // Adding the same delegate twice is ignored, so each handler receives at most
                    // one call per change.
                    if (!SessionData.ChangedClasificationDefHandleres.Contains(value))
                        SessionData.ChangedClasificationDefHandleres.Add(value);
                }
            }
            remove
            {
                // Unsubscribing before any subscription returns here without taking the lock.
                if (SessionData.ChangedClasificationDefHandleres == null)
                    return;

                lock(typeof(CSessionData))
                {
                    if (SessionData.ChangedClasificationDefHandleres.Contains(value))
                        SessionData.ChangedClasificationDefHandleres.Remove(value);
                }
            }
        }
        
        /// <summary>
        /// Raises the generic definition-changed notification first. Then, under the session lock,
        /// it hands each typed handler a CClasificationDef built from the changed definition,
        /// together with the change type.
        /// </summary>
        static void OnClasificationDefChanged(IClasificationDef changed,
            DataChangeType changeType)
        {
            // The false argument is passed through to OnClasDefChanged, whose handling of it is
            // not part of this method.
            OnClasDefChanged(new DataChangedEventArgs(
                new CIdentifier(changed.Id), changeType), false);
            lock (typeof(CSessionData))
            {
                if (SessionData.ChangedClasificationDefHandleres == null)
                    return;

                // Each handler is passed to FCommonServer.BeginInvoke with its own new argument
                // object, so handlers do not share one event-args instance.
                foreach (EventHandler<ChangedClasificationDefEventArgs> eh in
                        SessionData.ChangedClasificationDefHandleres)
                    FCommonServer.BeginInvoke(null, eh, new ChangedClasificationDefEventArgs(
                        new CClasificationDef(changed), changeType), null, null);
            }
        }

        /// <summary>
        /// Same dispatch as the overload above, but the event args carry only the definition's
        /// identifier instead of a CClasificationDef.
        /// </summary>
        static void OnClasificationDefChanged(IIdentifier id,
            DataChangeType changeType)
        {
            OnClasDefChanged(new DataChangedEventArgs(
                new CIdentifier(id), changeType), false);
            lock (typeof(CSessionData))
            {
                if (SessionData.ChangedClasificationDefHandleres == null)
                    return;

                foreach (EventHandler<ChangedClasificationDefEventArgs> eh in
                        SessionData.ChangedClasificationDefHandleres)
                    FCommonServer.BeginInvoke(null, eh, new ChangedClasificationDefEventArgs(
                        new CIdentifier(id), changeType), null, null);
            }
        }     

        /// <summary>
        /// Same storage and locking pattern as ChangedClasificationDef, but the list is
        /// ChangedClasificationHandleres, which the two OnClasificationChanged overloads dispatch
        /// to.
        /// </summary>
        public static event EventHandler<ChangedClasificationEventArgs> ChangedClasification
        {
            add
            {
                lock(typeof(CSessionData))
                {
                    if (SessionData.ChangedClasificationHandleres == null)
                        SessionData.ChangedClasificationHandleres =
                            new List<EventHandler<ChangedClasificationEventArgs>>();
                    if (!SessionData.ChangedClasificationHandleres.Contains(value))
                        SessionData.ChangedClasificationHandleres.Add(value);
                }
            }
            remove
            {
                if (SessionData.ChangedClasificationHandleres == null)
                    return;

                lock(typeof(CSessionData))
                {
                    if (SessionData.ChangedClasificationHandleres.Contains(value))
                        SessionData.ChangedClasificationHandleres.Remove(value);
                }
            }
        }

        /// <summary>
        /// Notifies through OnClasificationChanged(DataChangedEventArgs, false) first. Then it
        /// passes each subscribed handler to FCommonServer.BeginInvoke with a CClasification built
        /// from the changed classification.
        /// </summary>
        static void OnClasificationChanged(IClasification changed,
            DataChangeType changeType)
        {
            OnClasificationChanged(new DataChangedEventArgs(
                new CIdentifier(changed.Id), changeType), false);
            lock(typeof(CSessionData))
            {
                // With no subscribers, the method returns after the generic notification and no
                // typed events are queued.
                if (SessionData.ChangedClasificationHandleres == null)
                    return;

                foreach (EventHandler<ChangedClasificationEventArgs> eh in
                        SessionData.ChangedClasificationHandleres)
                    FCommonServer.BeginInvoke(null, eh, new ChangedClasificationEventArgs(
                        new CClasification(changed), changeType), null, null);
            }
        }

        /// <summary>
        /// Identifier-only variant: the subscribers receive the change type and the id, without a
        /// classification object.
        /// </summary>
        static void OnClasificationChanged(IIdentifier changedId,
            DataChangeType changeType)
        {
            OnClasificationChanged(new DataChangedEventArgs(
                new CIdentifier(changedId), changeType), false);
            lock(typeof(CSessionData))
            {
                if (SessionData.ChangedClasificationHandleres == null)
                    return;

                foreach (EventHandler<ChangedClasificationEventArgs> eh in
                        SessionData.ChangedClasificationHandleres)
                    FCommonServer.BeginInvoke(null, eh, new ChangedClasificationEventArgs(
                        new CIdentifier(changedId), changeType), null, null);
            }
        }

        #endregion // Event związany ze zmianami klasyfikacji

        #endregion              
    }
}
