using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Wrapper for <see cref="System.Data.DataColumn"/>, desribes column in select
    /// </summary>
    /// <example>
    /// <code>
    /// CResultColumn rc = new CResultColumn(new DataTable("tab1").Columns.Add("col1"), "alias");
    /// </code>
    /// </example>
    public class CResultColumn : IResultColumn , Lorvomex.Common.Defs.ICopyFrom
    {
        #region CResultColumn Members
        
        DataColumn m_Column;
        bool m_selVisible;
        /// <summary>
        /// Inits <see cref="Lorvomex.Common.DAL.CResultColumn"/> instance from parameter of type <see cref="Lorvomex.Common.DAL.IResultColumn"/>
        /// </summary>
        public CResultColumn(IResultColumn irc)
        {
            // A source that is not an IResultColumn, or null, is ignored by CopyFrom, leaving a
            // column of null, an empty alias and visibility false.
            CopyFrom(irc);
        }
        /// <summary>
        /// Inits <see cref="Lorvomex.Common.DAL.CResultColumn"/> instance
        /// </summary>
        /// <param name="dCol">selected column</param>
        /// <param name="vis">column visibility</param>
        public CResultColumn(DataColumn dCol, bool vis)
        {
            m_Column = dCol;
            m_selVisible = vis;
        }
        /// <summary>
        /// Inits <see cref="Lorvomex.Common.DAL.CResultColumn"/> with selected column
        /// </summary>
        /// <param name="dCol">selected column</param>
        public CResultColumn(DataColumn dCol): this(dCol, true)
        {
        }

        /// <summary>
        /// The alias starts empty, so constructors that do not set it leave the column described by
        /// its own name.
        /// </summary>
        string m_alias = String.Empty;
        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CResultColumn"/> instance with selected column and alias
        /// </summary>
        /// <param name="dCol">selected column</param>
        /// <param name="alias">alias name</param>
        public CResultColumn(DataColumn dCol, string alias)
        {
            m_Column = dCol;
            m_alias = alias;
            m_selVisible = true;
        }
        #region IResultColumn Members

        DataTable IResultColumn.Table
        {
            get
            {
                // A column-less instance, as left by copying from a non-result object, reports no
                // table instead of throwing.
                if (m_Column == null) return null;
                return m_Column.Table;
            }
        }

        DataColumn IResultColumn.Column
        {
            get { return m_Column; }
        }

        bool IResultColumn.SelectVisible
        {
            get { return m_selVisible; }
        }

        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }

        #endregion

        #region ICopyFrom Members

        /// <summary>
        /// Copies column, alias and visibility from another result column
        /// </summary>
        /// <param name="src">source result column</param>
        public void CopyFrom(object src)
        {
            // Anything not implementing IResultColumn is silently ignored, so the copy never
            // throws and may leave the instance unchanged.
            IResultColumn resCol = src as IResultColumn;
            if (resCol != null)
            {
                this.m_Column = resCol.Column;
                // The alias is copied as given and may become null; ToString treats null and empty
                // alike.
                this.m_alias = resCol.Alias;
                this.m_selVisible = resCol.SelectVisible;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns the self description
        /// </summary>
        /// <returns>Converts <see cref="Lorvomex.Common.DAL.CResultColumn"/> instance to string description</returns>
        public override string ToString()
        {
            // The alias wins over the column name, so aliased columns are described by the alias;
            // with neither, the description is empty rather than null.
            if (!String.IsNullOrEmpty(m_alias)) return m_alias;

            if (m_Column != null) return m_Column.ColumnName;

            return String.Empty;
        }
    }
    /// <summary>
    /// Represents column in "Group by" clause
    /// </summary>
    public class CGrouppingColumn : IGrouppingColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lorvomex.Common.DAL.CGrouppingColumn"/> class using <see cref="System.Data.DataColumn"/>
        /// </summary>
        /// <param name="resultColumn">result colum</param>
        public CGrouppingColumn(IResultColumn resultColumn)
        {
            // Only the column is taken from the result column; its alias and visibility are
            // dropped.
            m_Column = resultColumn.Column;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lorvomex.Common.DAL.CGrouppingColumn"/> class using <see cref="Lorvomex.Common.DAL.IGrouppingColumn"/>
        /// </summary>
        /// <param name="groupColumn">grouping column</param>
        public CGrouppingColumn(IGrouppingColumn groupColumn)
        {
            m_Column = groupColumn.Column;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Lorvomex.Common.DAL.CGrouppingColumn"/> class using <see cref="System.Data.DataColumn"/>
        /// </summary>
        /// <param name="dataColumn">grouping column</param>
        public CGrouppingColumn(DataColumn dataColumn)
        {
            m_Column = dataColumn;
        }

        #region IGrouppingColumn Members

        DataTable IGrouppingColumn.Table
        {
            // Unlike CResultColumn, this reads the table without a null check and throws if the
            // grouping column is null.
            get { return m_Column.Table; }
        }

        DataColumn m_Column;

        DataColumn IGrouppingColumn.Column
        {
            get { return m_Column; }
        }

        #endregion
    }
     
    /// <summary>
    /// Column to update
    /// </summary>
    /// <example>
    /// <code>
    ///     DataTable tab = new DataTable("tab1");
    ///     DataColumn col1 = tab.Columns.Add("COL_1");
    ///     IUpdateItem item = new CUpdateColumn(col1, 1000);
    /// </code>
    /// </example>
    public class CUpdateColumn : CResultColumn , IUpdateItem
    {
        /// <summary>
        /// Inits the <see cref="CUpdateColumn"/> instance
        /// </summary>
        /// <param name="dc">updating column</param>
        /// <param name="value">value to update</param>
        public CUpdateColumn(DataColumn dc, object value):base(dc,true)
        {
            // The value is stored as given, including null; the base constructor makes the column
            // visible with no alias.
            m_SetValue = value;
        }
        object m_SetValue;
        #region IUpdateItem Members

        /// <summary>
        /// Gets or sets value to update
        /// </summary>
        public object SetValue
        {
            get { return m_SetValue; }
            set { m_SetValue = value; }
        }

        #endregion
    }

    /// <summary>
    /// Desribes column to insert
    /// </summary>
    /// <example>
    /// <code>
    ///     DataTable tab = new DataTable("tab1");
    ///     DataColumn col1 = tab.Columns.Add("COL_1");
    ///     IInsertItem item = new CInsertColumn(col1, 1000);
    /// </code>
    /// </example>
    public class CInsertColumn : CResultColumn, IInsertItem
    {
        /// <summary>
        /// Inits the <see cref="CInsertColumn"/> instance
        /// </summary>
        /// <param name="dc">inserting column</param>
        /// <param name="value">value to insert</param>
        public CInsertColumn(DataColumn dc, object value):base(dc,true)
        {
            // Stored as given, including null; the column is always visible and unaliased.
            m_SetValue = value;
        }
        object m_SetValue;
        #region IInsertItem Members

        /// <summary>
        /// Gets or sets value to insert in column
        /// </summary>
        public object SetValue
        {
            get { return m_SetValue; }
            set { m_SetValue = value; }
        }

        #endregion
    }

    /// <summary>
    /// Wrapper for <see cref="System.Data.DataColumn"/> - description of aggregation
    /// </summary>
    public class CAggregate : IAggregate
    {
        /// <summary>
        /// Inits an instance of <see cref="CAggregate"/>
        /// </summary>
        /// <param name="aggc">aggregating column</param>
        public CAggregate(DataColumn aggc) : this(aggc, AggregateType.sum) { }

        /// <summary>
        /// Inits an instance of <see cref="CAggregate"/>
        /// </summary>
        /// <param name="aggc">aggregating column</param>
        /// <param name="agtype">aggregation type of <see cref="AggregateType"/> type</param>
        public CAggregate(DataColumn aggc, AggregateType agtype) : this(aggc, agtype, false) { }

        /// <summary>
        /// Inits an instance of <see cref="CAggregate"/>
        /// </summary>
        /// <param name="aggc">aggregating column</param>
        /// <param name="agtype">aggregation type of <see cref="AggregateType"/> type</param>
        /// <param name="distinct">if set to <c>true</c> [distinct].</param>
        public CAggregate(DataColumn aggc, AggregateType agtype, bool distinct)
        {
            m_agg = aggc;
            m_type = agtype;
            m_distinct = distinct;
        }
        DataColumn m_agg;
        AggregateType m_type;
        bool m_distinct;
        #region IAggregate Members

        AggregateType IAggregate.AgType
        {
            get { return m_type; }
        }

        DataColumn IAggregate.AggregatedColumn
        {
            get { return m_agg; }
        }

        bool IAggregate.Distinct
        {
            get { return m_distinct; }
        }

        DataTable IAggregate.Table
        {
            // Throws if the aggregated column is null; there is no null check on construction.
            get { return m_agg.Table; }
        }

        #endregion
    }

    /// <summary>
    /// Wrapper for <see cref="System.Data.DataColumn"/> - contains informations about sorting criteria
    /// </summary>
    // a column to sort the result
    public class COrderedCol : IOrderedCol
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="COrderedCol"/> class using table and column.
        /// </summary>
        /// <param name="tab">The table</param>
        /// <param name="col">The column</param>
        public COrderedCol(DataTable tab, DataColumn col): this(tab, col, SSOrder.Ascending) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="COrderedCol"/> class using column.
        /// </summary>
        /// <param name="col">The column</param>
        public COrderedCol(DataColumn col) : this(col.Table, col, SSOrder.Ascending) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="COrderedCol"/> class using column and order.
        /// </summary>
        /// <param name="col">column</param>
        /// <param name="order">order</param>
        public COrderedCol(DataColumn col, SSOrder order) : this(col.Table, col, order) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="COrderedCol"/> class using table, column and order.
        /// </summary>
        /// <param name="tab">The table</param>
        /// <param name="col">The column</param>
        /// <param name="order">The order</param>
        public COrderedCol(DataTable tab, DataColumn col, SSOrder order)
        {
            m_col = col;
            m_tab = tab;
            m_order = order;
        }
        #region IOrderedCol Members

        /// <summary>
        /// Gets the order (<see cref="SSOrder"/>)
        /// </summary>
        /// <value>The order</value>
        public SSOrder Order
        {
            get { return m_order; }
        }
        SSOrder m_order;
        DataTable m_tab;
        /// <summary>
        /// Gets the table
        /// </summary>
        /// <value>The table</value>
        public DataTable Table
        {
            get { return m_tab; }
        }
        DataColumn m_col;

        /// <summary>
        /// Gets the column
        /// </summary>
        /// <value>The column</value>
        public DataColumn Column
        {
            get { return m_col; }
        }

        #endregion
    }

    /// <summary>
    /// Wrapper of <see cref="System.Data.DataRelation"/>. Informates how can be easily joined two tables
    /// </summary>
    /// <example>
    /// <code>
    /// // make a CJoinCriteria instance to automatically relate master and detail by primary key
    /// DataSet ds = new DataSet();
    /// DataTable master = new DataTable("Master");
    /// DataTable detail = new DataTable("Detail");
    /// // add master and detail to ds.Tables
    /// ds.Tables.AddRange(new DataTable[]{master, detail});
    /// // make columns of primary/foreign key
    /// DataColumn pkCol = master.Columns.Add("PK");
    /// DataColumn fkCol = detail.Columns.Add("FK");
    /// // setup primary key
    /// master.PrimaryKey = new DataColumn[]{pkCol};
    /// // setup foreign key
    /// ForeignKeyConstraint fk = new ForeignKeyConstraint(pkCol, fkCol);
    /// // add constraint to the detail table
    /// detail.Constraints.Add(fk);
    /// // convert ForeignKeyConstraint to the DataRelation instance
    /// DataRelation dr = master.ChildRelations.Add(fk);
    /// // make CICriteria instance
    /// CJoinCriteria crit = new CJoinCriteria(dr);
    /// </code>
    /// </example>
    public partial class CJoinCriteria : IJoinCriteria
    {
        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="jc">instance to copy</param>
        public CJoinCriteria(IJoinCriteria jc)
        {
            this.m_DataRelation = jc.Relation;
            this.m_JoinType = jc.JoinType;
            this.m_ParentTable = jc.ParentTable;
            this.m_ChildTable = jc.ChildTable;
            //copy arrors
            this.m_ParentColumns.AddRange(jc.ParentColumns);
            
            this.m_ChildColumns.AddRange(jc.ChildColumns);
            this.m_Conditions.AddRange(jc.Conditions);
            this.m_JoinOnLogic = jc.JoinOnLogic;

          
        }

        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="dr">master-detail relation</param>
        public CJoinCriteria(DataRelation dr, params ICondition[] conds) : this(dr, SSJoinType.LeftInner, conds) { }
        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="joinType">type of the join</param>
        /// <param name="dr">master-detail relation</param>
        public CJoinCriteria(DataRelation dr, SSJoinType joinType, params ICondition[] conds)
        {
            // Only the relation-based and copy constructors set Relation; joins built from columns
            // or tables leave it null, so consumers must use the column lists rather than the
            // relation.
            m_DataRelation = dr;
            m_JoinType = joinType;
            m_ParentTable = dr.ParentTable;
            m_ChildTable = dr.ChildTable;
            m_ParentColumns.AddRange(dr.ParentColumns);
            m_ChildColumns.AddRange(dr.ChildColumns);
            // A params array is never null when the caller lists the arguments, but an explicit
            // null is allowed here and yields no extra conditions.
            if (conds != null)
                m_Conditions.AddRange(conds);
        }
        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="parentTb">parent table</param>
        /// <param name="joinedTb">joined table</param>
        /// <param name="parentCols">parent column</param>
        /// <param name="childCols">child column</param>
        /// <param name="jt">type of the join</param>
        /// <param name="cond">condition</param>
        public CJoinCriteria(DataTable parentTb, DataTable joinedTb, DataColumn[] parentCols, DataColumn[] childCols, SSJoinType jt, params ICondition[] cond)
        {
            // A cross join has no join columns, so it must be built with the table-only
            // constructor, which sets Cross itself.
            if (jt == SSJoinType.Cross)
            {
                throw new ArgumentException();
            }

            // Parent and child columns are paired by position, so both arrays must have the same
            // length; a null array throws a NullReferenceException here instead.
            if (childCols.Length != parentCols.Length)
                throw new ArgumentException();
            m_ParentTable = parentTb;
            m_ChildTable = joinedTb;

            m_ParentColumns.AddRange(parentCols);
            m_ChildColumns.AddRange(childCols);

            m_JoinType = jt;
            // Unlike the relation-based constructor, this one and the column-based ones do not
            // accept a null conditions array; passing null explicitly throws from AddRange.
            m_Conditions.AddRange(cond);
        }

        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="parentCol">parent column setup for join</param>
        /// <param name="childCol">child column setup for join</param>
        /// <param name="jt">type of the join</param>
        /// <param name="conds">conditions of the join</param>
        public CJoinCriteria(DataColumn parentCol, DataColumn childCol, SSJoinType jt, params ICondition[] conds)
        {
            m_ParentTable = parentCol.Table;
            m_ChildTable = childCol.Table;
            m_ParentColumns.Add(parentCol);
            m_ChildColumns.Add(childCol);
            m_JoinType = jt;
            m_Conditions.AddRange(conds);
        }

        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="parentCols">parent columns setup for join</param>
        /// <param name="childCols">child columns setup for join</param>
        /// <param name="jt">type of the join</param>
        /// <param name="conds">conditions of the join</param>
        public CJoinCriteria(DataColumn[] parentCols, DataColumn[] childCols, SSJoinType jt, params ICondition[] conds)
        {
            // Both tables are taken from the first column of each array, so an empty array throws
            // and all columns of one side are expected to belong to one table.
            m_ParentTable = parentCols[0].Table;
            m_ChildTable = childCols[0].Table;
            m_ParentColumns.AddRange(parentCols);
            m_ChildColumns.AddRange(childCols);

            m_JoinType = jt;
            m_Conditions.AddRange(conds);
        }

        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="parentCols">parent columns setup for join</param>
        /// <param name="childCols">child columns setup for join</param>
        /// <param name="jt">type of the join</param>
        /// <param name="conds">conditions of the join</param>
        /// <param name="joinOnLogic">logic operator on which join is performed</param>
        public CJoinCriteria(DataColumn[] parentCols, DataColumn[] childCols, SSJoinType jt, Lorvomex.Common.Defs.SSLogic joinOnLogic,
                             params ICondition[] conds)
        {
            // Same table rule as the constructor above; only this constructor and the copy
            // constructor set JoinOnLogic, the others leave it at the enum default.
            m_ParentTable = parentCols[0].Table;
            m_ChildTable = childCols[0].Table;
            m_ParentColumns.AddRange(parentCols);
            m_ChildColumns.AddRange(childCols);

            m_JoinType = jt;
            m_Conditions.AddRange(conds);
            m_JoinOnLogic = joinOnLogic;
        }

        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CJoinCriteria"/> instance
        /// </summary>
        /// <param name="parentTb">parent table</param>
        /// <param name="joinedTb">joined table</param>
        /// <param name="conds">conditions of the join</param>
        public CJoinCriteria(DataTable parentTb, DataTable joinedTb, params ICondition[] conds)
        {
            m_JoinType = SSJoinType.Cross;
            m_ParentTable = parentTb;
            m_ChildTable = joinedTb;
            m_Conditions.AddRange(conds);
        }


        DataRelation m_DataRelation;
        /// <summary>
        /// Gets the relation between parent and child table
        /// </summary>
        public DataRelation Relation
        {
            get { return m_DataRelation; }
        }

        SSJoinType m_JoinType;
        /// <summary>
        /// Gets the type of join
        /// </summary>
        /// <value>The type of the join.</value>
        public SSJoinType JoinType
        {
            get { return m_JoinType; }
        }

        List<DataColumn> m_ParentColumns = new List<DataColumn>();
        /// <summary>
        /// A new array is returned on every read, so callers cannot change the stored join columns
        /// through it.
        /// </summary>
        DataColumn[] IJoinCriteria.ParentColumns
        {
            get { return m_ParentColumns.ToArray(); }
        }
        List<DataColumn> m_ChildColumns = new List<DataColumn>();
        DataColumn[] IJoinCriteria.ChildColumns
        {
            get { return m_ChildColumns.ToArray(); }
        }

        DataTable m_ParentTable;
        DataTable m_ChildTable;
        List<ICondition> m_Conditions = new List<ICondition>();

        DataTable IJoinCriteria.ParentTable
        {
            get { return m_ParentTable; }
        }

        DataTable IJoinCriteria.ChildTable
        {
            get { return m_ChildTable; }
        }

        IEnumerable<ICondition> IJoinCriteria.Conditions
        {
            // Returned as a fresh array so the conditions of the join cannot be added or removed
            // through this property.
            get { return m_Conditions.ToArray(); }
        }
        Lorvomex.Common.Defs.SSLogic m_JoinOnLogic;

        /// <summary>
        /// Gets logic operator on which join is performed
        /// </summary>
        /// <value>The join on logic.</value>
        public Lorvomex.Common.Defs.SSLogic JoinOnLogic
        {
            get { return m_JoinOnLogic; }
        }
    }

    /// <summary>
    /// Wrapper of <see cref="System.Data.DataColumn"/> - contains informations about filter for the result.
    /// </summary>
    /// <example>
    /// <code>
    /// // create new CICondition to filter result on COL_1 column equals to 1000
    /// DataTable tab = new DataTable("tab1");
    /// DataColumn col1 = tab.Columns.Add("COL_1");
    /// ICondition cond = new CCondition(col1, SSOperationType.Equal, 1000);
    /// </code>
    /// </example>
    public partial class CCondition : ICondition
    {
        private IExpression expression;
        /// <summary>
        /// Inits the <see cref="Lorvomex.Common.DAL.CCondition"/> instance
        /// </summary>
        /// <param name="src">instance to copy</param>
        public CCondition(ICondition src)
        {
            // A null source gives a condition with default operator and comparison, no column, no
            // value and an empty sub-condition list.
            if(src!=null)
            {
                this.m_operator = src.LogicalOperator;
                this.m_comp = src.Comparision;
                this.m_col = src.Column;
                this.m_value = src.Value;
                // Sub-conditions are copied by reference: the new list is separate, but the
                // conditions in it are the same instances as the source's.
                m_li.AddRange(src.Conditions);
                CCondition srcCond = src as CCondition;
                if (srcCond != null)
                {
                    this.expression = srcCond.expression;
                    this.m_strEscape = srcCond.m_strEscape;
                }
            }
        }

        /// <summary>
        /// Gets or sets the escape.
        /// </summary>
        /// <value>The escape.</value>
        public string Escape
        {
            get { return m_strEscape; }
            set { m_strEscape = value; }
        }
        private string m_strEscape;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="valueToCompareTo">значение, с которым будет осуществляться сравнение
        /// или строка с регулярным выражением, если operator == SSOperationType.Regexp</param>
        public CCondition(DataColumn col, object valueToCompareTo):this(col, SSOperationType.Equal, valueToCompareTo)
        {
            
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="columnToCompare">колонка, с которым будет осуществляться сравнение
        /// </param>
        public CCondition(DataColumn col, DataColumn columnToCompare)
            : this(col, SSOperationType.Equal, columnToCompare)
        {

        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="comparison">тип сравнения</param>
        /// <param name="valueToCompareTo">значение, с которым будет осуществляться сравнение
        /// или строка с регулярным выражением, если operator == SSOperationType.Regexp</param>
        public CCondition(DataColumn col, SSOperationType comparison, object valueToCompareTo):this(SSLogic.None, col, comparison, valueToCompareTo)
        {

        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="comparison">тип сравнения</param>
        /// <param name="columnToCompare">колонка, с которым будет осуществляться сравнение
        /// или строка с регулярным выражением, если operator == SSOperationType.Regexp</param>
        public CCondition(DataColumn col, SSOperationType comparison, DataColumn columnToCompare)
            : this(SSLogic.None, col, comparison, columnToCompare)
        {

        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="operation">логический оператор, с которым пристыковывается условие</param>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="comparison">тип сравнения</param>
        /// <param name="valueToCompareTo">значение, с которым будет осуществляться сравнение
        /// или строка с регулярным выражением, если operator == SSOperationType.Regexp</param>
        public CCondition(SSLogic operation, DataColumn col, SSOperationType comparison, object valueToCompareTo)
        {
            m_operator = operation;
            m_col = col;
            m_comp = comparison;
            m_value = valueToCompareTo;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="operation">логический оператор, с которым пристыковывается условие</param>
        /// <param name="col">продполагаемая для сравнения сolumn</param>
        /// <param name="comparison">тип сравнения</param>
        /// <param name="columnToCompare">колонка, с которым будет осуществляться сравнение</param>
        public CCondition(SSLogic operation, DataColumn col, SSOperationType comparison, DataColumn columnToCompare)
            : this(operation, col, comparison, (object)columnToCompare)
        {

        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="conditions">набор условий для группирования их через скобки</param>
        public CCondition(params ICondition[] conditions) : this(SSLogic.None, conditions) { }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CCondition"/>.
        /// </summary>
        /// <param name="oper">логический оператор, который учавствует в условии</param>
        /// <param name="conditions">набор условий для группирования их через скобки</param>
        public CCondition(SSLogic oper, params ICondition[] conditions)
        {
            // A grouping condition has no column and no value; None as the comparison lets
            // consumers tell a bracketed group apart from a single comparison.
            m_comp = SSOperationType.None;
            m_operator = oper;
            // Passing a null array here throws from AddRange; an empty array gives an empty group.
            m_li.AddRange(conditions);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCondition"/> class.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="col">The col.</param>
        /// <param name="comparison">The comparison.</param>
        /// <param name="valueToCompare">The value to compare.</param>
        public CCondition(IExpression expression, DataColumn col, SSOperationType comparison, object valueToCompare)
            : this(SSLogic.None, expression, col, comparison, valueToCompare)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCondition"/> class.
        /// </summary>
        /// <param name="oper">The oper.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="col">The col.</param>
        /// <param name="comparison">The comparison.</param>
        /// <param name="valueToCompare">The value to compare.</param>
        public CCondition(SSLogic oper, IExpression expression, DataColumn col, SSOperationType comparison, object valueToCompare):this(oper, col, comparison, valueToCompare)
        {
            this.expression = expression;
            // The expression is filled from the inside: the walk follows nested expressions
            // through Value and gives the innermost one with a null Value the compared column, so
            // an expression built without an operand applies to this condition's column.
            SetExpressionValueAsColumnIfNull(expression, col);
        }

        /// <summary>
        /// Sets the expressions value as column if column is null.
        /// </summary>
        /// <param name="expr">The expr.</param>
        /// <param name="col">The col.</param>
        private void SetExpressionValueAsColumnIfNull(IExpression expr, DataColumn col)
        {
            // The recursion stops at the first Value that is neither null nor an expression, so an
            // operand that was already set is never overwritten.
            if (expr == null)
                return;
            // This mutates the expression object passed in; an expression shared between several
            // conditions keeps the column of the first condition that filled it.
            if (expr.Value == null) 
                expr.Value = col;
            else if(expr.Value is IExpression)
            {
                SetExpressionValueAsColumnIfNull((IExpression)expr.Value, col);
            }
        }

        /// <summary>
        /// Gets the type of comparison
        /// </summary>
        public SSOperationType Comparision
        {
            get { return m_comp; }
            set { m_comp = value; }
        }

        /// <summary>
        /// Gets the value to compare to
        /// </summary>
        public object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Gets the logical operator, which 
        /// </summary>
        public SSLogic LogicalOperator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }

        /// <summary>
        /// Gets inner condition (in case of grouping conditions using one logical operator))
        /// </summary>
        public List<ICondition> Conditions
        {
            get { return m_li; }
            set
            {
                // The setter copies the given items into the existing list rather than keeping the
                // caller's list, so later changes to that list do not reach this condition; null
                // empties it.
                m_li.Clear();
                if (value != null) m_li.AddRange(value);
            }
        }

        /// <summary>
        /// Gets the column
        /// </summary>
        public DataColumn Column
        {
            get { return m_col; }
            set { m_col = value; }
        }

        SSLogic m_operator;
        SSOperationType m_comp;
        DataColumn m_col;
        object m_value;

        List<ICondition> m_li = new List<ICondition>();


        /// <summary>
        /// Gets the expression.
        /// </summary>
        /// <value>The expression.</value>
        public IExpression Expression
        {
            get { return expression; } 
        }

        #region ICondition Members


        /// <summary>
        /// Clones the condition with changed <see cref="DataTable" /> if necessary.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns>
        /// cloned condition for a different table
        /// </returns>
        public ICondition CloneWithAnotherTable(System.Data.DataTable table)
        {
            // A null table is rejected at once even when the condition has no column and no
            // sub-conditions and would need no rebinding.
            if (table == null)
            {
                throw new DALException("Tabela użyta do klonowania nie może być null");
            }
            // The copy constructor carries operator, comparison, column, value, sub-conditions,
            // the expression and Escape.
            CCondition cond = new CCondition(this);
            if(cond.Column != null)
            {
                // A column whose Table is null skips the name check and is still looked up by name
                // in the target table, so a detached column can be rebound to any table that has a
                // column of that name.
                if ((cond.Column.Table != null) && (cond.Column.Table.TableName != table.TableName))
                    throw new DALException("Próba sklonwania warunku z użyciem tabeli o innej nazwie");
                else if (!table.Columns.Contains(this.Column.ColumnName))
                    throw new DALException("Próba sklonwania warunku z użyciem tabeli, która nie posiada odpowiedniej kolumny");
                else
                    cond.Column = table.Columns[cond.Column.ColumnName];
            }
            // The copy constructor already filled the sub-condition list with the source's own
            // instances; it is cleared here so that the clone holds only copies rebound to the new
            // table, and the source's list is left untouched.
            cond.Conditions.Clear();
            foreach (ICondition criteria in this.Conditions)
            {
                // Each nested condition is rebound recursively, so a grouped condition (one built
                // from other conditions) fails as a whole if any inner condition names a column
                // the target table lacks.
                cond.Conditions.Add(criteria.CloneWithAnotherTable(table));
            }
            return cond;
        }

        #endregion
    }

    /// <summary>
    /// A class supports type-safe settings of typical expressions
    /// </summary>
    public class CExpression : IExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lorvomex.Common.DAL.CExpression"/> class.
        /// </summary>
        public CExpression(ExpressionType expressionType, params object[] parameters)
        {
            this.expressionType = expressionType;
            // The parameters array is kept by reference, so later changes by the caller show
            // through Parameters.
            this.parameters = parameters;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CExpression"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="expressionType">Type of the expressionType.</param>
        /// <param name="parameters">The parameters.</param>
        public CExpression(object value, ExpressionType expressionType, params object[] parameters)
        {
            // The value is the expression's operand; when left null, a condition built with this
            // expression supplies its column as the operand.
            this.value = value;
            this.expressionType = expressionType;
            this.parameters = parameters;
        }

        /// <summary>
        /// Deprecated since 11.0.0
        /// </summary>
        [System.Obsolete]
        [Lorvomex.Common.Defs.ObsoleteFromAttribute("11.0.0.0")]
        public static Lorvomex.Common.Defs.IResult GetReplaceExpression(out IExpression expression, string pattern, string replacement)
        {
            var res = Lorvomex.Common.Defs.EVRIVIKParamsValidator.Validate("GetReplaceExpression",
                new Lorvomex.Common.Defs.IParamValidator[] {
                    new Lorvomex.Common.Defs.CParamValidator("pattern", pattern, null, string.Empty),
                    new Lorvomex.Common.Defs.CParamValidator("replacement", replacement),
                });
            // The validator result is returned, but the expression is built even when validation
            // fails, so callers must check the result before using it.
            expression = new CExpression(ExpressionType.Replace, new object[] { pattern, replacement });
            return res;
        }


        /// <summary>
        /// Gets the replace expression.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="replacement">The replacement.</param>
        public static IExpression GetReplaceExpression(string pattern, string replacement)
        {
            // No validation is done here; a null or empty pattern goes into the parameters
            // unchanged.
            return new CExpression(ExpressionType.Replace, new object[] { pattern, replacement });
        }

        /// <summary>
        /// Deprecated since 11.0.0
        /// </summary>
        [System.Obsolete]
        [Lorvomex.Common.Defs.ObsoleteFromAttribute("11.0.0.0")]
        public static Lorvomex.Common.Defs.IResult GetFlagCheckExpression(out IExpression expression, int flag)
        {
            // The result carries no validation; the flag is stored as given, including zero or
            // negative values.
            var res = new Lorvomex.Common.Defs.CResult("GetFlagCheckExpression");
            expression = new CExpression(ExpressionType.FlagCheck, new object[] { flag });
            return res;
        }

        /// <summary>
        /// Gets the flag check expression.
        /// </summary>
        /// <param name="flag">The flag.</param>
        public static IExpression GetFlagCheckExpression(int flag)
        {
            return new CExpression(ExpressionType.FlagCheck, new object[] { flag });
        }

        private ExpressionType expressionType;
        private object value;
        private object[] parameters;

        #region IConditionValue Members

        /// <summary>
        /// Gets the type of the expressionType.
        /// </summary>
        /// <value>The type.</value>
        public ExpressionType Type
        {
            get { return expressionType; }
        }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get { return value; }
            // Settable so that a condition can fill in its column as the operand after the
            // expression has been built.
            set { this.value = value; }
        }


        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        public object[] Parameters
        {
            get { return parameters; }
        }

        #endregion
    }

}
