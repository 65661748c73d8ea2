/*
 * Checks a set of named ADO.NET DataSets against naming and schema rules and gathers every finding
 * as errors or warnings in one result instead of throwing. ValidateDataSets first walks all tables
 * to pick, for each table name, the data set that owns that table. It then walks them again to
 * verify each table on its own (VerifyTable, which uses ValidateDEPA, VerifyColumn and
 * VerifyTableRelations) and to compare each non-owner copy against the owner's copy
 * (CompareTables, which uses CompareColumns, CompareTablesConstraints and CompareTablesRelations).
 * Table settings come from a DALExtendedPropAttribute stored under the 'ExtendedAttribute'
 * extended property of each DataTable. Each step builds its own CResult, catches its own
 * exceptions into it and is folded into its caller's result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;
using System.Linq;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Klasa pomocnicza służąca do weryfikacji poprawności nazewnictwa w DataSet
    /// </summary>
    public class DataSetsValidator
    {
        /// <summary>
        /// Funkcja będąca uniwersalną metodą weryfikacji zgodności z regułami biznesowymi w datasetach
        /// </summary>
        [ObsoleteFrom("16.11.758.0")]
        public static IResult ValidateDataSets(SortedList<string, DataSet> dataSets)
        {
            // Delegates with owner checking switched on, so a managed table that no data set
            // claims as Owner is reported.
            return ValidateDataSets(dataSets, true);
        }

        /// <summary>
        /// Funkcja będąca uniwersalną metodą weryfikacji zgodności z regułami biznesowymi w datasetach
        /// </summary>
        [ObsoleteFrom("16.11.758.0")]
        public static IResult ValidateDataSets(SortedList<string, DataSet> dataSets, bool checkTableOwners)
        {
            // Forwards to the generic overload with SortedList as the type argument, so both
            // overloads run the same two-pass code.
            return ValidateDataSets<SortedList<string, DataSet>>(dataSets, checkTableOwners);
        }

        /// <summary>
        /// Funkcja będąca uniwersalną metodą weryfikacji zgodności z regułami biznesowymi w datasetach
        /// </summary>
        public static IResult ValidateDataSets<T>(T dataSets) where T : ICollection<KeyValuePair<string, DataSet>>, IDictionary<string, DataSet>
		{
			// Same default as the non-generic overload: owner checking is on.
			return ValidateDataSets(dataSets, true);
		}

        /// <summary>
        /// Funkcja będąca uniwersalną metodą weryfikacji zgodności z regułami biznesowymi w datasetach
        /// </summary>
        public static IResult ValidateDataSets<T>(T dataSets, bool checkTableOwners) where T : ICollection<KeyValuePair<string, DataSet>>, IDictionary<string, DataSet>
        {
            // Top-level result for the whole run; its description records how many data sets were
            // passed in.
            CResult result = CResult.New("Weryfikacja datasetów({0})", dataSets.Count);
            // Any exception thrown while walking the data sets is stored in the result, so the
            // caller always gets a result back.
            try
            {
                // Maps each table name to the data set currently seen as its owner. It is filled
                // in the first pass and read in the second, so the first pass must run over all
                // data sets before any comparison starts.
                SortedDictionary<string, DataSet> owners = new SortedDictionary<string, DataSet>();
                // Names of tables that at least one data set marks as Owner. The second pass uses
                // it to report tables without an owner.
                List<string> tablesWithOwner = new List<string>();
                // First pass: register owners only. Nothing is compared here, because the final
                // owner of a name is only known after every data set has been seen.
                foreach (DataSet ds in dataSets.Values)
                {
                    // Data sets whose DataSetName starts with "drutRynek" are skipped in both
                    // passes.
                    if (!ds.DataSetName.StartsWith("drutRynek"))
                    {
                        // Runs before any table's 'ExtendedAttribute' property is read. The second
                        // pass reads the same property from the same objects without calling it
                        // again.
                        DALMaker.MoveAttrs2ExtendedProp_NotCached(ds, true);
                        foreach (DataTable dt in ds.Tables)
                        {
                            // The 'as' cast yields null both when the property is absent and when
                            // it holds another type. Both cases are reported the same way.
                            DALExtendedPropAttribute dalAttribute = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                            if (dalAttribute == null)
                            {
                                result.Add(new DataSetsValidatorException(ds, "Tabela '{0}' nie ma ustawionego atrybutu DALExtendedProp", dt.TableName));
                                // A table without the attribute takes no part in owner selection.
                                continue;
                            }
                            // Only tables managed by the DAL that are not history tables take part
                            // in ownership.
                            if (dalAttribute.DalManaged && !dalAttribute.HistoryTable)
                            {
                                DataSet owner;
                                // On a name already seen, the stored data set is kept unless the
                                // current table claims Owner and the stored one does not. For
                                // example, A.X (Owner=false) and then B.X (Owner=true) leave
                                // owners[X] = B. A later C.X with Owner=true is reported as a
                                // second owner.
                                if(owners.TryGetValue(dt.TableName, out owner))
                                {
                                    // Reads the table with the same name from the data set stored
                                    // as owner, so its attribute can be weighed against the
                                    // current one.
                                    DataTable table = owner.Tables[dt.TableName];
                                    DALExtendedPropAttribute tableAttribute = table.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                                    if (tableAttribute == null)
                                    {
                                        result.Add(new DataSetsValidatorException(owner, "Tabela '{0}' nie ma ustawionego atrybutu DALExtendedProp", table.TableName));
                                        // Skips the rest of this table's handling, including the
                                        // tablesWithOwner update below.
                                        continue;
                                    }
                                    // If the stored owner's copy is a history table, the current
                                    // table leaves the map unchanged and is not recorded as having
                                    // an owner.
                                    if (tableAttribute.HistoryTable)
                                        continue;
                                    // A non-owner table never replaces the stored entry. Only an
                                    // Owner claim can change it.
                                    if (dalAttribute.Owner)
                                    {
                                        if (tableAttribute.Owner)
                                            result.Add(new DataSetsValidatorException(ds, "Tabela '{0}' ma dwóch właścicieli: '{1}' i '{2}'", dt.TableName, owner.DataSetName, ds.DataSetName));
                                        else
                                            owners[dt.TableName] = ds;
                                    }
                                }
                                else
                                    owners.Add(dt.TableName, ds);
                                // Recorded once per name, even when several data sets claim Owner
                                // for it.
                                if (dalAttribute.Owner && !tablesWithOwner.Contains(dt.TableName))
                                    tablesWithOwner.Add(dt.TableName);
                            }
                        }
                    }
                }
                // Second pass: every managed, non-history table is verified on its own, then
                // compared against the owner's copy when it lives in another data set.
                foreach (string dsName in dataSets.Keys)
                {
                    DataSet ds = dataSets[dsName];
                    // Same name filter as the first pass, so skipped data sets are neither
                    // verified nor compared.
                    if (!ds.DataSetName.StartsWith("drutRynek"))
                    {
                        foreach (DataTable dt in ds.Tables)
                        {
                            DALExtendedPropAttribute dalAttribute = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                            // A missing attribute is replaced by a default instance here instead
                            // of stopping. The first pass has already reported it.
                            if (dalAttribute == null)
                                dalAttribute = new DALExtendedPropAttribute();
                            if (dalAttribute.DalManaged && !dalAttribute.HistoryTable)
                            {
                                // With checkTableOwners off, ownerless tables are still verified
                                // and compared, just not reported.
                                if (checkTableOwners && !tablesWithOwner.Contains(dt.TableName))
                                    result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada właściciela", dt.DataSet.DataSetName, dt.TableName));
                                // Checks the table's own naming and schema rules, whatever its
                                // ownership.
                                result.Check(VerifyTable(dt));
                                // Looks up the owner chosen in the first pass. The indexer throws
                                // if the name was never registered, and the outer catch stores
                                // that exception.
                                DataSet owner = owners[dt.TableName];
                                // Reference comparison. The owner's own copy is not compared with
                                // itself, only copies held by other data sets.
                                if (ds != owner)
                                {
                                    DataTable tableOwner = owner.Tables[dt.TableName];
                                    // The owner's table is passed first. CompareTables treats its
                                    // first argument as the reference.
                                    result.Check(CompareTables(tableOwner, dt));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stops the whole run at the first unexpected exception, keeping the findings
                // gathered so far.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Funkcja porównywania właściwości tabel
        /// </summary>
        private static IResult CompareTables(DataTable dto, DataTable dt)
        {
            // dto is the owner's table and dt the copy being checked. Every difference is reported
            // in one result named after both tables.
            CResult result = CResult.New("Porównanie tabel '{0}.{1}' i '{2}.{3}'", dto.DataSet.DataSetName, dto.TableName, dt.DataSet.DataSetName, dt.TableName);
            try
            {
                // Porównanie kolumn
                for (int i = 0; i < dto.Columns.Count; i++)
                {
                    // Walks the owner's columns. A column missing from the copy is reported; a
                    // present one has all its properties compared.
                    DataColumn colo = dto.Columns[i];
                    if (!dt.Columns.Contains(colo.ColumnName))
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada kolumny: '{2}'", dt.DataSet.DataSetName, dt.TableName, colo.ColumnName));
                    else
                    {
                        DataColumn col = dt.Columns[colo.ColumnName];
                        // Matches columns by name, not by position, so a different column order
                        // does not hide a pair.
                        result.Check(CompareColumns(colo, col));
                    }
                }
                // Verify all fields in table 'col'
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Reverse walk: columns that exist only in the copy are reported as missing
                    // from the owner's table.
                    DataColumn col = dt.Columns[i];
                    if (!dto.Columns.Contains(col.ColumnName))
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada kolumny: '{2}'", dto.DataSet.DataSetName, dto.TableName, col.ColumnName));
                }
                // Porównanie Constraints
                CompareTablesConstraints(result, dto, dt, true);
                // Runs the constraint check in both directions. The second call swaps the tables
                // and passes false, so it finds constraints that exist only in the copy.
                CompareTablesConstraints(result, dt, dto, false);
                // Porównanie Relations
                CompareTablesRelations(result, dto, dt, true);
                // Same two-way pattern for parent relations: missing in the copy first, then
                // present only in the copy.
                CompareTablesRelations(result, dt, dto, false);
            }
            catch (Exception ex)
            {
                // An exception during comparison is stored with the findings for this pair of
                // tables and does not stop the other tables.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Funkcja porównywania właściwości constraint w tablicach
        /// </summary>
        private static void CompareTablesConstraints(CResult result, DataTable dto, DataTable dt, bool ownerFirst)
        {
            // Walks the constraints of the first table and looks each one up by name in the second
            // table. In the reverse pass the first table is the copy and the second is the owner.
            for (int i = 0; i < dto.Constraints.Count; i++)
            {
                Constraint cons = dto.Constraints[i];
                if (cons is UniqueConstraint)
                {
                    // Only unique and foreign key constraints are handled. Other constraint types
                    // are ignored.
                    UniqueConstraint ucons = cons as UniqueConstraint;
                    UniqueConstraint colUcons = null;
                    // The 'as' cast turns a same-named constraint of another type into null, which
                    // counts as missing below.
                    if (dt.Constraints.Contains(ucons.ConstraintName))
                        colUcons = dt.Constraints[ucons.ConstraintName] as UniqueConstraint;
                    if (colUcons != null)
                    {
                        // The primary-key flag is compared only in the owner-first pass, so a
                        // mismatch is reported once, against the copy.
                        if (ownerFirst)
                        {
                            // Checks both directions of a mismatch: primary key in the owner but
                            // not in the copy, or the other way round.
                            if (ucons.IsPrimaryKey && !colUcons.IsPrimaryKey)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "UniqueConstraint '{0}.{1}.{2}' powinien być typu PrimaryKey", dt.DataSet.DataSetName, dt.TableName, ucons.ConstraintName));
                            else if (!ucons.IsPrimaryKey && colUcons.IsPrimaryKey)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "UniqueConstraint '{0}.{1}.{2}' nie powinien być typu PrimaryKey", dt.DataSet.DataSetName, dt.TableName, ucons.ConstraintName));
                        }
                    }
                    else if (ownerFirst)
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada UniqueConstraint: '{2}'", dt.DataSet.DataSetName, dt.TableName, ucons.ConstraintName));
                    else
                        result.Add(new DataSetsValidatorException(dto.DataSet, "Tabela '{0}.{1}' posiada nadmiarowy UniqueConstraint: '{2}'", dto.DataSet.DataSetName, dto.TableName, ucons.ConstraintName));
                }
                else if (cons is ForeignKeyConstraint)
                {
                    // Foreign keys are matched by name.
                    ForeignKeyConstraint fkcons = cons as ForeignKeyConstraint;
                    // A missing foreign key is reported, in either pass, only when the second
                    // table's data set contains the related table. A data set without that table
                    // needs no such key.
                    if (!dt.Constraints.Contains(fkcons.ConstraintName))
                    {
                        if (dt.DataSet.Tables.Contains(fkcons.RelatedTable.TableName))
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada ForeignKey: '{2}'", dt.DataSet.DataSetName, dt.TableName, fkcons.ConstraintName));
                    }
                    else if (ownerFirst)
                    {
                        // Delete, update and accept/reject rules are compared only in the
                        // owner-first pass, and only when the same-named constraint really is a
                        // foreign key.
                        ForeignKeyConstraint colFkcons = dt.Constraints[fkcons.ConstraintName] as ForeignKeyConstraint;
                        if (colFkcons != null)
                        {
                            if (colFkcons.DeleteRule != fkcons.DeleteRule)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "ForeignKey '{0}.{1}.{2}' powinien mieć właściwość 'DeleteRule = {3}'", dt.DataSet.DataSetName, dt.TableName, fkcons.ConstraintName, fkcons.DeleteRule.ToString()));
                            if (colFkcons.UpdateRule != fkcons.UpdateRule)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "ForeignKey '{0}.{1}.{2}' powinien mieć właściwość 'UpdateRule = {3}'", dt.DataSet.DataSetName, dt.TableName, fkcons.ConstraintName, fkcons.UpdateRule.ToString()));
                            if (colFkcons.AcceptRejectRule != fkcons.AcceptRejectRule)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "ForeignKey '{0}.{1}.{2}' powinien mieć właściwość 'AcceptRejectRule = {3}'", dt.DataSet.DataSetName, dt.TableName, fkcons.ConstraintName, fkcons.AcceptRejectRule.ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Funkcja porównywania właściwości relacji w tablicach
        /// </summary>
        private static void CompareTablesRelations(CResult result, DataTable dto, DataTable dt, bool ownerFirst)
        {
            // Only parent relations of the first table are checked, so each relation is examined
            // from its child table's side.
            for (int i = 0; i < dto.ParentRelations.Count; i++)
            {
                DataRelation ownerRel = dto.ParentRelations[i];
                // Relations that carry a foreign key constraint are skipped here, because the
                // constraint comparison already covers them.
                if (ownerRel.ChildKeyConstraint == null)
                {
                    DataRelation tableRel = null;
                    // Looks up the relation by name in the second table's parent relations. A null
                    // result means the relation is absent there.
                    if (dt.ParentRelations.Contains(ownerRel.RelationName))
                        tableRel = dt.ParentRelations[ownerRel.RelationName];

                    // Chciałem żeby wszystkie poniższe warunki były w parze ale się nie udało
                    if (tableRel == null && dt.DataSet.Tables.Contains(ownerRel.ParentTable.TableName) && ownerRel.RelationName.StartsWith(GetRelationName(ownerRel)))
                    {
                        // Reported only when all three conditions hold: absent in the second
                        // table, its parent table exists in the second table's data set, and its
                        // name follows the RL_ pattern. The flag picks the wording and which data
                        // set gets the error.
                        if (ownerFirst)
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}.{1}' nie posiada relacji '{2}' obecnej w tabeli właściciela", dt.DataSet.DataSetName, dt.TableName, ownerRel.RelationName));
                        else
                            result.Add(new DataSetsValidatorException(dto.DataSet, "Tabela '{0}.{1}' posiada relację '{2}' nieobecną w tabeli właściciela", dto.DataSet.DataSetName, dto.TableName, ownerRel.RelationName));
                    }
                }
            }
        }

        /// <summary>
        /// Funkcja zwraca unikalne ograniczenie znajdujące się w wybranym indeksie testowanej tabeli
        /// </summary>
        private static UniqueConstraint GetUniqueConstraint(DataTable dt, int index)
        {
            // Counts unique constraints only. With constraints [UC1, FK, UC2] and index 1, FK is
            // skipped and UC2 is returned. An index past the last unique constraint returns null.
            int n = 0;
            foreach (Constraint c in dt.Constraints)
            {
                if (c is UniqueConstraint)
                {
                    if (n == index)
                        return c as UniqueConstraint;
                    n++;
                }
            }
            return null;
        }

        /// <summary>
        /// Expected prefix for relation names. A relation from parent Orders to child Lines gives
        /// "RL_Orders_Lines". Callers test with StartsWith, so suffixes are allowed.
        /// </summary>
        private static string GetRelationName(DataRelation dr)
        {
            return "RL_" + dr.ParentTable.TableName + "_" + dr.ChildTable.TableName;
        }

        /// <summary>
        /// Funkcja porównuje wszystkie właściwości wybranych kolumn
        /// </summary>
        private static IResult CompareColumns(DataColumn colo, DataColumn col)
        {
            // colo belongs to the owner's table and col to the copy. The description names both
            // full column paths.
            CResult result = CResult.New("Porównanie kolumn '{0}.{1}.{2}' i '{3}.{4}.{5}'", colo.Table.DataSet.DataSetName, colo.Table.TableName, colo.ColumnName, col.Table.DataSet.DataSetName, col.Table.TableName, col.ColumnName);
            try
            {
                // Takes every public property of DataColumn by reflection, so new properties are
                // compared automatically.
                PropertyInfo[] infoList = typeof(DataColumn).GetProperties();
                foreach (PropertyInfo info in infoList)
                {
                    // Namespace is the only property excluded.
                    if (info.Name == "Namespace")
                        continue;
                    object valo = info.GetValue(colo, null);
                    object val = info.GetValue(col, null);
                    // First a reference check: two nulls, or the same object, count as equal.
                    // Otherwise values are compared by their ToString text, so two boxed equal
                    // numbers match, and any property whose text differs, such as Ordinal after a
                    // column move, is reported.
                    if (valo != val)
                    {
                        // A null on one side only always counts as a difference.
                        if (valo == null || val == null || valo.ToString() != val.ToString())
                            result.Add(new DataSetsValidatorException(col.Table.DataSet, "{3}: Różne wartości właściwości '{0}': '{1}' i '{2}'", info.Name, valo, val, result.FinishedOperationDescription));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #region Weryfikacja tabel relacyjnych

        /// <summary>
        /// Funkcja weryfikuje wybraną tabelę.
        /// </summary>
        private static IResult VerifyTableRelations(DataTable dt)
        {
            // Builds the "DataSet.Table" name used in every message of this check.
            string tableName = EVRIVIKUtility.FormatString("{0}.{1}", dt.DataSet.DataSetName, dt.TableName);
            CResult result = CResult.New("Weryfikacja tabeli '{0}'", tableName);
            try
            {
                // A table with no parent or child relations gets a warning, not an error.
                if (dt.ParentRelations.Count == 0 && dt.ChildRelations.Count == 0)
                {
                    result.Add(new DataSetsValidatorWarning(dt.DataSet, "Tabela '{0}' nie posiada relacji do innych tabel", tableName));
                }
                #region Relacje

                // Only relations in which this table is the child are name-checked.
                foreach (DataRelation dr in dt.ParentRelations)
                {
                    ForeignKeyConstraint fk = dr.ChildKeyConstraint;
                    // Relations backed by a foreign key constraint are skipped. Their naming is
                    // checked through the FK_ rule in VerifyTable.
                    if (fk == null)
                    {
                        // For parent Orders and child Lines the relation name must start with
                        // "RL_Orders_Lines".
                        string cname = GetRelationName(dr);
                        if (!dr.RelationName.StartsWith(cname))
                        {
                            // Relation jest tworzone sztucznie przez klase DS, nazwa nie ma wiekszego znaczenia poza weryfikacja
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Niepoprawna nazwa Relation: '{0}', powinna rozpoczynać się od '{1}'. Tabela '{2}'", dr.RelationName, cname, tableName));
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Stored in the result and not thrown, so VerifyTable carries on.
                result.Add(ex);
            }
            return result;
        }
        #endregion

        #region Weryfikacja pojedynczej tabeli

        /// <summary>
        /// Funkcja weryfikuje wybraną tabelę.
        /// </summary>
        private static IResult VerifyTable(DataTable dt)
        {
            // Builds the "DataSet.Table" name used in every message of this table check.
            string tableName = EVRIVIKUtility.FormatString("{0}.{1}", dt.DataSet.DataSetName, dt.TableName);
            CResult result = CResult.New("Weryfikacja tabeli '{0}'", tableName);
            try
            {
                #region Odczyt atrybutów
                DALExtendedPropAttribute tableAttribute = null;
                // A failure while reading the property is recorded, then the null check below ends
                // the check.
                try
                {
                    tableAttribute = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                if (tableAttribute == null)
                {
                    result.Add(new DataSetsValidatorException(dt.DataSet, "Tabela '{0}' nie posiada atrybutów DALExtendedPropAttribute", tableName));
                    // Without the attribute no further rule can be applied, so the check ends
                    // here.
                    return result;
                }
                // Tables that switch off schema validation return an empty result, with no further
                // checks.
                if (!tableAttribute.ValidateTableSchema)
                    return result;

                #endregion

                #region Weryfikacja ExtendedPropAttribute
                // Checks that the column lists and flags in the attribute fit this table.
                result.Check(ValidateDEPA(dt, tableAttribute));
                #endregion

                #region Weryfikacja GlobalIdentifierColumn
                // Tables that keep history must have their global identifier column, and it must
                // be of type Guid.
                if (tableAttribute.ProvideHistory != HistoryType.None)
                {
                    if (!dt.Columns.Contains(tableAttribute.GlobalIdentifierColumn))
                    {
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Nie odnaleziono kolumny '{0}.{1}' wskazanej przez 'GlobalIdentifierColumn'", tableName, tableAttribute.GlobalIdentifierColumn));
                    }
                    else if (dt.Columns[tableAttribute.GlobalIdentifierColumn].DataType != typeof(Guid))
                    {
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna: '{0}.{1}' wskazana w 'GlobalIdentifierColumn' powinna być typu 'Guid'", tableName, tableAttribute.GlobalIdentifierColumn));
                    }
                }
                #endregion

                #region Weryfikacja kolumn
                // Porównanie kolumn
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each column is checked on its own first.
                    DataColumn col = dt.Columns[i];
                    result.Check(VerifyColumn(tableAttribute, col));
                    // Only owner tables that have relations must back their Guid columns with a
                    // foreign key. Columns in NotFKGuidColumnsList and the global identifier
                    // column (case-insensitive) are exempt.
                    if (tableAttribute.Owner && !tableAttribute.NoRelations && col.DataType == typeof(Guid) && !tableAttribute.NotFKGuidColumnsList.Contains(col.ColumnName))
                        if (col.ColumnName.ToLower() != tableAttribute.GlobalIdentifierColumn.ToLower())
                        {
                            bool fkExists = false;
                            foreach (Constraint cons in dt.Constraints)
                            {
                                if (cons is ForeignKeyConstraint)
                                {
                                    ForeignKeyConstraint fk = cons as ForeignKeyConstraint;
                                    // A Guid column counts as covered only when it is the first
                                    // column of some foreign key. A second column in a composite
                                    // key does not count.
                                    if (fk.Columns.Length > 0 && fk.Columns[0].ColumnName == col.ColumnName)
                                    {
                                        fkExists = true;
                                        break;
                                    }
                                }
                            }
                            // A missing foreign key gives a warning, not an error.
                            if (!fkExists)
                                result.Add(new DataSetsValidatorWarning(dt.DataSet, "Kolumna '{0}' nie ma FK do żadnej innej tabeli", col.ColumnName));
                        }
                }

                #endregion

                #region Weryfikacja Constraints
                // Flags filled while scanning constraints and used after the loop: foundAllowDB
                // holds AllowDBNull of the global identifier column, taken from the last
                // single-column unique constraint on it.
                bool foundPK = false;
                bool foundGUIDUq = false;
                bool foundAllowDB = false;
                for (int i = 0; i < dt.Constraints.Count; i++)
                {
                    Constraint constr = dt.Constraints[i];
                    // UniqueConstraints
                    if (constr is UniqueConstraint)
                    {
                        UniqueConstraint cons = constr as UniqueConstraint;
                        #region PrimaryKey
                        if (cons.IsPrimaryKey)
                        {
                            foundPK = true;
                            // The primary key name must equal "PK_" plus the table name exactly,
                            // e.g. "PK_Orders".
                            string prefix = "PK_" + cons.Table.TableName;
                            if (cons.ConstraintName != prefix)
                                result.Add(new DataSetsValidatorException(dt.DataSet, "Niepoprawna nazwa PrimaryKey: '{0}', powinno być '{1}'. Tabela '{2}'.", cons.ConstraintName, prefix, tableName));
                        }
                        #endregion
                        #region UC Constraints
                        else
                        {
                            // Other unique constraints only need the "UC_<table>" prefix, so
                            // "UC_Orders_Code" passes.
                            string prefix = "UC_" + cons.Table.TableName;
                            if (!cons.ConstraintName.StartsWith(prefix))
                                result.Add(new DataSetsValidatorException(dt.DataSet, "Niepoprawna nazwa UniqueConstraint: '{0}', powinna rozpoczynać się od '{1}'. Tabela '{2}'.", cons.ConstraintName, prefix, tableName));
                        }
                        #endregion
                        #region GUID Unique
                        // Only a single-column unique constraint on the global identifier column
                        // (case-insensitive) makes that column count as unique.
                        if (cons.Columns.Length == 1)
                        {
                            if (cons.Columns[0].ColumnName.ToLower() == tableAttribute.GlobalIdentifierColumn.ToLower())
                            {
                                foundGUIDUq = true;
                                foundAllowDB = cons.Columns[0].AllowDBNull;
                            }
                        }
                        #endregion
                    }
                    // ForeignKeyConstraints
                    else if (constr is ForeignKeyConstraint)
                    {
                        ForeignKeyConstraint cons = constr as ForeignKeyConstraint;
                        // The prefix is built from the referenced table and then this table. A key
                        // in Lines pointing at Orders must start with "FK_Orders_Lines".
                        string prefix = "FK_" + cons.RelatedTable.TableName + "_" + cons.Table.TableName;
                        if (!cons.ConstraintName.StartsWith(prefix))
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Niepoprawna nazwa ForeignKey: '{0}', powinna rozpoczynać się od '{1}'. Tabela '{2}'.", cons.ConstraintName, prefix, tableName));
                    }
                }
                // Every validated table must have a primary key.
                if (!foundPK)
                    result.Add(new DataSetsValidatorException(dt.DataSet, "Brak PrimaryKey w tabeli '{0}'", tableName));
                #endregion

                #region Checkery GlobalIdentifierColumn
                // For persistent tables the global identifier column, when present, must be unique
                // and must not allow nulls. A missing column raises no error here.
                if (tableAttribute.Persistent)
                {
                    if (!foundGUIDUq && dt.Columns.Contains(tableAttribute.GlobalIdentifierColumn))
                    {
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna '{0}.{1}' używana jako GlobalIdentifierColumn nie jest unikalna", tableName, tableAttribute.GlobalIdentifierColumn));
                    }
                    if (foundAllowDB && dt.Columns.Contains(tableAttribute.GlobalIdentifierColumn))
                    {
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna '{0}.{1}' używana jako GlobalIdentifierColumn dopuszcza wartości NULL", tableName, tableAttribute.GlobalIdentifierColumn));
                    }
                }
                #endregion

                #region Weryfikacja relacji
                // Relation naming is skipped for tables marked NoRelations. ValidateDEPA has
                // already checked that such tables really have none.
                if (!tableAttribute.NoRelations)
                {
                    result.Check(VerifyTableRelations(dt));
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception is recorded against this table and does not stop the other tables.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Checks that each column named in the table's DALExtendedPropAttribute exists in the
        /// table, and that the attribute's flags fit the table's shape. Findings are returned as a
        /// result, not thrown.
        /// </summary>
        protected static IResult ValidateDEPA(DataTable dt, DALExtendedPropAttribute depa)
        {
            string tableName = EVRIVIKUtility.FormatString("{0}.{1}", dt.DataSet.DataSetName, dt.TableName);
            CResult result = CResult.New("Weryfikacja atrybutów tabeli '{0}'", tableName);
            try
            {
                #region Create indexes
                // Index definitions are accepted only for owner tables. For a non-owner this is
                // reported, but the column names are still checked.
                if (depa.CreateIndexColumn.Length > 0)
                {
                    if (!depa.Owner)
                        result.Add(new DataSetsValidatorException(dt.DataSet, "Parametr 'CreateIndexColumn' tabeli '{0}' może być podany tylko dla 'Owner = True'.", tableName));
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[\\w]|[\\w],[\\w]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // Each entry is a comma-separated column list. For "A,B", pos=1 gives "A";
                    // then oldPos=2, pos=-1 gives "B"; then oldPos=-1 ends the loop.
                    foreach (string columns in depa.CreateIndexColumn)
                    {
                        int oldPos = 0;
                        int pos = columns.IndexOf(',');
                        // Names are not trimmed, so "A, B" checks " B" with its leading space.
                        string column = pos < 0 ? columns.Substring(oldPos) : columns.Substring(oldPos, pos);
                        // An empty segment ends the scan for that entry. With "A,,B" the loop
                        // stops after "A" and "B" is not checked.
                        while (column.Length > 0)
                        {
                            if (!dt.Columns.Contains(column))
                                result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna '{0}' występująca w CreateIndexColumn nie występuje w tabeli '{1}'", column, tableName));
                            // Moving pos into oldPos makes a negative value mean "no more commas".
                            // The else branch then breaks.
                            oldPos = pos;
                            if (oldPos >= 0)
                            {
                                oldPos++;
                                pos = columns.IndexOf(',', oldPos);
                                if (pos < 0)
                                    column = columns.Substring(oldPos);
                                else
                                    column = columns.Substring(oldPos, pos - oldPos);
                            }
                            else
                                break;
                        }
                    }
                }
                #endregion

                #region AllowDBNullColumns
                // Each name listed as allowed to hold nulls must be a column of this table.
                if (depa.AllowDBNullColumnsList.Count > 0)
                {
                    foreach (string nullColumn in depa.AllowDBNullColumns)
                    {
                        if (!dt.Columns.Contains(nullColumn))
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna '{0}' występująca w 'AllowDBNullColumns' nie występuje w tabeli '{1}'", nullColumn, tableName));
                    }
                }
                #endregion

                #region LongTextColumns
                // Each name listed as long text must be a column of this table.
                if (depa.LongTextColumnsList.Count > 0)
                {
                    foreach (string ntextColumn in depa.LongTextColumns)
                    {
                        if (!dt.Columns.Contains(ntextColumn))
                            result.Add(new DataSetsValidatorException(dt.DataSet, "Kolumna '{0}' występująca w 'LongTextColumns' nie występuje w tabeli '{1}'", ntextColumn, tableName));
                    }
                }
                #endregion

                #region NoRelations
                // Relations on either side count, so a table that is only a parent still breaks
                // NoRelations.
                bool relationExists = dt.ChildRelations.Count > 0 || dt.ParentRelations.Count > 0;
                if (depa.NoRelations && relationExists)
                {
                    result.Add(new DataSetsValidatorException(dt.DataSet, "Niepoprawny atrybut 'NoRelations' tabeli '{0}'. Tabela posiada relacje do innych tabel.", tableName));
                }
                #endregion
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            // Returns every mismatch found in the attribute. An exception is stored here as well.
            return result;
        }
        #endregion

        #region Weryfikacja kolumny odpowiedniego typu

        /// <summary>
        /// Funkcja weryfikuje wybraną kolumnę.
        /// </summary>
        private static IResult VerifyColumn(DALExtendedPropAttribute tableAttribute, DataColumn col)
        {
            // Builds the full "DataSet.Table.Column" path used in the result description.
            string colName = EVRIVIKUtility.FormatString("{0}.{1}.{2}", col.Table.DataSet.DataSetName, col.Table.TableName, col.ColumnName);
            CResult result = CResult.New("Weryfikacja kolumny '{0}'", colName);

            try
            {
                var columnNameForValidation = col.ColumnName;
                if (tableAttribute.GlobalIdentifierColumn == columnNameForValidation || "st_shadowdata" == columnNameForValidation)
                {
                    // GlobalIdentifierColumn tworzona przez DAL wg zasad wlasnych,
                    // łamiących wstępną weryfikację CheckNameForCorrectness()
                    // DAL generuje dla tej kolumny nazwę GlobalIdentifierColumnName plus guid
                    // w procedurach MergeCommand do SQL przechodzi po wyrzuceniu myślnika
                    // MDM-2174: ISD - składowe DG nie tworzą się poprawnie.
                    // Kolumna st_shadowdata dla tabel dziedziczacych po DDT wykorzystywana w procedurach 
                    // autoinkrementacyjnych
                    return result;
                }
                // Matches any character other than square brackets, digits, underscore and the
                // ASCII letters A-Z in either case. "Order Date" fails on the space, and any
                // letter outside A-Z fails as well.
                Regex noLetters = new Regex("[^\\[\\]A-Z0-9_]", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
                Match ma = noLetters.Match(columnNameForValidation);
                if (ma.Success)
                {
                    result.Add(new DataSetsValidatorException(col.Table.DataSet, "Niedozwolone znaki w nazwie '{0}'", col.ColumnName));
                }
                else
                {
                    // Brackets are stripped and the name lowercased before lookup, so "[Order]" is
                    // looked up as "order".
                    columnNameForValidation = columnNameForValidation.Trim('[', ']').ToLower();
                    // A name that is a key in either resource table is rejected as a reserved SQL
                    // word or type name.
                    if (SqlDataTypes.ResourceManager.GetString(columnNameForValidation) != null || SqlKeyWords.ResourceManager.GetString(columnNameForValidation) != null)
                    {
                        result.Add(new DataSetsValidatorException(col.Table.DataSet, "Niedozwolona nazwa '{0}'", col.ColumnName));
                    }
                }

                // Nullable and long-text exceptions kept in resources are looked up by
                // "Table.Column", without the data set name.
                string fullColName = EVRIVIKUtility.FormatString("{0}.{1}", col.Table.TableName, col.ColumnName);
                // A nullable column is allowed only when it is listed in the table attribute or in
                // the AllowNulls resources.
                if (col.AllowDBNull && !tableAttribute.AllowDBNullColumnsList.Contains(col.ColumnName) && AllowNulls.ResourceManager.GetString(fullColName) == null)
                {
                    // Exempts a Guid global identifier column with a nonzero AutoIncrementSeed.
                    // This condition fires only when the name matches exactly.
                    if (!(col.ColumnName == tableAttribute.GlobalIdentifierColumn && col.DataType == typeof(Guid) && col.AutoIncrementSeed != 0))
                    {
                        result.Add(new DataSetsValidatorException(col.Table.DataSet, "Niedozwolona właściwość 'AllowDBNull' w kolumnie '{0}'", fullColName));
                    }
                }

                // Maksymalna długość kolumn typu string musi być jakkolwiek ustawiona
                if (col.DataType == typeof(string) && col.MaxLength == -1 && !tableAttribute.LongTextColumnsList.Contains(col.ColumnName) && AllowNtext.ResourceManager.GetString(fullColName) == null)
                {
                    // MaxLength -1 means no limit is set. Such string columns must be listed as
                    // long text in the attribute or in the AllowNtext resources.
                    result.Add(new DataSetsValidatorException(col.Table.DataSet, "Nie została określona maksymalna długość tekstu w kolumnie '{0}'", fullColName));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are stored with this column's findings, so the remaining columns are
                // still checked.
                result.Add(ex);
            }
            return result;
        }

        #endregion
    }
}
