/*
 * Supplies the criteria, conflict and GUID-agreement callbacks that Initialize registers for the
 * object kind "Wymiar". TranslateCondition maps the public field names from
 * GetCriterionConditionFields onto columns of a fresh DimensionsDataTable set. GetSimilarObjects
 * runs the translated conditions through the shared dimension reader and returns whole dimensions,
 * while GetSimilarObjectsId reads only Id and Guid. GetConflictColumns and GetTableAndJoinCriteria
 * describe what the conflict module compares, and GetRelatedGuidsPairs pairs the attributes of two
 * dimensions. ReadDimension fills a dimension from one reader row. Both search methods call
 * Initialize first and then work inside FApplication.AcquireStateLockIf(FirmLoggedOn).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
    ///<summary>Klasa zawierająca metody działające na wymiarach</summary>
    public static partial class FDimensions
    {
        /// <summary>
        /// Zestaw tabel używanych przy tłumaczeniu warunków kryteriów dla wymiarów
        /// </summary>
        public class DimensionsDataTable
        {
            /// <summary>
            /// Fresh typed tables that serve as the column source when criterion conditions are
            /// translated.
            /// </summary>
            public DataSetClasifications.DimensionsDataTable Dimensions = new DataSetClasifications.DimensionsDataTable();
            /// <summary>
            /// TranslateCondition takes columns only from Dimensions, so a field that lives on one
            /// of these other tables produces no condition in this file.
            /// </summary>
            public DataSetClasifications.ElementKindsDataTable ElementKinds = new DataSetClasifications.ElementKindsDataTable();
            public DataSetClasifications.DimAttributesDataTable DimAttributes = new DataSetClasifications.DimAttributesDataTable();
            public DataSetClasifications.ClasificationDimsDataTable ClasificationDims = new DataSetClasifications.ClasificationDimsDataTable();
            /// <summary>
            /// Keyed by name so a join is added once; GetSimilarObjectsId switches to a join query
            /// when any are present.
            /// </summary>
            public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

            /// <summary>
            /// Zwraca listę złączeń tabel
            /// </summary>
            public List<IJoinCriteria> GetJoins()
            {
                // The list is new on each call, so a caller may change it without touching Joins.
                // Its order follows the sorted join names, not the order in which joins were
                // added.
                List<IJoinCriteria> joins = new List<IJoinCriteria>();
                joins.AddRange(Joins.Values);
                return joins;
            }
        }

        /// <summary>
        /// Metoda służąca do odczytu wiersza wymiaru.
        /// 
        /// UWAGA METODA NIE ODCZYTUJE ELEMENT KIND!!!!!
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="columns"></param>
        /// <param name="dim"></param>
        /// <returns></returns>
        public static Common.Defs.IResult ReadDimension(DALDataReader dr, Dictionary<string, string> columns, IDimension dim)
        {
            Common.Defs.CResult result = new Common.Defs.CResult("ReadDimension");
            try
            {
                DataSetClasifications.DimensionsDataTable tbl = new DataSetClasifications.DimensionsDataTable();

                // A reader with no Id column counts as holding no dimension. The method then
                // returns success and leaves dim unchanged.
                if (!dr.Contains(tbl.IdColumn.ColumnName))
                    return result;

                // Plain column names are used here, which matches the aliases that
                // _GetDimensionsReader gives to dimension columns. Columns prefixed for the
                // dictionary table are not read.
                int tempId = dr.GetInt32(tbl.IdColumn.ColumnName);
                Guid tempGuid = dr.GetGuid(tbl.GuidColumn.ColumnName);
                dim.Id = new CIdentifier(tempId, tempGuid);
                dim.Symbol = dr.GetString(tbl.SymbolColumn.ColumnName);
                dim.Name = dr.GetString(tbl.NameColumn.ColumnName);
                // A null dictionary GUID becomes CIdentifier.Empty rather than null, so later code
                // can test it with CIdentifier.IsNullOrEmpty.
                if (dr.IsDBNull(tbl.ElementKindGuidColumn.ColumnName))
                {
                    dim.ElementKind = CIdentifier.Empty;
                }
                else
                {
                    tempGuid = dr.GetGuid(tbl.ElementKindGuidColumn.ColumnName);
                    // The identifier carries only the GUID, and its integer id is not taken from
                    // the reader.
                    dim.ElementKind = new CIdentifier(tempGuid);
                }

                // Resolves the stored short name; Type.GetType returns null when the assembly
                // cannot be found, and no error is reported.
                Type tempType = Type.GetType(dr.GetString(tbl.DimCLRTypeColumn.ColumnName));
                dim.DimCLRType = tempType;
            }
            catch (Exception e)
            {
                // Fields are assigned one after another, so a failure part-way through, such as a
                // missing Name column, leaves dim partly filled while the error is recorded.
                result.Add(e);
            }
            return result;
        }


        /// <summary>
        /// Funkcja służy za mapowanie Lorvomex.Common.Criteria.CriterionCondition na Lorvomex.Common.DAL.CCondition.
        /// Jeżeli nie uda się utworzyć warunku DAL dla pola, do wyniku dodawany jest błąd.
        /// </summary>
        /// <param name="critCondition"></param>
        /// <param name="dalCondition">Utworzony warunek DAL.</param>
        /// <param name="tables"></param>
        /// <param name="withNested"></param>
        /// <returns></returns>
        public static Common.Defs.IResult TranslateCondition(CriterionCondition critCondition,
            out CCondition dalCondition,
            DimensionsDataTable tables, bool withNested)
        {
            dalCondition = null;
            // No Initialize is called here. GetSimilarObjects and GetSimilarObjectsId initialize
            // before they translate.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.TranslateConditions",
                new Common.Defs.CParamValidator("critCondition", critCondition, null),
                new Common.Defs.CParamValidator("tables", tables, null));
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    string field = string.Empty;

                    // A null field name stays empty. It splits into zero parts and so takes the
                    // nested-conditions case.
                    if (critCondition.FieldName != null)
                        field = critCondition.FieldName;

                    // Maps the public criterion field names onto column paths; these must match
                    // the names in GetCriterionConditionFields.
                    if (field == "ElementKindObj.Id.GuidId")
                        field = tables.Dimensions.ElementKindGuidColumn.ColumnName;

                    // For example, "Id.GuidId" becomes "Guid", a single part, which resolves to
                    // the Guid column. "Name" and "Symbol" already match column names and pass
                    // through unchanged.
                    if (field == "Id.GuidId")
                        field = "Guid";

                    // At most two parts: a name that still holds a dot becomes two parts and is
                    // refused in the case for two parts below.
                    string[] parts = field.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);

                    switch (parts.Length)
                    {
                        // With zero parts, dalCondition stays null when withNested is false or
                        // there are no child conditions, and the error below is then added.
                        case 0:
                            //nested on logic level conditions (usually and, or)
                            if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                            {
                                // The group takes the criterion's Logic and collects each child
                                // translated recursively. The first child that fails ends the
                                // whole translation, and the partly built group is discarded.
                                dalCondition = new CCondition(critCondition.Logic);
                                foreach (CriterionCondition cond in critCondition.Conditions)
                                {
                                    CCondition tNesCond;
                                    if (!result.Check(TranslateCondition(cond, out tNesCond, tables, true)))
                                        return result;

                                    dalCondition.Conditions.Add(tNesCond);
                                }
                            }
                            break;
                        case 1:
                            //simple condition
                            string colProperty = parts[0];

                            // Names that are not columns leave the condition null, which is
                            // reported below.
                            if (tables.Dimensions.Columns.Contains(colProperty))
                            {
                                DataColumn col = tables.Dimensions.Columns[colProperty];
                                dalCondition = new CCondition(critCondition.Logic, col, critCondition.DALOperator, critCondition.DALValue);
                            }
                            break;
                        // For example, "ElementKindObj.Name" splits into "ElementKindObj" and
                        // "Name". This case sets nothing, so the field is reported as
                        // untranslatable.
                        case 2:
                            break;
                    }

                    if (dalCondition == null)
                    {
                        if (critCondition.FieldName != null)
                            result.Add(new Lorvomex.Common.DAL.DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                        else
                            result.Add(new Lorvomex.Common.DAL.DALException("Nie udało się utworzyć warunku DAL"));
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
        /// Metoda służąca do odczytu wymiarów na podstawie przekazanych wymogów.
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="similarObjects"></param>
        /// <returns></returns>
        public static Common.Defs.IResult GetSimilarObjects(
            IEnumerable<CriterionCondition> conditions,
            out IList<Common.Defs.IIdentifiable> similarObjects)
        {
            similarObjects = null;

            Common.Defs.CResult result = Common.Defs.CResult.New("GetSimilarObjects");
            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DimensionsDataTable tables = new DimensionsDataTable();

                    List<ICondition> dalConditions = new List<ICondition>();
                    // If conditions is null, the foreach throws, and the catch turns that into an
                    // error result with similarObjects still null.
                    foreach (CriterionCondition crit in conditions)
                    {
                        CCondition dalCondition;
                        if (!result.Check(TranslateCondition(crit, out dalCondition, tables, true)))
                            return result;

                        dalConditions.Add(dalCondition);
                    }

                    // Never true, because the field is always initialized.
                    if (tables.Dimensions == null)
                        return result;

                    DREnumerable<CDimension> dimensions;
                    // A limit of -1 means no row limit. The conditions run through the same reader
                    // as the cache preload, so every row also carries the left-joined dictionary
                    // columns.
                    result.Check(_GetDimension(out dimensions, -1, null, null, dalConditions, null));
                    if (!result)
                        return result;

                    similarObjects = new List<Common.Defs.IIdentifiable>();
                    // Disposing the enumerable closes its reader, even if building the list
                    // throws.
                    using (dimensions)
                    {
                        // Objects are added as they are read. They are not copied and not put into
                        // the cache, unlike the ones GetDimension returns.
                        foreach (CDimension dim in dimensions)
                            similarObjects.Add(dim);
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
        /// Metoda służąca do odczytu id wymiarów na podstawie przekazanych wymogów.
        /// </summary>
        /// <param name="conditions"></param>
        /// <param name="similarObjects"></param>
        /// <returns></returns>
        public static Common.Defs.IResult GetSimilarObjectsId(
            IEnumerable<CriterionCondition> conditions,
            out IList<Common.Defs.IIdentifier> similarObjects)
        {
            similarObjects = null;

            Common.Defs.CResult result = Common.Defs.CResult.New("GetSimilarObjectsId");
            if (!result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DimensionsDataTable tables = new DimensionsDataTable();

                    List<ICondition> dalConditions = new List<ICondition>();
                    foreach (CriterionCondition crit in conditions)
                    {
                        CCondition dalCondition;
                        if (!result.Check(TranslateCondition(crit, out dalCondition, tables, true)))
                            return result;

                        dalConditions.Add(dalCondition);
                    }

                    if (tables.Dimensions == null)
                        return result;

                    // With no joins the request reads the Dimensions table directly. With joins it
                    // is built from the result columns and joins alone, the same way
                    // _GetAllDimensions builds its query.
                    var joinCriteria = tables.GetJoins();
                    CDALRequest dalRequest;
                    if (joinCriteria.Count == 0)
                    {
                        // Only Id and Guid are selected. The DataReader modifier returns an open
                        // reader, which the finally block below closes.
                        dalRequest = new CDALRequest(
                            tables.Dimensions,
                            CDALRequest.GetResCols(tables.Dimensions.IdColumn, tables.Dimensions.GuidColumn),
                            dalConditions, null, null, null, ResultSetModifiers.DataReader);
                    }
                    else
                    {
                        dalRequest = new CDALRequest(
                            null, null,
                            CDALRequest.GetResCols(tables.Dimensions.IdColumn, tables.Dimensions.GuidColumn),
                            joinCriteria, dalConditions, null, null, null, ResultSetModifiers.DataReader);
                    }

                    IDALResult dalResult = DALFExec.ExecuteCmd(dalRequest);
                    if (!result.Check(dalResult))
                        return result;

                    similarObjects = new List<Common.Defs.IIdentifier>();
                    DALDataReader reader = dalResult.DataReader;
                    try
                    {
                        while (reader.Read())
                        {
                            // Columns are looked up by name, so the selected columns must keep the
                            // names Id and Guid and have no other aliases.
                            CIdentifier id = new CIdentifier(reader.GetInt32(reader.GetOrdinal("Id")), reader.GetGuid(reader.GetOrdinal("Guid")));
                            similarObjects.Add(id);
                        }
                    }
                    finally
                    {
                        // The reader is closed in finally, so a read that throws part-way still
                        // releases it before the catch records the error.
                        reader.Close();
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }



        ///<summary>Metoda zwracająca możliwe pola wymiaru, po których można wyszukiwać</summary>
        public static Common.Defs.IResult GetCriterionConditionFields(out ICollection<Lorvomex.Common.Criteria.CriterionConditionField> fields)
        {
            Common.Defs.CResult result = Common.Defs.CResult.New("GetCriterionConditionFields");
            fields = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // These names are the ones TranslateCondition accepts. "Id.GuidId" and
                    // "ElementKindObj.Id.GuidId" are rewritten to column names, and Name and
                    // Symbol match columns directly. Adding a field here needs a matching rule
                    // there.
                    fields = new CriterionConditionField[]{
                new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
                new CriterionConditionField("Name", typeof(String), "Nazwa"),
                new CriterionConditionField("Symbol", typeof(String), "Symbol"),
                new CriterionConditionField("ElementKindObj.Id.GuidId", typeof(String), "Identyfikator globalny rodzaju elementu")};
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }


        ///<summary>Metoda zwracająca możliwe tabele, na których będzie operować kryterium oraz kryteria łączaca tabele</summary>
        private static Common.Defs.IResult GetTableAndJoinCriteria(out System.Data.DataTable dt, out Lorvomex.Common.DAL.IJoinCriteria[] joinCrit)
        {
            Common.Defs.CResult result = Common.Defs.CResult.New("GetTableAndJoinCriteria");

            dt = null;
            // joinCrit stays null, so the conflict module gets the Dimensions table with no joins.
            joinCrit = null;

            try
            {
                DataSetClasifications tempDataSet = new DataSetClasifications();
                // The table comes from a fresh dataset and carries only the schema, with no rows.
                dt = tempDataSet.Dimensions;
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        ///<summary>Metoda zwracająca kolumny wymiaru brane pod uwagę przy konfliktach wraz z ich opisami</summary>
        private static Common.Defs.IResult GetConflictColumns(out Dictionary<string, string> columns)
        {
            Common.Defs.CResult result = Common.Defs.CResult.New("GetConflictColumns");
            columns = new Dictionary<string, string>();

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Keys are property paths of the dimension and values are their descriptions.
                    // A duplicate key would make Dictionary.Add throw, and the catch would record
                    // it.
                    columns.Add("Symbol", "Symbol");
                    columns.Add("Name", "Nazwa");
                    columns.Add("ElementKindObj.Id", "Identyfikator globalny rodzaju elementu");
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>Metoda zbierajaca powiazane guidy dla wymiaru</summary>
        public static Common.Defs.IResult GetRelatedGuidsPairs(Common.Defs.IIdentifiable master, Common.Defs.IIdentifiable local, out IList<RelatedGuidPairs> guids)
        {
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.GetRelatedGuidsPairs",
                new Common.Defs.CParamValidator("master", master, master is IDimension, null),
                new Common.Defs.CParamValidator("local", local, local is IDimension, null));
            // guids is created before the validation check, so on failure callers get an empty
            // list, not null.
            guids = new List<RelatedGuidPairs>();
            if (result.Error )
                return result;

            IDimension dimMaster = (IDimension)master;
            IDimension dimLocal = (IDimension)local;

            // Attributes match when both Name and Symbol are equal, and every matching pair is
            // added. For example, master attributes A and B with local attributes A1 and A2, both
            // matching A, give two pairs: (A, A1) and (A, A2). If either side has no attribute
            // list, no pairs are added.
            if (dimMaster.DimAttributes != null && dimLocal.DimAttributes != null)
                foreach (IDimAttribute mAttrib in dimMaster.DimAttributes)
                    foreach (IDimAttribute lAttrib in dimLocal.DimAttributes)
                        if (lAttrib.Name == mAttrib.Name && lAttrib.Symbol == mAttrib.Symbol)
                            guids.Add(new RelatedGuidPairs(new Pair<Guid,Guid>(mAttrib.Id.GuidId,lAttrib.Id.GuidId), "Atrybut wymiaru"));
    
            return result;
        }


    }
}
