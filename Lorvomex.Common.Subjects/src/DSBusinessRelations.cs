// Typed DataSet of the business relations (subjects and contractors, for the replication history graph), written from what the code reads of it; its .xsd is lost.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects
{
    [Serializable]
    [DesignerCategory("code")]
    public partial class DSBusinessRelations : DataSet
    {
        /// <summary>
        /// Typed shortcuts to the two tables in Tables. InitVars must re-point them whenever Tables
        /// is rebuilt, as in Clone.
        /// </summary>
        private SubjectsDataTable tableSubjects;
        private ContractorsDataTable tableContractors;

        /// <summary>
        /// Builds the schema in code by naming the set and then creating and adding Subjects and
        /// Contractors. No relations or constraints link the two tables.
        /// </summary>
        public DSBusinessRelations()
        {
            this.DataSetName = "DSBusinessRelations";
            this.tableSubjects = new SubjectsDataTable();
            this.Tables.Add(this.tableSubjects);
            this.tableContractors = new ContractorsDataTable();
            this.Tables.Add(this.tableContractors);
        }

        public SubjectsDataTable Subjects
        {
            get { return this.tableSubjects; }
        }

        public ContractorsDataTable Contractors
        {
            get { return this.tableContractors; }
        }

        /// <summary>
        /// DataSet.Clone copies structure without rows into a new instance of this type. The copy's
        /// cached fields are then refreshed from its own Tables by name, so they refer to tables
        /// the copy actually holds.
        /// </summary>
        public override DataSet Clone()
        {
            DSBusinessRelations cln = (DSBusinessRelations)base.Clone();
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Looks the tables up by the names "Subjects" and "Contractors". If a table of that name
        /// is absent, the indexer returns null and the field becomes null.
        /// </summary>
        internal void InitVars()
        {
            this.tableSubjects = (SubjectsDataTable)this.Tables["Subjects"];
            this.tableContractors = (ContractorsDataTable)this.Tables["Contractors"];
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class SubjectsDataTable : DataTable, IEnumerable<SubjectsRow>
        {
            /// <summary>
            /// Cached columns used by the typed row accessors. InitClass sets them when the table
            /// is built, and InitVars sets them after cloning or deserialization.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            /// <summary>
            /// InitClass runs between BeginInit and EndInit, so the column and constraint setup is
            /// applied as one initialisation.
            /// </summary>
            public SubjectsDataTable()
            {
                this.TableName = "Subjects";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base restores columns and rows from serialized data. InitClass does not run on
            /// this path, so InitVars finds the column fields by name.
            /// </summary>
            protected SubjectsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            /// <summary>
            /// Same value as Rows.Count, hidden from design-time property grids by
            /// Browsable(false).
            /// </summary>
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Casts Rows[index]; an index outside 0 to Count-1 throws from Rows.
            /// </summary>
            public SubjectsRow this[int index]
            {
                get { return (SubjectsRow)this.Rows[index]; }
            }

            /// <summary>
            /// The row should come from NewSubjectsRow. Adding checks the PK_Subjects key and the
            /// non-null Guid, so a duplicate Id or an unset Guid throws.
            /// </summary>
            public void AddSubjectsRow(SubjectsRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Through NewRowFromBuilder the new row is a SubjectsRow. It starts detached and
            /// already holds the next auto-increment Id, but its Guid stays DBNull until set.
            /// </summary>
            public SubjectsRow NewSubjectsRow()
            {
                return (SubjectsRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Remove takes the row out at once rather than marking it deleted, so no Deleted
            /// state is left for change tracking.
            /// </summary>
            public void RemoveSubjectsRow(SubjectsRow row)
            {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Rows.Find searches the primary key that PK_Subjects sets on Id alone, and returns
            /// null when no row matches.
            /// </summary>
            public SubjectsRow FindById(int Id)
            {
                return (SubjectsRow)this.Rows.Find(new object[] { Id });
            }

            /// <summary>
            /// Copies the schema without rows, then re-reads the column fields by name in the copy.
            /// </summary>
            public override DataTable Clone()
            {
                SubjectsDataTable cln = (SubjectsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone uses this to create a SubjectsDataTable rather than a plain
            /// DataTable, which the cast in Clone depends on.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new SubjectsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Id auto-increments from -1 in steps of -1, so rows created locally get -1, -2, -3
            /// and so on. Both columns reject null. The UniqueConstraint with isPrimaryKey true
            /// makes Id the primary key that FindById searches.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_Subjects", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Makes NewRow and row loading create SubjectsRow objects, which the casts throughout
            /// this class rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SubjectsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(SubjectsRow);
            }

            /// <summary>
            /// Yields each row of Rows cast to SubjectsRow. Rows marked deleted are still yielded,
            /// and changing Rows during the loop throws InvalidOperationException.
            /// </summary>
            public IEnumerator<SubjectsRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                    yield return (SubjectsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class SubjectsRow : DataRow
        {
            /// <summary>
            /// The owning table, taken once at creation and used for every column lookup.
            /// </summary>
            private SubjectsDataTable tableSubjects;

            internal SubjectsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableSubjects = (SubjectsDataTable)this.Table;
            }

            /// <summary>
            /// The cast to int throws InvalidCastException when the value is DBNull; check IsIdNull
            /// first.
            /// </summary>
            public int Id
            {
                get { return (int)this[this.tableSubjects.IdColumn]; }
                set { this[this.tableSubjects.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableSubjects.IdColumn);
            }

            /// <summary>
            /// Id disallows null, so a row holding a null Id is rejected by the table's checks.
            /// </summary>
            public void SetIdNull()
            {
                this[this.tableSubjects.IdColumn] = Convert.DBNull;
            }

            /// <summary>
            /// Guid has no default, so on a fresh row it reads as DBNull and the cast throws until
            /// a value is set.
            /// </summary>
            public Guid Guid
            {
                get { return (Guid)this[this.tableSubjects.GuidColumn]; }
                set { this[this.tableSubjects.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableSubjects.GuidColumn);
            }

            /// <summary>
            /// Guid also disallows null, so this only suits a row that will get a value before
            /// being added or validated.
            /// </summary>
            public void SetGuidNull()
            {
                this[this.tableSubjects.GuidColumn] = Convert.DBNull;
            }
        }

        [DALExtendedProp(DalManaged = true, Persistent = true, Owner = false, ProvideHistory = HistoryType.None, Synchronizable = false, Version = 1)]
        [Serializable]
        public partial class ContractorsDataTable : DataTable, IEnumerable<ContractorsRow>
        {
            /// <summary>
            /// Same column layout as SubjectsDataTable, keyed by the PK_Contractors constraint.
            /// </summary>
            private DataColumn columnId;
            private DataColumn columnGuid;

            public ContractorsDataTable()
            {
                this.TableName = "Contractors";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// The base restores the serialized data, and InitVars re-reads the two column fields
            /// by name.
            /// </summary>
            protected ContractorsDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            public DataColumn IdColumn
            {
                get { return this.columnId; }
            }

            public DataColumn GuidColumn
            {
                get { return this.columnGuid; }
            }

            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public ContractorsRow this[int index]
            {
                get { return (ContractorsRow)this.Rows[index]; }
            }

            public void AddContractorsRow(ContractorsRow row)
            {
                // Adding checks PK_Contractors and the non-null Guid, so a duplicate Id or an
                // unset Guid throws.
                this.Rows.Add(row);
            }

            public ContractorsRow NewContractorsRow()
            {
                // The returned row is detached with the next negative Id already assigned and Guid
                // still DBNull.
                return (ContractorsRow)this.NewRow();
            }

            public void RemoveContractorsRow(ContractorsRow row)
            {
                this.Rows.Remove(row);
            }

            public ContractorsRow FindById(int Id)
            {
                // Searches the primary key on Id and returns null when no row has that value.
                return (ContractorsRow)this.Rows.Find(new object[] { Id });
            }

            public override DataTable Clone()
            {
                ContractorsDataTable cln = (ContractorsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance()
            {
                return new ContractorsDataTable();
            }

            internal void InitVars()
            {
                this.columnId = this.Columns["Id"];
                this.columnGuid = this.Columns["Guid"];
            }

            /// <summary>
            /// Same rules as the Subjects table: new rows get Id -1, -2 and so on, Guid must be set
            /// before AddContractorsRow, and Id is the primary key.
            /// </summary>
            private void InitClass()
            {
                this.columnId = new DataColumn("Id", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnId);
                this.columnGuid = new DataColumn("Guid", typeof(Guid), null, MappingType.Element);
                this.Columns.Add(this.columnGuid);
                this.columnId.AutoIncrement = true;
                this.columnId.AutoIncrementSeed = -1;
                this.columnId.AutoIncrementStep = -1;
                this.columnId.AllowDBNull = false;
                this.columnGuid.AllowDBNull = false;
                this.Constraints.Add(new UniqueConstraint("PK_Contractors", new DataColumn[] { this.columnId }, true));
            }

            /// <summary>
            /// Makes the table produce ContractorsRow objects, which the indexer, FindById and the
            /// enumerator cast to.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ContractorsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(ContractorsRow);
            }

            public IEnumerator<ContractorsRow> GetEnumerator()
            {
                // Rows marked deleted are yielded too, and modifying Rows while iterating throws
                // InvalidOperationException.
                foreach (DataRow row in this.Rows)
                    yield return (ContractorsRow)row;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }

        public partial class ContractorsRow : DataRow
        {
            private ContractorsDataTable tableContractors;

            internal ContractorsRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableContractors = (ContractorsDataTable)this.Table;
            }

            public int Id
            {
                // Throws InvalidCastException if the value is DBNull; IsIdNull can be checked
                // first.
                get { return (int)this[this.tableContractors.IdColumn]; }
                set { this[this.tableContractors.IdColumn] = value; }
            }

            public bool IsIdNull()
            {
                return this.IsNull(this.tableContractors.IdColumn);
            }

            public void SetIdNull()
            {
                this[this.tableContractors.IdColumn] = Convert.DBNull;
            }

            public Guid Guid
            {
                // Reads as DBNull on a row whose Guid was never set, so the cast throws.
                get { return (Guid)this[this.tableContractors.GuidColumn]; }
                set { this[this.tableContractors.GuidColumn] = value; }
            }

            public bool IsGuidNull()
            {
                return this.IsNull(this.tableContractors.GuidColumn);
            }

            public void SetGuidNull()
            {
                // The column disallows null, so a row left in this state fails the table's
                // non-null check.
                this[this.tableContractors.GuidColumn] = Convert.DBNull;
            }
        }
    }
}
