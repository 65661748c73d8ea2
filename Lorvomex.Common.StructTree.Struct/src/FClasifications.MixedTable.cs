/*
 * Restructures a classification's data table between two column layouts and looks up
 * classification records. _MixClasificationDataTable adds a foreign key and the mixed columns,
 * fills them from the session's elements table, then strips the old dimension columns, the primary
 * key and the element-id column. _RemixClasificationDataTable goes the other way: it adds an
 * element-id column and per-dimension columns, fills each from a suffixed sibling column, drops
 * the suffixed columns, then rebuilds the primary key and relations. In both, schema edits are
 * made on the in-memory DataTable (and on the optional history table) and pushed to the database
 * with reserved DAL commands, so the two must stay in step. The lookup methods resolve a
 * classification row by Guid through a session-wide cache, or by querying on Guid or integer id,
 * and build CClasification objects with their definitions; outcomes collect in a CResult rather
 * than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Transactions;
using System.Data.Common;
using System.Data;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Users;
using Lorvomex.Common.Application;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FClasifications
	{
		/// <summary>
		/// Helper output gives the names of the dimension columns it removed; the same names are
		/// then removed from the history table. The primary key is dropped in the database before
		/// the element-id column and its relation are taken away.
		/// </summary>
		private static IResult _RemoveOldColsAndRels( IClasification clasOLD, DataTable clasificationDataTable, DataTable dtHistory, DataTable classifiedTable, List<IIdentifier> dimsToUpdate )
		{
			CResult result = new CResult( "_RemoveOldColsAndRels" );

			List<string> columnsNames;
			string fkName = "";
			if( result.Check( _RemoveDimsFromClasificationTableSchema( clasOLD, clasificationDataTable, dimsToUpdate, false, out fkName, out columnsNames ) ).Error )
				return result;

			// columnsNames may be null or empty when nothing was removed; in that case the history
			// table is neither changed nor upgraded.
			if( dtHistory != null && columnsNames != null && columnsNames.Count > 0 )
			{//jeœli coœ ma byæ usuniête to w histroyi te elementy teæ usuwamy
				foreach( string s in columnsNames )
					dtHistory.Columns.Remove( s );


				if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", dtHistory ) ) ).Error )
					return result;
			}


			//zdejmuje PK
			if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandDropPK", clasificationDataTable ) ) ).Error )
				return result;

			// Clears the in-memory key only after the database drop succeeds.
			// DataColumnCollection.Remove throws for a column that is still part of a key,
			// relation or constraint, so this must precede the column removal below.
			clasificationDataTable.PrimaryKey = null;


			if( clasificationDataTable.Columns.Contains( ClasificationElementIdColumnName_ ) )
			{
				// The foreign key name is derived from this table's name and the classified table.
				// The relation is removed before the constraint, and each is removed only if
				// present, so a missing relation or constraint does not throw.
				if( clasificationDataTable.ParentRelations.Contains( _FkName( clasificationDataTable.TableName, classifiedTable ) ) )
					clasificationDataTable.ParentRelations.Remove( _FkName( clasificationDataTable.TableName, classifiedTable ) );
				if( clasificationDataTable.Constraints.Contains( _FkName( clasificationDataTable.TableName, classifiedTable ) ) )
					clasificationDataTable.Constraints.Remove( _FkName( clasificationDataTable.TableName, classifiedTable ) );

				clasificationDataTable.Columns.Remove( ClasificationElementIdColumnName_ );



				if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", clasificationDataTable ) ) ).Error )
					return result;

				if( dtHistory != null )
				{
					dtHistory.Columns.Remove( ClasificationElementIdColumnName_ );
					// The outcome of this last history upgrade is recorded, but the method returns
					// it without stopping early, since nothing follows.
					result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", dtHistory ) ) );
				}
			}



			return result;
		}
		/// <summary>
		/// Runs the mixing pipeline in a fixed order: foreign key, add columns, fill columns,
		/// remove old columns and relations. dimsToUpdate comes from the add step and tells the
		/// removal step which dimension columns to drop.
		/// </summary>
		private static IResult _MixClasificationDataTable( IClasification clasOLD, IClasification clasNew, DataTable clasificationDataTable, DataTable dtHistory, DataTable classifiedTable )
		{
			CResult result = new CResult( "Miksowanie tabeli klasyfikacji" );
			try
			{
				// The foreign key is built against the old classification's table name, before any
				// columns change.
				_CreateFk( clasOLD, clasificationDataTable, clasOLD.TableName, classifiedTable );
				DataColumn ClasificationElementIdCol = null;
				List<IIdentifier> dimsToUpdate = new List<IIdentifier>();
				Dictionary<string, string> sourceNamesToClasDimsCols = new Dictionary<string, string>();
				result.Check( _AddMixedColumns( clasOLD, clasificationDataTable, dtHistory, out ClasificationElementIdCol, out dimsToUpdate, out sourceNamesToClasDimsCols ) );

				// Reuses the elements table already registered in the session dataset under the
				// same name, or registers the new empty one. Either way, later steps and later
				// calls share one instance; a freshly created table is dropped when one already
				// exists.
				DataTable dtElementsClasTable = new DataSetClasifications.ElementsDataTable();
				if( SessionData.ClasificationTablesDataSet.Tables.Contains( dtElementsClasTable.TableName ) == true )
					dtElementsClasTable = SessionData.ClasificationTablesDataSet.Tables[dtElementsClasTable.TableName];
				else
					SessionData.ClasificationTablesDataSet.Tables.Add(dtElementsClasTable);

				// A failed update returns before the removal step. The old columns and relations
				// then stay in place alongside the new ones.
				if( result.Check( _UpdateMixedColumns( clasOLD, clasNew, clasificationDataTable, dtHistory, classifiedTable, dtElementsClasTable, ClasificationElementIdCol, sourceNamesToClasDimsCols ) ).Error )
					return result;



				result.Check( _RemoveOldColsAndRels( clasOLD, clasificationDataTable, dtHistory, classifiedTable, dimsToUpdate ) );



			}
			catch( Exception ex )
			{
				// Exceptions are stored in the result, not rethrown, so callers must inspect the
				// returned result.
				result.Add( ex );
			}


			return result;
		}

		/// <summary>
		/// Adds the element-id column, typed by UseIntFK: Guid with default Guid.Empty when true,
		/// Int32 with default -1 when false. Because AllowDBNull is false, the default is what
		/// existing rows receive when the column is added.
		/// </summary>
		private static IResult _AddNewColumnsToMixedClasTable( IClasification clasOLD, DataTable clasificationDataTable, DataTable dtHistory, out DataColumn ClasificationElementIdCol, out List<string> elementRelatedColumnsNames )
		{
			CResult result = new CResult( "_AddNewColumnsToMixedClasTable" );
			elementRelatedColumnsNames = new List<string>();

			ClasificationElementIdCol = null;

			//Dodaje kolumnê ElementId
			if( clasOLD.UseIntFK == true )
			{
				ClasificationElementIdCol = new DataColumn( ClasificationElementIdColumnName_, System.Type.GetType( "System.Guid" ) );
				ClasificationElementIdCol.AllowDBNull = false;
				ClasificationElementIdCol.DefaultValue = System.Guid.Empty;
			}
			else
			{
				ClasificationElementIdCol = new DataColumn( ClasificationElementIdColumnName_, System.Type.GetType( "System.Int32" ) );
				ClasificationElementIdCol.AllowDBNull = false;
				ClasificationElementIdCol.DefaultValue = -1;
			}

			clasificationDataTable.Columns.Add( ClasificationElementIdCol );
			if( dtHistory != null )
				dtHistory.Columns.Add( new DataColumn( ClasificationElementIdCol.ColumnName, ClasificationElementIdCol.DataType ) );



			//Tworzy w tabeli kolumny wskazuj¹ce na elementy wszystkich klasyficzacji nak³adaj¹cych siê na aktualn¹
			List<IIdentifier> dimsToUpdate = new List<IIdentifier>();
			for( int i = 0; i < clasOLD.ClasificationDef.DimensionsIds.Count; i++ )
			{
				DataColumn columnArr = null;
				bool isNullable = true;

				bool addedCol;
				// The flag passed in is the negation of UseIntFK. addedCol reports whether the
				// helper produced a column to add; dimensions for which it did not are skipped and
				// never reach elementRelatedColumnsNames.
				result.Add( _CreateClasificationColumn( clasOLD.ClasificationDef.DimensionsIds[i], clasOLD.UseIntFK == false, out columnArr, out isNullable, out addedCol ) );

				// Stops at the first failure, before any upgrade command runs, so columns already
				// added here exist only in memory.
				if( result.Success == false)
					return result;

				//jeœli wymiar nie by³ wydzielony z tabeli klasyfikacji.
				if( addedCol == true )
				{ 
					clasificationDataTable.Columns.Add( columnArr );
					if( dtHistory != null )
						dtHistory.Columns.Add( new DataColumn( columnArr.ColumnName, columnArr.DataType ) );
					dimsToUpdate.Add( clasOLD.ClasificationDef.DimensionsIds[i] );
					elementRelatedColumnsNames.Add( columnArr.ColumnName );
				}

			}


			// A single upgrade pushes every column added above. Both upgrade outcomes are
			// recorded, and the result is returned in either case.
			result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", clasificationDataTable ) ) );
			if( dtHistory != null )
				result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", dtHistory ) ) );
			return result;
		}
		/// <summary>
		/// Fills the element-id column first, then each dimension column, each in the
		/// classification table and then in history. It stops at the first failing update, which
		/// can leave some columns filled and others not.
		/// </summary>
		private static IResult _UpdateNewColumnsInMixedTable( IClasification clasOLD, DataTable clasificationDataTable, DataTable dtHistory, DataColumn ClasificationElementIdCol, List<string> elementRelatedColumnsNames )
		{
			CResult result = new CResult( "_UpdateNewColumnsInMixedTable" );
			if( result.Check( _UpdateNewColumnInMixedTable( clasOLD, clasificationDataTable, ClasificationElementIdCol.ColumnName ) ).Error == true )
				return result;

			if( dtHistory != null )
				if( result.Check( _UpdateNewColumnInMixedTable( clasOLD, dtHistory, ClasificationElementIdCol.ColumnName ) ).Error == true )
					return result;


			//Wype³nia kolumny innymi wartoœciami
			foreach( string colName in elementRelatedColumnsNames )
			{
				if( result.Check( _UpdateNewColumnInMixedTable( clasOLD, clasificationDataTable, colName ) ).Error == true )
					return result;

				if( dtHistory != null )
					if( result.Check( _UpdateNewColumnInMixedTable( clasOLD, dtHistory, colName ) ).Error == true )
						return result;
			}
			return result;
		}

		/// <summary>
		/// Builds one update that copies a sibling column into columnName. The sibling's name is
		/// columnName plus ClasGuidColumnName when UseIntFK is true, or columnName plus "INT"
		/// otherwise. For example, a column "D1" with UseIntFK false is filled from "D1INT". The
		/// sibling must exist, because a missing name makes the DataColumnCollection indexer return
		/// null.
		/// </summary>
		private static IDALResult _UpdateNewColumnInMixedTable( IClasification clasOLD, DataTable table, string columnName )
		{
			// The result columns list every column of the table being updated.
			IResultColumn[] resultCols = DALMaker.MakeSelectItems( new DataTable[1] { table } );

			IUpdateItem upItem = null;
			if( clasOLD.UseIntFK == true )
				upItem = new CUpdateColumn(table.Columns[columnName], table.Columns[columnName + ClasGuidColumnName]);
			else
				upItem = new CUpdateColumn(table.Columns[columnName], table.Columns[columnName + "INT"]);

			return DALFExec.ExecuteCmd( new CDALUpdateRequest( table, new IUpdateItem[1] { upItem }, resultCols ) );
		}


		/// <summary>
		/// Drops the suffixed source columns once their values have been copied. The dimension
		/// siblings go first and the element-id sibling last, and each batch is followed by an
		/// upgrade of the classification table and then of history. Removal uses the same suffix
		/// rule as _UpdateNewColumnInMixedTable.
		/// </summary>
		private static IResult _RemoveMixedColumns( IClasification clasOLD, DataTable clasificationDataTable, DataTable dtHistory, DataColumn ClasificationElementIdCol, List<string> elementRelatedColumnsNames )
		{
			CResult result = new CResult( "_RemoveMixedColumns" );

			//usuwa nadmiarowe kolumny
			foreach( string colName in elementRelatedColumnsNames )
			{
				if( clasOLD.UseIntFK == true )
				{
					clasificationDataTable.Columns.Remove( colName + ClasGuidColumnName );
				}
				else
				{
					clasificationDataTable.Columns.Remove( colName + "INT" );
				}
			}
			if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", clasificationDataTable ) ) ).Error == true )
				return result;

			if( dtHistory != null ) //history mo¿e byæ null
			{
				foreach( string colName in elementRelatedColumnsNames )
				{
					if( clasOLD.UseIntFK == true )
					{
						dtHistory.Columns.Remove( colName + ClasGuidColumnName );
					}
					else
					{
						dtHistory.Columns.Remove( colName + "INT" );
					}
				}

				if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", dtHistory ) ) ).Error == true )
					return result;
			}

			//pierwsza kolumna jest zawsze usuwana bo stara nie istnieje   
			if( clasOLD.UseIntFK == true )
			{
				clasificationDataTable.Columns.Remove( ClasificationElementIdCol.ColumnName + ClasGuidColumnName );
			}
			else
			{
				clasificationDataTable.Columns.Remove( ClasificationElementIdCol.ColumnName + "INT" );
			}
			if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", clasificationDataTable ) ) ).Error == true )
				return result;
			if( dtHistory != null ) //history mo¿e byæ null
			{
				if( clasOLD.UseIntFK == true )
				{
					dtHistory.Columns.Remove( ClasificationElementIdCol.ColumnName + ClasGuidColumnName );
				}
				else
				{
					dtHistory.Columns.Remove( ClasificationElementIdCol.ColumnName + "INT" );
				}
				// This final history upgrade is recorded without an early return.
				result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandUpgradeTable", dtHistory ) ) );
			}
			return result;
		}

		/// <summary>
		/// Reverse of mixing. The table must already hold a suffixed sibling for the element-id
		/// column and for each added dimension column, because the copy and removal steps look them
		/// up by name. After the copy, the database default is dropped, the key is rebuilt on the
		/// element-id column, and foreign keys are installed for the new classification.
		/// </summary>
		private static IResult _RemixClasificationDataTable( IClasification clasOLD, IClasification clasNew, DataTable clasificationDataTable, DataTable dtHistory, DataTable classifiedTable )
		{
			CResult result = new CResult( "Remiksowanie tabeli klasyfikacji" );

			try
			{
				DataColumn ClasificationElementIdCol = null;
				List<string> elementRelatedColumnsNames = new List<string>();

				// The add step's result is recorded, but the flow continues to the copy step
				// either way.
				result.Check( _AddNewColumnsToMixedClasTable( clasOLD, clasificationDataTable, dtHistory, out ClasificationElementIdCol, out elementRelatedColumnsNames ) );

				//kopiuje id  
				DataTable dtElementsClasTable = new DataSetClasifications.ElementsDataTable();
				if( SessionData.ClasificationTablesDataSet.Tables.Contains( dtElementsClasTable.TableName ) == true )
					dtElementsClasTable = SessionData.ClasificationTablesDataSet.Tables[dtElementsClasTable.TableName];
				else
					SessionData.ClasificationTablesDataSet.Tables.Add(dtElementsClasTable);

				result.Check( _UpdateNewColumnsInMixedTable( clasOLD, clasificationDataTable, dtHistory, ClasificationElementIdCol, elementRelatedColumnsNames ) );



				//usuwanie defaultów w bazie
				CDALRequest rqDef = DALMaker.MakeRequest( "EVRIVIKReservedCommandDropDEFAULT", clasificationDataTable );
				// The colName parameter names the element-id column whose database default is
				// dropped.
				rqDef.Parameters.Add( new DALParameter( "colName", System.Data.DbType.String, ClasificationElementIdCol.ColumnName ) );
				if( result.Check( DALFExec.ExecuteCmd( rqDef ) ).Error == true )	//Command= EVRIVIKReservedCommandDropDEFAULT
					return result;

				// Mirrors the dropped database default in memory, so new rows no longer get the -1
				// or Guid.Empty placeholder.
				ClasificationElementIdCol.DefaultValue = null;

				result.Check( _RemoveMixedColumns( clasOLD, clasificationDataTable, dtHistory, ClasificationElementIdCol, elementRelatedColumnsNames ) );

				//ustawienie PK    
				clasificationDataTable.PrimaryKey = new DataColumn[1] { ClasificationElementIdCol };


				foreach( System.Data.Constraint constr in clasificationDataTable.Constraints )
				{
					if( constr is UniqueConstraint )
					{
						UniqueConstraint uqConstr = constr as UniqueConstraint;
						if( uqConstr.IsPrimaryKey == true )
						{
							// For example, a new table name "Clas7" yields the key name
							// "PK_Clas7". The loop breaks at the first match, since a table has
							// one primary key.
							uqConstr.ConstraintName = "PK_" + clasNew.TableName;
							break;
						}
					}
				}

				if( result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandCreatePK", clasificationDataTable ) ) ).Error == true )	//Command= EVRIVIKReservedCommandCreatePK
					return result;

				// Foreign keys are prepared against the new table name and cover the added
				// dimension columns. Relations are installed only if that preparation succeeded.
				if( result.Check( _PrepareAllFKs( clasNew, clasificationDataTable, clasNew.TableName, classifiedTable, elementRelatedColumnsNames ) ).Success == false )
					return result;


				result.Check( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandInstallRelations", clasificationDataTable ) ) );	//Command= EVRIVIKReservedCommandInstallRelations

				if( result.Success == false )
					return result;
			}
			catch( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}


		/// <summary>
		/// Reads the distinct values of the classifications TableName column. Null values are
		/// skipped, and names stays empty when the query fails or returns no reader.
		/// </summary>
		private static IResult _GetAllClasificationsTableNames( out List<string> names )
		{
			CResult result = new CResult( "Odczyt nawz tabel wszystkich klasyfikacji" );

			names = new List<string>();

			DataSetClasifications.ClasificationsDataTable dtClasificationsTable = new DataSetClasifications.ClasificationsDataTable();

			IDALResult dalRes = DALFExec.ExecuteCmd( new CDALRequest( dtClasificationsTable, new IResultColumn[1] { new CResultColumn( dtClasificationsTable.TableNameColumn ) }, null, null, null, null, ResultSetModifiers.Distinct ) );
			if( result.Check( dalRes ).Success == false || dalRes.DataReader == null )
				return result;

			// The using block disposes the reader even if reading throws.
			using( DALDataReader reader = dalRes.DataReader )
			{
				while( reader.Read() )
				{
					if( reader.IsDBNull( dtClasificationsTable.TableNameColumn.ColumnName ) == false )
						names.Add( reader.GetString( dtClasificationsTable.TableNameColumn.ColumnName ) );
				}
			}

			return result;
		}


		/// <summary>
		/// Sets exists to true only when a row is found. When GuidId is not empty, only the session
		/// cache is consulted. Otherwise the table is queried by GuidColumn when Kind has the
		/// Global bit, or by IntId when it does not.
		/// </summary>
		public static IResult ClasificationExists( IIdentifier clasificationId, out bool exists )
		{//grant-ok //grant-fun-ok

			exists = false;
			CResult result = EVRIVIKParamsValidator.Validate( ClasificationsResources.GetClasificationDef, new IParamValidator[] { new CParamValidator( "clasificationId", clasificationId ) } );

			if( result.Success == false )
				return result;

			//powoduje wyjœcie jeœli nie jest mo¿liwa inicylizacja
			result.Check( Initialize() );
			if( result.Success == false )
				return result;


			try
			{
				using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{//jeœli zapis to blokujemy do zakoñczenia transakcji a jeœli odczyt to do dokoñczenia czeytania

					DataSetClasifications.ClasificationsRow row = null;
					DataSetClasifications.ClasificationsDataTable dtClasificationsTable = new DataSetClasifications.ClasificationsDataTable();
					if( clasificationId.GuidId != System.Guid.Empty )
					{
						// Any cache miss reloads the whole cache once, then looks again; a row
						// still missing leaves exists false with no error added.
						if( SessionData.GetClasFromCache( clasificationId.GuidId ) == null )//ReadClasificationsCache
							_ReadClasificationsCache();

						row = SessionData.GetClasFromCache( clasificationId.GuidId );
					}
					else
					{
						if( ( clasificationId.Kind & IdentifierKind.Global ) != 0 )
						{
							result.Add( DALFExec.ExecuteCmd( DALMaker.MakeReadRequest( dtClasificationsTable,
								new ICondition[1] { new CCondition( dtClasificationsTable.GuidColumn, clasificationId.GuidId ) } ) ) );
						}
						else
						{
							result.Add( DALFExec.ExecuteCmd( DALMaker.MakeReadRequest( dtClasificationsTable,
							new ICondition[1] { new CCondition( dtClasificationsTable.IdColumn, clasificationId.IntId ) } ) ) );
						}
						// A failed query returns with exists still false.
						if( result.Success == false )
							return result;

						if( dtClasificationsTable.Rows.Count > 0 )
							row = dtClasificationsTable[0];
					}
					if( row != null )
						exists = true;
				}
			}
			catch( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		/// <summary>
		/// On success, clasification holds the row plus its definition, loaded by the row's integer
		/// ClasificationsDefId with an empty Guid. When no row is found, clasification stays null;
		/// the result may carry the not-found warning from the row lookup.
		/// </summary>
		public static IResult GetClasification( IIdentifier clasificationId, out IClasification clasification )
		{//grant-ok //grant-fun-ok
			clasification = null;

			CResult result = EVRIVIKParamsValidator.Validate( ClasificationsResources.GetClasification, new IParamValidator[] { new CParamValidator( "clasificationId", clasificationId, CIdentifier.IsNullOrEmpty( clasificationId ) == false ) } );
			// CResult converts to bool, so this returns on a failed validation or a failed
			// initialisation.
			if( !result || !result.Check( Initialize() ) )
				return result;

			try
			{
				using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{//jeœli zapis to blokujemy do zakoñczenia transakcji a jeœli odczyt to do dokoñczenia czeytania

					DataSetClasifications.ClasificationsRow rowExtended = null;
					if( result.Check( _GetClasification( clasificationId, out rowExtended ) ) == false )
						return result;

					if( rowExtended != null )
					{
						CClasification clas = new CClasification( rowExtended );
						IClasificationDef def = null;
						if( result.Check( _GetClasificationDef( new CIdentifier( rowExtended.ClasificationsDefId, Guid.Empty ), out def ) ) == false )
							return result;
						clas.ClasificationDef = def;
						clasification = clas;
					}
				}
			}
			catch( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}
		/// <summary>
		/// Uses the definitions cache by default.
		/// </summary>
		private static IResult _GetClasification( IIdentifier clasificationId, out IClasification clasification )
		{
			return _GetClasification( clasificationId, true, out clasification );
		}
		/// <summary>
		/// Goes through _GetClasificationWithCheck, so an unknown id becomes an error here rather
		/// than a null result.
		/// </summary>
		private static IResult _GetClasification( IIdentifier clasificationId, bool useDefsCache, out IClasification clasification )
		{//grant-ok
			clasification = null;

			CResult result = new CResult( ClasificationsResources.GetClasification );


			DataSetClasifications.ClasificationsRow clRow = null;
			if( result.Check( _GetClasificationWithCheck( clasificationId, out clRow ) ) == false )
				return result;


			if( clRow != null )
			{
				CClasification clas = new CClasification( clRow );
				IClasificationDef def = null;
				if( result.Check( _GetClasificationDef( new CIdentifier( clRow.ClasificationsDefId, Guid.Empty ), useDefsCache, out def ) ) == false )
					return result;
				clas.ClasificationDef = def;
				clasification = clas;
			}
			return result;
		}
		/// <summary>
		/// Returns the raw row without its definition, under the same validation, initialisation
		/// and state lock as the other public reads.
		/// </summary>
		public static IResult GetClasification( IIdentifier clasificationId, out DataSetClasifications.ClasificationsRow clasificationRow )
		{//grant-ok //grant-fun-ok //odczyt stringów (nazwy i opisy)
			clasificationRow = null;

			CResult result = EVRIVIKParamsValidator.Validate( ClasificationsResources.GetClasification, new IParamValidator[] { new CParamValidator( "clasificationId", clasificationId, CIdentifier.IsNullOrEmpty( clasificationId ) == false ) } );
			if( !result || !result.Check( Initialize() ) )
				return result;

			try
			{
				using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
				{//jeœli zapis to blokujemy do zakoñczenia transakcji a jeœli odczyt to do dokoñczenia czeytania
					if( result.Check( _GetClasification( clasificationId, out clasificationRow ) ) == false )
						return result;
				}
			}
			catch( Exception ex )
			{
				result.Add( ex );
			}

			return result;
		}

		/// <summary>
		/// Turns a null row into a ClasificationNotFoundException with an info message. This covers
		/// the cache path too, which returns null without adding any warning.
		/// </summary>
		private static IResult _GetClasificationWithCheck( IIdentifier clasificationId, out DataSetClasifications.ClasificationsRow clasificationRow )
		{//grant-ok
			clasificationRow = null;

			CResult result = EVRIVIKParamsValidator.Validate( ClasificationsResources.GetClasificationDef, new IParamValidator[] { new CParamValidator( "clasificationId", clasificationId, CIdentifier.IsNullOrEmpty( clasificationId ) == false ) } );

			if( result.Check( _GetClasification( clasificationId, out clasificationRow ) ) == false )
				return result;


			if( clasificationRow == null )
			{
				result.Add( new ClasificationNotFoundException( clasificationId ) );
				result.AddInfo( ClasificationsResources.ClasificationNotFoundExceptionText );
				return result;
			}
			return result;
		}
		/// <summary>
		/// Loads every classification row and adds each one to the session cache; a failing load is
		/// passed to EVRIVIKUtility.Verify.
		/// </summary>
		private static void _ReadClasificationsCache()
		{//grant-ok
			DataSetClasifications.ClasificationsDataTable dtClasificationsTable = new DataSetClasifications.ClasificationsDataTable();
			EVRIVIKUtility.Verify( _GetAllClasifications( out dtClasificationsTable ) );

			for( int i = 0; i < dtClasificationsTable.Count; i++ )
			{
				SessionData.AddClasToCache( dtClasificationsTable[i] );
			}
		}
		/// <summary>
		/// Core row lookup. A non-empty Guid is served only from the cache, with one full reload on
		/// a miss, and returns at once, possibly null. Otherwise the table is queried and the first
		/// matching row is taken.
		/// </summary>
		private static IResult _GetClasification( IIdentifier clasificationId, out DataSetClasifications.ClasificationsRow clasificationRow )
		{//grant-ok
			clasificationRow = null;

			CResult result = EVRIVIKParamsValidator.Validate( ClasificationsResources.GetClasificationDef, new IParamValidator[] { new CParamValidator( "clasificationId", clasificationId, CIdentifier.IsNullOrEmpty( clasificationId ) == false ) } );
			try
			{
				DataSetClasifications.ClasificationsDataTable dtClasificationsTable = new DataSetClasifications.ClasificationsDataTable();

				if( clasificationId.GuidId != System.Guid.Empty )
				{
					if( SessionData.GetClasFromCache( clasificationId.GuidId ) == null )//ReadClasificationsCache
						_ReadClasificationsCache();

					clasificationRow = SessionData.GetClasFromCache( clasificationId.GuidId );
					return result;
				}
				else
				{
					if( ( clasificationId.Kind & IdentifierKind.Global ) != 0 )
					{
						result.Add( DALFExec.ExecuteCmd( DALMaker.MakeReadRequest( dtClasificationsTable,
							new ICondition[1] { new CCondition( dtClasificationsTable.GuidColumn, clasificationId.GuidId ) } ) ) );
					}
					else
					{
						result.Add( DALFExec.ExecuteCmd( DALMaker.MakeReadRequest( dtClasificationsTable,
						new ICondition[1] { new CCondition( dtClasificationsTable.IdColumn, clasificationId.IntId ) } ) ) );
					}
				}
				if( result.Success == false )
					return result;

				if( dtClasificationsTable.Rows.Count > 0 )
				{
					clasificationRow = dtClasificationsTable[0];
					return result;
				}

				// Reaching this point means the query matched no rows, so a
				// ClasificationNotFoundWarning and its message are added, and the row stays null.
				if( clasificationRow == null )
				{
					ClasificationNotFoundWarning excRow = new ClasificationNotFoundWarning( clasificationId );
					result.Add( excRow );
					result.AddInfo( excRow.Message );
					return result;
				}
			}
			catch( Exception ex )
			{
				result.Add( ex );
			}
			return result;
		}
		/// <summary>
		/// Wraps the looked-up row in a CClasification whatever the lookup result was, and returns
		/// that result unchanged.
		/// </summary>
		private static IResult _GetClasification( IIdentifier clasificationId, out IIdentifiable clasification )
		{
			DataSetClasifications.ClasificationsRow dr;
			CResult result = (CResult)_GetClasification( clasificationId, out dr );
			IClasification cc = new CClasification( dr );
			clasification = cc;
			return result;
		}


		/// <summary>
		/// Wraps the reader in a lazy DREnumerable only when the reader request succeeds; otherwise
		/// clsfs stays null. The reader is passed on to the enumerable and not disposed here.
		/// </summary>
		private static IResult _GetClasifications( out DREnumerable<CClasification> clsfs, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols )
		{//functionality-big-ok
			clsfs = null;
			DALDataReader reader = null;
			CResult result = ( CResult )_GetClasificationsReader( out reader, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols );

			if( result )
				clsfs = new DREnumerable<CClasification>( reader );

			return result;
		}

	}
}
