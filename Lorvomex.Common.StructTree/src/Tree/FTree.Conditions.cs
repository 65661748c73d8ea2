/*
 * Translates search conditions, each made of a field name, an operator, a value and optional
 * nested sub-conditions, into DAL conditions bound to the columns of tree or node data tables, and
 * runs those conditions to find matching trees or nodes. The public search methods all follow the
 * same path. They call Initialize, create a fresh table, and translate each condition with the
 * matching Translate method, stopping at the first failure. They then either hand the conditions
 * to a private reader helper or build a DAL request themselves, and copy the rows into a list of
 * objects or of Id/Guid identifiers. Every method reports errors and caught exceptions through the
 * returned IResult instead of throwing, and does its work inside the using block of
 * FApplication.AcquireStateLockIf. Companion methods return the fixed field names a caller may use
 * when building conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using System.Data.Common;

namespace Lorvomex.Common.StructTree.Tree
{
    public static partial class FTree
    {

        #region TRANSLATION
        /// <summary>
        /// Maps one CriterionCondition onto a CCondition bound to a column of tables.Tree.
        /// FieldName decides the case: after "Id.GuidId" becomes "Guid", the name is split on its
        /// first dot into at most two parts. A single part must name a Tree column. An empty name
        /// with withNested true becomes a logical group of the translated sub-conditions. Every
        /// other shape leaves dalCondition null and returns an error. GetSimilarObjects and
        /// GetSimilarObjectsId call it with withNested true.
        /// </summary>
        public static IResult TranslateCondition( CriterionCondition critCondition, out CCondition dalCondition, TreesDataTables tables, bool withNested )
        {
            // The out value is cleared first so every early return, including a failed validation,
            // leaves it null.
            dalCondition = null;

            // Both arguments pass through the validator; when it fails, its result is returned and
            // no translation is attempted.
            CResult cr = EVRIVIKParamsValidator.Validate( "TranslateConditions",
                new CParamValidator( "critCondition", critCondition ),
                new CParamValidator( "tables", tables ) );
            if ( !cr.Success )
            {
                return cr;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    // A null FieldName is treated like an empty one, which sends the condition to
                    // the group case below.
                    string refVarDomColName = string.Empty;
                    if ( critCondition.FieldName != null )
                        refVarDomColName = critCondition.FieldName;

                    // The advertised field "Id.GuidId" is mapped to the single column "Guid"
                    // before splitting, so it reaches the one-part case instead of the two-part
                    // case.
                    if( refVarDomColName == "Id.GuidId" )
                    {
                        refVarDomColName = "Guid";
                    }

                    // Split with a limit of two and empty entries removed: "Name" gives ["Name"],
                    // "Tree.Name" gives ["Tree","Name"], "A.B.C" gives ["A","B.C"], and "" or "."
                    // gives an empty array, so Length is only ever 0, 1 or 2.
                    string[] refFieldNames = refVarDomColName.Split( new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries );
                    switch ( refFieldNames.Length )
                    {
                        case 0:

                            // Only a condition with no field name and withNested true can become a
                            // group; with withNested false, or with a null or empty Conditions
                            // list, dalCondition stays null and the error below is added.
                            if ( withNested )
                            {
                                if ( critCondition.Conditions != null && critCondition.Conditions.Count > 0 )
                                {
                                    // The group takes the parent's Logic and receives each
                                    // translated child in order; the recursive call passes
                                    // withNested true, so groups nest to any depth.
                                    dalCondition = new CCondition( critCondition.Logic );
                                    foreach ( CriterionCondition subCondition in critCondition.Conditions )
                                    {
                                        CCondition nestedDALCondition;
                                        // The first child that fails ends the whole translation;
                                        // the out value then holds the group with only the
                                        // children added before it.
                                        if ( !cr.Check( TranslateCondition( subCondition, out nestedDALCondition, tables, true ) ) )
                                            return cr;
                                        else
                                            dalCondition.Conditions.Add( nestedDALCondition );
                                    }
                                }
                            }
                            break;

                        case 1:

                            string refDomainColName = refFieldNames[0];
                            // A name that is not among the Tree table's columns leaves
                            // dalCondition null instead of throwing, because the lookup is guarded
                            // by Columns.Contains.
                            if ( tables.Tree.Columns.Contains( refDomainColName ) )
                            {
                                DataColumn dc = tables.Tree.Columns[refDomainColName];
                                // The condition carries the DataColumn object of the passed table
                                // together with the criterion's Logic, DALOperator and DALValue.
                                dalCondition = new CCondition( critCondition.Logic, dc, critCondition.DALOperator, critCondition.DALValue );
                            }
                            break;

                        // Two-part names such as "Tree.Name" are not resolved here, so
                        // dalCondition stays null and the error below is reported.
                        case 2:
                            break;
                    }

                    // One check covers every path that produced nothing; the message names the
                    // field when there is one.
                    if ( dalCondition == null )
                    {
                        if ( critCondition.FieldName != null )
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName ) );
                        else
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL" ) );
                    }
                }
            }
            catch ( Exception exc )
            {
                // Exceptions, including any raised while taking the state lock, are added to the
                // result rather than rethrown, so callers learn of them only through the returned
                // IResult.
                cr.Add( exc );
            }

            return cr;
        }

        #endregion

        #region SIMILAR

        /// <summary>
        /// Finds trees that match all the given conditions and returns them as CTree objects. Each
        /// condition is translated against one new TreesDataTables, and the first failure returns
        /// with similarObjects still null. The DAL conditions then go to _GetTreesReader, and its
        /// rows are read through a DREnumerable&lt;CTree&gt; that is disposed once the list is
        /// filled.
        /// </summary>
        public static IResult GetSimilarObjects( IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects )
        {
            similarObjects = null;

            CResult callRes = CResult.New( "GetSimilarObjects" );

            // Initialize must succeed before any query; its result is merged into callRes and
            // returned on failure.
            if ( !callRes.Check( Initialize() ) )
            {
                return callRes;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    // One TreesDataTables instance is shared by all translations, so every
                    // condition refers to columns of the same table.
                    TreesDataTables table = new TreesDataTables();

                    List<ICondition> conditionList = new List<ICondition>();
                    // A null conditions sequence throws on enumeration; the exception is caught
                    // below and reported in callRes. An empty sequence gives an empty condition
                    // list.
                    foreach ( CriterionCondition condition in conditions )
                    {
                        CCondition dalCondition;
                        if ( !callRes.Check( TranslateCondition( condition, out dalCondition, table, true ) ) )
                        {
                            return callRes;
                        }
                        conditionList.Add( dalCondition );
                    }

                    if ( table.Tree == null )
                    {
                        return callRes;
                    }

                    // Only the translated conditions are passed; the other optional arguments are
                    // null.
                    callRes.Check( _GetTreesReader( out DALDataReader dr, -1, null, null, conditionList, null ) );
                    if ( !callRes )
                    {
                        return callRes;
                    }

                    // The list is created only after the reader was obtained, so similarObjects is
                    // null on every failure before this point.
                    DREnumerable<CTree> rewind = new DREnumerable<CTree>( dr );
                    similarObjects = new List<IIdentifiable>();

                    // The wrapper is disposed when the loop ends or when adding a row throws; in
                    // the latter case similarObjects keeps the trees read so far.
                    using ( rewind )
                    {
                        foreach ( CTree treeIdentifiable in rewind )
                        {
                            similarObjects.Add( treeIdentifiable );
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                callRes.Add( exc );
            }

            return callRes;
        }

        #endregion SIMILAR

        #region SIMILAR IDs

        /// <summary>
        /// Matches trees the same way as GetSimilarObjects but returns only identifiers. It builds
        /// the DAL request itself, selecting just the Id and Guid columns of the Tree table, and
        /// turns each row into a CIdentifier.
        /// </summary>
        public static IResult GetSimilarObjectsId( IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects )
        {
            similarObjects = null;

            CResult callRes = CResult.New( "GetSimilarObjectsId" );

            if ( !callRes.Check( Initialize() ) )
            {
                return callRes;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    // Translation binds conditions to this instance, and its GetJoins result below
                    // decides the shape of the request.
                    TreesDataTables table = new TreesDataTables();

                    List<ICondition> condList = new List<ICondition>();
                    foreach ( CriterionCondition condition in conditions )
                    {
                        CCondition dalCondition;
                        if ( !callRes.Check( TranslateCondition( condition, out dalCondition, table, true ) ) )
                        {
                            return callRes;
                        }
                        condList.Add( dalCondition );
                    }

                    if ( table.Tree == null )
                    {
                        return callRes;
                    }

                    // With no joins the request targets table.Tree directly; otherwise the table
                    // arguments are null and the joins list is passed in their place.
                    List<IJoinCriteria> joins = table.GetJoins();

                    CDALRequest request;
                    if ( joins.Count == 0 )
                    {
                        request = new CDALRequest( table.Tree, CDALRequest.GetResCols( table.Tree.IdColumn, table.Tree.GuidColumn ), condList, null, null, null );
                    }
                    else
                    {
                        request = new CDALRequest( null, null, CDALRequest.GetResCols( table.Tree.IdColumn, table.Tree.GuidColumn ), joins, condList, null, null, null );
                    }

                    // callRes.Check on the DAL result decides whether a reader is available; on
                    // failure similarObjects remains null.
                    IDALResult result = DALFExec.ExecuteCmd( request );
                    if ( !callRes.Check( result ) )
                    {
                        return callRes;
                    }

                    // A non-null similarObjects means the query ran; if reading then throws, it
                    // keeps the identifiers read so far and the exception is reported by the outer
                    // catch.
                    similarObjects = new List<IIdentifier>();
                    DALDataReader dr = result.DataReader;
                    try
                    {
                        while ( dr.Read() )
                        {
                            // Columns are looked up by the names "Id" and "Guid", so the selected
                            // result columns have to keep those names.
                            CIdentifier id = new CIdentifier( dr.GetInt32( dr.GetOrdinal( "Id" ) ), dr.GetGuid( dr.GetOrdinal( "Guid" ) ) );

                            similarObjects.Add( id );
                        }
                    }
                    finally
                    {
                        // Closing in finally releases the reader whether the loop ends normally or
                        // throws.
                        dr.Close();
                    }
                }
            }
            catch ( Exception exc )
            {
                callRes.Add( exc );
            }

            return callRes;
        }

        #endregion SIMILAR IDs

        #region GET

        /// <summary>
        /// Returns the fixed field names a caller may use in conditions for TranslateCondition:
        /// "Id.GuidId", which is remapped to the Guid column there, and "Name", each with its value
        /// type and display label. fields is null only if an exception occurs.
        /// </summary>
        public static IResult GetCriterionConditionFields( out ICollection<CriterionConditionField> fields )
        {
            CResult cr = CResult.New( "GetCriterionConditionFields" );
            fields = null;
            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    fields = new CriterionConditionField[]
                    {
                            new CriterionConditionField( "Id.GuidId", typeof(Guid), "Identyfikator globalny" ),
                            new CriterionConditionField( "Name", typeof(string), "Nazwa" ),
                    };
                }
            }
            catch (Exception exc)
            {
                cr.Add(exc);
            }
            return cr;
        }

        /// <summary>
        /// Creates a DSTree and hands out its Tree table, leaving joinCrit null; no state lock is
        /// taken. An exception while constructing the data set leaves both outputs null and is
        /// added to the result.
        /// </summary>
        private static IResult GetTableAndJoinCriteria( out DataTable dt, out IJoinCriteria[] joinCrit )
        {
            CResult cr = CResult.New( "GetTableAndJoinCriteria" );

            dt = null;
            joinCrit = null;

            try
            {
                DSTree table = new DSTree();
     
                dt = table.Tree;
              
             
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }

            return cr;
        }

        /// <summary>
        /// Maps column names to display labels and holds one entry, "Name".
        /// </summary>
        private static IResult GetConflictColumns( out Dictionary<string, string> columns )
        {
            CResult cr = CResult.New( "GetConflictColumns" );
            // The dictionary is created before the try block, so the caller always receives a
            // non-null dictionary, empty if adding the entry failed.
            columns = new Dictionary<string, string>();
            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    columns.Add( "Name", "Nazwa" );
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }
            return cr;
        }

        #endregion GET
        #region TRANSLTACION


        /// <summary>
        /// Uses the same translation as TranslateCondition, but single-part names are looked up in
        /// the given Nodes table and nested groups recurse into this method. GetNodeSimilarObjects
        /// and GetNodeSimilarObjectsId call it.
        /// </summary>
        public static IResult TranslateNodeCondition( CriterionCondition critCondition, out CCondition dalCondition, DSTree.NodesDataTable table, bool withNested )
        {
            dalCondition = null;

            CResult cr = EVRIVIKParamsValidator.Validate( "TranslateNodeConditions",
                new CParamValidator( "critCondition", critCondition ),
                new CParamValidator( "table", table ) );
            if ( !cr.Success )
            {
                return cr;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    string refVarDomColName = string.Empty;
                    if ( critCondition.FieldName != null )
                        refVarDomColName = critCondition.FieldName;

                    // This matches the "Id.GuidId" field returned by
                    // GetNodeCriterionConditionFields and turns it into the Nodes table's "Guid"
                    // column name.
                    if (refVarDomColName == "Id.GuidId")
                    {
                        refVarDomColName = "Guid";
                    }

                    // "Name", the other advertised node field, gives one part and reaches the
                    // column lookup below.
                    string[] refFieldNames = refVarDomColName.Split( new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries );
                    switch ( refFieldNames.Length )
                    {
                        case 0:

                            if ( withNested )
                            {
                                if ( critCondition.Conditions != null && critCondition.Conditions.Count > 0 )
                                {
                                    dalCondition = new CCondition( critCondition.Logic );
                                    foreach ( CriterionCondition subCondition in critCondition.Conditions )
                                    {
                                        CCondition nestedDALCondition;
                                        // Recursion keeps the same Nodes table, so every leaf of a
                                        // group is bound to its columns.
                                        if ( !cr.Check( TranslateNodeCondition( subCondition, out nestedDALCondition, table, true ) ) )
                                            return cr;
                                        else
                                            dalCondition.Conditions.Add( nestedDALCondition );
                                    }
                                }
                            }
                            break;

                        case 1:

                            string refDomainColName = refFieldNames[0];
                            // Only columns of the passed Nodes table are accepted; any other name
                            // leaves dalCondition null.
                            if (table.Columns.Contains(refDomainColName))
                            {
                                DataColumn dc = table.Columns[refDomainColName];
                                dalCondition = new CCondition( critCondition.Logic, dc, critCondition.DALOperator, critCondition.DALValue );
                            }
                            break;

                        case 2:
                            break;
                    }

                    // Same error path as in TranslateCondition: the message includes the field
                    // name when present.
                    if ( dalCondition == null )
                    {
                        if ( critCondition.FieldName != null )
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName ) );
                        else
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL" ) );
                    }
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }

            return cr;
        }
        /// <summary>
        /// Uses the same translation bound to a DSTree.TreeDataTable passed directly rather than
        /// through TreesDataTables; nested groups recurse into this method with the same table.
        /// </summary>
        public static IResult TranslateTreeCondition( CriterionCondition critCondition, out CCondition dalCondition, DSTree.TreeDataTable table, bool withNested )
        {
            dalCondition = null;

            CResult cr = EVRIVIKParamsValidator.Validate( "TranslateTreeCondition",
                new CParamValidator( "critCondition", critCondition ),
                new CParamValidator( "table", table ) );
            if ( !cr.Success )
            {
                return cr;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    string refVarDomColName = string.Empty;
                    if ( critCondition.FieldName != null )
                        refVarDomColName = critCondition.FieldName;

                    if ( refVarDomColName == "Id.GuidId" )
                    {
                        refVarDomColName = "Guid";
                    }

                    string[] refFieldNames = refVarDomColName.Split( new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries );
                    switch ( refFieldNames.Length )
                    {
                        case 0:

                            if ( withNested )
                            {
                                if ( critCondition.Conditions != null && critCondition.Conditions.Count > 0 )
                                {
                                    dalCondition = new CCondition( critCondition.Logic );
                                    foreach ( CriterionCondition subCondition in critCondition.Conditions )
                                    {
                                        CCondition nestedDALCondition;
                                        if ( !cr.Check( TranslateTreeCondition( subCondition, out nestedDALCondition, table, true ) ) )
                                            return cr;
                                        else
                                            dalCondition.Conditions.Add( nestedDALCondition );
                                    }
                                }
                            }
                            break;

                        case 1:

                            string refDomainColName = refFieldNames[0];
                            // Column lookup is against the passed TreeDataTable; unknown names
                            // produce the error below rather than an exception.
                            if ( table.Columns.Contains( refDomainColName ) )
                            {
                                DataColumn dc = table.Columns[refDomainColName];
                                dalCondition = new CCondition( critCondition.Logic, dc, critCondition.DALOperator, critCondition.DALValue );
                            }
                            break;

                        case 2:
                            break;
                    }

                    if ( dalCondition == null )
                    {
                        if ( critCondition.FieldName != null )
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName ) );
                        else
                            cr.Add( new DALException( "Nie udało się utworzyć warunku DAL" ) );
                    }
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }

            return cr;
        }
        #endregion
        #region SIMILAR

        /// <summary>
        /// Finds nodes that match all the conditions and returns them as CNode objects. Conditions
        /// are translated against a fresh NodesDataTable, then _GetNodes builds the reader on its
        /// own DSTree and yields the nodes, which are copied into the list.
        /// </summary>
        public static IResult GetNodeSimilarObjects( IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects )
        {
            similarObjects = null;

            CResult callRes = CResult.New( "GetNodeSimilarObjects" );

            // Initialization has to succeed first, as in the tree searches.
            if ( !callRes.Check( Initialize() ) )
            {
                return callRes;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    DSTree.NodesDataTable table = new DSTree.NodesDataTable();

                    List<ICondition> conditionList = new List<ICondition>();
                    foreach ( CriterionCondition condition in conditions )
                    {
                        CCondition dalCondition;
                        if ( !callRes.Check( TranslateNodeCondition( condition, out dalCondition, table, true ) ) )
                        {
                            return callRes;
                        }
                        conditionList.Add( dalCondition );
                    }

                    if ( table == null )
                    {
                        return callRes;
                    }

                    // A row limit of -1 means none, because _GetNodeReader applies a limit only
                    // for positive counts.
                    callRes.Check( _GetNodes( out DREnumerable<CNode> dr, -1, conditionList ) );
                    if ( !callRes )
                    {
                        return callRes;
                    }

                    similarObjects = new List<IIdentifiable>();

                    // The enumerable is disposed once every row has been copied, or when copying
                    // throws.
                    using ( dr )
                    {
                        foreach ( CNode treeIdentifiable in dr )
                        {
                            similarObjects.Add( treeIdentifiable );
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                callRes.Add( exc );
            }

            return callRes;
        }

        #endregion SIMILAR
        #region SIMILAR IDs

        /// <summary>
        /// Returns only the Id and Guid identifiers of nodes matching all the conditions, building
        /// the request directly on the Nodes table. Each row becomes a CIdentifier.
        /// </summary>
        public static IResult GetNodeSimilarObjectsId( IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects )
        {
            similarObjects = null;

            CResult callRes = CResult.New( "GetNodeSimilarObjectsId" );

            if ( !callRes.Check( Initialize() ) )
            {
                return callRes;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    DSTree.NodesDataTable table = new DSTree.NodesDataTable();

                    List<ICondition> condList = new List<ICondition>();
                    foreach ( CriterionCondition condition in conditions )
                    {
                        CCondition dalCondition;
                        if ( !callRes.Check( TranslateNodeCondition( condition, out dalCondition, table, true ) ) )
                        {
                            return callRes;
                        }
                        condList.Add( dalCondition );
                    }

                    if ( table == null )
                    {
                        return callRes;
                    }

                    // No joins are involved here: the request always targets the Nodes table and
                    // selects its Id and Guid columns.
                    CDALRequest request = new CDALRequest( table, CDALRequest.GetResCols( table.IdColumn, table.GuidColumn ), condList, null, null, null );

                    // On a failed DAL result the method returns with similarObjects still null.
                    IDALResult result = DALFExec.ExecuteCmd( request );
                    if ( !callRes.Check( result ) )
                    {
                        return callRes;
                    }

                    similarObjects = new List<IIdentifier>();
                    DALDataReader dr = result.DataReader;
                    try
                    {
                        while ( dr.Read() )
                        {
                            // The columns are read by the names "Id" and "Guid", which the result
                            // columns chosen above provide.
                            CIdentifier id = new CIdentifier( dr.GetInt32( dr.GetOrdinal( "Id" ) ), dr.GetGuid( dr.GetOrdinal( "Guid" ) ) );

                            similarObjects.Add( id );
                        }
                    }
                    finally
                    {
                        // The reader is closed whether reading completes or throws; an exception
                        // is then reported by the outer catch.
                        dr.Close();
                    }
                }
            }
            catch ( Exception exc )
            {
                callRes.Add( exc );
            }

            return callRes;
        }

        #endregion SIMILAR IDs

        #region GET

        /// <summary>
        /// Zwraca listę warunków, które mogą być wykorzystane do wyszukiwania podobnych węzłów.
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static IResult GetNodeCriterionConditionFields( out ICollection<CriterionConditionField> fields )
        {
            // Returns the same two fields as for trees; "Id.GuidId" is remapped to the Guid column
            // by TranslateNodeCondition.
            CResult cr = CResult.New( "GetNodeCriterionConditionFields" );
            fields = null;
            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    fields = new CriterionConditionField[]
                    {
                            new CriterionConditionField( "Id.GuidId", typeof(Guid), "Identyfikator globalny" ),
                            new CriterionConditionField( "Name", typeof(string), "Nazwa" ),
                    };
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }
            return cr;
        }
        #endregion
        #region PRIVATE
        /// <summary>
        /// Wraps the reader from _GetNodeReader in a DREnumerable&lt;CNode&gt;, passing
        /// maxRowCounts and conditions unchanged. dr stays null on failure; on success the caller
        /// owns the enumerable and disposes it, as GetNodeSimilarObjects and _GetNode do with
        /// using.
        /// </summary>
        private static IResult _GetNodes( out DREnumerable<CNode> dr, int maxRowCounts, ICollection<ICondition> conditions )
        {
            dr = null;
            DALDataReader result = null;
            IResult cRes = _GetNodeReader( out result, maxRowCounts, null, null, conditions, null );
            if ( cRes.Success )
            {
                dr = new DREnumerable<CNode>( result );
            }
            return cRes;
        }

        /// <summary>
        /// Builds a DataReader request on the Nodes table of a new DSTree that selects all its
        /// result columns. Extra joins, conditions and order columns, when not null, are first
        /// passed through DALMaker against refDS, and the arrays it returns are what the request
        /// uses. Null arguments add nothing. On success dr is the open reader; on failure it stays
        /// null.
        /// </summary>
        private static IResult _GetNodeReader( out DALDataReader dr, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols )
        {
            dr = null;
            CResult cr = new CResult( "_GetNodeReader" );

            DSTree refDS = new DSTree();

            List<IResultColumn> resultCols = CDALRequest.GetResCols( refDS.Nodes );
            List<ICondition> conditionList = new List<ICondition>();
            List<IJoinCriteria> joins = new List<IJoinCriteria>();

            if ( xtraJoins != null )
            {
                // For example, the identifier condition that _GetNode builds on its own
                // NodesDataTable arrives here and is passed through DALMaker against refDS before
                // being added.
                DALMaker.ReferJoins( refDS, xtraJoins, out IJoinCriteria[] outJoins );
                joins.AddRange( outJoins );
            }
            if ( xtraConditions != null )
            {
                DALMaker.ReferConditionsColumns( refDS, xtraConditions, out ICondition[] outConds );
                conditionList.AddRange( outConds );
            }
            // This stays null when no ordering is requested, so the request gets no order columns.
            IOrderedCol[] orderedCols = null;
            if ( xtraOrderedCols != null )
            {
                DALMaker.ReferOrderColumns( refDS, xtraOrderedCols, out orderedCols );
            }

            CDALRequest request = new CDALRequest( refDS.Nodes, refDS,
                resultCols,
                joins,
                conditionList,
                orderedCols,
                null, null, ResultSetModifiers.DataReader );
            // Only a positive count limits the rows: 10 sets RowsToRetrieve to 10, while 0 or -1
            // leave the request's default.
            if ( maxRowsCount > 0 )
            {
                request.RowsToRetrieve = maxRowsCount;
            }

            IDALResult result = DALFExec.ExecuteCmd( request );
            cr.Check( result );

            // The reader is handed out only when the DAL result checked successfully.
            if ( cr.Success )
            {
                dr = result.DataReader;
            }

            return cr;
        }

        /// <summary>
        /// Reads one node by identifier. It validates id, calls Initialize, builds an identifier
        /// condition on the Id and Guid columns, and reads through _GetNodes, taking only the first
        /// row. When no row matches, the result stays successful and iNode is null.
        /// </summary>
        private static IResult _GetNode( IIdentifier id, out IIdentifiable iNode )
        {
            iNode = null;

            CResult cr = EVRIVIKParamsValidator.Validate( "_GetNode",
                new CParamValidator( "id", id ) );
            if ( !cr.Success )
            {
                // The info message says which precondition failed, on top of the validator's own
                // error.
                cr.AddInfo( "Nie można odczytać relacji struktur gdyż nie określono jej identyfikatora" );
                return cr;
            }

            cr.Check( Initialize() );
            if ( !cr.Success )
            {
                // An Initialize failure is reported with its own info message, before any lock is
                // taken.
                cr.AddInfo( "Nie można odczytać relacji struktur gdyż serwis struktur nie jest zainicjowany" );
                return cr;
            }

            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {

                    DSTree.NodesDataTable table = new DSTree.NodesDataTable();

                    // NodeID
                    List<ICondition> condList = new List<ICondition>();
                    // MakeIdentifierCondition receives id together with both the Id and the Guid
                    // column of the table.
                    condList.Add( DALMaker.MakeIdentifierCondition( id, table.IdColumn, table.GuidColumn ) );

                    // dr is checked for null as well as the result, so a failed read skips
                    // enumeration entirely.
                    cr.Add( _GetNodes( out DREnumerable<CNode> dr, -1, condList ) );
                    if ( cr.Success && dr != null )
                    {
                        using ( dr )
                        {
                            // The loop stops after the first node, and the using block then
                            // disposes the enumerable, so any further rows are not read.
                            foreach ( CNode node in dr )
                            {
                                iNode = node;
                                break;
                            }
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
                // After an unexpected exception, the info message points the caller to the
                // result's exception collection for details.
                cr.AddInfo( "Nie można odczytać punktów startowych z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się" +
                    " w kolekcji wyjątków." );
            }

            return cr;
        }
        
        /// <summary>
        /// Określa pola warunków wyszukiwania dla elementów relacji
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static IResult GetTreeRelCriterionConditionFields( out ICollection<CriterionConditionField> fields )
        {
            // Lists the fields for relation elements: "Id.GuidId" and three dotted paths through
            // the tree, the parent node and the child node. fields starts as an empty array, so
            // the caller receives an empty collection rather than null if an exception occurs.
            CResult cr = CResult.New( "GetTreeRelCriterionConditionFields" );
            fields = new CriterionConditionField[0];
            try
            {
                using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
                {
                    fields = new CriterionConditionField[]
                    {
                            new CriterionConditionField( "Id.GuidId", typeof(Guid), "Identyfikator globalny" ),
                            new CriterionConditionField( "Tree.Name", typeof(string), "Nazwa drzewa" ),
                            new CriterionConditionField( "ParentNode.Id.GuidId", typeof(string), "Identyfikator globalny węzła rodzica" ),
                            new CriterionConditionField( "ChildNode.Id.GuidId", typeof(string), "Identyfikator globalny węzła dziecka" ),
                    };
                }
            }
            catch ( Exception exc )
            {
                cr.Add( exc );
            }
            return cr;
        }
        #endregion PRIVATE
    }
}
