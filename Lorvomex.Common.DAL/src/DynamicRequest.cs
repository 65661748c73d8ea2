using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Builds sorted, paged read requests that continue after the last row already read, using that
    /// row's values in the WHERE condition.
    /// </summary>
    public static class DynamicRequest
    {
        /// <summary>
        /// Recursively builds the "after the last row" condition from fields[level] onward. level
        /// must index into fields, so an empty list throws. Fields with a null DataColumn add
        /// nothing, and cond stays null when no field from level onward has a column.
        /// </summary>
        public static IResult PrepareConditionForOrderedColumn(int level, IList<SortedField> fields, out CCondition cond)
        {
            CResult result = CResult.New("PrepareConditionForOrderedColumn");
            cond = null;

            SortedField sf = fields[level];
            // Ascending order continues with larger values and descending with smaller ones.
            SSOperationType ope = (sf.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? SSOperationType.Greater : SSOperationType.Less;
            
            if (level == fields.Count - 1)
            {
                // This comparison is strict, so a row equal to the last row on every field is
                // excluded. That is why GetRequestParameters appends the id as the final field.
                if (sf.DataColumn != null) cond = new CCondition(SSLogic.And, sf.DataColumn, ope, sf.FieldValue);
            }
            else if (sf.DataColumn != null)
            {
                CCondition nextLevel;
                if (!result.Check(PrepareConditionForOrderedColumn(level + 1, fields, out nextLevel)))
                    return result;
                // Combines the strict comparison with a group of equality on this column plus the
                // later fields' condition. Example: Name ascending then Id, last row Name='B',
                // Id=7, gives Name > 'B' OR (Name = 'B' AND Id > 7).
                if (nextLevel != null)
                    cond = new CCondition(new ICondition[] {
                        new CCondition(SSLogic.And, sf.DataColumn, ope, sf.FieldValue),
                             new CCondition(SSLogic.Or, new ICondition[] {
                                  new CCondition(SSLogic.And, sf.DataColumn, SSOperationType.Equal, sf.FieldValue),
                                  nextLevel
                             })
                    });
                else
                    cond = new CCondition(new CCondition(SSLogic.And, sf.DataColumn, ope, sf.FieldValue));
            }
            else
                result.Check(PrepareConditionForOrderedColumn(level + 1, fields, out cond));

            return result;

        }

        /// <param name="dynamicParams">Parametry wyszukiwania danych</param>
        /// <param name="columnDelegate">Delegat zwracający nazwę kolumny dla polecenia SQL na podstawie tego co jest w prametrach wyszukiwania danych</param>
        /// <param name="dt">DataTabel z którego zostanie wybrana jakas kolumna i który jest wykorzystywany do zalogowania zmiennej wystepujacej w poleceniu SQL</param>
        /// <param name="idColumn">Kolumna identyfikatora modelu</param>
        /// <param name="addConds">Warunki dodatkowe do samych warunków podanych w parametrze dynamicParams</param>
        public static IDALResult ExecuteDynamicRequest(DynamicReadDataParameters dynamicParams, GetTableColumnNameForObjectFieldDelegate columnDelegate,  DataTable dt, DataColumn idColumn, IJoinCriteria[] joins, params ICondition[] addConds)
        {
            // Failures, including thrown exceptions, are returned in the result rather than
            // thrown.
            CDALResult result = CDALResult.New("ExecuteDynamicRequest");

            try
            {
                
                List<IOrderedCol> orders;
                List<ICondition> conds;

                if (!result.Check(GetRequestParameters(dynamicParams, columnDelegate, dt, idColumn, out conds, out orders)))
                    return result;

                conds.AddRange(addConds);
                CDALRequest request;
                // Without joins the request is built on dt. With joins, dt only supplies the
                // result columns.
                if (joins == null)
                    request = new CDALRequest(dt, CDALRequest.GetResCols(dt), conds, orders, null, null, ResultSetModifiers.DataReader);
                else
                    request = new CDALRequest(null, null, CDALRequest.GetResCols(dt), joins, conds, orders, null, null, ResultSetModifiers.DataReader);

                // Limits the page to RowsToRead rows.
                request.RowsToRetrieve = dynamicParams.RowsToRead;
                result.Add(DALFExec.ExecuteCmd(request));
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }


        /// <summary>
        /// Metoda tworzy warunki zapytania i parametry sortowania
        /// Parametry wyszukiwania zawierają nazwy pól (warstwa biznesowa), aby odwoływać się do kolumn w tabelach bazy
        /// trzeba znać ich nazwy rzeczywiste (warstwa dostępu do danych). Ta konwersja odbywa się w 2 etapy:
        /// 1. Delegat columnDelegate zwraca nazwę kolumny bazy
        /// 2. DataTable.GetColumn(string) zwraca instancję kolumny
        /// </summary>
        /// <param name="dynamicParams">Paramtery wyszukiwania danych</param>
        /// <param name="columnDelegate">Delegat zwracający nazwę kolumny dla polecenia SQL na podstawie tego co jest w prametrach wyszukiwania danych</param>
        /// <param name="dt">DataTabel z którego zostanie wybrana jakaś kolumna i który jest wykorzystywany do zalogowania zmiennej wystepujacej w poleceniu SQL</param>
        /// <param name="idColumn">Kolumna identyfikatora modelu</param>
        /// <param name="conds">warunki zapytania (WHERE)</param>
        /// <param name="orders">parametry sortowania (ORDER BY)</param>
        public static IResult GetRequestParameters(DynamicReadDataParameters dynamicParams, GetTableColumnNameForObjectFieldDelegate columnDelegate, DataTable dt, DataColumn idColumn, out List<ICondition> conds, out List<IOrderedCol> orders)
        {
            // Both outputs stay null when validation fails.
            conds = null;
            orders = null;

            CResult result = EVRIVIKParamsValidator.Validate("GetRequestParameters",
                new CParamValidator("dynamicParams", dynamicParams),
                new CParamValidator("columnDelegate", columnDelegate),
                new CParamValidator("dt", dt));

            if (!(bool)result)
                return result;

            try
            {
                // This is a new list, so appending the id field does not change
                // dynamicParams.SortedFields. The SortedField objects are shared, though, so the
                // DataColumn and FieldValue set below remain on the caller's objects.
                List<SortedField> fields = new List<SortedField>(dynamicParams.SortedFields);

                orders = new List<IOrderedCol>();
                conds = new List<ICondition>();

                object lastRowData = dynamicParams.LastRowData;

                if (fields.Count > 0)
                {
                    foreach (SortedField field in fields)
                    {
                        // Okreslenie kolumny na podstawie przekazanej nazwy pola
                        if (field.DataColumn == null)
                        {
                            if (dynamicParams.TableFields)
                            {
                                // Dla pól rzeczywistych w bazie nazwa pola obiektu jest taka sama jak nazwa kolumny w bazie
                                field.DataColumn = dt.Columns[field.FieldName];
                            }
                            else
                            {
                                string columnName;
                                if (!result.Check(columnDelegate(field.FieldName, out columnName)))
                                    return result;
                                field.DataColumn = dt.Columns[columnName];
                            }
                        }


                        // Null lastRowData means the first page: only ordering is applied, with no
                        // condition.
                        if (lastRowData != null)
                        {

                            object value;
                            // Values are read from the last row by business field name, not by
                            // column name.
                            if (!result.Check(EVRIVIKPropertyBinder.TryGetValue(lastRowData, field.FieldName, out value)))
                                return result;

                            field.FieldValue = value;
                        }

                        // The column indexer returns null for an unknown name. Such a field is
                        // left out of ORDER BY and of the paging condition.
                        if (field.DataColumn != null) orders.Add(new COrderedCol(dt, field.DataColumn, (field.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? SSOrder.Ascending : SSOrder.Descending));
                    }
                }

                // Appending the id ascending as the last field lets rows tied on every sort field
                // still be resumed one by one. This applies only when the last row is
                // IIdentifiable.
                if (lastRowData is IIdentifiable && idColumn != null)
                {
                    SortedField idField = new SortedField(idColumn.ColumnName, System.Windows.Forms.SortOrder.Ascending);

                    idField.DataColumn = idColumn;
                    idField.FieldValue =  ((IIdentifiable)lastRowData).Id.IntId;

                    fields.Add(idField);

                }

                if (lastRowData != null)
                {
                    CCondition cond;
                    if (!result.Check(PrepareConditionForOrderedColumn(0, fields, out cond)))
                        return result;

                    conds.Add(cond);
                }

                // The order ends with id ascending, matching the tie-breaker in the condition.
                if (idColumn != null)
                    orders.Add(new COrderedCol(dt, idColumn, SSOrder.Ascending));

            }
            catch (Exception exc)
            {
                result.Add(exc);
            }

            return result;
        }
    }
}
