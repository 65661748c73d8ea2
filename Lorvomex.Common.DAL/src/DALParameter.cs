/*
 * Implements a DbParameter whose state lives in private fields and follows DAL naming rules. The
 * constructors take a bare name and prefix it with "@", rejecting names that already contain "@".
 * Overloads build up from name, type and value to direction, source column, row version and scope.
 * The column-based overloads derive type, size, nullability and name from a DataColumn. A
 * parameter constructed with Global scope registers itself with the current
 * DALCommandAccumulationScope when one exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// DataParameter using DAL bahaiviour
    /// </summary>
    public class DALParameter : DbParameter
    {
        #region Constructors

        /// <summary>
        /// Leaves every field at its initializer: String type, Input direction, Current row version
        /// and no name.
        /// </summary>
        public DALParameter()
            :
            base()
        {
        }

        /// <summary>
        /// Check parameter name for collisions with SQL variable notation rule.
        /// </summary>
        public static string CorrectParameterName(string parameterName)
        {
            // Adds the prefix only when it is missing, so "id" becomes "@id" and "@id" stays as
            // is; unlike PrepareParameterName, it does not reject an "@" elsewhere in the name.
            if (parameterName.StartsWith("@"))
                return parameterName;
            return parameterName.Insert(0, "@");
        }

        /// <summary>
        /// DALParameter ctor assures correct naming for parameters.
        /// </summary>
        private string PrepareParameterName(string parameterName)
        {
            // Any "@" anywhere in the name throws DALException, so "@id" and "a@b" both fail; a
            // bare "id" comes back as "@id".
            if (parameterName.Contains("@"))
                throw new DALException("Nazwa parametru nie może zawierać znaku '@'");
            return parameterName.Insert(0, "@");
        }

        public static string GetGlobalParameterName(DataColumn column)
        {
            // Names a global parameter after its table and column: table Orders with column Id
            // gives "Global_Orders_Id", which the constructors then turn into "@Global_Orders_Id".
            return "Global_" + column.Table.TableName + "_" + column.ColumnName;
        }

        /// <summary>
        /// Direction stays Input, SourceColumn empty, SourceVersion Current and IsNullable false,
        /// as set by the field initializers.
        /// </summary>
        public DALParameter(string parameterName, DbType dbtype, object value)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            m_Value = value;
        }

        public DALParameter(string parameterName, DbType dbtype, object value, ParameterDirection direction)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            m_Value = value;
            m_Direction = direction;
        }

        public DALParameter(string parameterName, DbType dbtype, object value, ParameterDirection direction, string sourceColumn)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            m_Value = value;
            m_Direction = direction;
            m_SourceColumn = sourceColumn;
            // When a source column is given without a version, the version becomes Default rather
            // than the field's initial Current.
            m_SourceVersion = DataRowVersion.Default;
        }

        public DALParameter(string parameterName, DbType dbtype, object value, ParameterDirection direction, string sourceColumn, DataRowVersion sourceVersion)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            m_Value = value;
            m_Direction = direction;
            m_SourceColumn = sourceColumn;
            m_SourceVersion = sourceVersion;
        }

        public DALParameter(string parameterName, DbType dbtype, object value, ParameterDirection direction, string sourceColumn, DataRowVersion sourceVersion, DALParameterScope scope)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            m_Value = value;
            m_Direction = direction;
            m_SourceColumn = sourceColumn;
            m_SourceVersion = sourceVersion;
            m_ParameterScope = scope;

            // Registration happens only here, at construction. A Global parameter created outside
            // any accumulation scope is never added to one, and neither is a parameter whose scope
            // is changed later through ParameterScope.
            if (scope == DALParameterScope.Global && DALCommandAccumulationScope.CurrentScope != null)
                DALCommandAccumulationScope.CurrentScope.AddGlobalParameter(this);
        }

        public DALParameter(string parameterName, DbType dbtype, ParameterDirection direction, string sourceColumn, DALParameterScope scope)
            :
            base()
        {
            m_ParameterName = this.PrepareParameterName(parameterName);
            m_DbType = dbtype;
            // No value is taken: Value is null and the parameter starts nullable, which the
            // column-based constructors then replace with the column's AllowDBNull.
            m_IsNullable = true;
            m_Value = null;
            m_Direction = direction;
            m_SourceColumn = sourceColumn;
            m_SourceVersion = DataRowVersion.Default;

            m_ParameterScope = scope;

            if (scope == DALParameterScope.Global && DALCommandAccumulationScope.CurrentScope != null)
                DALCommandAccumulationScope.CurrentScope.AddGlobalParameter(this);

        }

        /// <summary>
        /// Maps the column's CLR type to a DbType through SCConvert.GetDbType and uses the column
        /// name as SourceColumn. The chained constructor, including any global registration, runs
        /// before IsNullable and Size are copied from the column.
        /// </summary>
        public DALParameter(string parameterName, ParameterDirection direction, DataColumn column, DALParameterScope scope)
            :
            this(parameterName, SCConvert.GetDbType(column.DataType), direction, column.ColumnName, scope)
        {
            m_IsNullable = column.AllowDBNull;
            // DataColumn.MaxLength is -1 when the column sets no limit, so Size can be -1 here.
            m_Size = column.MaxLength;
        }

        public DALParameter(ParameterDirection direction, DataColumn column, DALParameterScope scope)
            : this((scope == DALParameterScope.Global) ? DALParameter.GetGlobalParameterName(column) : column.ColumnName, direction, column, scope)
        {
        }
        #endregion

        public DALParameterScope ParameterScope
        {
            get
            {
                return m_ParameterScope;
            }

            set
            {
                m_ParameterScope = value;
            }
        }

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public override DbType DbType
        {
            get { return m_DbType; }
            set { m_DbType = value; }
        }

        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public override ParameterDirection Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        /// <summary>
        /// Wyłączona właściwość dostępna przez DbParameter, ale niestandardowa dla OLEDB (w odróżnieniu do innych providerów systemowych, np. SQL).
        /// </summary>
        [DesignOnly(true)]
        [Browsable(false)]
        public override bool IsNullable
        {
            get { return m_IsNullable; }
            set { m_IsNullable = value; }
        }

        [DefaultValue("")]
        public override string ParameterName
        {
            get { return m_ParameterName; }
            // The setter stores the name as given, without the "@" prefix or the check that the
            // constructors apply.
            set { m_ParameterName = value; }
        }

        public override int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        [DefaultValue("")]
        public override string SourceColumn
        {
            get { return m_SourceColumn; }
            set { m_SourceColumn = value; }
        }

        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public override bool SourceColumnNullMapping
        {
            get { return m_SourceColumnNullMapping; }
            set { m_SourceColumnNullMapping = value; }
        }

        public override DataRowVersion SourceVersion
        {
            get
            {
                return m_SourceVersion;
            }
            set
            {
                m_SourceVersion = value;
            }
        }

        [DefaultValue("")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public override object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        #endregion

        #region Private fields
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override void ResetDbType()
        {
            // Restores the same String type that m_DbType starts with.
            m_DbType = DbType.String;
        }
        #endregion
        #region Fields
        /// <summary>
        /// Starts at the enum's default value; only the scope-taking constructors and the setter
        /// change it.
        /// </summary>
        private DALParameterScope m_ParameterScope;
        private DbType m_DbType = DbType.String;
        private ParameterDirection m_Direction = ParameterDirection.Input;
        private bool m_IsNullable = false;
        private string m_ParameterName;
        /// <summary>
        /// Stays 0 until it is set or copied from a column's MaxLength.
        /// </summary>
        private int m_Size = 0;
        private string m_SourceColumn = "";
        private bool m_SourceColumnNullMapping = false;
        private DataRowVersion m_SourceVersion = DataRowVersion.Current;
        private object m_Value;
        #endregion
    }
}
