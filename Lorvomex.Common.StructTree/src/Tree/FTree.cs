/*
 * Manages named trees stored in the database, and sets itself up separately for each session. The
 * static constructor subscribes to session opening. Each new session resets per-session flags and
 * subscribes to firm logon and logoff and to entity registration. On logon, Initialize defines the
 * "FTree" context and its two keys and registers trees, nodes and tree relations with the criteria
 * and conflict services. Logoff tears the context down again. Every public operation calls
 * Initialize before touching data, and repeat calls cost little. Trees are read by GUID when one
 * is set and by integer Id otherwise, and are written through the reserved save command.
 */
using System;
using System.Data;
using System.Transactions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.StructTree.Tree
{
	//===============================================================================================================
	/// <summary>
	/// Obsługa drzewa
	/// </summary>
	public static partial class FTree
	{		
		#region Private constants
		/// <summary>
		/// Context name used to define and undefine the context; TreeUpgradeProcessor also uses it
		/// as the name of the old tree table.
		/// </summary>
		private const string CTX_FTREE					= "FTree";
		private const string CTX_KEY_TREE_STRUCT_CHANGED= "StructureChanged";
		private const string CTX_KEY_TREE_ATTR_CHANGED	= "AttributeChanged";
		#endregion
		
		#region Public fields
		/// <summary>
		/// Context key for structure changes. It is built in the static constructor, set to null in
		/// Initialize and deleted in Deinitialize.
		/// </summary>
		public static readonly IContextKey	CTX_FTREE_NODE;
		/// <summary>
		/// Context key for attribute changes, with the same lifecycle as CTX_FTREE_NODE.
		/// </summary>
		public static readonly IContextKey	CTX_FTREE_ATTR;
		#endregion
		
		#region Private properties
		/// <summary>
		/// Per-session state, stored in the current session under the type name "FTree". Every read
		/// fetches it from the session again, so each session has its own flags and context tag.
		/// </summary>
		private static CSessionData SessionData
		{
			get 
			{	
				string strSecDataName = typeof(FTree).Name;
				CSessionData data					= FCommonServer.CurrentSession.GetData<CSessionData>(strSecDataName);
				// Created on first use in a session and saved back, so later reads in the same
				// session return the same instance.
				if (data == null) 
				{
					data							= new CSessionData();
					FCommonServer.CurrentSession[strSecDataName]	= data;
				}
				return data;
			}
		}
		#endregion

		#region Contructor
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Konstruktor statyczny
		/// </summary>
		//---------------------------------------------------------------------------------------------------------------
		static FTree() 
		{
			// Both keys share the context name and differ only by key, so they are built once per
			// application domain. The context itself is defined per session in Initialize.
			CTX_FTREE_NODE					= new CContextKey(CTX_FTREE, CTX_KEY_TREE_STRUCT_CHANGED);
			CTX_FTREE_ATTR					= new CContextKey(CTX_FTREE, CTX_KEY_TREE_ATTR_CHANGED);
			// Subscribed once, from the static constructor. Everything else that depends on the
			// session is hooked up in the handler, each time a session opens.
			FCommonServer.SessionOpened		+= new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Obsługa zdarzenia wystąpienia nowej sesji
		/// </summary>
		/// <param name="sender">Obiekt zgłaszający zdarzenie</param>
		/// <param name="e">Argumenty</param>
		//---------------------------------------------------------------------------------------------------------------
		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			// A new session starts uninitialized, so the first logon or public call runs
			// Initialize in full.
			SessionData.Initialized.State	= false;
			SessionData.Initializing.State	= false;
			
			//Rejestracja obsługi zdarzeń potrzebnych do prawdiłowego działania refleksji
			FApplication.FirmLoggedOn		+= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
			// Logoff calls Deinitialize, which removes the context and clears the Initialized
			// flag, so the next logon initializes again.
			FApplication.FirmLoggedOff		+= new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
			
			// Rejestracja obsługi zdarzenia rejestracji encji przez Menadżera końcówki bazodanowej
			DALFRegistration.RegisterEntitiesEvent	+= new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Obsługa zdarzenia rejestracji encji przez Menadżera końcówki bazodanowej
		/// </summary>
		/// <param name="e">Argumenty zdarzenia</param>
		/// <returns>Rezultat wykonania</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
		{
			// Registers the DSTree tables with the default DAL registration and supplies
			// TreeUpgradeProcessor, which converts old table contents when a table's version
			// changes.
			CResult result					= new CResult("DSTree_RegisterEntitiesEvent");
			DSTree ds						= new DSTree();

			result.Add(DALFRegistration.RegisterEntitiesDefault(ds, new TableUpgradeEventHandler(TreeUpgradeProcessor)));

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Upgrade Processor.
		/// </summary>
		/// <returns>Rezultat aktualizacji tabeli</returns>
		private static IResult TreeUpgradeProcessor(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion)
		{
			// Converts one table during a schema upgrade. Version 1 of the tree and node tables is
			// filled here from old data. Version 1 of the relation table is filled as a side
			// effect of the node conversion. Any other table or version goes to
			// FDALUpgrader.DefaultUpgradeProcessor.
			CResult result = new CResult("EffPermUpgradeProcessor");

			// The old and new DataSets are needed because the conversion reads sibling tables and
			// writes into them, not just the table being passed in.
			DataSet oldDs			= oldTable.DataSet;
			DataSet newDs			= newTable.DataSet;

			try
			{
				// Stays false only when the table is none of the three tree tables. Such a table
				// gets the default processing at the end.
				bool isEntity = false;
				DSTree.TreeDataTable treeTable = new DSTree.TreeDataTable();
				if (newTable.TableName == treeTable.TableName)
				{
					isEntity = true;
					if (newTableVersion == 1)
					{
						// Copies rows from the old dataset's "FTree" table, ignoring columns the
						// new schema lacks. Each row is then marked Added so that saving inserts
						// it rather than treating it as unchanged.
						newTable.Merge(oldDs.Tables[CTX_FTREE], false, MissingSchemaAction.Ignore);
						foreach (var row in newTable.Rows)
						{
							((DataRow)row).SetAdded();
						}
					}
					else
					{
						return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
					}
				}
				else
				{
					DSTree.TreeRelationDataTable treeRelationTable = new DSTree.TreeRelationDataTable();
					if (newTable.TableName == treeRelationTable.TableName)
					{
						isEntity = true;
						// At version 1 nothing is done for the relation table itself. Its rows are
						// written while the nodes table is converted.
						if (newTableVersion != 1)
						{
							return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
						}
					}

					// This check also runs after the relation-table branch, but a table name
					// matches at most one of the two checks.
					DSTree.NodesDataTable nodesTable = new DSTree.NodesDataTable();
					if (newTable.TableName == nodesTable.TableName)
					{
						isEntity = true;
						if (newTableVersion == 1)
						{
							//konwersja drzew:
							DataTable dataOldNodes = oldDs.Tables["FNodes"];
							// Relation rows go straight into the new dataset's TreeRelation table,
							// next to the node rows being built.
							DataTable dataNewRelation = newDs.Tables["TreeRelation"];

							// Each old node yields one node row (Id, Name) and one relation row
							// (tree, parent, node).
							foreach (DataRow dataRow in dataOldNodes.Rows)
							{
								int nodeId = (int)dataRow["Id"];
								int nodeTreeId = (int)dataRow["Tree"];
								int nodeParentNodeId = (int)dataRow["Parent"];
								string nodeName = (string)dataRow["Name"];
								// A non-positive parent marks a root, and the root is stored as
								// its own parent. Example: old row Id 5, Tree 1, Parent 0 gives
								// node row (5, name) and relation row (1, 5, 5).
								if(nodeParentNodeId <= 0)
								{
									nodeParentNodeId = nodeId;
								}
								newTable.Rows.Add(nodeId, nodeName);
								dataNewRelation.Rows.Add(nodeTreeId, nodeParentNodeId, nodeId);
							}
						}
						else
						{
							return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
						}
					}

				}

				// Tables outside the tree set are passed through the default upgrader unchanged.
				if (!isEntity)
				{
					return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
				}
			}
			catch (Exception exc)
			{
				// A conversion error is put into the result instead of being thrown, so the
				// registration caller sees it as a failed result.
				result.Add(exc);
			}
			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Obsługa zdarzenia powstania kontekstu firmy
		/// </summary>
		/// <param name="sender">Obiekt zgłaszający zdarzenie</param>
		/// <param name="args">Argumenty zdarzenia</param>
		/// <returns>Rezultat wykonania obsługi zdarzenia</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
		{
			// Logon initializes eagerly. The public methods call Initialize again anyway, so they
			// also work when this has not run yet.
			return Initialize();
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Obsługa zdarzenia wylogowania się z firmy
		/// </summary>
		/// <param name="sender">Obiekt zgłaszający zdarzenie</param>
		/// <param name="args">Argumenty zdarzenia</param>
		/// <returns>Rezultat wykonania obsługi zdarzenia</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
		{
			return Deinitialize();
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Inicializuje klasę <c>FTree</c>
		/// </summary>
		/// <returns>Rezultat inicjalizacji</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult Initialize()
		{
			// Sets up the context and registrations once per session. Initialized is set only
			// after every step got through without an exception. If one throws, the flag stays
			// false and the next call tries again.
			CResult result					= CResult.New(Resource.FTreeInitialize);

			// The lock is taken on the session's own flag object, so concurrent calls in the same
			// session are serialized. Different sessions do not block each other.
			lock (SessionData.Initialized) //Inicjalizacja jest atomowa
			{
				if (SessionData.Initialized)	//Już zainicjalizowana
					return result;

				// C# locks are re-entrant. If code run during registration calls Initialize again
				// on the same thread, it gets past the lock and returns here instead of
				// registering twice.
				if (SessionData.Initializing)	//Trwa inicjalizacja
					return result;

				try
				{
					SessionData.Initializing.State = true;

					bool definedCtx;
					// The context may already exist. It is defined only when missing, so
					// StrCtxFTreeTag is updated only when this call defines it.
					result.Check(FContext.IsContextDefined(CTX_FTREE, out definedCtx));
					if (!definedCtx)
					{
						string strTag;

						result.Check(FContext.DefineContext(CTX_FTREE, out strTag));
						// The tag returned here is needed later by Deinitialize to undefine the
						// context.
						SessionData.StrCtxFTreeTag	= strTag;
					}

					// Both keys start each session with a null value.
					result.Check(FContext.SetValue(CTX_FTREE_NODE, null));
					result.Check(FContext.SetValue(CTX_FTREE_ATTR, null));

					// Trees, nodes and tree relations are each registered with FCriteria twice.
					// The first time supplies their condition fields and similar-object lookups.
					// The second, for GUID agreement, supplies their table type, a reader and a
					// single-object getter.
					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject(
														"Drzewo",
														typeof(CTree),
														GetCriterionConditionFields,
														GetSimilarObjects,
														GetSimilarObjectsId)));

					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(
														2,
														"Drzewo",
														typeof(CTree),
														null,
														typeof(DSTree.TreeDataTable),
														null,
														_GetTreesReader,
														_GetTree)));

					// Trees are also registered with the conflict service, using the same get,
					// save and remove paths as the public API, through adapters that take and
					// return IIdentifiable.
					EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject(
														"Drzewo",
														typeof(CTree),
														_GetTree,
														_SaveTree,
														RemoveTree,
														GetTableAndJoinCriteria,
														GetConflictColumns)));

					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject(
														"Węzeł",
														typeof(CNode),
														GetNodeCriterionConditionFields,
														GetNodeSimilarObjects,
														GetNodeSimilarObjectsId)));

					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(
														3,
														"Węzeł",
														typeof(CNode),
														null,
														typeof(DSTree.NodesDataTable),
														null,
														_GetNodeReader,
														_GetNode)));

					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject(
														"Relacja drzewa",
														typeof(Lorvomex.Common.StructTree.Struct.CTreeRelation),
														GetTreeRelCriterionConditionFields,
														GetTreeRelSimilarObjects,
														GetTreeRelSimilarObjectsId)));

					EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(
														4,
														"Relacja drzewa",
														typeof(Lorvomex.Common.StructTree.Struct.CTreeRelation),
														null,
														typeof(DSTree.TreeRelationDataTable),
														null,
														_GetTreeRelReader,
														_GetTreeRel)));

					// Only reached when no step above threw, marking the session as ready.
					SessionData.Initialized.State	= true;       
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				finally
				{
					// Runs on success and on failure, so a failed attempt does not leave the
					// session looking busy.
					SessionData.Initializing.State	= false;       
				}
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Dezinicjalizuje klasę <c>FTree</c>
		/// </summary>
		/// <returns>Rezultat dezinicjalizacji</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult Deinitialize()
		{
			// Reverses Initialize under the same lock. It returns at once when nothing was
			// initialized or when an initialization is running.
			CResult result					= EVRIVIKParamsValidator.Validate(Resource.FTreeDeinitialize);

			lock (SessionData.Initialized) //Dezinicjalizacja jest atomowa
			{
				if (!SessionData.Initialized)	//Nie zainicjalizowana
					return result;

				if (SessionData.Initializing)	//Trwa inicjalizacja
					return result;

				try
				{
					// Initializing serves as a busy marker here too, so an Initialize entering on
					// the same thread during teardown returns at once.
					SessionData.Initializing.State	= true;

					result.Check(FContext.DeleteKey(CTX_FTREE_NODE));
					result.Check(FContext.DeleteKey(CTX_FTREE_ATTR));
					// Uses the tag saved when this session defined the context.
					result.Check(FContext.UnDefineContext(CTX_FTREE, SessionData.StrCtxFTreeTag));

					// Cleared only after all three calls returned, so the next logon or public
					// call initializes again.
					SessionData.Initialized.State	= false;
				}
				catch (Exception e)
				{
					result.Add(e);
				}
				finally
				{
					SessionData.Initializing.State	= false;
				}
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Statyczny konstruktor klasy
		/// </summary>
		//---------------------------------------------------------------------------------------------------------------
		public static void StaticConstruct()
		{
		}
		#endregion
		
		#region Public interface		
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Tworzy nowy obiekt drzewa
		/// </summary>
		/// <param name="iTree">Utworzony obiekt drzewa</param>
		/// <returns>Rezultat pobrania obiektu drzewa</returns>
		/// <remarks>Nie zwraca żadnego błędnego rezultatu</remarks>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult NewTree(	out ITree iTree)
		{
			// Nothing is read or saved. The object is only created in memory, and SaveTree is what
			// persists it.
			iTree							= null;
			CResult result					= new CResult("FTree.NewTree");

			//Inicjalizacja
			result.Add(Initialize());
			// If initialization fails, iTree stays null.
			if(result.Error)
			{				
				return result;
			}

			try
			{
				iTree						= new CTree();
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Tworzy obiekt drzewa o podanej nazwie i zwraca jego identyfikator
		/// </summary>
		/// <param name="name">Nazwa tworzonego drzewa</param>
		/// <param name="treeid">Identyfikator utworzonego drzewa</param>
		/// <returns>Rezultat utworzenia drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult CreateTree(string name, out IIdentifier treeid)
		{
			// Creates the tree only when no tree with this name exists yet. If one exists, its
			// identifier is returned and nothing is written, so repeated calls with the same name
			// yield the same tree.
			treeid							= null;
			CResult result					= EVRIVIKParamsValidator.Validate(Resource.ProcNewTree,
				new CParamValidator("name", name));
			if (!result)
			{
				result.AddInfo("Nie można utworzyć drzewa gdyż nazwa jest nieokreślona");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można utworzyć drzewa gdyż serwis hierarchii nie jest zainicjowany");
				return result;
			}

			try
			{		
				IResult res					= GetTreeByName(name, out treeid);
				// A successful lookup that leaves treeid null means the name is free.
				if(res.Success)
				{
					if (null == treeid)
					{
						DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
						// A new GUID is given to the row here. The integer Id comes from the
						// database.
						treeTable.AddTreeRow(name, Guid.NewGuid());

						IDALResult dalres			= DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", treeTable));
						if(dalres.Success)
						{
							// After the save, the tree is read back by name to obtain the
							// identifier the database assigned.
							IResult rres			= GetTreeByName(name, out treeid);
							if(!rres.Success)
							{
								result.Add(rres);
							}
						}
						else
						{
							result.Add(dalres);
						}
					}
				}
				else
				{
					result.Add(res);
				}
			}
			catch (Exception e) 
			{
				FTrace.TraceError(e.Message, "Tree.CreateTree");
				result.Add(e);
				result.AddInfo("Nie można utworzyć drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Usuwa obiekt drzewa z bazy danych
		/// </summary>
		/// <param name="tree">Obiekt drzewa</param>
		/// <returns>Rezultat usunięcia drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult RemoveTree(ITree tree)
		{
			// A null tree becomes CIdentifier.Empty, so the identifier overload's parameter check
			// decides the outcome.
			IIdentifier treeId				= tree != null ? tree.Id : CIdentifier.Empty;
			return RemoveTree(treeId);
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Usuwa obiekt drzewa z bazy danych
		/// </summary>
		/// <param name="treeid">Identyfikator drzewa</param>
		/// <returns>Rezultat usunięcia drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult RemoveTree(IIdentifier treeid)
		{
			// Removes the tree's root node and then the tree row. Both run in one transaction
			// scope, which is completed only when every step succeeded.
			CResult result					= EVRIVIKParamsValidator.Validate("FTree.DeleteTree",
				new CParamValidator("treeid", treeid));
			if (!result)
			{
				result.AddInfo("Nie można usunąć drzewa gdyż nie określono identyfikatora tego drzewa");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można usunąć drzewa gdyż serwis hierarchii nie jest zainicjowany");
				return result;
			}

			try
			{				
				//pobieranie identyfikatora węzła głównego.
				//może się okazać, że najpierw trzeba będzie rekursywnie usunąć wszystkie dzieci węzła głównego
				//zanim będzie on mógł sam zostać usunięty
				IIdentifier rootId		= null;
				// The root Id is looked up before anything is deleted, because the tree row can go
				// only after its node structure has been removed.
				result.Add(GetRootID(treeid, out rootId));
				if(!result.Success)
				{				
					return result;
				}

				// Najpierw pobierz dane z bazy danych tak aby prawidłowo zainicjować oryginał
				DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
				// Selects the row by GUID when the identifier has one and by integer Id otherwise.
				// Example: GuidId empty and IntId 7 reads the row with Id 7.
				IDALResult dalres		= DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(treeTable, treeid.GuidId != Guid.Empty ? 
					new CCondition(treeTable.GuidColumn, treeid.GuidId) :
					new CCondition(treeTable.IdColumn, treeid.IntId)));

				if(!dalres.Success)
				{				
					result.Add(dalres);
					return result;
				}

				// When no tree row matches, nothing is deleted and the result stays successful.
				if(treeTable.Count > 0)
				{
					using (var transScope = new TransScope(TransactionScopeOption.Required))
					{
						//uwaga na relacje rodzic-dziecko
						result.Add(RemoveNode(rootId));
						if(!result.Success)
						{
							// Returning here leaves the using block without calling Complete on
							// the scope.
							return result;
						}

						// The row is read first so that the save command sees it as an existing
						// row being deleted.
						treeTable.Rows[0].Delete();

						dalres				= DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", treeTable));
						if(!dalres.Success)
						{
							result.Add(dalres);
						}

						if (result.Success)
						{
							// Complete is reached only when both the node removal and the tree
							// save succeeded.
							transScope.Complete();
						}
					}
				}
			}
			catch (Exception e)
			{
				FTrace.TraceError(e.Message, "Tree.RemoveTree");
				result.Add(e);
				result.AddInfo("Nie można usunąć drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Usuwa obiekt drzewa z bazy danych
		/// </summary>
		/// <param name="name">Nazwa drzewa</param>
		/// <returns>Rezultat usunięcia drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult RemoveTreeByName(string name)
		{
			// Looks the tree up by name, then removes it by identifier. If the name is not found,
			// treeid is null, and the identifier overload's parameter check handles that.
			IIdentifier treeid				= null;
			CResult result					= new CResult("RemoveTreeByName");
			result.Add(GetTreeByName(name, out treeid));
			if (!result.Success)
				return result;
			result.Add(RemoveTree(treeid));
			return result;
		}

		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Odczytuje obiekt drzewa po podanym identyfikatorze
		/// </summary>
		/// <param name="treeId">Identyfikator drzewa</param>
		/// <param name="tree">Odczytany obiekt drzewa</param>
		/// <returns>Rezultat odczytania obiektu</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult _GetTree(IIdentifier treeId, out IIdentifiable tree)
		{
			// Adapter with the IIdentifiable signature expected by the criteria and conflict
			// registrations.
			ITree itree;
			IResult iresult = GetTree(treeId, out itree);
			tree = itree;
			return iresult;
		}

		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Odczytuje obiekt drzewa po podanym identyfikatorze
		/// </summary>
		/// <param name="treeId">Identyfikator drzewa</param>
		/// <param name="tree">Odczytany obiekt drzewa</param>
		/// <returns>Rezultat odczytania obiektu</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult GetTree(IIdentifier treeId, out ITree tree)
		{
			// Reading a tree that does not exist is not an error. The result is successful and
			// tree stays null, so callers must check for null.
			tree							= null;
			CResult result					= EVRIVIKParamsValidator.Validate(Resource.ProcReadTree, 
				new CParamValidator("treeId", treeId));
			if (!result)
			{
				result.AddInfo("Nie można odczytać obiektu drzewa gdyż nie określono identyfikatora tego drzewa");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można odczytać obiektu drzewa gdyż serwis hierarchii nie jest zainicjowany");
				return result;
			}

			try
			{				
				//pobranie z bazy danych nazwy i guid'a drzewa
				DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
				// The same GUID-or-Id choice as in RemoveTree.
				IDALResult dalres		= DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(treeTable, treeId.GuidId != Guid.Empty ? 
					new CCondition(treeTable.GuidColumn, treeId.GuidId) :
					new CCondition(treeTable.IdColumn, treeId.IntId)));

				//jeżeli odczyt z bazy się powiódł, to tworzę drzewo na podstawie danych z data w row
				if(dalres.Success)
				{
					if (treeTable.Count > 0)
					{
						// Only the first matching row is used.
						tree			= new CTree(treeTable[0].Id, treeTable[0].Guid, treeTable[0].Name);
					}
				}
				else
				{
					result.Add(dalres);
				}
			}
			catch (Exception e)
			{
				FTrace.TraceError(e.Message, "Tree.GetTree");
				result.Add(e);
				result.AddInfo("Nie można odczytać obiektu drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Odczytuje identyfikator obiektu taki drzewa z bazy danych
		/// </summary>
		/// <param name="name">Nazwa drzewa</param>
		/// <param name="treeid">Identyfikator obiektu drzewa</param>
		/// <returns>Rezultat odczytania identyfikatora</returns>
		//---------------------------------------------------------------------------------------------------------------
		public static IResult GetTreeByName(string name, out IIdentifier treeid)
		{
			// A name that is not found gives a successful result with treeid null. CreateTree
			// relies on this to tell that a name is free.
			treeid							= null;
			CResult result					= EVRIVIKParamsValidator.Validate(Resource.ProcReadTree, 
				new CParamValidator("name", name));
			if (!result)
			{
				result.AddInfo("Nie można odczytać identyfikatora drzewa gdyż nie określono nazwy tego drzewa");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można odczytać identyfikatora drzewa gdyż serwis hierarchii nie jest zainicjowany");
				return result;
			}

			try
			{				
				//pobranie z bazy danych identyfikatora i guid'a drzewa
				DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
				// Matched on name only. If several rows match, the first one supplies Id and GUID.
				IDALResult dalres		= DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(treeTable, 
                    new CCondition(treeTable.NameColumn, name)));

				//jeżeli odczyt z bazy się powiódł, to tworzę identyfikator na podstawie danych z row
				if(dalres.Success)
				{
					if (treeTable.Count > 0)
					{
						treeid			= new CIdentifier(treeTable[0].Id, treeTable[0].Guid);
					}
				}
				else
				{
					result.Add(dalres);
				}
			}
			catch (Exception e)
			{
				FTrace.TraceError(e.Message, "Tree.GetTreeByName");
				result.Add(e);
				result.AddInfo("Nie można odczytać identyfikatora drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Zapisuje nowy lub modyfikuje poprzednio utworzony obiekt drzewa
		/// </summary>
		/// <param name="iTree">Obiekt drzewa</param>
		/// <returns>Rezultat zapisania/modyfikacji obiektu drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult _SaveTree(IIdentifiable iTree)
		{
			// An object that is not an ITree reaches SaveTree as null, and SaveTree's parameter
			// check deals with it.
			return SaveTree(iTree as ITree);
		}

		/// <summary>
		/// Inserts or updates a tree. It updates when the tree's Id is set and a row with that Id
		/// or GUID exists, and inserts otherwise, including when the Id is empty.
		/// </summary>
		public static IResult SaveTree(ITree iTree)
		{
			// Initialization runs before the parameter check. An initialization error is returned
			// as it came back from Initialize.
			IResult result					= Initialize();
			if (result.Error)
				return result;

			CResult resultItem				= EVRIVIKParamsValidator.Validate("FTree.SaveTree",
				new CParamValidator("iTree", iTree));
			if (!resultItem.Success)
			{
				resultItem.AddInfo("Nie można zapisać obiektu drzewa gdyż ma on wartość NULL");
				return resultItem;
			}

			try
			{				
				bool bUpdate				= false;

				//jeżeli Id nie jest puste, to następuje sprawdzenie czy ten obiekt istnieje już w bazie danych
				//jeżeli obiekt istnieje - następuje modyfikacja, w przeciwnym razie dodanie nowego obiektu
				if(!iTree.Id.Equals(CIdentifier.Empty))
				{
					DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
					// MakeIdentifierCondition receives both the Id and GUID columns, so the
					// identifier's own parts decide how the row is matched.
					resultItem.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(treeTable,
						DALMaker.MakeIdentifierCondition(iTree.Id, treeTable.IdColumn, treeTable.GuidColumn))));

					if(resultItem.Success)
					{
						if (treeTable.Rows.Count > 0)			//Drzewo o podanym identyfikatorze istnieje
						{
							bUpdate				= true;			//Wybierz metodę modyfikacji
						}
					}
					else
					{
						// A failed read stops here, so a database error never turns into an
						// insert.
						return resultItem;
					}
				}

				//w zależności od istnienia poszukiwanego drzewa, dodaj lub zmodyfikuj drzewo
				if(!bUpdate)
				{
					// The ref parameter lets _AddTree write the stored Id back onto the caller's
					// object.
					resultItem.Check(_AddTree(ref iTree));
				}
				else
				{
					resultItem.Check(_ModifyTree(ref iTree));
				}
			}
			catch (Exception e)
			{
				FTrace.TraceError(e.Message, "Tree.SaveTree");
				resultItem.Add(e);
			}

			return resultItem;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Dodaje nowy obiekt drzewa
		/// </summary>
		/// <param name="iTree">Obiekt drzewa</param>
		/// <returns>Rezultat dodania drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult _AddTree(ref ITree iTree)
		{
			// Inserts a tree unless GetTree already finds one with its identifier. A found tree is
			// left unchanged and the call still succeeds.
			CResult result					= EVRIVIKParamsValidator.Validate("FTree._AddTree",
				new CParamValidator("iTree", iTree));
			if (result.Error) return result;

			result.Add(EVRIVIKParamsValidator.Validate("FTree._AddTree iTree parameter",
				new CParamValidator("iTree.Name", iTree.Name, string.Empty),
				new CParamValidator("iTree.Id", iTree.Id)));

			if (!result.Success)
			{
				result.AddInfo("Nie można dodać obiektu drzewa gdyż ma on wartość NULL albo nie wszystkie jego właściwości są określone");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if(!result)
			{
				return result;
			}

			try
			{
				ITree existing				= null;
				// This check in _AddTree is separate from the one in SaveTree, so a direct insert
				// never duplicates an existing row.
				IResult res					= GetTree(iTree.Id, out existing);
				if(res.Success)
				{
					if (null == existing)
					{
						DSTree.TreeDataTable treeTable	= new DSTree.TreeDataTable();
						// An existing GUID is kept, so an object with a preset GUID is stored
						// under that GUID. Otherwise a new one is generated.
						Guid treeGuid				= iTree.Id.GuidId != Guid.Empty ? iTree.Id.GuidId : Guid.NewGuid();
						treeTable.AddTreeRow(iTree.Name, treeGuid);

						IDALResult dalres			= DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", treeTable));
						if(dalres.Success)
						{
							// The tree is read back by the GUID it was stored with, and its Id is
							// given to the caller's object.
							IResult rres			= GetTree(new CIdentifier(treeTable[0].Id, treeGuid), out existing);
							if(!rres.Success)
							{
								result.Add(rres);
							}
							else if (existing != null)
							{
								// Writes the stored identifier onto the object that was passed in.
								// Through the ref chain this is the same object the SaveTree
								// caller holds.
								iTree.Id			= existing.Id;
							}
						}
						else
						{
							result.Add(dalres);
						}
					}
				}
				else
				{
					result.Add(res);
				}
			}
			catch (Exception e) 
			{
				FTrace.TraceError(e.Message, "Tree.AddTree");
				result.Add(e);
			}

			return result;
		}
		//---------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Modyfikuje obiekt drzewa
		/// </summary>
		/// <param name="iTree">Obiekt drzewa</param>
		/// <returns>Rezultat modyfikacji drzewa</returns>
		//---------------------------------------------------------------------------------------------------------------
		private static IResult _ModifyTree(ref ITree iTree)
		{
			// Renames an existing tree. It reads the current row, changes only Name, and saves the
			// row through the reserved save command.
			CResult result					= EVRIVIKParamsValidator.Validate("FTree._ModifyTree",
				new CParamValidator("iTree", iTree));
			if (result.Error)
				return result;

			result.Append(EVRIVIKParamsValidator.Validate("FTree._ModifyTree iTree parameter",
				new CParamValidator("iTree.Name", iTree.Name, string.Empty),
				new CParamValidator("iTree.Id", iTree.Id)));

			if (!result.Success)
			{
				result.AddInfo("Nie można zmodyfikować obiektu drzewa gdyż ma on wartość NULL albo nie wszystkie jego właściwości są określone");
				return result;
			}

			//Inicjalizacja
			result.Check(Initialize());
			if(!result)
			{
				return result;
			}

			try
			{
				DSTree.TreeDataTable treeTable		= new DSTree.TreeDataTable();
				// The row to modify is located by Id, not by name.
				IDALRequest req						= DALMaker.MakeReadRequest(treeTable, DALMaker.MakeIdentifierCondition(iTree.Id, treeTable.IdColumn, treeTable.GuidColumn));

				result.Add(DALFExec.ExecuteCmd(req));
				if(result.Success)
				{
					if (treeTable.Count > 0)
					{
						treeTable[0].Name			= iTree.Name;
						// Editing a row that was read from the database lets the save command
						// treat it as a modification.
						result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", treeTable)));
					}
					else
					{
						// When no tree has the Id, the result carries an exception instead of
						// throwing one.
						result.Add(new Exception(EVRIVIKUtility.FormatString("Nie odnaleziono drzewa o nazwie {0}", iTree.Name)));
					}
				}
			}
			catch (Exception e)
			{
				FTrace.TraceError(e.Message, "Tree.ModifyTree");
				result.Add(e);
			}

			return result;
		}
		#endregion
	}
}
