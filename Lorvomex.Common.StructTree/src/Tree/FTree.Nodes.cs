/*
 * Static helpers create, read, rename, look up and delete tree nodes stored through the DAL, and
 * report outcomes through IResult objects. Most public methods follow the same order: they
 * validate parameters with EVRIVIKParamsValidator, call Initialize and stop if it fails, then run
 * the DAL work inside a try block that traces exceptions and adds them to the result. Node
 * creation funnels into the CreateNode overload that takes a required Guid. It finds the parent's
 * tree in TreeRelation and writes a NodesFull row through SaveTreeNodes; CreateRoot writes its own
 * row the same way. SaveNode picks _AddNode or _ModifyNode by checking whether the node's
 * identifier is already stored. RemoveNode deletes a whole subtree inside a TransScope and stores
 * the change list in FContext.
 */
using System;
using System.Collections.Generic;
using System.Data;


using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.StructTree.Tree
{
    /// <summary>
    /// Metody służące do operacji na drzewach i zawartych w nich elementach
    /// </summary>
    public static partial class FTree
    {
        #region Operacje ogólne

        /// <summary>
        /// Sprawdza poprawność struktury i wartości instacji drzewa
        /// </summary>
        /// <param name="iTree">instacja drzewa którą należy sprawdzić</param>
        /// <param name="b">true - oznacza że instacja jest poprawna, false - w przeciwnym wypadku</param>
        /// <returns>jeśli wartość metody Code != RESULT_OK oznacza niepowodzenie w sprawdzeniu obiektu</returns>
        public static IResult ValidateTree(ITree iTree, out bool b)
        {
            // b is false only when the tree is null or its Name equals string.Empty, so a null
            // Name passes. b is computed before and independently of Initialize, so a true b can
            // come back with a failed result.
            b = !(iTree == null || iTree.Name == string.Empty);
            return Initialize();
        }

        #endregion

        #region Operacje związane z węzłem (NODE)
        /// <summary>
        /// Tworzy nową instancję węzła
        /// </summary>
        /// <param name="iNode">identyfikator nowowo utworzonego elementu</param>
        /// <returns>jeśli wartość metody Code != RESULT_OK oznacza niepowodzenie w utworzeniu obiektu</returns>
        public static IResult NewNode(out INode iNode)
        {
            // iNode is cleared first, so a failed Initialize or a throwing constructor leaves the
            // caller with null.
            iNode = null;
            CResult result = new CResult("FTree.NewNode");

            // Initialize's outcome is added to this result, and an error from it stops the method
            // before any node is built.
            result.Add(Initialize());
            if (result.Error)
            {
                return result;
            }

            try
            {
                iNode = new CNode();
            }
            catch (Exception ex)
            {
                // A constructor exception is recorded in the result instead of propagating, and
                // iNode then stays null.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Tworzy korzeń hierarchii w bazie danych, ok stałym identyfikatorze.
        /// </summary>
        /// <param name="treeid">Identyfikator istniejącej hierarchii</param>
        /// <param name="name">Unikalny identyfikator w ramach systemu korzenia - zwykle nazwa. Podanie unikalnej nazwy jest obowiązkowe</param>
        /// <param name="nodeid">Identyfikator utworzonego obiektu</param>
        /// <returns></returns>
        public static IResult CreateRoot(IIdentifier treeid, string name, out IIdentifier nodeid)
        {
            // nodeid starts as null, so every early return from validation or initialization hands
            // back null.
            nodeid = null;

            // Validation receives treeid together with null and CIdentifier.Empty as values to
            // test it against, and name on its own. If it fails, an info message is added and
            // nothing else runs.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcNewNode,
                                                            new CParamValidator("treeid", treeid, null, CIdentifier.Empty),
                                                            new CParamValidator("name", name));

            if (!result.Success)
            {
                result.AddInfo("Nie można utworzyć korzenia drzewa z powodu niewłaściwych parametrów wejściowych");
                return result;
            }

            // Initialize is checked only after the parameters, so bad input is reported even when
            // the service is not ready.
            result.Check(Initialize());
            if (!result)
            {
                result.AddInfo("Nie można utworzyć korzenia drzewa gdyż serwis hierarchii nie jest zainicjowany");
                return result;
            }

            try
            {
                // Because this check sits inside the try, a null treeid becomes an
                // ArgumentNullException that the catch records. It is reached before treeid.IntId
                // is read further down.
                if (treeid == null)
                {
                    throw new ArgumentNullException(Resource.TokenTreeId);
                }

				// GetRootID fills nodeid with any existing root. When the tree already has a root,
				// that id is returned and name is not used. Only a null or Empty nodeid leads to
				// inserting a new row.
				IResult tempResult = GetRootID( treeid, out nodeid );

				if( tempResult.Success )
				{
					if( nodeid == null || CIdentifier.Empty.Equals( nodeid ) )
					{
						// name is needed only on this create path, so the check lives here rather
						// than before the root lookup.
						if( name == null )
							throw new ArgumentNullException( Resource.TokenName );

			            DSTree.NodesFullDataTable nodestable = new DSTree.NodesFullDataTable();

			            // The new root row gets -1 as its first and third values, treeid.IntId as
			            // its tree, the given name and a fresh Guid. It is added to an in-memory
			            // table that SaveTreeNodes then persists.
			            DSTree.NodesFullRow row = nodestable.AddNodesFullRow(-1, treeid.IntId, -1, name, Guid.NewGuid());

						tempResult = SaveTreeNodes(nodestable);
						if( tempResult.Success )
						{
							// nodeid is built from the row only after a successful save. After a
							// failed save, nodeid keeps whatever GetRootID placed in it, and the
							// save errors go into the result.
							nodeid = new CIdentifier( row.Id, row.Guid );
						}
						else
							result.Add( tempResult );
					}
				}
				else
					result.Add( tempResult );
            }
            catch (Exception ex)
            {
                // Any exception, including the argument exceptions thrown above, is traced and
                // stored in the result. Callers therefore see failures only through the returned
                // result.
                FTrace.TraceError(ex.Message, "Tree.CreateRoot");
                result.Add(ex);
                result.AddInfo("Nie można utworzyć korzenia drzewa z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return result;
        }

        /// <summary>
        /// Tworzy nową instancję węzła i zapisuje ją w bazie danych
        /// </summary>
        /// <param name="parentid">Identyfikator obiektu macierzystego</param>
        /// <param name="name">nazwa węzła</param>
        /// <param name="row">Wiersz z tabeli z bazy. Nie jest zwracany obiekt INode, gdyż ten moze zostac tworzony na jawne żądanie.</param>
        /// <returns></returns>
        public static IResult CreateNode( IIdentifier parentid, string name, out DSTree.NodesFullRow row )
		{
			// This overload gives the node a fresh Guid and forwards to the Guid-taking overload,
			// which does all the validation and saving.
			return CreateNode( parentid, name, Guid.NewGuid(), out row );
		}

		/// <summary>
		/// Tworzy nową instancję węzła i zapisuje ją w bazie danych
		/// </summary>
		/// <param name="parentid">Identyfikator obiektu macierzystego</param>
		/// <param name="name">nazwa węzła</param>
		/// <param name="requiredGuid">Wymagany identyfikator GUID dla nowego węzła</param>
		/// <param name="row">Wiersz z tabeli z bazy. Nie jest zwracany obiekt INode, gdyż ten moze zostac tworzony na jawne żądanie.</param>
		/// <returns></returns>
		public static IResult CreateNode( IIdentifier parentid, string name, Guid requiredGuid, out DSTree.NodesFullRow row )
		{
            // row stays null on every failing path and is assigned only after SaveTreeNodes
            // succeeds.
            row = null;

            // Validation receives parentid with null and CIdentifier.Empty, plus name and
            // requiredGuid. The explicit checks inside the try repeat parts of this, so those
            // failures become recorded exceptions.
            CResult result = EVRIVIKParamsValidator.Validate(Resource.ProcNewNode,
                                                new CParamValidator("parentid", parentid, null, CIdentifier.Empty),
                                                new CParamValidator("name", name),
                                                new CParamValidator("requiredGuid", requiredGuid));

            if (!result.Success)
            {
                result.AddInfo("Nie można utworzyć podkatalogu w drzewie z powodu niewłaściwych parametrów wejściowych");
                return result;
            }

			result.Check( Initialize() );
			if( !result )
			{
                result.AddInfo("Nie można utworzyć podkatalogu w drzewie gdyż serwis hierarchii nie jest zainicjowany");
				return result;
			}

			try
			{
                if (parentid == null)
                {
                    throw new ArgumentNullException(Resource.TokenParentId);
                }

                if (name == null)
                {
                    throw new ArgumentNullException(Resource.TokenName);
                }

                // The parent must carry an integer id because the relation lookup below matches on
                // parentid.IntId. An identifier whose IntId is 0 is rejected here, even if it has
                // a Guid.
                if (parentid.IntId == 0)
                {
                    throw new ArgumentException(Resource.TokenParentId);
                }

                DSTree ds = new DSTree();

				// The join reads TreeRelation rows whose GChildNode equals the parent's Nodes.Id,
				// that is, the relation entries that list the parent as a child. The new node's
				// tree number is taken from these rows.
				IDALResult readresult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ds.TreeRelation,
					                                                 DALMaker.MakeSelectItems( new[] { ds.TreeRelation }, new[] { ds.Nodes} ),
					                                                  new IJoinCriteria[] { new CJoinCriteria( new[] { ds.Nodes.IdColumn }, new[] { ds.TreeRelation.GChildNodeColumn } ) },
					                                                  new ICondition[] { new CCondition(ds.Nodes.IdColumn, parentid.IntId) }  ) );



				// A failed read skips creation entirely, and only the DAL result is added to the
				// outcome.
				if (readresult.Success)
				{
					// The join result arrives in a table named LastJoinRead. Merging it into a
					// typed TreeRelationDataTable, which matches columns by name, gives typed
					// access to the Tree column.
					DataTable currentResult = readresult.ResultDataSet.Tables["LastJoinRead"];

					DSTree.TreeRelationDataTable tempRelationalTable = new DSTree.TreeRelationDataTable();

                    tempRelationalTable.Merge(currentResult);

				    // Without a relation row the parent belongs to no tree, so an
				    // InvalidOperationException is thrown and reaches the result through the
				    // catch.
				    if (tempRelationalTable.Rows.Count > 0)
				    {
				        // Only the first relation row is used. If the parent appears in several
				        // relation rows, the first one decides the new node's tree.
				        int tree = (tempRelationalTable.Rows[0] as DSTree.TreeRelationRow).Tree;


						DSTree.NodesFullDataTable nodestable = new DSTree.NodesFullDataTable();

						// The new row goes into the parent's tree with parentid.IntId as its
						// parent, the given name and requiredGuid. As in CreateRoot, its first
						// value is -1.
						DSTree.NodesFullRow dsrow = nodestable.AddNodesFullRow( -1, tree, parentid.IntId, name, requiredGuid );

						IResult saveresult = SaveTreeNodes(nodestable);
                        if (saveresult.Success)
                        {
                            // dsrow is handed out only after the save, so callers read the row as
                            // it stands once SaveTreeNodes has returned.
                            row = dsrow;
                        }
                        else
							result.Add( saveresult );

				    }
				    else
				    {
				        throw new InvalidOperationException(Resource.ErrorNoParent);
				    }
				}
				else
					result.Add(readresult);
			}
			catch (Exception ex)
			{
                FTrace.TraceError(ex.Message, "Tree.CreateNode");
				result.Add(ex);
                result.AddInfo("Nie można utworzyć podkatalogu w drzewie z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

            return result;
        }

        /// <summary>
        /// Tworzy nową instancję węzła i zapisuje ją w bazie danych
        /// </summary>
        /// <param name="parentid">Identyfikator obiektu macierzystego</param>
        /// <param name="name">nazwa węzła</param>
        /// <param name="nodeid">Identyfikator utworzonego obiektu</param>
        /// <returns></returns>
        public static IResult CreateNode(IIdentifier parentid, string name, out IIdentifier nodeid)
        {
            // nodeid stays null unless the inner CreateNode succeeds.
            nodeid = null;

            var result = new CResult("FTree.CreateNode");
            try
            {
                DSTree.NodesFullRow row  = null;

                // The row overload's result is merged here. A failure returns before row is read,
                // which matters because row is null on every failed path.
                result.Add(CreateNode(parentid, name, out row));

                if (!result.Success)
                    return result;

                // The returned identifier pairs the saved row's Id with its Guid.
                nodeid = new CIdentifier(row.Id, row.Guid);
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.CreateNode");
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Tworzy nową instancję węzła i zapisuje ją w bazie danych
        /// </summary>
        /// <param name="parentid">Identyfikator obiektu macierzystego</param>
        /// <param name="name">nazwa węzła</param>
        /// <param name="node">Przetwarzany węzeł drzewa</param>
        /// <returns></returns>
        public static IResult CreateNode(IIdentifier parentid, string name, out INode node)
        {
            node = null;

            var result = new CResult("FTree.CreateNode");
            try
            {
                DSTree.NodesFullRow row = null;

                result.Add(CreateNode(parentid, name, out row));

                if (!result.Success)
                    return result;

                // Same flow as the IIdentifier overload, except the whole saved row is passed to
                // the CNode constructor.
                node = new CNode(row);
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.CreateNode");
                result.Add(ex);
            }

            return result;
        }


        /// <summary>
        /// Zapisuje zawartość instacji węzła
        /// </summary>
        /// <param name="iNode">instacji węzła</param>
        /// <returns>jeśli wartość metody Code != RESULT_OK oznacza niepowodzenie zapisu</returns>
        public static IResult SaveNode(INode iNode)
        {
            // Here Initialize runs before parameter validation, the reverse of the other methods,
            // so an uninitialized service is reported even for a null iNode.
            IResult result = Initialize();
            if (result.Error)
            {
                return result;
            }

            var validateResult = EVRIVIKParamsValidator.Validate("FTree.SaveNode",
                                                           new CParamValidator("iNode", iNode));

            if (!validateResult.Success)
            {
                validateResult.AddInfo("Nie można zapisać podkatalogu w drzewie gdyż ma on wartość NULL");
                return validateResult;
            }

            try
            {
                bool exists = false;

                // An Empty identifier skips the lookup and always leads to _AddNode. Any other
                // identifier is looked up in Nodes with a condition built over IdColumn and
                // GuidColumn by MakeIdentifierCondition.
                if (!(iNode.Id.Equals(CIdentifier.Empty)))
                {
                    DSTree.NodesDataTable table = new DSTree.NodesDataTable();
                    validateResult.Add(DALFExec.ExecuteCmd((DALMaker.MakeReadRequest(table,
                                                                           DALMaker.MakeIdentifierCondition(iNode.Id,
                                                                                                           table.IdColumn,
                                                                                                           table.GuidColumn)))));

                    if (validateResult.Success)
                    {
                        if (table.Rows.Count > 0)
                        {
                            exists = true;
                        }
                    }
                    else
                    {
                        // A failed lookup returns at once, so neither add nor modify runs without
                        // knowing whether the node exists.
                        return validateResult;
                    }
                }

                // The choice depends only on whether the read found at least one row. Both helpers
                // take iNode by ref, but SaveNode received iNode by value, so a node replaced by
                // _AddNode does not reach the caller's variable.
                if (!exists)
                {
                    validateResult.Check(_AddNode(ref iNode));
                }
                else
                {
                    validateResult.Check(_ModifyNode(ref iNode));
                }
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.SaveNode");
                validateResult.Add(ex);
            }

            return validateResult;
        }


        /// <summary>
        /// Zmienia wartość instancji węzła i zapisuje ją w bazie danych
        /// </summary>
        /// <param name="iNode">obecny obiekt</param>
        /// <returns>jeśli wartość metody RESULT != RESULT_OK oznacza niepowodzenie w utworzeniu obiektu</returns>
        private static IResult _AddNode(ref INode iNode)
        {
            // A null iNode is reported before any property is read, because the second validation
            // dereferences iNode.Name and iNode.Id.
            var validateResult = EVRIVIKParamsValidator.Validate("FNode._AddNode",
                                                           new CParamValidator("iNode", iNode));

            if (validateResult.Error)
            {
                return validateResult;
            }

            // The second validation covers Name, given string.Empty as a value to test against,
            // and Id. Both must pass before Initialize is called.
            validateResult.Append(EVRIVIKParamsValidator.Validate("FNode._AddNode iNode parameter",
                                                            new CParamValidator("iNode.Name", iNode.Name, string.Empty),
                                                            new CParamValidator("iNode.Id", iNode.Id)));

            if (!validateResult.Success)
            {
                validateResult.AddInfo("Nie można utworzyć nowego podkatalogu w drzewie gdyż ma on wartość NULL albo nie wszystkie jego właściwości są określone");
                return validateResult;
            }

            validateResult.Check(Initialize());
            if (!validateResult)
            {
                return validateResult;
            }
            try
            {
                INode tmp = null;
                // GetNode succeeds with tmp null when nothing matches, and only then is a node
                // created. When a node with this id already exists, the method succeeds without
                // writing anything.
                IResult gNode = GetNode(iNode.Id, out tmp);

                if (gNode.Success)
                {
                    if (tmp == null)
                    {
                        // create node
                        DSTree.NodesFullRow row = null;

                        // The new row uses the node's ParentId and Name and keeps the caller's
                        // Guid through iNode.Id.GuidId. The stored node therefore answers to the
                        // Guid the caller chose.
                        validateResult.Add(
                            CreateNode(iNode.ParentId, iNode.Name, iNode.Id.GuidId, out row));

                        if (!validateResult.Success)
                            return validateResult;

                        // iNode is replaced with a CNode built from the saved row's Id, Guid and
                        // Name.
                        iNode = new CNode(row.Id, row.Guid, row.Name);
                    }
                }
                else
                {
                    validateResult.Add(gNode);
                }

            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.AddNode");
                validateResult.Add(ex);
            }

            return validateResult;
        }

        /// <summary>
        /// Zmienia wartość instancji węzła i zapisuje ją w bazie danych
        /// </summary>
        /// <param name="iNode">obecny obiekt</param>
        /// <returns>jeśli wartość metody RESULT != RESULT_OK oznacza niepowodzenie w zmianie obiektu</returns>
        private static IResult _ModifyNode(ref INode iNode)
        {
            var validateResult = EVRIVIKParamsValidator.Validate("FTree._ModifyNode",
                                                            new CParamValidator("iNode", iNode));

            if (validateResult.Error)
            {
                return validateResult;
            }

            validateResult.Append(EVRIVIKParamsValidator.Validate("FTree._ModifyNode iNode parameter",
                                                            new CParamValidator("iNode.Name", iNode.Name, string.Empty),
                                                            new CParamValidator("iNode.Id", iNode.Id)));

            if (!validateResult.Success)
            {
                validateResult.AddInfo("Nie można zmodyfikować podkatalogu w drzewie gdyż ma on wartość NULL albo nie wszystkie jego właściwości są określone");
                return validateResult;
            }

            validateResult.Check(Initialize());
            if (!validateResult)
            {
                return validateResult;
            }
            try
            {
                // The stored row is read and only its Name is changed; the other columns are
                // written back as they were read.
                DSTree.NodesDataTable table = new DSTree.NodesDataTable();

                CCondition tmp = null;
                // The Guid is preferred when set. For example, an id of (7, Guid.Empty) selects on
                // IdColumn = 7, while (7, g) selects on GuidColumn = g and ignores 7.
                if (iNode.Id.GuidId != Guid.Empty)
                {
                    tmp = new CCondition(table.GuidColumn, iNode.Id.GuidId);
                }
                else
                {
                    tmp = new CCondition(table.IdColumn, iNode.Id.IntId);
                }

                IDALRequest request = DALMaker.MakeReadRequest(
                                                                    table,
                                                                    new ICondition[] { tmp }
                                                                );

                validateResult.Add(DALFExec.ExecuteCmd(request));
                // Renaming runs only if the read succeeded; a failed read leaves its errors in the
                // result and nothing is saved.
                if (validateResult.Success)
                {
                    if (table.Count > 0)
                    {
                        // Only the first matching row is renamed. When no row matches, an
                        // exception naming both id parts is added instead.
                        table[0].Name = iNode.Name;

                        // EVRIVIKReservedCommandSave saves the changes that were made to the table
                        // that was just read.
                        validateResult.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
                    }
                    else
                    {
                        validateResult.Add(new Exception(EVRIVIKUtility.FormatString("Nie odnaleziono węzła o identyfikatorze " +
                            "(id={0}, guid={1})", iNode.Id.IntId, iNode.Id.GuidId)));
                    }
                }
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.ModifyNode");
                validateResult.Add(ex);
            }

            return validateResult;
        }

        /// <summary>
        /// Odczytuje definicję węzła ze bazy danych
        /// </summary>
        /// <param name="nodeId">identyfikator szukanego węzła</param>
        /// <param name="node">instancja obiektu opisującego węzeł</param>
        /// <returns></returns>
        public static IResult GetNode(IIdentifier nodeId, out INode node)
        {
            node = null;

            var validateResult = EVRIVIKParamsValidator.Validate("FTree.GetNode",
                                                           new CParamValidator("nodeId", nodeId));

            if (!validateResult)
            {
                validateResult.AddInfo("Nie można odczytać istancji podkatalogu gdyż nie określonono jego identyfikatora");
                return validateResult;
            }

            validateResult.Check(Initialize());
            if (!validateResult)
            {
                return validateResult;
            }
            try
            {
                DSTree.NodesDataTable table = new DSTree.NodesDataTable();
                // This uses the same Guid-first lookup as _ModifyNode. A missing node is not an
                // error: the result stays successful and node stays null, which _AddNode treats as
                // absent.
                var result = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
                    nodeId.GuidId != Guid.Empty ? new CCondition(table.GuidColumn, nodeId.GuidId) : new CCondition(table.IdColumn, nodeId.IntId)));

                if (result.Success)
                {
                    if (table.Count > 0)
                    {
                        // The CNode is built from Id, Guid and Name only; no tree relation data is
                        // read here.
                        node = new CNode(table[0].Id, table[0].Guid, table[0].Name);
                    }
                }
                else
                {
                    validateResult.Add(result);
                }
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.GetNode");
                validateResult.Add(ex);
            }

            return validateResult;
        }


        /// <summary>
        /// Usuwa wszystkie elementy zdefiniowane w drzewie dla podanego węzła.
        /// </summary>
        /// <param name="nodeid">Węzeł, dla którego mają być usunięte elementy</param>
        /// <param name="subtree">Lista identyfikatorów węzłów w poddrzewie</param>
        /// <returns></returns>
        public static IResult RemoveNode(IIdentifier nodeid, List<int> subtree)
        {
            var result = EVRIVIKParamsValidator.Validate(Resource.ProcRemoveNodes,
                                                           new CParamValidator("nodeid", nodeid, null,
                                                                               CIdentifier.Empty));

            if (!result)
            {
                result.AddInfo("Nie można usunąć podkatalogu gdyż nie określonono jego identyfikatora");
                return result;
            }

            result.Check(Initialize());
            if (!result)
            {
                result.AddInfo("Nie można usunąć podkatalogu gdyż serwis hierarchii nie jest zainicjowany");
                return result;
            }

            try
            {

                // All deletions run inside a TransScope requested with
                // TransactionScopeOption.Required. ts.Complete is called only when every step,
                // including the context update, has succeeded.
                using (TransScope ts = new TransScope(System.Transactions.TransactionScopeOption.Required))
                {

					DSTree.NodesFullDataTable table = new DSTree.NodesFullDataTable();

					// GetSubtree replaces the empty table created above with the rows of nodeid's
					// subtree, and the loop works on those rows.
					IResult readResult = GetSubtree(nodeid, out table);

					CStructureChange structChg = new CStructureChange();

					if (readResult.Success)
					{
						// For each row, its elements and then its attributes are removed before
						// the row itself is marked deleted. The first failure breaks the loop,
						// leaving later rows untouched and skipping the save.
						foreach (DSTree.NodesFullRow row in table)
						{
							CIdentifier rowId = new CIdentifier(row.Id, row.Guid);
							readResult = RemoveAllElements(rowId);

							if (!readResult.Success)
								break;

							readResult = RemoveAllAttributes(rowId);

							if (!readResult.Success)
								break;

							// Ids are added to the caller's list as rows are processed, so after a
							// failure the list still holds the ids handled before it.
							if (subtree != null)
								subtree.Add(row.Id);

							structChg.Add(new CChangedNode(TreeChangeType.Deleted, new CIdentifier(row.Id, row.Guid)));

							// Delete marks the row for deletion. The database changes only when
							// SaveTreeNodes runs after the loop.
							row.Delete();
						}

						if (readResult.Success)
						{
							readResult = SaveTreeNodes(table);
						}
					}





					// Failures from GetSubtree, the per-row removals or the save all arrive here
					// through readResult and are added to the result without Complete being
					// called.
					if (readResult.Success)
					{
						// The collected change list is stored in FContext under CTX_FTREE_NODE,
						// and a failure here also prevents Complete.
						result.Check( FContext.SetValue( CTX_FTREE_NODE, structChg ) );
						if(result.Success )
							ts.Complete();
					}
					else
						result.Add(readResult);

                }
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.RemoveNode");
                result.Add(ex);
                result.AddInfo("Nie można usunąć podkatalogu z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return result;
        }

        /// <summary>
        /// Usuwa wszystkie elementy zdefiniowane w drzewie dla podanego węzła
        /// </summary>
        /// <param name="node">Węzeł, dla którego mają być usunięte elementy</param>
        /// <returns></returns>
        public static IResult RemoveNode(INode node)
        {
            // A null node becomes CIdentifier.Empty, which is among the values the nodeid
            // validation tests against. The call therefore ends in a validation result rather than
            // a null dereference.
            return RemoveNode(node == null ? CIdentifier.Empty : node.Id);
        }

        /// <summary>
        /// Usuwa wszystkie elementy zdefiniowane w drzewie dla podanego węzła.
        /// </summary>
        /// <param name="nodeid">Obiekt INodeIdentifier opisujący odczytywany element</param>
        /// <returns></returns>
        public static IResult RemoveNode(IIdentifier nodeid)
        {
            // Passing null for the subtree list means the deleted ids are not collected.
            return RemoveNode(nodeid, null);
        }

        /// <summary>
        /// Sets exists when a TreeRelation row links treeId to nodeId as a child. Both ids are
        /// first tested against null and CIdentifier.Empty.
        /// </summary>
        public static IResult NodeExists(IIdentifier nodeId, IIdentifier treeId, out bool exists)
        {
            var result = EVRIVIKParamsValidator.Validate(Resource.NodeExists,
							new CParamValidator("treeId", treeId, new object[] { null, CIdentifier.Empty }),
							new CParamValidator( "nodeId", nodeId, new object[]{ null, CIdentifier.Empty } ) );


			// exists is set after validation runs but before its result is checked. Every return
			// therefore leaves it false unless a matching row was read.
			exists = false;

			if( !result )
			{
				result.AddInfo( "Nie można sprawdzić istnienia podkatalogu w drzewie z powodu niewłaściwych parametrów wejściowych" );
				return result;
			}

			result.Check( Initialize() );
			if( !result )
			{
				return result;
			}

			try
			{
                DSTree.TreeRelationDataTable tmp = new DSTree.TreeRelationDataTable();
                // Only the integer parts are matched: TreeColumn to treeId.IntId and
                // GChildNodeColumn to nodeId.IntId. The Guids are not consulted.
                CCondition[] tmp1 = new CCondition[]{ 
                        new CCondition( tmp.TreeColumn, treeId.IntId ),
                        new CCondition( tmp.GChildNodeColumn, nodeId.IntId ) 
                };

				IDALResult readresult = DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(tmp,tmp1));
				result.Check(readresult);
				if (result.Error)
				{
					return result;
				}

				if (tmp.Rows.Count > 0)
					exists = true;
			}
			catch (Exception ex)
			{
				// Unlike most methods here, exceptions in this method are recorded without
				// tracing.
				result.Add(ex);
			}

			return result;
        }

        /// <summary>
        /// Finds a node by exact name within a tree by joining TreeRelation to Nodes on GChildNode
        /// = Nodes.Id, filtered by tree and name. dr stays null when nothing matches.
        /// </summary>
        public static IResult GetTreeNodeByName(IIdentifier treeid, string nodeName, out DSTree.NodesFullRow dr)
        {
            dr = null;
            CResult result = EVRIVIKParamsValidator.Validate(
                                           Resource.ProcReadNodes,
                                           new CParamValidator("treeid", treeid, null, CIdentifier.Empty),
                                           new CParamValidator("nodeName", nodeName, null, string.Empty)
                                       );
            if (!result)
            {
                result.AddInfo("Nie można odczytać podkatalogu z powodu niewłaściwych parametrów wejściowych");
                return result;
            }

            result.Check(Initialize());
            if (!result)
            {
                return result;
            }
            try
            {
                DSTree ds = new DSTree();

                // The selected columns are listed explicitly so the merge below can place them by
                // name. GParentNode is returned under the name Parent.
                IDALResult readresult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ds.TreeRelation,
                                                  new IResultColumn[]
                                                                       {
                                                                           new CResultColumn(ds.Nodes.IdColumn),
                                                                           new CResultColumn(ds.Nodes.GuidColumn),
                                                                           new CResultColumn(ds.TreeRelation.TreeColumn),
                                                                           new CResultColumn(
                                                                               ds.TreeRelation.GParentNodeColumn,
                                                                               "Parent"),
                                                                           new CResultColumn(ds.Nodes.NameColumn)
                                                                       },
                                                   new IJoinCriteria[]
                                                       {
                                                           new CJoinCriteria(new[] {ds.Nodes.IdColumn},
                                                                             new[] {ds.TreeRelation.GChildNodeColumn})
                                                       },
                                                   new ICondition[]
                                                       {
                                                           new CCondition(ds.TreeRelation.TreeColumn, treeid.IntId),
                                                           new CCondition(ds.Nodes.NameColumn, nodeName)
                                                       })
                    );


                // The typed NodesFull table receives the LastJoinRead result by Merge, which
                // matches columns by name.
                if (readresult.Success)
                {
                    DataTable currentResult = readresult.ResultDataSet.Tables["LastJoinRead"];

                    DSTree.NodesFullDataTable tempTable = new DSTree.NodesFullDataTable();
                    tempTable.Merge(currentResult);


                    // The loop keeps overwriting dr, so when several nodes in the tree share the
                    // name, the last merged row is returned. With no match, dr stays null and the
                    // result is still successful.
                    foreach (DSTree.NodesFullRow row in tempTable)
                    {
                        dr = row;
                    }
                }
                else
                    result.Add(readresult);
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.GetTreeNodeByName");
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Pobiera informacje o węźle z bazy danych
        /// </summary>
        /// <param name="id">Identyfikator szukanego węzła</param>
        /// <param name="node">Obiekt zawierający właściwości szukanego węzła</param>
        /// <returns></returns>
        public static IResult GetTreeNodeById(IIdentifier id, out INode node)
        {
            // Unlike GetNode, which reads the Nodes table alone, this reads the node through the
            // TreeRelation join used by GetTreeNodeByName.
            node = null;
            CResult result = EVRIVIKParamsValidator.Validate(
                                           "FTree.GetTreeNodeById",
                                           new CParamValidator("id", id, null, CIdentifier.Empty)
                                       );
            if (!result)
            {
                result.AddInfo("Nie można odczytać podkatalogu gdyż nie określono jego identyfikatora");
                return result;
            }

            result.Check(Initialize());
            if (!result)
            {
                return result;
            }
            try
            {
                DSTree ds = new DSTree();

                CCondition tmp = null;

                // As in GetNode, the Guid is used when set and the integer id otherwise.
                if (id.GuidId != Guid.Empty)
                {
                    tmp = new CCondition(ds.Nodes.GuidColumn, id.GuidId);
                }
                else
                {
                    tmp = new CCondition(ds.Nodes.IdColumn, id.IntId);
                }

                IDALResult readresult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ds.TreeRelation,
                                                  new IResultColumn[]
                                                                       {
                                                                           new CResultColumn(ds.Nodes.IdColumn),
                                                                           new CResultColumn(ds.Nodes.GuidColumn),
                                                                           new CResultColumn(ds.TreeRelation.TreeColumn),
                                                                           new CResultColumn(
                                                                               ds.TreeRelation.GParentNodeColumn,
                                                                               "Parent"),
                                                                           new CResultColumn(ds.Nodes.NameColumn)
                                                                       },
                                                   new IJoinCriteria[]
                                                       {
                                                           new CJoinCriteria(new[] {ds.Nodes.IdColumn},
                                                                             new[] {ds.TreeRelation.GChildNodeColumn})
                                                       },
                                                   new ICondition[] { tmp }
                                      )
                    );


                // A failed join adds its DAL result, and node stays null.
                if (readresult.Success)
                {
                    DataTable currentResult = readresult.ResultDataSet.Tables["LastJoinRead"];

                    DSTree.NodesFullDataTable tempTable = new DSTree.NodesFullDataTable();
                    tempTable.Merge(currentResult);

                    // Only the first merged row is used. The tree and parent columns read by the
                    // join are not carried into the CNode.
                    if (tempTable.Count > 0)
                    {

                        node = new CNode(tempTable[0].Id, tempTable[0].Guid, tempTable[0].Name);

                    }

                }
                else
                    result.Add(readresult);
            }
            catch (Exception ex)
            {
                FTrace.TraceError(ex.Message, "Tree.GetTreeNodeById");
                result.Add(ex);
            }

            return result;
        }
        #endregion

    }
}
