/*
 * Protects table rows by storing an encrypted, serialized copy (a shadow) of selected column
 * values alongside each row, and later compares that copy with what is read back. Before a save,
 * ProcessSave records the table's added and modified rows in an extended property. ProcessLazySave
 * then asks a shadow provider (the default one, or a static method named in the table's
 * DALExtendedPropAttribute) for each row's values, serializes and encrypts them through
 * ProcessShadowData into a key-only extension table, and writes that table. On read, ProcessRead
 * fetches each row's stored shadow by primary key, decrypts it, compares it with the row and
 * reports violations in the result. State between these calls travels only through the table's
 * ExtendedProperties; the remaining members add or drop the shadow column, edit the
 * shadowed-column list and define the exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL 
{
    /// <summary>
    /// Mechanizm chronienia danych przed nieautoryzowanym dostêpem 
    /// jest prosty - przypisujemy do wiersza tabeli shadow rowa (widok/kopiê)
    /// wiersza z tej tabeli z kolekcj¹ wszystkich chronionych informacji w wewnêtrznej strukturze danych 
    /// (obiekt IRowShadow), ca³oœæ serializujemy i zapisujemy na spychioszku raz z kluczem.
    /// </summary>
    internal static class FDataShadow
    {
        /// <summary>
        /// Nazwa ext propa z kopi¹ rowa
        /// </summary>
        private const string SHADOW_EXTENSION_NAME = "ext_shadow_extension";

        /// <summary>
        /// Nazwa chronionej kolumny w bazie.
        /// </summary>
        internal const string SHADOW_COLUMN_NAME = "st_shadowdata";

        /// <summary>
        /// Pole w extended properties zbioru danych, poprzedzaj¹ce zapis
        /// </summary>
        private const string SHADOW_PREPROCESSED_ROWS = "ext_shadow_preprocessed";

        /// <summary>
        /// Passed, together with the shared timestamp, to every CRowShadowData that
        /// DefaultDataShadowProcessor builds.
        /// </summary>
        private const string DEFAULT_SHADOWER_NAME = "FDataShadow.DefaultDataShadowProcessor";

        /// <summary>
        /// Returns false for every table. ProcessSave, ProcessLazySave, ProcessRead and
        /// OnInstalledClientTable check it before doing their shadow work, and InjectShadowColumn
        /// uses it as one of three alternative triggers.
        /// </summary>
        internal static bool IsTableShadowed(System.Data.DataTable dt)
        {
            return false;
        }

        /// <summary>
        /// Has the ShadowDataProvider shape, since ProcessLazySave assigns it to that delegate.
        /// Builds one CRowShadowData per row, keyed by the DataRow in shadowedRows, holding the
        /// value of each requested column. A column the row's table lacks is copied from the row's
        /// previously stored shadow instead. If that old shadow cannot be found or lacks the
        /// column, the whole call stops and the result carries a DataShadowCreationException. Rows
        /// handled before the failure stay in shadowedRows.
        /// </summary>
        internal static IResult DefaultDataShadowProcessor(
            IEnumerable<DataColumn> columnsToBeShadowed, out Dictionary<DataRow, IRowShadowData> shadowedRows, params DataRow[] rows)
        {
            // Assigned before validation so the out parameter is set even on the early error
            // return below.
            shadowedRows = new Dictionary<DataRow, IRowShadowData>();

            // Only columnsToBeShadowed is checked here. A null rows array fails inside the try
            // block and comes back as a DataShadowCreationException.
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.DefaultDataShadowProcessor,
                new CParamValidator("columnsToBeShadowed",
                    new CEnumerableParam(
                        columnsToBeShadowed, columnsToBeShadowed != null)
                )
            );

            if (res.Error) return res;

            try
            {
                IFormatter bf;
                // The formatter is used only to decode old shadows in the missing-column branch,
                // but it is fetched once up front. If fetching fails, no row is processed and
                // shadowedRows stays empty.
                res.Check(FFormatter.GetBinaryFormatter(out bf));
                if (res.Success)
                {
                    // One timestamp, made database-compatible, is shared by every row of this
                    // call, so all shadows from one save carry the same time.
                    DateTime now = EVRIVIKDateTime.MakeDatabaseCompatible(EVRIVIKDateTime.Now);
                    foreach (DataRow row in rows)
                    {
                        CRowShadowData shdData = new CRowShadowData(now, DEFAULT_SHADOWER_NAME);

                        foreach (DataColumn dc in columnsToBeShadowed)
                        {
                            // Matching is by column name, not by DataColumn instance, so columns
                            // taken from another table with the same names still resolve.
                            if (row.Table.Columns.Contains(dc.ColumnName))
                            // jeœli ta kolumna wystêpuje w bie¿¹cym row
                            {
                                /// dodaj do shadow data kludenta bie¿¹c¹ wartoœæ danej
                                shdData.RowValues.Add(dc.ColumnName, row[dc.ColumnName]);
                            }
                            else
                            // ta kolumna nie wystêpuje w bie¿¹cym row
                            {
                                /// kolumna mo¿e wystêpowaæ w shadow data (mog³a znikn¹æ bie¿¹ca)
                                IRowShadowData shadows = null;
                                // The old shadow is decrypted afresh for each missing column of
                                // the row; a row missing two columns decodes the same bytes twice.
                                if (row.Table.Columns.Contains(SHADOW_COLUMN_NAME))
                                {
                                    shadows = RetriveShadow(bf, row[SHADOW_COLUMN_NAME] as byte[]);
                                }
                                
                                // jeœli dane s¹ obecne
                                if (shadows != null)
                                {
                                    // The old shadow must contain the column itself; a partial old
                                    // shadow is not filled in from anywhere else.
                                    if (shadows.RowValues.ContainsKey(dc.ColumnName))
                                    {
                                        /// mo¿emy janczyæ
                                        shdData.RowValues.Add(dc.ColumnName, shadows.RowValues[dc.ColumnName]);
                                    }
                                    else
                                    {
                                        throw new Exception(EVRIVIKUtility.FormatString(DALResource.EX_SHADOW_OLD_SHADOW_DATA_INCOMPLETE, dc.ColumnName));
                                    }
                                }
                                else
                                {
                                    // Reached when the table has no shadow column or the decoded
                                    // object is not an IRowShadowData.
                                    throw new Exception(DALResource.EX_SHADOW_DATA_FOR_MIRROR_INCOMPLETE);
                                }
                            }
                        }

                        // Dictionary.Add throws on a repeated key, so passing the same DataRow
                        // twice ends the call with a DataShadowCreationException.
                        shadowedRows.Add(row, shdData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception's type and stack are not
                // carried into the result.
                res.Add(new DataShadowCreationException(ex.Message));
            }

            return res;
        }

        /// <summary>
        /// Copies the bytes into a memory stream, lets FCrypt.Symmetric decrypt that stream,
        /// rewinds it and deserializes an IRowShadowData. Returns null when the object is of
        /// another type, and throws BadResultException when decryption reports failure; callers
        /// catch both.
        /// </summary>
        private static IRowShadowData RetriveShadow(IFormatter bf, byte[] shadowData)
        {
            using (System.IO.MemoryStream ms = new MemoryStream())
            {
                ms.Write(shadowData, 0, shadowData.Length);
                // Rewinds so decryption starts at the first byte just written.
                ms.Seek(0, SeekOrigin.Begin);

                IResult res = FCrypt.Symmetric.Decrypt(ms);

                if (res.Success)
                {
                    // Rewinds again so deserialization reads from the start, whatever position
                    // decryption left behind.
                    ms.Seek(0, SeekOrigin.Begin);
                    return bf.Deserialize(ms) as IRowShadowData;
                }
                else
                {
                    throw new BadResultException(res);
                }

            }
        }

        /// <summary>
        /// Collects every column name in table order and adds them all to the shadowed list through
        /// the string overload.
        /// </summary>
        internal static IResult IncludeTableInShadowing(System.Data.DataTable dt)
        {
            List<string> columns
                = new List<string>(dt.Columns.Count);
            
            foreach (DataColumn dc in dt.Columns)
            {
                columns.Add(dc.ColumnName);
            }

            return IncludeTableInShadowing(dt, columns.ToArray());
        }

        /// <summary>
        /// Appends the names to the shadowed list, skipping names already present.
        /// </summary>
        internal static IResult IncludeTableInShadowing(System.Data.DataTable dt, params string[] columnsToProcess)
        {
            return TableInShadowing(dt, true, columnsToProcess);
        }

        internal static IResult IncludeTableInShadowing(System.Data.DataTable dt, params DataColumn[] columnsToProcess)
        {
            return TableInShadowing(dt, true, columnsToProcess);
        }

        /// <summary>
        /// Removes each name from the shadowed list; names not in the list are ignored.
        /// </summary>
        internal static IResult ExcludeTableInShadowing(System.Data.DataTable dt, params string[] columnsToProcess)
        {
            return TableInShadowing(dt, false, columnsToProcess);
        }

        internal static IResult ExcludeTableInShadowing(System.Data.DataTable dt, params DataColumn[] columnsToProcess)
        {
            return TableInShadowing(dt, false, columnsToProcess);
        }

        /// <summary>
        /// Reduces columns to their names so both overloads share the string-based logic; only the
        /// names matter afterwards.
        /// </summary>
        private static IResult TableInShadowing(DataTable dt, bool shadowThisTable, params DataColumn[] columnsToProcess)
        {
            List<string> columns
                = new List<string>(columnsToProcess.Length);
            foreach (DataColumn col in columnsToProcess)
            {
                columns.Add(col.ColumnName);
            }

            return TableInShadowing(dt, shadowThisTable, columns.ToArray());
        }

        /// <summary>
        /// Edits the ShadowedColumns array of the DALExtendedPropAttribute stored under
        /// "ExtendedAttribute". With shadowThisTable true, names are appended if missing; otherwise
        /// they are removed. A table without that attribute is left unchanged and still yields a
        /// successful result. Names are not checked against the table's columns. Example: with the
        /// list [A,B], including [B,C] gives [A,B,C]; excluding [A] then gives [B,C].
        /// </summary>
        private static IResult TableInShadowing(DataTable dt, bool shadowThisTable, params string[] columnsToProcess)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.TableInShadowing,
                new CParamValidator("dt", dt)
            );

            if (res.Error) return res;

            try
            {   
                DALExtendedPropAttribute dalPropAttr
                    = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

                if (dalPropAttr != null)
                {
                    // A null ShadowedColumns makes the List copy constructor throw, and that
                    // exception ends up in the result.
                    List<string> columns
                        = new List<string>(dalPropAttr.ShadowedColumns);

                    foreach (string col in columnsToProcess)
                    {
                        if (shadowThisTable)
                        {
                            if (!columns.Contains(col)) columns.Add(col);
                        }
                        else
                        {
                            if (columns.Contains(col)) columns.Remove(col);
                        }
                    }

                    // The list is a copy, so writing the array back is what makes the change take
                    // effect on the attribute.
                    dalPropAttr.ShadowedColumns = columns.ToArray();
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Metoda dodaje do obiektu IDALInternalRequest
        /// obiekt DataRow zawieraj¹cy dane chronione dla danego wiersza
        /// bêdziemy potem zapiswaæ w shadow table.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   <b><u>Alert:</u></b> Musi zostaæ wywo³ana przed zapisem </para></remarks>
        /// <param name="req"></param>
        /// <returns></returns>
		internal static IResult ProcessSave(IDALInternalRequest req)
        {
            // Unwraps the request's ActReference table and runs the table overload. A request
            // without a table succeeds with nothing done. The row states must still be Added or
            // Modified when this runs, or no rows are collected.
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.ProcessWrite,
                new CParamValidator("req", req)
            );

            if (res.Error) return res;

            try
            {
                DataTable dt = req.ActReference;

                if (dt != null)
                {
                    res.Append(ProcessSave(dt));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Metoda dodaje do dt
        /// obiekt DataRow zawieraj¹cy dane chronione dla danego wiersza
        /// bêdziemy potem zapiswaæ w shadow table.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   <b><u>Alert:</u></b> Musi zostaæ wywo³ana przed zapisem </para></remarks>
        /// <param name="dt"></param>
        /// <returns></returns>
		internal static IResult ProcessSave(DataTable dt)
        {
            // Acts only when history is processed on the client and the table is shadowed. It
            // snapshots the Added and Modified rows into a new list stored under
            // SHADOW_PREPROCESSED_ROWS, which ProcessLazySave picks up later. Once the rows are
            // accepted they are Unchanged and would not be collected.
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.PrepareShadowForSave,
                new CParamValidator("dt", dt)
            );

            if (res.Error) return res;

            try
            {
                if ((FDataHistory.ProcessingHistoryOnClientSide)
                    &&
                    (FDataShadow.IsTableShadowed(dt))
                   )
                {
                    List<DataRow> versionedModifiedRows = new List<DataRow>();
                    foreach (DataRow row in dt.Rows)
                    {
                        // Deleted and unchanged rows are left out, so no shadow is rebuilt for
                        // them.
                        if ((row.RowState == DataRowState.Added)
                            || (row.RowState == DataRowState.Modified)
                           )
                        {
                            versionedModifiedRows.Add(row);
                        }
                    }

                    // A list left over from an earlier call is replaced, not merged, so only the
                    // current pending rows are kept.
                    if (dt.ExtendedProperties.ContainsKey(SHADOW_PREPROCESSED_ROWS))
                    {
                        dt.ExtendedProperties[SHADOW_PREPROCESSED_ROWS] = versionedModifiedRows;
                    }
                    else 
                    {
                        dt.ExtendedProperties.Add(SHADOW_PREPROCESSED_ROWS, versionedModifiedRows);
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
        /// Serializes and encrypts each updated row's shadow and puts it, together with the row's
        /// key values, as a new row in the extension table cached under SHADOW_EXTENSION_NAME. Rows
        /// from an earlier pass are cleared first. Every row in updatedRows needs an entry in
        /// shadowedData; a missing entry aborts with an exception naming the provider's type,
        /// method and table, and rows already added stay in the extension table.
        /// </summary>
        private static IResult ProcessShadowData(DataTable dt, DataRow[] updatedRows, 
            Dictionary<DataRow, IRowShadowData> shadowedData, ShadowDataProvider provider)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "ProcessShadowData",
                new CParamValidator("dt", dt)
            );

            if (res.Error) return res;

            try
            {
                DataTable dtExt = dt.ExtendedProperties[SHADOW_EXTENSION_NAME] as DataTable;
                dtExt.Rows.Clear();
                
                if (dtExt != null)
                {
                    IFormatter bf;
                    res.Check(FFormatter.GetBinaryFormatter(out bf));
                    if (res.Success)
                    {
                        foreach (DataRow row in updatedRows)
                        {
                            if (shadowedData.ContainsKey(row))
                            {
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    bf.Serialize(ms, shadowedData[row]);
                                    ms.Seek(0, SeekOrigin.Begin);

                                    // Encrypt works on the stream itself. Its IResult is added to
                                    // res, so a failure is recorded in the result as well as
                                    // thrown below.
                                    res.Add(FCrypt.Symmetric.Encrypt(ms));

                                    if (res.Success)
                                    {
                                        ms.Seek(0, SeekOrigin.Begin);
                                        // The encrypted length must be a multiple of 4 bytes. Any
                                        // other length is treated as an internal error and stops
                                        // the whole batch.
                                        if ((ms.Length % 4) != 0)
                                        {
                                            throw new DataHistoryInternalErrorException();
                                        }
                                        // MemoryStream.ToArray copies the entire contents
                                        // regardless of Position, so the rewind above does not
                                        // change the bytes stored.
                                        PutShadowRow(dtExt, row, ms.ToArray());
                                    }
                                    else
                                    {
                                        throw new DataShadowCreationException(
                                            EVRIVIKUtility.FormatString(
                                            "Błąd szyfrowania danych chronionych"));
                                    }
                                }
                            }
                            else
                            {
                                throw new DataShadowCreationException(
                                    EVRIVIKUtility.FormatString(DALResource.EX_SHADOW_PROC_DATA_INVALID,
                                        provider.Target.GetType().FullName,
                                        provider.Method.Name,
                                        dt.TableName));
                            }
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

        /// <summary>
        /// Builds a row in dtExt by copying every column that also exists, by name, in the source
        /// row's table; for an extension table these are the primary-key columns. It then adds and
        /// accepts the row, and only after that sets the shadow bytes.
        /// </summary>
        private static void PutShadowRow(DataTable dtExt, DataRow row, byte[] shadowData)
        {
            /// zapisz w dtExt shadow row
            DataRow newRow = dtExt.NewRow();
            newRow.BeginEdit();
            try
            {
                foreach (DataColumn col in dtExt.Columns)
                {
                    if (row.Table.Columns.Contains(col.ColumnName))
                    {
                        newRow[col.ColumnName] = row[col.ColumnName];
                    }
                }
            }
            finally
            {
                newRow.EndEdit();
            }

            dtExt.Rows.Add(newRow);
            // Accepting before the shadow value is set makes the row Unchanged, and the assignment
            // below turns it Modified. The row therefore reaches the save as Modified with only
            // st_shadowdata changed, not as Added.
            newRow.AcceptChanges();
            // A null byte array is stored as DBNull, not as the column's empty-array default.
            if (shadowData != null)
            {
                newRow[SHADOW_COLUMN_NAME] = shadowData;
            }
            else
            {
                newRow[SHADOW_COLUMN_NAME] = DBNull.Value;
            }
        }

        /// <summary>
        /// Creates, once per table, the extension table that carries shadows: a clone of dt reduced
        /// to its primary-key columns plus st_shadowdata, marked as a history table with no history
        /// and no shadowed columns, and cached in dt's ExtendedProperties under
        /// SHADOW_EXTENSION_NAME. An extension table already cached there is reused. The validator
        /// gets no parameters, so a null dt is not caught by it but by the catch block below.
        /// </summary>
        private static IResult MakeShadowTableExtension(DataTable dt)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "MakeShadowTableExtension"
            );

            try
            {
                DataTable dtExt = null;

                if (dt.ExtendedProperties.ContainsKey(SHADOW_EXTENSION_NAME))
                {
                    dtExt = dt.ExtendedProperties[SHADOW_EXTENSION_NAME] as DataTable;
                }

                if (dtExt == null)
                {
                    // Clone gives the schema without rows; any extended properties the clone
                    // carries are cleared next, so dt's attribute and cached entries do not carry
                    // over.
                    dtExt = dt.Clone();
                    // The key columns are captured before pruning, since they decide which columns
                    // survive.
                    List<DataColumn> keyCols = new List<DataColumn>(dtExt.PrimaryKey);
                    DALExtendedPropAttribute attr = new DALExtendedPropAttribute();
                    attr.HistoryTable = true;
                    attr.ProvideHistory = HistoryType.None;
                    attr.ShadowedColumns = new string[0];
                    attr.ShadowDataProvider = string.Empty;

                    dtExt.ExtendedProperties.Clear();
                    dtExt.ExtendedProperties.Add("ExtendedAttribute", attr);

                    // The index does not advance after RemoveAt, because the next constraint
                    // slides into slot i; it advances only past the primary key. Example: [FK, PK,
                    // Unique] loses FK, keeps PK at slot 0, then loses Unique, leaving [PK].
                    lock (dtExt)
                    {
                        /// wyrzuc wszelkie klucze obce i unikalne (poza kluczem glownym)
                        for (int i = 0; i < dtExt.Constraints.Count; )
                        {
                            Constraint c = dtExt.Constraints[i];

                            if (c is UniqueConstraint)
                            {
                                UniqueConstraint uc = (UniqueConstraint)c;

                                if (uc.IsPrimaryKey)
                                {
                                    /// nic, accept
                                    i++;
                                }
                                else
                                {
                                    /// wyrzu
                                    dtExt.Constraints.RemoveAt(i);
                                }
                            }
                            else
                            {
                                dtExt.Constraints.RemoveAt(i);
                            }
                        }
                    }

                    /// tylko id
                    for (int i = 0; i < dtExt.Columns.Count; )
                    {
                        // Foreign and unique constraints are already gone at this point, so
                        // removing their columns is not blocked by them; the index again moves
                        // only past kept key columns.
                        if (!keyCols.Contains(dtExt.Columns[i]))
                        {
                            dtExt.Columns.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }

                    // On the extension table itself this key holds a boolean marker, while on dt
                    // the same key holds the extension table.
                    dtExt.ExtendedProperties[SHADOW_EXTENSION_NAME] = true;
                    /// dodaj kolumne SHADOW
                    InjectShadowColumnWithoutCheck(dtExt);
                }

                if (res.Success)
                {
                    // Nothing above adds errors except the catch block, which skips this line, so
                    // a cached or new extension table always gets stored here.
                    dt.ExtendedProperties[SHADOW_EXTENSION_NAME] = dtExt;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Metoda dopisuje rows DataRow s¹ dirty
        /// </summary>
        /// <remarks>
        /// <para>
        ///   <b><u>Alert:</u></b> Musi zostaæ wywo³ana po zapisie</para></remarks>
        /// <param name="req">request po odczytaniu</param>
        /// <returns></returns>
		internal static IResult ProcessRead(IDALInternalRequest req)
        {
            // Runs the table overload on the request's ActReference after the read; a request with
            // no table returns the untouched successful result. The request itself is not
            // validated, so a null request fails inside the try block and is reported in the
            // result.
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.CheckDataIntegrity
            );

            if (res.Error) return res;

            try
            {
                DataTable dt = req.ActReference;
                if (dt == null) return res; //-- no data

                res.Append(ProcessRead(dt));                
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// For a shadowed table that has rows and a DALExtendedPropAttribute, checks each row
        /// against its stored shadow. The outcome per row goes into a DataRow-to-bool map (true
        /// means the shadow matched), stored in dt's ExtendedProperties under a fixed key. Any
        /// mismatch, missing shadow or unreadable shadow adds info messages and a
        /// DataShadowIntegrityViolationException to the result. Nothing is checked unless at least
        /// one shadowed column is present in dt.
        /// </summary>
        internal static IResult ProcessRead (DataTable dt)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "ProcessRead",
                new CParamValidator("dt", dt)
            );

            if (res.Error) return res;

            try
            {
                /// nie musimy robiæ nic, je¿eli table nie jest rosimana shadowami
                if ((IsTableShadowed(dt)) && (dt.Rows.Count > 0))
                {
                    DALExtendedPropAttribute attr = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

                    /// nie muyslimy równie¿ robiæ niczego w tabelach, na których nie pracujemy !
                    if ((attr != null))
                    {
                        // For tables with history, the global-identifier column is added to the
                        // attribute's ShadowedColumns. The change stays on the attribute, and
                        // later reads add nothing more because duplicates are skipped.
                        if (attr.ProvideHistory > HistoryType.None)
                        {
                            /// dodaj kolumnê historii do tabli
                            res.Check(IncludeTableInShadowing(dt, attr.GlobalIdentifierColumn));
                        }

                        List<string> shadowCols = new List<string>(attr.ShadowedColumns);
                        bool colsToCheck = false;

                        // Stops at the first shadowed column found; one is enough to require the
                        // check.
                        foreach (DataColumn czekFor in dt.Columns)
                        {
                            if (shadowCols.Contains(czekFor.ColumnName))
                            {
                                colsToCheck = true;
                                break;
                            }
                        }

                        if (colsToCheck)
                        {
                            /// wiêcej dla kolumn dla których zrobiono Shadow
                            Dictionary<DataRow, bool> dirtyRows = new Dictionary<DataRow, bool>(dt.Rows.Count);
                            // Replaces any map left by an earlier read, so the map describes only
                            // the rows of this read.
                            dt.ExtendedProperties["DataReadIntegrityCheck_{DCAA0021-7AEB-4a29-9EFA-DA72B1AD8EF7}"] = dirtyRows;

                            IFormatter bf;
                            res.Check(FFormatter.GetBinaryFormatter(out bf));

                            if (res.Success)
                            {
                                bool dirtyData = false;
                                List<DataTable> dirtyTables = new List<DataTable>();

                                foreach (DataRow row in dt.Rows)
                                {
                                    // Starts as false, so a row whose check throws is recorded as
                                    // not clean by the finally block.
                                    bool cleanRow = false;
                                    try
                                    {
                                        IRowShadowData rowShadowData = null;                                        

                                        try
                                        {
                                            // Runs one database query per row. A failed lookup or
                                            // decryption is caught and marks the data dirty, but
                                            // it does not add the row's table to dirtyTables.
                                            byte[] shadowData = RetrieveShadowData(row);
                                            if (shadowData != null)
                                            {
                                                rowShadowData = RetriveShadow(bf, shadowData);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            cleanRow = false;
                                            dirtyData = true;
                                        }
                                        if (rowShadowData != null)
                                        {
                                            // CompareTo returning 0 counts as a match with the
                                            // row's current values; how the comparison is done is
                                            // up to the IRowShadowData implementation.
                                            cleanRow = (rowShadowData.CompareTo(row) == 0);
                                            if (!cleanRow)
                                            {
                                                dirtyData = true;
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the shadow is stored as null or when
                                            // retrieval failed. Only this branch records the table
                                            // for the per-table message.
                                            dirtyData = true;
                                            if (!dirtyTables.Contains(row.Table))
                                            {
                                                dirtyTables.Add(row.Table);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // The row is recorded even when the comparison throws, so
                                        // the map covers every row the loop reaches.
                                        dirtyRows.Add(row, cleanRow);
                                    }
                                }

                                // One violation exception is added for the whole table, however
                                // many rows failed, plus one info line per table in dirtyTables.
                                // Since every row comes from dt, dirtyTables holds at most dt
                                // itself.
                                if (dirtyData)
                                {
                                    res.AddInfo(DALResource.UnauthorizedDataAccessDetected + " " + DALResource.DirtyRowsRead);
                                    res.Add(new DataShadowIntegrityViolationException(DALResource.UnauthorizedDataAccessDetected));
                                    foreach (DataTable dTab in dirtyTables)
                                    {
                                        res.AddInfo(EVRIVIKUtility.FormatString(DALResource.CorruptedDataInTable, dTab.TableName));                                        
                                    }
                                }
                            }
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

        /// <summary>
        /// Fetches the stored shadow bytes for one row. It clones the row's table and strips it to
        /// the primary-key columns plus st_shadowdata, with a DAL-managed attribute and no
        /// shadowing. It adds one equality condition per key column using the row's values and runs
        /// the query through DALFExec.ExecuteCmd. Returns the first result row's bytes, or null
        /// when that cell is DBNull, and throws when the query fails or returns no rows. A table
        /// with no primary key yields no conditions.
        /// </summary>
        private static byte[] RetrieveShadowData(DataRow row)
        {
            DataTable ct = row.Table.Clone();
            /// ct - clone table
            ct.ExtendedProperties.Clear();

            // ProvideHistory None and an empty ShadowedColumns keep this lookup table out of
            // history and shadowing.
            DALExtendedPropAttribute attr = new DALExtendedPropAttribute();
            attr.DalManaged = true;
            attr.ProvideHistory = HistoryType.None;
            attr.ShadowedColumns = new string[0];
            ct.ExtendedProperties.Add("ExtendedAttribute", attr);

            List<DataColumn> keyCols = new List<DataColumn>(ct.PrimaryKey);

            /// wyrzuc wszelkie klucze obce i unikalne (poza kluczem glownym)
            for (int i = 0; i < ct.Constraints.Count; )
            {
                Constraint c = ct.Constraints[i];

                if (c is UniqueConstraint)
                {
                    UniqueConstraint uc = (UniqueConstraint)c;

                    if (uc.IsPrimaryKey)
                    {
                        /// nic, accept
                        i++;
                    }
                    else
                    {
                        /// wyrzu
                        ct.Constraints.RemoveAt(i);
                    }
                }
                else
                {
                    ct.Constraints.RemoveAt(i);
                }
            }

            /// tylko id
            for (int i = 0; i < ct.Columns.Count; )
            {
                if (!keyCols.Contains(ct.Columns[i]))
                {
                    ct.Columns.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            /// dodaj kolumne SHADOW
            InjectShadowColumnWithoutCheck(ct);

            /// wpisz kryterium - klucz row!
            List<ICondition> cnds = new List<ICondition>();

            foreach (DataColumn col in ct.PrimaryKey)
            {
                cnds.Add(new CCondition(
                    SSLogic.None, col,
                    SSOperationType.Equal, row[col.ColumnName]));
            }

            /// zapisz metadane bie¿¹cej tablicy ct

            CDALRequest req = new CDALRequest(ct, cnds.ToArray());

            IResult exRes = DALFExec.ExecuteCmd(req);

            if (exRes.Success)
            {
                /// dane nie mog¹ mieæ kolumn o takim samym kluczu !!!
                if (ct.Rows.Count > 0)
                {
                    // Only row 0 is read; any further returned rows are ignored.
                    if (!ct.Rows[0].IsNull(SHADOW_COLUMN_NAME))
                        return (byte[])ct.Rows[0][SHADOW_COLUMN_NAME];
                    else
                        return null;
                }
                else
                {
                    throw new Exception("Cannot retrieve row shadow data");
                }
            }
            else
            {
                throw new Exception("Cannot retrieve row shadow data");
            }
        }

        /// <summary>
        /// Ensures the table has st_shadowdata as a nullable byte[] column with an empty-array
        /// default, adding it when missing. An existing column of another type throws
        /// DataShadowColumnException. An existing byte[] column still gets AllowDBNull and
        /// DefaultValue reset.
        /// </summary>
        private static void InjectShadowColumnWithoutCheck(DataTable dataTable)
        {
            DataColumn dClolumn = dataTable.Columns[SHADOW_COLUMN_NAME];
            if (dClolumn == null)
            {
                dClolumn = new DataColumn(SHADOW_COLUMN_NAME, typeof(byte[]));
                dClolumn.AllowDBNull = true;
                // New rows start with a zero-length array rather than DBNull.
                dClolumn.DefaultValue = new byte[0];

                dataTable.Columns.Add(dClolumn);                
            }
            else
            {
                if (dClolumn.DataType != typeof(Byte[]))
                {
                    throw new DataShadowColumnException(dataTable.Columns[SHADOW_COLUMN_NAME]);
                }
                /// bardzo wa¿na linijka, tylko tak mo¿na wymusiæ
                /// brak watpliwoœci co do wartoœci domyœlnej
                /// czemu ? bo SQLdirect generalnie nie zwraca wartoœci w shadowdata...
                dClolumn.AllowDBNull = true;
                dClolumn.DefaultValue = new byte[0];
            }
        }

        /// <summary>
        /// Adds the shadow column when the table is shadowed, provides history, or is marked as a
        /// history table in its DALExtendedPropAttribute; any one of the three is enough. Other
        /// tables are left unchanged and the result is still successful.
        /// </summary>
        internal static IResult InjectShadowColumn(DataTable dataTable)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.InjectShadowColumn,
                new CParamValidator("dataTable", dataTable)
            );

            if (res.Error) return res;

            try
            {
                bool historyTable = false;
                DALExtendedPropAttribute dalAttr =
                    FDataHistory.GetExtendedPropertyObject<DALExtendedPropAttribute>(dataTable, "ExtendedAttribute");
                if (dalAttr != null)
                {
                    historyTable = dalAttr.HistoryTable;
                }

                if (IsTableShadowed(dataTable) || FDataHistory.TableProvidesHistory(dataTable) || historyTable)
                {
                    InjectShadowColumnWithoutCheck(dataTable);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

		/// <summary>
		/// Drops st_shadowdata if present; a table without it succeeds unchanged.
		/// DataColumnCollection.Remove throws when a constraint or expression still uses the
		/// column, and that exception ends up in the result.
		/// </summary>
		internal static IResult RemoveShadowColumn(DataTable dataTable)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "RemoveShadowColumn",
                new CParamValidator("dataTable", dataTable)
            );

            if (res.Error) return res;

            try
            {
	            if (dataTable.Columns.Contains(SHADOW_COLUMN_NAME))
	            {
                    dataTable.Columns.Remove(SHADOW_COLUMN_NAME);
	            }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }




        /// <summary>
        /// This method writes history data in a last moment, when no not wrote data exists on database
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
		internal static IResult ProcessLazySave(DataTable dt)
        {
            // Writes shadows for the rows collected by ProcessSave. It builds or reuses the
            // extension table, resolves the provider, keeps only shadowed columns that exist in
            // dt, asks the provider for each row's shadow, and fills the extension table through
            // ProcessShadowData. It then saves that table: queued for deferred write, saved within
            // the current command-accumulation scope with identity parameters, or saved directly.
            // Once the extension table exists, the finally block clears its rows and removes both
            // cached entries from dt, so ProcessSave must run again before the next save.
            CResult res = EVRIVIKParamsValidator.Validate(
                DALResource.ProcessLazySave,
                new CParamValidator("dt", dt)
            );

            if (res.Error) return res;

            bool CancelUpdate = true;

            try
            {
                if ((FDataHistory.ProcessingHistoryOnClientSide) && (FDataShadow.IsTableShadowed(dt)))
                {
                    res.Check(MakeShadowTableExtension(dt));

                    if (res.Success)
                    {
                        /// dodajmy shadow data do shadow table                    
                        DataTable dtExt = dt.ExtendedProperties[SHADOW_EXTENSION_NAME] as DataTable;

                        try
                        {
                            // The list is absent when ProcessSave did not run or did not apply;
                            // that case adds an error rather than being skipped.
                            List<DataRow> modifiedNonSynchronizedRows = dt.ExtendedProperties[SHADOW_PREPROCESSED_ROWS] as List<DataRow>;

                            if (modifiedNonSynchronizedRows != null)
                            {
                                ShadowDataProvider prov = null;

                                /// security 
                                DALExtendedPropAttribute dalAttr = (DALExtendedPropAttribute)
                                    dt.ExtendedProperties["ExtendedAttribute"];

                                // A non-empty ShadowDataProvider names a static method: the text
                                // after the last dot is the method name and everything before it
                                // is the type name. Example: "A.B.Shaper.Make" gives type
                                // "A.B.Shaper" and method "Make". A name without a dot gives index
                                // -1, Substring then throws, and the outer catch reports it.
                                if (dalAttr.ShadowDataProvider != string.Empty)
                                {
                                    /// find type
                                    Type myType = null;

                                    int lastIndexOfDot = 
                                        dalAttr.ShadowDataProvider.LastIndexOf('.');

                                    string myClassName = 
                                        dalAttr.ShadowDataProvider.Substring(0, lastIndexOfDot);

                                    string myMethodName = 
                                        dalAttr.ShadowDataProvider.Substring(lastIndexOfDot + 1);

                                    try
                                    {
                                        // Every loaded assembly is tried and failures are ignored.
                                        // A later match overwrites an earlier one, so when several
                                        // assemblies define the name, the last match in
                                        // GetAssemblies order wins.
                                        foreach (System.Reflection.Assembly asmb in AppDomain.CurrentDomain.GetAssemblies())
                                        {
                                            try
                                            {
                                                myType = asmb.GetType(myClassName, true);
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        if (myType == null) throw new DataShadowCreationException(DALResource.EX_SHADOW_PROC_CREATION_FAILURE);
                                    }
                                    catch (Exception ex)
                                    {
                                        res.Add(new DataShadowCreationException(
                                            EVRIVIKUtility.FormatString(DALResource.EX_SHADOW_PROC_BIND_FAILURE, ex.Message)));
                                    }

                                    // CreateDelegate with a target Type binds a static method
                                    // whose signature matches ShadowDataProvider, and throws when
                                    // none is found.
                                    prov = (ShadowDataProvider)Delegate.CreateDelegate(typeof(ShadowDataProvider), myType, myMethodName);
                                }
                                else
                                {
                                    // The built-in provider copies current values and falls back
                                    // to old shadows for columns dt lacks.
                                    prov = DefaultDataShadowProcessor;
                                }

                                List<DataColumn> columnsToBeShadowed
                                    = new List<DataColumn>();

                                /// bierzemy po prostu wszystkie kolumny, i to takie, które
                                /// istniej¹ w tym DataTable
                                foreach (string col in dalAttr.ShadowedColumns)
                                {
                                    // Names listed in the attribute but not present in dt are
                                    // skipped without error.
                                    DataColumn dc = dt.Columns[col];
                                    if (dc != null) columnsToBeShadowed.Add(dc);
                                }

                                // With nothing to shadow, the method returns success; the finally
                                // block still clears the extension rows and cached entries.
                                if ((columnsToBeShadowed.Count == 0) || (modifiedNonSynchronizedRows.Count == 0))
                                {
                                    /// nic nie robimy, po drodze
                                    return res;
                                }

                                Dictionary<DataRow, IRowShadowData> actShadowedData;

                                // The provider's own IResult is merged into res. An exception it
                                // throws is rewrapped with the provider's type, method and the
                                // table name.
                                try
                                {
                                    /// CLR security
                                    res.Add(prov(
                                        columnsToBeShadowed,
                                        out actShadowedData,
                                        modifiedNonSynchronizedRows.ToArray()));
                                }
                                catch (Exception ex)
                                {
                                    throw new DataShadowCreationException(
                                        EVRIVIKUtility.FormatString(
                                            DALResource.EX_SHADOW_PROC_INVOKE_FAILURE,
                                            prov.Target.GetType().FullName, prov.Method.Name, ex.Message, dt.TableName));
                                }

                                if (res.Success)
                                {
                                    res.Check(
                                        ProcessShadowData(
                                            dt,
                                            modifiedNonSynchronizedRows.ToArray(),
                                            actShadowedData,
                                            prov)
                                    );

                                    if (res.Success)
                                    {
                                        if (dtExt != null)
                                        {
                                            // With deferred writes active, dtExt is queued instead
                                            // of written now; when a package comes back, it is
                                            // marked ready to save.
                                            if (FDataHistory.DefferedWriteActive)
                                            {
                                                FDataHistory.DefferedWritePackage actP;
                                                FDataHistory.QueueForDefferedWrite(dtExt, out actP);
                                                if (actP != null)
                                                {
                                                    actP.Ready2Save = true;
                                                }
                                            }
                                            else 
                                            {
                                                // Inside a command-accumulation scope, the reserved
                                                // save runs as a request carrying identity global
                                                // input parameters built for dtExt; outside a scope
                                                // it runs directly on dtExt.
                                                if (DALCommandAccumulationScope.CurrentScope != null)
                                                {
                                                    List<DALParameter> parameters 
                                                        = DALCommandAccumulationScope.CreateIdentityGlobalInputParameters(dtExt);

                                                    CDALRequest req
                                                        = new CDALRequest(
                                                            "EVRIVIKReservedCommandSave", dtExt, parameters.ToArray());

                                                    res.Check(DALFExec.ExecuteCmd(req));
                                                }
                                                else
                                                {
                                                    res.Check(DALFExec.ExecuteCmd(
                                                        "EVRIVIKReservedCommandSave",
                                                        dtExt));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            res.Add(new DataShadowCreationException("dtExt is null"));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                res.Add(new DataShadowCreationException("rbtm is null"));
                            }
                        }
                        finally
                        {
                            // CancelUpdate is set true at the start and not changed, so the
                            // extension rows are cleared here, and the cached table is dropped
                            // from dt below; the next call builds a fresh one through
                            // MakeShadowTableExtension.
                            if (CancelUpdate)
                            {
                                dtExt.Rows.Clear();
                            }

                            if (dt.ExtendedProperties.ContainsKey(SHADOW_EXTENSION_NAME))
                            {
                                dt.ExtendedProperties.Remove(SHADOW_EXTENSION_NAME);
                            }

                            if (dt.ExtendedProperties.ContainsKey(SHADOW_PREPROCESSED_ROWS))
                            {
                                dt.ExtendedProperties.Remove(SHADOW_PREPROCESSED_ROWS);
                            }

                            if (CancelUpdate)
                            {
                                dtExt = null;
                            }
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
  

		/// <summary>
		/// Installation hook for a client table that adds the shadow column under
		/// InjectShadowColumn's rules. It continues after a failed validation; a null table then
		/// fails InjectShadowColumn's own validation, and that error is merged in.
		/// </summary>
		internal static IResult OnInstallingClientTable(DataTable dataTable)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "FDataShadow.OnInstallingClientTable",
                new CParamValidator("dataTable", dataTable)
            );

            try
            {
                res.Check(InjectShadowColumn(dataTable));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Registers the command named "EVRIVIKReservedCommand.CreateShadowTrigger" in
        /// DALFRegistration against the table's name.
        /// </summary>
        private static IResult CreateShadowTriggerOnClientTable(DataTable dataTable)
        {
            IResult res = 
                DALFRegistration.AddCommand(dataTable.TableName, "EVRIVIKReservedCommand.CreateShadowTrigger");

            return res;
        }


        /// <summary>
        /// Post-install hook. For a shadowed table, it registers the trigger command only when
        /// history is not processed on the client, which is the reverse of the condition under
        /// which ProcessSave and ProcessLazySave do their client-side work.
        /// </summary>
        internal static IResult OnInstalledClientTable(DataTable dataTable)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "FDataShadow.OnInstalledClientTable",
                new CParamValidator("dataTable", dataTable)
            );

            try
            {
                if (IsTableShadowed(dataTable))
                {
                    if (!FDataHistory.ProcessingHistoryOnClientSide)
                    {
                        res.Check(CreateShadowTriggerOnClientTable(dataTable));
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
    }

    /// <summary>
    /// Wyj¹tek zg³aszany w operacjach na chronionych danych
    /// </summary>
    [Serializable()]
    public class DataShadowException : DALException
    {
        /// <summary>
        /// The protected constructors leave creation to subclasses; the public serialization
        /// constructor rebuilds an instance from SerializationInfo.
        /// </summary>
        protected DataShadowException() { }

        protected DataShadowException(string message, params object[] p)
            : base(message, p)
        {
        }

        public DataShadowException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }
    }


    /// <summary>
    /// Warning counterpart of DataShadowException, built on DALWarning with the same three
    /// constructors.
    /// </summary>
    [Serializable()]
    public class DataShadowWarning : DALWarning
    {
        protected DataShadowWarning() { }

        protected DataShadowWarning(string message, params object[] p)
            : base(message, p)
        {
        }

        public DataShadowWarning(SerializationInfo information, StreamingContext context)
            : base(information, context) { }
    }

    /// <summary>
    /// Wyj¹tek zg³aszany przy tworzeniu danych chronionych
    /// </summary>
    [Serializable()]
    public class DataShadowCreationException : DataShadowException
    {
        /// <summary>
        /// Free-form detail text, kept apart from the fixed resource message passed to the base
        /// class.
        /// </summary>
        string details;

        internal DataShadowCreationException()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Every instance carries the same base message, EX_SHADOW_CREATION_FAILURE; what differs
        /// between failures goes into details.
        /// </summary>
        internal DataShadowCreationException(string details)
            : base(DALResource.EX_SHADOW_CREATION_FAILURE)
        {
            this.details = details;
        }

        /// <summary>
        /// Reads details back under the "details" key that GetObjectData writes; the two must use
        /// the same key.
        /// </summary>
        public DataShadowCreationException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            this.details = information.GetString("details");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("details", this.details);
        }

        public string Details
        {
            get { return details; }
        }
    }
}
