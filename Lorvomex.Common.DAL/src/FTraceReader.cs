#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

#endregion

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Metody <code>static</code> odczytujące z bazy danych zarejestrowane śledzenia.
    /// </summary>
    public static class FTraceReader
    {
        #region GetTraceRecords()

        /// <summary>
        /// Pobiera zebrane informacje trace (lub wszystkie, jeśli <paramref name="traceRecords"/> ma wartość <code>null</code>),
        /// które zostały wysłane do TracersManagera i zapisane w tabeli TraceLog najniżej poziomu, na którym dostępna
        /// jest sesja z bazą danych lub połączenie.
        /// </summary>
        /// <param name="from">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="to">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="machine">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="user">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="source">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventType">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventId">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="message">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="traceRecords">Jeśli <code>null</code>, zwrócone zostaną wszystkie wartości.</param>
        public static IResult GetTraceRecords(
            DateTime? from, DateTime to,
            string machine, string user, string source,
            EVRIVIKTraceEventType eventType, string eventId, string message,
            out List<EVRIVIKTraceInfoCache> traceRecords)
        {
            // Returns the rows converted to EVRIVIKTraceInfoCache.
            return GetTraceRecords(from, to, machine, user, source, eventType, eventId, message,
                new DataRowTransformMethod<DSTraceLog.TraceLogRow, EVRIVIKTraceInfoCache>(DR2TIC), out traceRecords);
        }

        /// <summary>
        /// Pobiera zebrane informacje trace (lub wszystkie, jeśli <paramref name="traceRecords"/> ma wartość <code>null</code>),
        /// które zostały wysłane do TracersManagera i zapisane w tabeli TraceLog najniżej poziomu, na którym dostępna
        /// jest sesja z bazą danych lub połączenie.
        /// </summary>
        /// <param name="from">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="to">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="machine">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="user">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="source">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventType">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventId">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="message">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="traceRecords">Jeśli <code>null</code>, zwrócone zostaną wszystkie wartości.</param>
        public static IResult GetTraceRecords(
            DateTime? from, DateTime to,
            string machine, string user, string source,
            EVRIVIKTraceEventType eventType, string eventId, string message,
            out List<DSTraceLog.TraceLogRow> traceRecords)
        {
            // Returns the raw typed rows without conversion.
            return GetTraceRecords(from, to, machine, user, source, eventType, eventId, message,
                new DataRowTransformMethod<DSTraceLog.TraceLogRow, DSTraceLog.TraceLogRow>(DR2DR), out traceRecords);
        }

        private static void DR2TIC(DSTraceLog.TraceLogRow dr, out EVRIVIKTraceInfoCache tic)
        {
            tic = new EVRIVIKTraceInfoCache(dr);
        }

        private static void DR2DR(DSTraceLog.TraceLogRow dr, out DSTraceLog.TraceLogRow drr)
        {
            drr = dr;
        }

        #endregion
        #region Implementation

        /// <summary>
        /// Pobiera zebrane informacje trace (lub wszystkie, jeśli <paramref name="traceRecords"/> ma wartość <code>null</code>),
        /// które zostały wysłane do TracersManagera i zapisane w tabeli TraceLog najniżej poziomu, na którym dostępna
        /// jest sesja z bazą danych lub połączenie.
        /// </summary>
        /// <typeparam name="TransformType">Typ, na który mają zostać przetransformowane rekordy trace z bazy danych.</typeparam>
        /// <param name="from">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="to">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="machine">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="user">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="source">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventType">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="eventId">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="message">Jeśli dane parametry są ustawione, optymalizuje zapytanie.</param>
        /// <param name="transformMethod">Metoda transformacji z <see cref="EVRIVIKTraceInfoCache"/> na typ <typeparamref name="TransformType"/>.</param>
        /// <param name="traceRecords">Jeśli <code>null</code>, zwrócone zostaną wszystkie wartości.</param>
        public static IResult GetTraceRecords<TransformType>(
            DateTime? from, DateTime to,
            string machine, string user, string source,
            EVRIVIKTraceEventType eventType, string eventId, string message,
            DataRowTransformMethod<DSTraceLog.TraceLogRow, TransformType> transformMethod,
            out List<TransformType> traceRecords)
        {
            // Builds the filters. 'to' is always applied. Null string arguments and a null 'from'
            // add no condition; the string filters use LIKE, so callers may pass wildcards.
            DSTraceLog.TraceLogDataTable tl = new DSTraceLog.TraceLogDataTable();
            List<CCondition> conds = new List<CCondition>();
            if (from != null)
                conds.Add(new CCondition(tl.DateTimeStampColumn, SSOperationType.GreaterOrEqual, from));
            conds.Add(new CCondition(tl.DateTimeStampColumn, SSOperationType.LessOrEqual, to));
            if (machine != null)
                conds.Add(new CCondition(tl.MachineNameColumn, SSOperationType.Like, machine));
            if (user != null)
                conds.Add(new CCondition(tl.UserNameColumn, SSOperationType.Like, user));
            if (source != null)
                conds.Add(new CCondition(tl.EventSourceColumn, SSOperationType.Like, source));
            // Int32.MaxValue cast to the enum means "any event type"; every other value filters by
            // equality.
            if (eventType != (EVRIVIKTraceEventType)(Int32.MaxValue)) //- ignorowanie jeśli nie ustawiono 
                conds.Add(new CCondition(tl.EventTypeColumn, SSOperationType.Equal, eventType));
            if (eventId != null)
                conds.Add(new CCondition(tl.EventIdColumn, SSOperationType.Like, eventId));
            if (message != null)
                conds.Add(new CCondition(tl.MessageColumn, SSOperationType.Like, message));
            ICondition[] tico = conds.ToArray();
            return GetTraceRecords<TransformType>(tico, transformMethod, out traceRecords);
        }

        /// <summary>
        /// Pobiera zebrane informacje trace (lub wszystkie, jeśli <paramref name="traceRecords"/> ma wartość <code>null</code>),
        /// które zostały wysłane do TracersManagera i zapisane w tabeli TraceLog najniżej poziomu, na którym dostępna
        /// jest sesja z bazą danych lub połączenie.
        /// </summary>
        /// <typeparam name="TransformType">Typ, na który mają zostać przetransformowane rekordy trace z bazy danych.</typeparam>
        /// <param name="conditions">Warunki zapytania, na które zostanie przetransformowany wewnętrzny filtr po polach rekordów.</param>
        /// <param name="transformMethod">Metoda transformacji z <see cref="EVRIVIKTraceInfoCache"/> na typ <typeparamref name="TransformType"/>.</param>
        /// <param name="traceRecords">Jeśli <code>null</code>, zwrócone zostaną wszystkie wartości.</param>
        public static IResult GetTraceRecords<TransformType>(
            ICondition[] conditions,
            DataRowTransformMethod<DSTraceLog.TraceLogRow, TransformType> transformMethod,
            out List<TransformType> traceRecords)
        {
            // The list is never null, even when validation fails or an exception occurs.
            traceRecords = new List<TransformType>();
            CResult result; //- walidacja parametrów i sesji
            if (!((result = EVRIVIKParamsValidator.Validate(DALResource.FTraceReaderGetRecordsFromDB)).Success))
                return result;

            try
            {
                DSTraceLog ds = new DSTraceLog();
                DSTraceLog.TraceLogDataTable tmp = ds.TraceLog;
                ICondition[] tt;
                // Conditions are re-bound to the columns of this dataset's table before the
                // request is built.
                DALMaker.ReferConditionsColumns(tmp.DataSet, conditions, out tt);
                CDALRequest cdr = new CDALRequest(tmp, tt);
                result.Check(DALFExec.ExecuteCmd(cdr));
                if (result.Success)
                {
                    // Rows are converted in table order, one call per row.
                    foreach (DSTraceLog.TraceLogRow tr in tmp.Rows)
                    {
                        TransformType trans;
                        transformMethod(tr, out trans);
                        traceRecords.Add(trans);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda zwracająca ilość zarejestrowanych wpisów dziennika.
        /// </summary>
        /// <param name="recordsCount">Ilość wpisów dziennika.</param>
        /// <returns></returns>
        public static IResult GetTraceLogRecordsCount(out int recordsCount)
        {
            recordsCount = 0;
            CResult result; //- walidacja parametrów i sesji
            if (!((result = EVRIVIKParamsValidator.Validate(DALResource.FTraceReaderGetRecordsFromDB)).Success))
                return result;

            try
            {
                DSTraceLog.TraceLogDataTable tb = new DSTraceLog.TraceLogDataTable();
                var idCol = tb.IdColumn;
                // A COUNT over the Id column, read back through a data reader.
                CDALRequest naReq = new CDALRequest(resultColumns: new IResultColumn[] { new CResultColumn(idCol) }, aggregates: new CAggregate[] { new CAggregate(idCol, AggregateType.count) }, resultSetModifier: ResultSetModifiers.DataReader);
                var executed = DALFExec.ExecuteCmd(naReq);
                if (!result.Check(executed))
                    return result;

                var dr = executed.DataReader;
                try
                {
                    // The count stays 0 when the reader is null, returns no row, or returns more
                    // than one column.
                    if (dr != null && dr.Read())
                        if (dr.FieldCount == 1)
                            recordsCount = dr.GetInt32(0);
                }
                finally
                {
                    // Close is not guarded against a null reader, so a null reader ends in the
                    // catch.
                    dr.Close();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion
    }
}
