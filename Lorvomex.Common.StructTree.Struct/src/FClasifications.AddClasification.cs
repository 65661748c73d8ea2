using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Fasada struktury klasyfikacji
    /// </summary>
    public static partial class FClasifications
    {
        /// <summary>
        /// Dodaje klasyfikację i registruje tabele
        /// </summary>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="autoFill">flaga określająca czy automatycznie dodać wartości dimensji tam gdzie wartość domyślna nie została określona. True jeśli tak, false jeśli nie.</param>
        /// <returns>Wynik wykonania</returns>
        private static IResult _AddClasification(IClasification clasification, bool autoFill)
        {
            // Validation runs in two passes. The second pass reads members of the classification,
            // so it runs only after the first pass has confirmed the classification is not null; a
            // null input returns here instead of throwing.
            CResult res = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification,
                                                      new CParamValidator("clasification", clasification));
            if (!res.Success)
                return res;
            res = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification,
                new CParamValidator("clasification.ClasificationDef", clasification.ClasificationDef),
                new CParamValidator("clasification.Id.GuidId", clasification.Id.GuidId, null, Guid.Empty),
                new CParamValidator("clasification.Name", clasification.Name, null, string.Empty),
                new CParamValidator("clasification.Description", clasification.Description, null, string.Empty),
                new CParamValidator("clasification.TypeName", clasification.TypeName, null, string.Empty),
                new CParamValidator("clasification.TypeTable", clasification.TypeTable, null, string.Empty)
                );
            if (!res.Success)
                return res;
            try
            {
                // The id is checked against the Add change type before anything is read or
                // written, so a refusal ends the method with no database change.
                res.Add(CanChangeClasification(new CIdentifier(clasification.Id.GuidId), DataChangeType.Add));
                if (!res.Success)
                    return res;

                // The classified table found here is passed to table creation later, where it is
                // needed to build the foreign key; if it is missing or fails the check, the method
                // returns before any write.
                DataTable classifiedTable = null; //ew. przygotowana do wykorzystania przy tworzeniu DataTable-a
                if (!res.Check(_GetClasifiedTableWithCheck(clasification, out classifiedTable)))
                    return res;

                //Wstepna, niepełna inicjalizacja flag i wartości domyślnych
                //Inicjalizujemy tylko defaulty i elementyKindów
                List<IIdentifier> allDims = new List<IIdentifier>();
                // Keyed by dimension id. Dimensions without an element kind store their raw
                // default, which may be null. Element dimensions store the id of the resolved
                // default element instead. An element dimension whose default cannot be resolved
                // gets no entry at all.
                Dictionary<IIdentifier, object> dimensionsWithDefaults = new Dictionary<IIdentifier, object>(); //dimension id's + default values
                List<IClasificationDimension> dims = null;
                // All dimensions of the classification's definition are loaded, so allDims and the
                // defaults map cover the whole definition and not only the dimensions that have a
                // default.
                res.Add(_GetAllDimensions(clasification.ClasificationDef.Id, out dims));
                if (!res.Success)
                    return res;
                foreach (IClasificationDimension dim in dims)
                {
                    allDims.Add(dim.Id);

                    // A dimension that has no element kind, or that has no default, takes this
                    // branch, so a null default is still recorded under its dimension id.
                    if (CIdentifier.IsNullOrEmpty(dim.ElementKind) || dim.DefaultValue == null)
                    {
                        dimensionsWithDefaults.Add(dim.Id, dim.DefaultValue);
                    }
                    else
                    {
                        //Konieczne jest sprawdzenie czy ElementId rzeczywiście zawiera wartość typu Guid
                        //W przeciwnym wypadku spróbujemy pobrać element po identyfikatorze jaki podano
                        IIdentifier defaultValueId = null;
                        // An element default can come in three shapes. A Guid and an int are
                        // matched by their exact runtime type; an int becomes an integer id with
                        // Guid.Empty as its Guid. Any other type that is not an IIdentifier leaves
                        // defaultValueId null, and the dimension is skipped.
                        if (dim.DefaultValue.GetType() == typeof(Guid))
                        {
                            defaultValueId = new CIdentifier((Guid)dim.DefaultValue);
                        }
                        else if (dim.DefaultValue.GetType() == typeof(int))
                        {
                            defaultValueId = new CIdentifier((int)dim.DefaultValue, Guid.Empty);
                        }
                        else if (dim.DefaultValue is IIdentifier)
                        {
                            defaultValueId = (IIdentifier)dim.DefaultValue;
                        }
                        //Pobranie elementu domyślnego
                        IElement defaultValue = null;
                        // The lookup result is merged into res, and the loop continues either way.
                        // Only a dimension whose element was actually returned is stored, under
                        // that element's Id.
                        if (defaultValueId != null)
                            res.Check(FElements.GetElement(defaultValueId, out defaultValue));
                        if (defaultValue != null)
                            dimensionsWithDefaults.Add(dim.Id, defaultValue.Id);
                    }
                }

                // Every write from the first save through view creation happens inside this scope.
                // Complete is reached only if res is still successful after the view step, so
                // every early return or exception leaves the scope without it.
                using (TransScope scope = new TransScope())
                {
                    /**********************************************/
                    //1 uzupełnienie pól klasyfikacji
                    /**********************************************/
                    DataSetClasifications.ClasificationsDataTable classTable = new DataSetClasifications.ClasificationsDataTable();
                    // The new metadata row copies the classification's properties. Its integer Id
                    // is not set here; it is read back after the save.
                    DataSetClasifications.ClasificationsRow clasRow = classTable.NewClasificationsRow();
                    clasRow.Guid = clasification.Id.GuidId;
                    clasRow.ClasificationsDefId = clasification.ClasificationDef.Id.IntId;
                    clasRow.Name = clasification.Name;
                    clasRow.TypeName = clasification.TypeName;
                    clasRow.TypeTable = clasification.TypeTable;
                    clasRow.Owner = clasification.Owner;
                    clasRow.Description = clasification.Description;
                    clasRow.UseIntFK = clasification.UseIntFK;
                    clasRow.TableName = clasification.TableName;
                    clasRow.FKColumnName = clasification.FKColumnName;
                    clasRow.SaveDictValues = clasification.SaveDictValues;
                    classTable.Rows.Add(clasRow);

                    // The table is adjusted before the save, so the save request receives the
                    // adjusted table.
                    _AdjustClasificationsDataTable(classTable);
                    // This first save stores the row. Afterwards clasRow.Id holds the integer id,
                    // which is copied into clasification.Id.IntId before the table is created; the
                    // default table name is built from that id.
                    res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", classTable)));
                    if (!res.Success)
                    {
                        return res;
                    }
                    //aktualizacja IdDodane
                    clasification.Id.IntId = clasRow.Id;

                    /********************************************/
                    //2 utworzenie tabeli klasyfikacji
                    /********************************************/
                    DataTable ClasifDataTable;//utworzona po nazwie podanej w klasyfikacji

                    // Because execute is true, the table is built, registered, installed, given
                    // its relations and indexed in one call. When the classification has no
                    // TableName, the table's name comes from the integer id assigned by the save
                    // above.
                    res.Add(_CreateClasificationDataTable(clasification, true, out ClasifDataTable, classifiedTable));
                    if (!res.Success)
                    {
                        return res;
                    }

                    //zaaktualizujemy informację o nazwie utworzonej tabeli...
                    if (!DatabaseUpgradingScope.Upgrading || DatabaseUpgradingScope.ModulesUpgradeParams == null || DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion >= new Version(14, 0))
                    {
                        // The generated table name is written back in three cases: outside a
                        // database upgrade, during an upgrade that has no module parameters, or
                        // during an upgrade whose target system version is at least 14.0. In any
                        // other case the row keeps the name it was saved with.
                        classTable[0].TableName = ClasifDataTable.TableName;
                    }
                    DALExtendedPropAttribute extAttr = null;
                    // The prefix read here is the one _CreateClasificationDataTable puts on the
                    // extended attribute. That happens only for a custom table name that differs
                    // from the id-based default and only with a non-empty TableNamePrefix, so most
                    // classifications skip this assignment.
                    if (ClasifDataTable.ExtendedProperties.ContainsKey("ExtendedAttribute"))
                        extAttr = ClasifDataTable.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                    if (extAttr != null && !string.IsNullOrEmpty(extAttr.TabPrefix))
                        classTable[0].TableNamePrefix = extAttr.TabPrefix;
                    /**********************************************/
                    //3 uzupełnienie nazwy tabeli sztorującej
                    /**********************************************/
                    res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", classTable)));

                    //Ustawienie nazwy tabeli w obiekcie żeby nie trzeba było robić FClasifications.GetById w innych miejscach
                    CClasification classifObj = clasification as CClasification;
                    // Only a concrete CClasification receives the generated table name. Other
                    // IClasification implementations keep whatever TableName they already had.
                    if (classifObj != null)
                    {
                        classifObj.TableName = ClasifDataTable.TableName;
                    }

                    /**********************************************/
                    //4 autouzupelnienie tabeli klasyfikacji
                    /**********************************************/
                    if (autoFill)
                    {
                        ClasifDataTable.Clone().Constraints.Clear();
                        // _AutoFill receives a clone of the new table, which has the same columns
                        // but no rows, and fills it with rows. Its result is merged into res, so a
                        // failure here also prevents Complete below.
                        res.Check(_AutoFill(classifiedTable, ClasifDataTable.Clone(), clasification, dimensionsWithDefaults));
                    }
                    //Instalacja zwiazanych z klasyfikacja struktur w bazie danych

                    res.Check(_CreateViewForClasification(clasification.Id));
                    // The change event is raised only after Complete, so listeners are notified
                    // only when every step has succeeded.
                    if (res.Success)
                    {
                        scope.Complete();
                        //Wyzwalamy event o dodaniu klasyfikacji
                        OnClasificationChanged(clasification, DataChangeType.Add);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception becomes an error in res and is not rethrown. The using block has
                // already disposed the scope without Complete.
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Metoda wykonywana w przypadku uzupełniania klasyfikacji domyślnymi wartościami po jej zapisaniu.
        /// Uzupełnienie wszystkich wartościami domyślnymi nie wartościami tych samych dimensji w tych samych elementach klasyfikowanych.
        /// </summary>
        /// <param name="classifiedTable">tabela klasyfikowana</param>
        /// <param name="ClasifDT">tabela klasyfikacji - potrzebna tylko w celu uzyskania nazw kolumn - pusta kopia tabeli docelowej</param>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="dimensionsWithDefaults">Dimensje z wartościami domyślnymi - jeśli Dimensja ma ustawiony element domyślny musi tu podobnie jak w DimTable być podany jako element domyślny</param>
        /// <returns>Wynik wykonania</returns>
        private static IResult _AutoFill(DataTable classifiedTable, DataTable ClasifDT, IClasification clasification, Dictionary<IIdentifier, object> dimensionsWithDefaults)
        {
            // Builds one classification row for each distinct record of the classified table,
            // filled with the dimension defaults, and saves all of these rows in a single command
            // at the end.
            CResult res = new CResult("_AutoFill");

            // FKColumn picks the classified table's key column. Its name is used to read every
            // record's id from the reader.
            string fkClassifiedName = FKColumn(clasification, classifiedTable).ColumnName;

            // The read uses Distinct and an empty condition array, so every distinct record of the
            // classified table is returned once.
            IDALResult readRes = DALFExec.ExecuteCmd(new CDALRequest(classifiedTable, ResultSetModifiers.Distinct, new ICondition[0]));
            res.Check(readRes);
            // The reader is disposed when the block ends, which happens before the final save.
            using (IDataReader reader = readRes.DataReader)
            {
                // UseIntFK decides how ids are read. This must match the element id column, which
                // _CreateClasificationDataTable creates as Int32 or Guid by the same flag.
                if (clasification.UseIntFK)
                {
                    // The ids are collected first and the rows built afterwards. For example,
                    // three distinct ids 7, 9 and 12 produce three new rows, each filled by
                    // SetRowValues from dimensionsWithDefaults.
                    List<int> ints = new List<int>();
                    while (reader.Read())
                    {
                        ints.Add(reader.GetInt32(reader.GetOrdinal(fkClassifiedName)));
                    }
                    foreach (int elementId in ints)
                    {
                        DataRow newRow = ClasifDT.NewRow();
                        res.Check(SetRowValues(elementId, dimensionsWithDefaults, ClasifDT, ref newRow));
                        ClasifDT.Rows.Add(newRow);
                    }
                }
                else
                {
                    // The Guid path mirrors the integer path: one new row per distinct Guid read
                    // from the key column.
                    List<Guid> guids = new List<Guid>();
                    while (reader.Read())
                    {
                        Guid grecId = reader.GetGuid(reader.GetOrdinal(fkClassifiedName));
                        guids.Add(grecId);
                    }
                    foreach (Guid elementId in guids)
                    {
                        DataRow newRow = ClasifDT.NewRow();
                        res.Check(SetRowValues(elementId, dimensionsWithDefaults, ClasifDT, ref newRow));
                        ClasifDT.Rows.Add(newRow);
                    }
                }

            }
            // All generated rows are sent in one save command, and its result is merged into res.
            res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", ClasifDT));
            return res;
        }

        #region Metody tworzenia i zarządzania tablicami klasyfikacyjnymi

        /// <summary>
        /// Nazwa kolumny z elementami klasyfikacyjnymi
        /// </summary>
        public static string ClasificationElementIdColumnName { get { return FClasifications.ClasificationElementIdColumnName_; } }

        /// <summary>
        /// Sprawdza czy clasifiedTable jest tabela klasyfikowana
        /// </summary>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="classifiedTable">Dane źródłowe</param>
        /// <returns>Wynik operacji</returns>
        private static IResult _CheckClasifiedTable(IClasification clasification, DataTable classifiedTable)
        {
            // FKColumn is called only for its exception. If it throws, the error is added to the
            // result; its return value is ignored.
            CResult result = new CResult("_CheckClasifiedTable");
            try
            {
                FKColumn(clasification, classifiedTable);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Tworzenie FK-a klasyfikacji i IndexColumnow dla wskaxanych kolumn przed rejestracja
        /// </summary>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="clasificationDataTable">Tablica bazowa klasyfikacji</param>
        /// <param name="targetTableName">Nazwa tabeli docelowej (jeżeli null to zostanie ustawiona na nazwę clasificationDataTable)</param>
        /// <param name="classifiedTable">Tablica klasyfikowana</param>
        /// <param name="elementRelatedColumnsNames">Nazwy kolumn powiązanych z elemantami</param>
        /// <returns>Wynik operacji</returns>
        private static IResult _PrepareAllFKs(IClasification clasification, DataTable clasificationDataTable, string targetTableName, DataTable classifiedTable, List<string> elementRelatedColumnsNames)
        {
            CResult res = new CResult("_PrepareAllFKs");
            // A null or empty target name falls back to the classification table's own name. That
            // name is used both in the foreign key name and in the element relation names.
            if (string.IsNullOrEmpty(targetTableName)) targetTableName = clasificationDataTable.TableName;
            _CreateFk(clasification, clasificationDataTable, targetTableName, classifiedTable);
            res.Check(_PrepareFKsForElementRelatedColumns(clasificationDataTable, targetTableName, elementRelatedColumnsNames));
            return res;
        }

        /// <summary>
        /// Tworzy nazwe FK-a
        /// </summary>
        /// <param name="targetTableName">Nazwa tabeli docelowej</param>
        /// <param name="classifiedTable">tabela klasyfikowana</param>
        /// <returns>nazwa FK</returns>
        private static string _FkName(string targetTableName, DataTable classifiedTable)
        {
            // The name is built as FK_<target>_<classified>. For example, target "TabA" and
            // classified table "Orders" give "FK_TabA_Orders".
            return EVRIVIKUtility.FormatString("FK_{0}_{1}", targetTableName, classifiedTable.TableName);
        }

        /// <summary>
        /// Tworzenie FK-a klasyfikacji 1 do wielu z tabela klasyfikowana
        /// </summary>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="clasificationDataTable">Tabela klasyfikacji</param>
        /// <param name="targetTableName">Nazwa tabeli docelowej</param>
        /// <param name="classifiedTable">Tabela klasyfikowana</param>
        private static void _CreateFk(IClasification clasification, DataTable clasificationDataTable, string targetTableName, DataTable classifiedTable)
        {
            DataRelation dr = null;
            // The relation's parent is the classified table's key column and its child is the
            // element id column of the classification table. Passing true also creates the
            // matching constraints.
            dr = new DataRelation(_FkName(targetTableName, classifiedTable),
                                    FKColumn(clasification, classifiedTable),
                                    clasificationDataTable.Columns[ClasificationElementIdColumnName_],
                                    true); //1 do wielu
            // The relation is added only when no relation of that name exists yet, so repeated
            // calls with the same names change nothing.
            if (!clasificationDataTable.ParentRelations.Contains(dr.RelationName))
            {
                clasificationDataTable.ParentRelations.Add(dr);
                // With Cascade, deleting a classified parent row in the DataSet also deletes its
                // classification rows.
                dr.ChildKeyConstraint.DeleteRule = Rule.Cascade;
            }
        }

        /// <summary>
        /// Tworzy nazwę klucza głównego
        /// </summary>
        /// <param name="tableName">Nazwa tabeli</param>
        /// <returns>Nazwa PK</returns>
        private static string _PrimaryKeyName(string tableName)
        {
            // For example, table "TabA" gives "PK_TabA".
            return "PK_" + tableName;
        }

        /// <summary>
        /// Tworzy tablicę DataTable, struktury EVRIVIK, dla klasyfikacji
        /// </summary>
        /// <param name="clasification">Klasyfikacja</param>
        /// <param name="execute">Czy wykonać</param>
        /// <param name="clasificationDataTable">Wyjściowa tabela DataTable</param>
        /// <param name="classifiedTable">Tabela klasyfikowana (ew. pusta kopia docelowej tabeli, może być null)</param>
        /// <returns></returns>
        private static IResult _CreateClasificationDataTable(IClasification clasification, bool execute, out DataTable clasificationDataTable, DataTable classifiedTable)
        {
            CResult res = new CResult(ClasificationsResources.createClasificationDataTable);
            clasificationDataTable = null;
            try
            {
                // With execute true, the table goes into the shared session DataSet. With execute
                // false, a private DataSet is used instead, so a dry run leaves session state and
                // the database untouched.
                DataSet ds = SessionData.ClasificationTablesDataSet;
                DataTable fakeElements = null;
                if (!execute)
                {
                    ds = new DataSet();
                    fakeElements = new DataSetClasifications.ElementsDataTable();
                    if (classifiedTable != null)
                    {
                        ds.Tables.Add(classifiedTable);//do poprawnego tworzenia kolumn
                        // If the classified table is itself the Elements table, that same instance
                        // serves as the relation target, because a DataSet cannot hold two tables
                        // with the same name.
                        if (fakeElements.TableName == classifiedTable.TableName)
                            fakeElements = classifiedTable; //zeby nie probowac dwa razy dodawac
                        else
                            ds.Tables.Add(fakeElements);
                    }
                    else
                        ds.Tables.Add(fakeElements);
                }


                // Without a configured TableName, the name is derived from the classification's
                // integer id, so the id must already be assigned when execute is true.
                if (string.IsNullOrEmpty(clasification.TableName))
                {
                    //Domyślna nazwa opiera się na identyfikatorze
                    clasificationDataTable = new DataTable(_GetClasificationTableName(clasification.Id.IntId));
                }
                else
                    clasificationDataTable = new DataTable(clasification.TableName);

                //Kolumna CLASIF_GUID
                DataColumn dc = new DataColumn(ClasGuidColumnName, typeof(Guid));
                dc.AllowDBNull = true; //dopuszczalne tylko w przypadku kiedy ElementId jest INT-em!
                dc.AutoIncrementSeed = 1;
                clasificationDataTable.Columns.Add(dc);

                //kolumna w tabeli klasyfikacyjnej zawierajaca id: GUID lub INTEGER
                if (clasification.UseIntFK)
                {
                    // The element id column's type follows UseIntFK. The next call makes this
                    // column the primary key, named PK_<table>, so each classified record can have
                    // at most one classification row.
                    dc = new DataColumn(ClasificationElementIdColumnName_, Type.GetType("System.Int32"));
                }
                else
                {
                    dc = new DataColumn(ClasificationElementIdColumnName_, Type.GetType("System.Guid"));
                }
                clasificationDataTable.Columns.Add(dc);
                clasificationDataTable.Constraints.Add(_PrimaryKeyName(clasificationDataTable.TableName),
                                                          dc,
                                                          true);

                //Stworzenie kolumn dla poszczególnych dimensji
                List<string> indexList = new List<string>();
                List<string> relationList = new List<string>();

                // Each dimension id can produce several columns, but only the first one is
                // recorded. It goes to the relation list when addRelation is set; otherwise it
                // goes to the index list when addToIndexList is set. Relation takes precedence
                // over index.
                for (int i = 0; i < clasification.ClasificationDef.DimensionsIds.Count; i++)
                {
                    DataColumn[] cols = null;
                    bool addToIndexList = true;
                    bool addRelation = false;
                    res.Add(_CreateClasificationColumns(clasification.ClasificationDef.DimensionsIds[i], clasification.UseIntFK, clasification.SaveDictValues, out cols,
                                                out addToIndexList, out addRelation));
                    // On a failure the method returns before the table is added to any DataSet.
                    if (!res.Success) return res;
                    clasificationDataTable.Columns.AddRange(cols);

                    if (addRelation)
                        relationList.Add(cols[0].ColumnName);
                    else if (addToIndexList)
                        indexList.Add(cols[0].ColumnName);
                }

                // The extended attribute marks the table as owned, with version 1. Prefix settings
                // apply only to a custom table name that differs from the id-based default; an
                // empty prefix explicitly turns prefixing off.
                DALExtendedPropAttribute dalAttr = new DALExtendedPropAttribute();
                dalAttr.Owner = true;
                dalAttr.Version = 1;
                //Kwestie z prefixami
                if (!string.IsNullOrEmpty(clasification.TableName) && clasification.TableName != _GetClasificationTableName(clasification.Id.IntId))
                {
                    if (string.IsNullOrEmpty(clasification.TableNamePrefix))
                    {
                        dalAttr.TablePrefixed = false;
                        dalAttr.TabPrefix = string.Empty;
                    }
                    else
                    {
                        dalAttr.TablePrefixed = true;
                        dalAttr.TabPrefix = clasification.TableNamePrefix;
                    }
                }
                //Historia tylko dla wybranej linii produktowej
                if (FConfig.ConfigurationProductLine != EConfigurationProductLine.Lorvomex) dalAttr.ProvideHistory = HistoryType.None;
                clasificationDataTable.ExtendedProperties["ExtendedAttribute"] = dalAttr;
                // The table is added to the DataSet before any relation is built, because in
                // ADO.NET a DataRelation can only join tables that belong to the same DataSet.
                ds.Tables.Add(clasificationDataTable);
                // The foreign key to the classified table is created only when that table is
                // supplied, and only after FKColumn has been checked not to throw.
                if (classifiedTable != null)
                {
                    if (!res.Check(_CheckClasifiedTable(clasification, classifiedTable)).Success)//Dodatkowe sprawdzenia
                        return res;
                    _CreateFk(clasification, clasificationDataTable, clasificationDataTable.TableName, classifiedTable);
                }
                // When execute is true, fakeElements is null, so the overload relates the element
                // columns to the Elements table in the session DataSet.
                if (!res.Check(_PrepareFKsForElementRelatedColumns(clasificationDataTable, fakeElements, string.Empty, relationList)).Success)
                    return res;
                // The database steps run in order: register the session tables, install the table,
                // install its relations, then create its indexes. Each of the first three stops
                // the method on failure.
                if (execute)
                {
                    //Rejestracja tabel sesji przed instalacją tabeli
                    res.Add(DALFRegistration.RegisterEntitiesDefault(SessionData.ClasificationTablesDataSet));
                    if (!res.Success)
                        return res;
                    //Tworzenie tablicy klasyfikacyjnej w bazie danych
                    res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandInstallTable", clasificationDataTable)));
                    if (!res.Success)
                    {
                        return res;
                    }
                    //tworzenie relacji
                    res.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandInstallRelations", clasificationDataTable)));
                    if (!res.Success)
                    {
                        return res;
                    }
                    //tworzenie indeksów
                    if (indexList.Count > 0)
                    {
                        (clasificationDataTable.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute).CreateIndexColumn = indexList.ToArray();
                        res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandCreateIndexes", clasificationDataTable));
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception becomes an error in res. clasificationDataTable may already have
                // been assigned and partly built at that point.
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Tworzenie DSR i DR dla Element column dimensji stycznie do targetu (jeśli tabela klasyfikacji lub ew. DSClasifiedTable jeśli targetTable jest null)
        /// Oraz dodanie ich do DSR lub do DS (jeśli ds jest pusta to nie wykonuje)
        /// </summary>
        /// <param name="clasificationDataTable">DataTable klasyfikacji</param>
        /// <param name="targetTableName">Nazwa tabeli docelowej</param>
        /// <param name="elementRelatedColumnsNames">names of Element related column in clasificationDataTable</param>
        /// <returns>Wynik operacji</returns>
        private static IResult _PrepareFKsForElementRelatedColumns(DataTable clasificationDataTable, string targetTableName, IList<string> elementRelatedColumnsNames)
        {
            // Passing null for the Elements table makes the main overload use the Elements table
            // of the session DataSet.
            return _PrepareFKsForElementRelatedColumns(clasificationDataTable, null, targetTableName, elementRelatedColumnsNames);
        }

        /// <summary>
        /// Tworzenie DSR i DR dla Element column dimensji stycznie do targetu (jeśli tabela klasyfikacji lub ew. DSClasifiedTable jeśli targetTable jest null)
        /// Oraz dodanie ich do DSR lub do DS (jeśli ds jest pusta to nie wykonuje)
        /// </summary>
        /// <param name="clasificationDataTable">DataTable klasyfikacji</param>
        /// <param name="elemsDt">Tabela Elements pod którą leci relacja jeżeli null to jest to Elements z DataSetClasifications</param>
        /// <param name="targetTableName">Nazwa tabeli docelowej</param>
        /// <param name="elementRelatedColumnsNames">names of Element related column in clasificationDataTable</param>
        /// <returns>Wynik operacji</returns>
        private static IResult _PrepareFKsForElementRelatedColumns(DataTable clasificationDataTable, DataTable elemsDt, string targetTableName, IList<string> elementRelatedColumnsNames)
        {
            CResult res = new CResult("_PrepareFKsForElementRelatedColumns");
            // A null or empty target name falls back to the classification table's name, which is
            // then used in every relation name.
            if (string.IsNullOrEmpty(targetTableName)) targetTableName = clasificationDataTable.TableName;
            // With an empty list nothing is created, and the session DataSet is not touched.
            if (elementRelatedColumnsNames.Count > 0)
            {
                // An Elements table already in the session DataSet is reused; otherwise a new one
                // is added to it, so relations always join tables within one DataSet.
                if (elemsDt == null)
                {
                    elemsDt = new DataSetClasifications.ElementsDataTable();
                    if (SessionData.ClasificationTablesDataSet.Tables.Contains(elemsDt.TableName)) elemsDt = SessionData.ClasificationTablesDataSet.Tables[elemsDt.TableName];
                    else SessionData.ClasificationTablesDataSet.Tables.Add(elemsDt);
                }
                string idCol = GuidColName(elemsDt);
                foreach (string dcn in elementRelatedColumnsNames)
                {
                    // Guid columns relate to the Elements Guid id column; other columns relate to
                    // the first primary key column of Elements. Relation names follow
                    // FK_<target>_<Elements>_<column>.
                    if (clasificationDataTable.Columns[dcn].DataType == typeof(Guid))
                    {
                        DataRelation relation = new DataRelation(EVRIVIKUtility.FormatString("FK_{0}_{1}_{2}", targetTableName, elemsDt.TableName, dcn),
                                          elemsDt.Columns[idCol],
                                          clasificationDataTable.Columns[dcn],
                                          true); //1 do wielu

                        clasificationDataTable.ParentRelations.Add(relation);
                        // With SetNull, deleting an element in the DataSet clears the column in
                        // the classification rows that referred to it, instead of deleting those
                        // rows.
                        relation.ChildKeyConstraint.DeleteRule = Rule.SetNull;
                    }
                    else
                    {
                        DataRelation relation = new DataRelation(EVRIVIKUtility.FormatString("FK_{0}_{1}_{2}", targetTableName, elemsDt.TableName, dcn),
                          elemsDt.PrimaryKey[0],
                          clasificationDataTable.Columns[dcn],
                          true); //1 do wielu
                        clasificationDataTable.ParentRelations.Add(relation);
                        relation.ChildKeyConstraint.DeleteRule = Rule.SetNull;
                    }
                }
            }
            return res;
        }



        #endregion
        #region Metody zarządzające widokami tablic klasyfikacyjnych
        /// <summary>
        /// Instaluje / reinstaluje wszystkie widoki widoki dla wszystkich klasyfikacji
        /// </summary>
        /// <returns>Wynik wykonania</returns>
        public static IResult ReinstallClasificationsViews()
        {
            // Initialize must succeed before any classification is read.
            CResult res = CResult.New("ReinstallClasificationsViews");
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                DataSetClasifications.ClasificationsDataTable classifsDT = null;
                res.Check(_GetAllClasifications(out classifsDT));
                // If reading fails or returns no table, the method stops without rebuilding any
                // view.
                if (res.Error || classifsDT == null)
                {
                    return res;
                }
                string sessionId = FCommonServer.CurrentSession.SessionId;

                // Each classification row becomes an identifier built from both its integer id and
                // its Guid.
                foreach (CIdentifier classifId in classifsDT.Select(row => { return new CIdentifier(row.Id, row.Guid); }))
                {
                    IResult localRes = _CreateViewForClasification(classifId);
                    // Errors of type ClasifiedTableNotRegisteredException are dropped from the
                    // local result. A classification whose classified table is not registered
                    // therefore does not make the whole run fail, and the loop continues past
                    // other failures as well, merging them into res.
                    Exception[] ex = localRes.GetErrors(true, typeof(ClasifiedTableNotRegisteredException));
                    if (ex != null) localRes.RemoveError(ex);
                    lock (res)
                        res.Check(localRes);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Reinstaluje widoku dla podanej klasyfikacji
        /// </summary>
        /// <param name="clasId">Identyfikator klasyfikacji</param>
        /// <returns>Result</returns>
        public static IResult ReinstallClasificationView(IIdentifier clasId)
        {
            // The identifier is validated before Initialize; a failed validation returns without
            // initializing.
            CResult res = EVRIVIKParamsValidator.Validate("Ponowna instalacja widoku danej klasyfikacji", new CParamValidator("clasId", clasId, CIdentifier.Empty, null)); if (!res.Success) return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                res.Add(_CreateViewForClasification(clasId));
            }
            catch (System.Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        public static IResult IsClasificationViewInstalled(IIdentifier clasId, out bool installed)
        {
            // installed is set to false first, so every early return reports the view as not
            // installed.
            installed = false;
            CResult res = EVRIVIKParamsValidator.Validate("Sprawdzenie czy wdiok danej klasyfikacji jest zainstalowany w bazie danych", new CParamValidator("clasId", clasId, CIdentifier.Empty, null)); if (!res.Success) return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                res.Add(_IsClasViewInstalled(clasId, out installed));
            }
            catch (System.Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Reinstaluje widok klasyfikacji dla wszystkich klasyfikacji korzystających z danej tabeli
        /// </summary>
        /// <param name="table">Tabela</param>
        /// <returns>Result</returns>
        public static IResult ReinstallClasificationsViewsForTable(DataTable table)
        {
            // A null table or a table without a name returns a fresh result at once, without
            // calling Initialize.
            CResult res = CResult.New("ReinstallClasificationsViews");
            if (table == null || string.IsNullOrEmpty(table.TableName)) return res;
            res.Check(Initialize());
            if (!res.Success)
                return res;
            try
            {
                // The table's attributes are moved into its extended properties, so the prefix can
                // be read from ExtendedAttribute below.
                DALMaker.MoveAttrs2ExtendedProp(table);
                DataSetClasifications.ClasificationsDataTable dt = new DataSetClasifications.ClasificationsDataTable();
                List<ICondition> conds = new List<ICondition>();
                // Classifications are matched by TypeTable equal to the table name and, when the
                // table has a prefix, also by TableNamePrefix.
                conds.Add(new CCondition(dt.TypeTableColumn, table.TableName));
                DALExtendedPropAttribute extAttr = null;
                if (table.ExtendedProperties.ContainsKey("ExtendedAttribute"))
                    extAttr = table.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
                if (extAttr != null && !string.IsNullOrEmpty(extAttr.TabPrefix))
                    conds.Add(new CCondition(dt.TableNamePrefixColumn, extAttr.TabPrefix));
                if (res.Check(_GetClasifications(out dt, conds.ToArray())).Error || dt == null)
                {
                    return res;
                }
                foreach (DataSetClasifications.ClasificationsRow clas in dt)
                {
                    IIdentifier clasifId = new CIdentifier(clas.Id, clas.Guid);
                    // The first view that fails to build stops the loop, and the remaining
                    // classifications are not processed.
                    if (!res.Check(_CreateViewForClasification(clasifId)))
                    {
                        return res;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        #endregion
        #region Prywatne metody pomocnicze

        /// <summary>
        /// Tworzy żądanie do bazy budujące widok dla klasyfikacji
        /// </summary>
        /// <param name="ic">Klasyfikacja</param>
        /// <param name="dalReq">Żądanie reprezentujące widok</param>
        /// <returns>Result</returns>
        private static IResult _CreateViewRequestClasification(IClasification ic, out CDALRequest dalReq)
        {
            // Builds a request whose columns are all columns of the classified table, every
            // dimension column of the classification table, the title, shortcut and active columns
            // for each element dimension, and one CDim_BI_n column for each BI position.
            dalReq = null;
            CResult res = new CResult("CreateViewForClasification");
            /**********************************************
             * 1 przygotowanie danych na definicję widoku *
             **********************************************/
            Dictionary<string, bool> ClasifDimensions = new Dictionary<string, bool>();   //klucz: kolumna z wartością dimensji,   wartość: czy to dimensja z body (true)
            // One name is created for each BI position, from CDim_BI_0 to
            // CDim_BI_(BIDimsMaxCount-1).
            List<string> classifDimsEIds = new List<string>();    //nazwy kolumn CDim_BI_

            // Maps a BI order to the column name of the dimension that holds it. Two dimensions
            // with the same BI order would make Dictionary.Add throw.
            Dictionary<byte, string> DimColumnsNBIOrderdByBIOrder = new Dictionary<byte, string>();

            string clasificationTypeTableName = ic.TypeTable;
            int clasificationId = ic.Id.IntId;
            IClasificationDef cdef = ic.ClasificationDef;
            // Without a definition no columns can be built, so the method returns an error and
            // leaves dalReq null.
            if (cdef == null)
            {
                res.Add(new ClasificationDefNotReadedException(ic.Id));
                return res;
            }
            //kolumny CDim_BI_ dla wszystkich pozycji BI
            for (byte i = 0; i < cdef.BIDimsMaxCount; i++)
            {
                classifDimsEIds.Add("CDim_BI_" + i);
            }
            // Each dimension's column name comes from its symbol. A dimension counts as a body
            // dimension exactly when it has an element kind.
            foreach (IClasificationDimension dim in cdef.ClasificationDimensions)
            {
                string dimColumnName = DimColumnName(dim.Symbol);
                if (dim.DimOrderBI != null) DimColumnsNBIOrderdByBIOrder.Add(dim.DimOrderBI.Value, dimColumnName);
                bool isBodyDimension;
                if (CIdentifier.IsNullOrEmpty(dim.ElementKind))
                    isBodyDimension = false;
                else
                    isBodyDimension = true;
                ClasifDimensions.Add(dimColumnName, isBodyDimension);
            }
            DataTable classifiedTable = null;
            if (!res.Check(_GetClasifiedTableWithCheck(ic, out classifiedTable)))
                return res;
            // The last-modified and shadow columns are removed from the classified table before it
            // is cloned, so they do not become view columns.
            res.Check(FDataHistory.RemoveLastModifiedColumn(classifiedTable));
            res.Check(FDataShadow.RemoveShadowColumn(classifiedTable));
            classifiedTable = classifiedTable.Clone();
            // The clones carry structure only. The classification table supplies the column
            // objects used in the select list and the joins.
            DataTable ClasificationTable = _GetClasificationTable(ic.Id).Clone();
            DataSetClasifications.ElementKindsDataTable ekdt = new DataSetClasifications.ElementKindsDataTable();

            // The key-column check runs here only for integer keys; for Guid keys, FKColumn in the
            // next join is the only check.
            if (ic.UseIntFK && !res.Check(_CheckClasifiedTable(ic, classifiedTable)).Success)
                return res;
            List<IJoinCriteria> join = new List<IJoinCriteria>();
            // The classified table is joined to the classification table on the classified key
            // column and the element id column.
            join.Add(new CJoinCriteria(FKColumn(ic, classifiedTable), ClasificationTable.Columns[ClasificationElementIdColumnName],
                                                                                                    SSJoinType.LeftInner));
            List<IResultColumn> fieldsProper = new List<IResultColumn>();
            Dictionary<string, DataSetClasifications.ElementsDataTable> kindsForColumn = new Dictionary<string, DataSetClasifications.ElementsDataTable>();

            foreach (KeyValuePair<string, bool> pColumn in ClasifDimensions)
            {
                string colName = pColumn.Key;
                bool isBodyDimension = pColumn.Value;
                fieldsProper.Add(new CResultColumn(ClasificationTable.Columns[colName]));

                if (isBodyDimension)
                {
                    // A separate Elements table instance is created for each body dimension,
                    // giving each dimension its own join. Its columns are aliased as
                    // <column>_Title, <column>_Shortcut and <column>_Active.
                    DataSetClasifications.ElementsDataTable eleDT = new DataSetClasifications.ElementsDataTable();
                    fieldsProper.Add(new CResultColumn(eleDT.TitleColumn, colName + "_Title"));
                    fieldsProper.Add(new CResultColumn(eleDT.ShortcutColumn, colName + "_Shortcut"));
                    fieldsProper.Add(new CResultColumn(eleDT.ActiveColumn, colName + "_Active"));

                    // The join uses the element's integer ElementId or its Guid, matching the
                    // UseIntFK flag.
                    if (ic.UseIntFK)
                    {
                        join.Add(new CJoinCriteria(ClasificationTable.Columns[colName], eleDT.ElementIdColumn,
                  SSJoinType.LeftOuter));
                    }
                    else
                    {
                        join.Add(new CJoinCriteria(ClasificationTable.Columns[colName], eleDT.GuidColumn,
                  SSJoinType.LeftOuter));
                    }
                    kindsForColumn.Add(colName, eleDT);
                }
            }
            // Each BI position gets the element id of the body dimension at that order, or a null
            // column. For example, with BIDimsMaxCount 3 and one body dimension at BI order 1,
            // CDim_BI_1 holds that dimension's element id, while CDim_BI_0 and CDim_BI_2 are null.
            for (byte i = 0; i < classifDimsEIds.Count; i++)
            {
                if (DimColumnsNBIOrderdByBIOrder.ContainsKey(i) && kindsForColumn.ContainsKey(DimColumnsNBIOrderdByBIOrder[i]))
                    fieldsProper.Add(new CResultColumn(kindsForColumn[DimColumnsNBIOrderdByBIOrder[i]].ElementIdColumn, classifDimsEIds[i]));
                else
                {
                    fieldsProper.Add(new CResultColumn(null, classifDimsEIds[i]));
                }
            }

            //wynikowy dalReq bo metoda ma go zwrócic w out-cie
            List<IResultColumn> queryResCols = new List<IResultColumn>(CDALRequest.GetResCols(classifiedTable)); //pola z classifiedTable
            queryResCols.AddRange(fieldsProper); //pola proper

            /****************************************************
             * widok dla klasyfikacji:
             * SELECT ->: wszystkie kolumny z tabeli klasyfikowanej + kolumny z tabeli klasyfikacji
             * FROM -> tabela klasyfikowana INNER JOIN tabela klasyfikacji ON foreign key LEFT OUTER JOIN tabela elementów dla każdej dimensji z elementami
             * (kolumny elementów nazywane <nazwakolumny_wymiarowej>_<nazwakolumny_elementów>)
             ****************************************************
             */

            dalReq = new CDALRequest(null, null, queryResCols, join);
            return res;
        }
        #endregion
    }//FClasifications
}
