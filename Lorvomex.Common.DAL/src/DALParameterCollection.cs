using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// Kolekcja typu List zawierająca parametry DALParameter.
    /// </summary>
    /// <seealso cref="List"/>
    /// <seealso cref="DALParameter"/>
    public class DALParameterCollection : List<DbParameter>, IDataParameterCollection
    {
        public DALParameterCollection()
        {
        }

        public DALParameterCollection(IEnumerable<DbParameter> param)
            :
            base(param)
        {
        }

        /// <summary>
        /// Accepts only DALParameter items; use the List overload for other DbParameter types.
        /// </summary>
        public void AddRange(IEnumerable<DALParameter> collection)
        {
            foreach (DALParameter d in collection)
                base.Add(d);
        }

        #region IDataParameterCollection Members

        public object this[string parameterName]
        {
            get
            {
                // An unknown name gives IndexOf -1, so both accessors throw
                // ArgumentOutOfRangeException. The setter throws InvalidCastException for a value
                // that is not a DbParameter.
                return base[this.IndexOf(parameterName)];
            }
            set
            {
                base[this.IndexOf(parameterName)] = (DbParameter)value;
            }
        }



        public bool Contains(string parameterName)
        {
            return this.IndexOf(parameterName) >= 0;
        }

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                DbParameter p = this[i];
                // Exact, case-sensitive match including the "@". With duplicate names the first
                // one wins.
                if (p.ParameterName == parameterName)
                    return i;
            }
            return -1;
        }

        public void RemoveAt(string parameterName)
        {
            // An unknown name throws ArgumentOutOfRangeException instead of being ignored.
            RemoveAt(this.IndexOf(parameterName));
        }

        #endregion

        /// <summary>
        /// Keeps only items of type T, in collection order; others are skipped without error.
        /// </summary>
        public List<T> GetList<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (var item in this)
                if (item is T)
                    list.Add(item as T);

            return list;
        }

        public T[] GetArray<T>() where T : class
        {
            return GetList<T>().ToArray();
        }

        #region Static methods

        /// <summary>
        /// Statyczny konstruktor tworzący kolekcję parametrów dla parametrycznych metod tabelarycznych (update, insert, delete) dla obiektu DataTable.
        /// </summary>
        public static DALParameterCollection CreateParametersForTable(DataTable dt, DataRowState state)
        {
            DALParameterCollection parameters = new DALParameterCollection();
            List<DataColumn> identityColumns = new List<DataColumn>();
            // Only auto-increment primary key columns count as identity columns here.
            foreach (DataColumn dc in dt.PrimaryKey)
            {
                if (dc.AutoIncrement)
                    identityColumns.Add(dc);
            }
            foreach (DataColumn dc in dt.Columns)
            {
                // Each column gets a local parameter named "@" plus the column name, with type,
                // nullability and size taken from the column.
                DALParameter p = new DALParameter(ParameterDirection.InputOutput, dc, DALParameterScope.Local);
                // For deletes only identity columns are kept, and they read the Original version
                // because a deleted row has no Current version.
                if (state == DataRowState.Deleted)
                {
                    if (!identityColumns.Contains(dc))
                        continue;
                    p.SourceVersion = DataRowVersion.Original;
                }
                else
                {
                    // Binary columns with MaxLength -1 or above 8000 are input-only: MaxLength
                    // 10000 gives Input, and 16 gives InputOutput.
                    if (p.DbType == DbType.Binary && (dc.MaxLength == -1 || dc.MaxLength > 8000))
                        p.Direction = ParameterDirection.Input;
                    else
                        p.Direction = ParameterDirection.InputOutput;
                }
                parameters.Add(p);
            }
            return parameters;
        }

        public static IResult CreateParameters(IDataParameterCollection src, DbCommand cmd)
        {
            CResult result = new CResult(DALResource.CopyingParametersValues);

            try
            {
                // IsNullable is not copied. An existing parameter with the same name is replaced,
                // otherwise one is added.
                foreach (DbParameter prm in src)
                {
                    DbParameter p = cmd.CreateParameter();

                    p.DbType = prm.DbType;
                    p.Direction = prm.Direction;
                    p.ParameterName = prm.ParameterName;
                    p.SourceColumn = prm.SourceColumn;
                    p.SourceColumnNullMapping = prm.SourceColumnNullMapping;
                    p.SourceVersion = prm.SourceVersion;
                    p.Size = prm.Size;
                    p.Value = prm.Value;

                    if (cmd.Parameters.Contains(prm.ParameterName))
                        cmd.Parameters[prm.ParameterName] = p;
                    else
                        cmd.Parameters.Add(p);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop; parameters already copied stay on cmd and the error
                // is returned in the result, not thrown.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Metoda przypisuje wartości z DataTable dla parametrycznej kwerendy tabelarycznej. Domyslnie przyjmuje się, że odwołuje się to do parametrów @Original_.
        /// </summary>
        public static IResult CopyParametersValues(DataTable dt, IDataParameterCollection dest)
        {
            // Defaults: read into output and input-output parameters, copying from the row to the
            // parameters.
            return CopyParametersValues(dt, dest, true, true);
        }

        /// <summary>
        /// Metoda przypisuje wartości z DataTable dla parametrycznej kwerendy tabelarycznej.
        /// </summary>
        /// <param name="dt">DataTable, skąd pobierane są wartości.</param>
        /// <param name="pars">Property IDataParameterCollection do których odwołujemy się w metodzie.</param>
        /// <param name="outputParams">
        /// Determinuje czy wartości mają być pobierane z parametrów @Original_ lub @wartoscBezDodatków. Wartość <b>false</b> oznacza
        /// pobieranie z parametrów wartości @wartoscBezDodatków.
        /// </param>
        /// <param name="fromRow">
        /// Wartość <b>true</b> oznacza to że parametr pobiera wartość z tabeli, po przez przesyłanie jej parametru.
        /// Wartość <b>false</b> oznacza natomiast przesyłanie z parametru do tabeli.
        /// </param>
        /// <returns></returns>
        public static IResult CopyParametersValues(DataTable dt, IDataParameterCollection pars, bool outputParams, bool fromRow)
        {
            CResult result = new CResult(DALResource.CopyingParametersValues);

            try
            {
                // An empty table succeeds with nothing copied; only the first row is ever used.
                if (dt.Rows.Count == 0)
                    return result;

                DataRow row = dt.Rows[0];

                result.Check(CopyParametersValues(row, pars, outputParams, fromRow));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Metoda przypisuje wartości z DataTable dla parametrycznej kwerendy tabelarycznej.
        /// </summary>
        /// <param name="row">DataTable, skąd pobierane są wartości.</param>
        /// <param name="parameters">Property IDataParameterCollection do których odwołujemy się w metodzie.</param>
        /// <param name="outputParams">
        /// Determinuje czy wartości mają być pobierane z parametrów @Original_ lub @wartoscBezDodatków. Wartość <b>false</b> oznacza
        /// pobieranie z parametrów wartości @wartoscBezDodatków.
        /// </param>
        /// <param name="fromRow">
        /// Wartość <b>true</b> oznacza to że parametr pobiera wartość z tabeli, po przez przesyłanie jej parametru.
        /// Wartość <b>false</b> oznacza natomiast przesyłanie z parametru do tabeli.
        /// </param>
        /// <returns></returns>
        public static IResult CopyParametersValues(DataRow row, IDataParameterCollection parameters, bool outputParams, bool fromRow)
        {
            CResult result = new CResult(DALResource.CopyingParametersValues);

            try
            {
                foreach (DbParameter p in parameters)
                {
                    // InputOutput parameters are always handled. Output parameters are handled
                    // only when outputParams is true, and Input parameters only when it is false.
                    if (p.Direction == ParameterDirection.InputOutput ||
                        (outputParams == true && p.Direction == ParameterDirection.Output) ||
                        (outputParams == false && p.Direction == ParameterDirection.Input))
                    {
                        // Parameters whose SourceColumn is not in the table are skipped silently.
                        if (row.Table.Columns.Contains(p.SourceColumn))
                        {
                            if (fromRow)
                            {
                                // Reading the Original version of an added row throws; the error
                                // is caught into the result and stops the loop.
                                object value = row[p.SourceColumn, p.SourceVersion];
                                // Null indicator parameters get 1 for null or DBNull and 0
                                // otherwise. All three conditions must hold.
                                if (p.SourceColumnNullMapping == true
                                    && p.DbType == DbType.Int32 && p.ParameterName.StartsWith("@IsNull_"))
                                    p.Value = (((value == null) || (value == DBNull.Value)) ? 1 : 0);
                                else
                                    p.Value = value;
                            }
                            else
                            {
                                // Writes the Current version of the row.
                                row[p.SourceColumn] = p.Value;
                            }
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

        /// <summary>
        /// Copy values for parameters from source to destintion
        /// </summary>
        /// <returns>result</returns>
        public static IResult CopyParametersValues(IDataParameterCollection src, IDataParameterCollection dest)
        {
            CResult result = new CResult(DALResource.CopyingParametersValues);

            try
            {
                // Source parameters are matched by destination name. Source parameters with no
                // destination are ignored.
                foreach (DbParameter destParam in dest)
                {
                    int index = src.IndexOf(destParam.ParameterName);
                    if (index < 0)
                    {
                        result.Add(new DALException(EVRIVIKUtility.FormatString(DALResource.MissingParameter, destParam.ParameterName)));
                        // The first missing or mismatched parameter stops the loop. Earlier
                        // destinations keep their copied values and later ones are left unchanged.
                        break;
                    }
                    DbParameter srcParam = (DbParameter)src[index];
                    if (destParam.DbType != srcParam.DbType || destParam.Direction != srcParam.Direction)
                    {
                        result.Add(new DALException(EVRIVIKUtility.FormatString(DALResource.BadParameterType, destParam.ParameterName)));
                        break;
                    }
                    destParam.Value = srcParam.Value;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion
    }
}
