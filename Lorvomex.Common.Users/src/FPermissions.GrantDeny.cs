/*
 * Grants, revokes, rewrites and looks up user permissions to operations on element sets, and binds
 * element kinds to set definitions. Each public method validates its input, calls Initialize,
 * takes the logon lock and the firm-logged-on state lock, and returns a CResult that collects
 * failures and caught exceptions rather than throwing. Changes are made in an EffPerm DataTable
 * and sent through the "EVRIVIKReservedCommandSave" DAL command. Grant and deny first pass a copy
 * of the table to CanChangePermissions, and raise InvokePermissionsChanged only after a successful
 * save. Reads of the permission table go through _GetEffperm, which always joins the operations
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;
using DSEffPermissions = Lorvomex.Common.Users.DSEffPermissions;
using DSDefPermissions = Lorvomex.Common.Users.DSDefPermissions;
using Lorvomex.Common.DAL;
using DSEvrivik = Lorvomex.Common.StructTree.Struct.DataSetStruct;
using Lorvomex.Common.StructTree.Tree;

namespace Lorvomex.Common.Users {
	public static partial class FPermissions {
		/// <summary>
		/// Spowoduj nadanie podanemu użytkownikowi uprawnień do zbioru
		/// </summary>
		public static IResult GrantAccess(IEnumerable<IIdentifier> usersIds, IEnumerable<IIdentifier> esetsIds, IEnumerable<IIdentifier> operationsIds, bool onlyOnRootSets) {
			// Only the user and set lists are validated here; a null operations list is allowed
			// and means every operation already attached to the given sets.
			CResult res = EVRIVIKParamsValidator.Validate(
				Resource.GrantAccessToOperationsOnSets,
				new CParamValidator("usersId", new CEnumerableParam(usersIds, usersIds != null, null, CIdentifier.Empty)),
				new CParamValidator("esetsId", new CEnumerableParam(esetsIds, esetsIds != null, null, CIdentifier.Empty))
			);
			if(!res.Success) return res;

			// Initialize must succeed before any lock is taken or data is touched; a failure is
			// returned as is.
			res.Check(Initialize());
			if(!res.Success) return res;

			try {
				// Both locks are held until the save and the event have finished, so the login and
				// firm state cannot change partway through.
				using(FLoginService.AcquireLogonLockIf(true))
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					//Identyfikować mogą albo intId, albo guid. Za kluczowy wybieram intId
					IIdentifier o_CurrentUserId;
					// The current user's IntId is later stored in each new row's AUId column.
					res.Check(FLoginService.GetCurrentUserId(out o_CurrentUserId));
					if(!res.Success) return res;

					#region Sprawdzenie czy zalogowany użytkownik ma rolę administratora

					bool b_CurrentUserIsAdmin = false;
					res.Check(FRoles.HasAdminRole(o_CurrentUserId, out b_CurrentUserIsAdmin));
					if(!res.Success) return res;
					
					// Only an administrator may grant; the exception is caught below and added to
					// the result, so callers still get an IResult.
					if(!b_CurrentUserIsAdmin) {
						throw new FPermAccessDeniedException(FPermissionsResources.GRANT_ACCESS_AU_ROLE_REQUIRED);
					}

					#endregion

					#region Przepisanie identyfikatorów zbiorów podanych w 2 argumencie metody

					// Set ids are rebuilt from IntId with an empty Guid, so that the same set
					// given once by IntId and once with a Guid is kept only once.
					List<IIdentifier> l_DistintEsetsIds = new List<IIdentifier>();

					foreach(IIdentifier o_Iid in esetsIds) {
						CIdentifier o_DistinctEsetId = new CIdentifier(o_Iid.IntId, Guid.Empty);
						if(!l_DistintEsetsIds.Contains(o_DistinctEsetId)) l_DistintEsetsIds.Add(o_DistinctEsetId);
					}

					// Reached only when esetsIds has no elements, since null was already rejected
					// by validation.
					if(l_DistintEsetsIds.Count == 0) {
						throw new FPermGeneralException("Podana lista zbiorów jest pusta");
					}

					#endregion

					#region Utworzenie indeksu definiującego do których zbiorów ma zostać przypisana każda operacja

					//zbiór -> operacje
					Dictionary<IIdentifier, List<IIdentifier>> o_OperationSetNoCheck = new Dictionary<IIdentifier, List<IIdentifier>>();

					//Kompletna lista operacji branych pod uwagę przy nadawaniu przypisaniu operacji do zbiorów
					List<IIdentifier> l_AllOperations = new List<IIdentifier>();

					// The caller's operations are copied into a list so that emptiness can be
					// tested without enumerating the source twice.
					if(operationsIds != null) {
						l_AllOperations.AddRange(operationsIds);
					}

					// With no operations given, each requested set is mapped to every operation
					// attached to it, so the grant covers the whole set.
					if(l_AllOperations.Count == 0) {
						/*Jeżeli nie podano żadnych operacji to końcowa lista operacji będzie zawierała wszystkie operacje przypisane do podanych zbiorów*/
						foreach(IIdentifier o_EsetId in l_DistintEsetsIds) {
							List<IIdentifier> l_TmpOperationIds;
							res.Check(FEKOperations.GetAllOperationsForSet(o_EsetId, out l_TmpOperationIds));
							if(!res) return res;

							// The key uses the same IntId-only form as l_DistintEsetsIds, so the
							// lookups below can find it.
							o_OperationSetNoCheck.Add(new CIdentifier(o_EsetId.IntId, Guid.Empty), l_TmpOperationIds);
						}
					} else {
						IList<IIdentifier> l_OperationIds = null;
						// Given operations are first filtered down to those the current context
						// may access.
						res.Check(FEKOperations.GetAccessibles(l_AllOperations, out l_OperationIds));
						// If none are accessible, the method returns with no rows saved; the
						// result carries only what GetAccessibles reported.
						if(res.Error || l_OperationIds == null || l_OperationIds.Count == 0) return res;

						foreach(IIdentifier o_OperationId in l_OperationIds) {
							List<IIdentifier> l_SetIds = null;
							// onlyOnRootSets is used only on this branch; it limits which sets are
							// found for each operation.
							res.Check(FEssets.GetSetFromOperation(o_OperationId, onlyOnRootSets, out l_SetIds));
							if(!res.Success) return res;

							// Builds the set-to-operations index by inverting operation-to-sets.
							// For example, op 7 in sets 1 and 2 and op 8 in set 2 give 1→[7] and
							// 2→[7,8].
							for(int j = 0 ; j < l_SetIds.Count ; j++) {
								if(!o_OperationSetNoCheck.ContainsKey(l_SetIds[j])) {
									o_OperationSetNoCheck.Add(l_SetIds[j], new List<IIdentifier>());
								}

								o_OperationSetNoCheck[l_SetIds[j]].Add(o_OperationId);
							}
						}
					}

					#endregion

					#region Utworzenie prekursora z uprawnieniami

					// One row is made for each user, requested set and operation mapped to that
					// set. For example, 2 users and 3 sets with 2 operations each give 12 rows.
					DSEffPermissions.EffPermDataTable o_Permissions = new DSEffPermissions.EffPermDataTable();

					foreach(IIdentifier usrid in usersIds) {
						foreach(IIdentifier o_EsetId in l_DistintEsetsIds) {
							// A requested set that none of the chosen operations belongs to stops
							// the whole grant before anything is saved.
							if(!o_OperationSetNoCheck.ContainsKey(o_EsetId)) {
								throw new FPermGeneralException("Zbiór '{0}' nie jest powiązany z żadną z podanych operacji", o_EsetId);
							}
							foreach(IIdentifier o_Op in o_OperationSetNoCheck[o_EsetId]) {
								DSEffPermissions.EffPermRow d_NewRow = o_Permissions.NewEffPermRow();
								// Every new row gets a fresh Guid; its IntId identifiers come from
								// the caller's ids.
								d_NewRow.Guid = Guid.NewGuid();
								d_NewRow.UserId = usrid.IntId;
								d_NewRow.SetId = o_EsetId.IntId;
								d_NewRow.OperId = o_Op.IntId;
								d_NewRow.AUId = o_CurrentUserId.IntId;

								// Element, role and group are left null, which marks these rows as
								// direct user grants.
								d_NewRow.SetElementIdNull();
								d_NewRow.SetRoleIdNull();
								d_NewRow.SetGroupIdNull();

								o_Permissions.AddEffPermRow(d_NewRow);
							}
						}
					}

					#endregion

					// The copy is taken before the save and is what CanChangePermissions and the
					// event handlers see.
					DSEffPermissions.EffPermDataTable o_PermissionsToInvokeEvent =
						o_Permissions.Copy() as DSEffPermissions.EffPermDataTable;

					// A veto or failure from CanChangePermissions returns before anything is
					// written.
					if(!res.Check(CanChangePermissions(DataChangeType.Add, o_PermissionsToInvokeEvent))) return res;

					res.Check(
						DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", o_Permissions)
						)
					);

					#region Wywołanie eventu

					// The event is raised only after a successful save.
					if(res.Success && o_PermissionsToInvokeEvent != null) {
						res.Check(InvokePermissionsChanged(o_PermissionsToInvokeEvent, null));
					}

					#endregion

				}
			} catch(Exception e) { res.Add(e); }

			// Exceptions thrown inside the locks are recorded in res instead of being passed on.
			return res;
		}

		/// <summary>
		/// Spowoduj zablokowanie podanemu użytkownikowi uprawnień do zbioru
		/// </summary>
		public static IResult DenyAccess(IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations) {
			/*Wymagania:
			 * użytkownik, esety, operacje mogą być null. Za null uznaje się, że jest zaznaczone (odpowiednio) "Wszyscy użytkownicy", "Wszystkie esety", "Wszystkie operacje"*/

			CResult res = new CResult(Resource.VerifyAccessToOperationsOnSets);

			// Unlike GrantAccess, there is no administrator check and no input validation here;
			// null arguments reach _GetEffectivePermissions as they are.
			res.Check(Initialize());
			if(!res.Success) return res;

			try {
				using(FLoginService.AcquireLogonLockIf(true))
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
					// Stays null if reading the permissions fails, which also stops the event
					// below from being raised.
					DSEffPermissions.EffPermDataTable o_PermissionsToInvokeEvent = null;

					DSEffPermissions.EffPermDataTable d_Prek = null;
					int i_CurrentUserIntId;
					// d_Prek holds the effective permissions matching the filters;
					// i_CurrentUserIntId is not used further in this method.
					res.Check(_GetEffectivePermissions(out d_Prek, usersId, esetsId, operations, out i_CurrentUserIntId));

					if(res.Success) {
						foreach(DSEffPermissions.EffPermRow row in d_Prek.Rows) {
							// Only rows with no group and no role are direct grants and get
							// deleted; permissions that come from a role or a group stay.
							if(row.IsGroupIdNull() && row.IsRoleIdNull()) {
								// Delete only marks the row, so the save command receives the
								// deletions as changes.
								row.Delete();
							}
						}

						// Copy keeps the row states, so the copy passed to CanChangePermissions
						// and the event still contains the deleted rows.
						o_PermissionsToInvokeEvent = d_Prek.Copy() as DSEffPermissions.EffPermDataTable;

						// Uses DataChangeType.Delete, mirroring the Add check in GrantAccess.
						if(!res.Check(CanChangePermissions(DataChangeType.Delete, o_PermissionsToInvokeEvent))) return res;

						res.Check(
							DALFExec.ExecuteCmd(
								DALMaker.MakeRequest("EVRIVIKReservedCommandSave", d_Prek)
							)
						);
					}

					#region Wywołanie eventu

					if(res.Success && o_PermissionsToInvokeEvent != null) {
						res.Check(InvokePermissionsChanged(o_PermissionsToInvokeEvent, null));
					}
					#endregion
				}
			} catch(Exception e) { res.Add(e); }

			return res;
		}

		/// <summary>
		/// Reads effective permission rows into effPerm, always joined to an operations table, and
		/// merges the result into effPerm. Null conds and joins become empty lists. The operations
		/// table is taken from an existing join, else from a condition's column, else created new.
		/// </summary>
		private static IResult _GetEffperm(DSEffPermissions.EffPermDataTable effPerm, IResultColumn[] resCols, List<ICondition> conds, List<IJoinCriteria> joins, ResultSetModifiers modifiers) {
			CResult res = new CResult("_GetEffPerm");

			// A join added below goes into this list; when a caller passes its own list, it is
			// changed in place.
			conds = conds ?? new List<ICondition>();
			joins = joins ?? new List<IJoinCriteria>();

			#region Ustalenie tabeli operacji, z którą łączone są uprawnienia
			DSEffPermissions.EKOperationsDataTable eKOperations = new DSEffPermissions.EKOperationsDataTable();
			DataTable dtJoinTable = null;

			// A join counts only if effPerm is on one side and the other side has the operations
			// table name and is one of the two typed operations tables.
			foreach(IJoinCriteria join in joins) {
				if(join.ParentTable == effPerm && join.ChildTable.TableName == eKOperations.TableName) {
					if(join.ChildTable is DSEffPermissions.EKOperationsDataTable) {
						dtJoinTable = join.ChildTable as DSEffPermissions.EKOperationsDataTable;
						break;
					} else if(join.ChildTable is DSDefPermissions.EKOperationsDataTable) {
						dtJoinTable = join.ChildTable as DSDefPermissions.EKOperationsDataTable;
						break;
					}
				} else if(join.ChildTable == effPerm && join.ParentTable.TableName == eKOperations.TableName) {
					if(join.ParentTable is DSEffPermissions.EKOperationsDataTable) {
						dtJoinTable = join.ParentTable as DSEffPermissions.EKOperationsDataTable;
						break;
					} else if(join.ParentTable is DSDefPermissions.EKOperationsDataTable) {
						dtJoinTable = join.ParentTable as DSDefPermissions.EKOperationsDataTable;
						break;
					}
				}
			}

			// When a matching join exists, joins is left unchanged; otherwise a join is added
			// after conditions have been searched.
			if(dtJoinTable == null) {
				//joinu nie ma - szukam w warunkach
				foreach(ICondition cond in conds) {
					// A condition on an operations table column means that table must be the one
					// joined, or the condition would refer to a table missing from the query.
					if(cond.Column != null && cond.Column.Table != null) {
						if(cond.Column.Table is DSEffPermissions.EKOperationsDataTable) {
							dtJoinTable = cond.Column.Table as DSEffPermissions.EKOperationsDataTable;
							break;
						} else if(cond.Column.Table is DSDefPermissions.EKOperationsDataTable) {
							dtJoinTable = cond.Column.Table as DSDefPermissions.EKOperationsDataTable;
							break;
						}
					}
				}

				if(dtJoinTable == null) {
					//w warunkach też nie ma
					dtJoinTable = new DSEffPermissions.EKOperationsDataTable();
				}

				// Links effPerm.OperId to the operations table's OperationId column, found by name
				// so that either typed table works.
				joins.Add(
						new CJoinCriteria(effPerm.OperIdColumn, dtJoinTable.Columns[eKOperations.OperationIdColumn.ColumnName], SSJoinType.LeftInner)
					);
			}
			#endregion

			// With no result columns requested, all columns of effPerm are selected.
			if(resCols == null || resCols.Length == 0) {
				resCols = DALMaker.MakeSelectItems(new DataTable[] { effPerm });
			}

			IDALResult d_EffPermResult = null;

			// There are three read paths: online while processing or under
			// SkipOnlineConditionsScope, online otherwise, and offline; the last two make the same
			// call.
			if(FTemporaryOnlineLicencing.Settings.Online) {
				if(FDatabase.Processing /*Nie można robić Join z bazy w sesji w której nie ma danej tabeli*/ || FPermissions.SkipOnlineConditionsScope.IsActive()) {
					// This path sends only the single operations join, not the rest of joins, and
					// reads the table named "LastJoinRead" from the result.
					d_EffPermResult =
						DALFExec.ExecuteCmd(
							new CDALRequest(
								effPerm,
								null,
								resCols,
								new IJoinCriteria[] { new CJoinCriteria(effPerm.OperIdColumn, dtJoinTable.Columns[eKOperations.OperationIdColumn.ColumnName], SSJoinType.LeftInner) },
								conds,
								null,
								null,
								null,
								modifiers
							)
						);

					if(res.Check(d_EffPermResult).Error) return res;

					effPerm.Merge(d_EffPermResult.ResultDataSet.Tables["LastJoinRead"]);
				} else {
					DataTable d_EffPermDataTable = null;

					// Reads through the operations helper with both tables, their key column names
					// and the full join list.
					res.Check(FEKOperations._DoPermissionsDALReadRequest(
						dtJoinTable,
						eKOperations.OperationIdColumn.ColumnName,
						effPerm,
						effPerm.OperIdColumn.ColumnName,
						resCols,
						conds,
						joins.ToArray(),
						null,
						modifiers,
						out d_EffPermDataTable
					));

					if(res.Error) return res;

					effPerm.Merge(d_EffPermDataTable);
				}
			} else {
				DataTable d_EffPermDataTable = null;

				res.Check(FEKOperations._DoPermissionsDALReadRequest(
					dtJoinTable,
					eKOperations.OperationIdColumn.ColumnName,
					effPerm,
					effPerm.OperIdColumn.ColumnName,
					resCols,
					conds,
					joins.ToArray(),
					null,
					modifiers,
					out d_EffPermDataTable
				));

				if(res.Error) return res;

				effPerm.Merge(d_EffPermDataTable);
			}

			return res;
		}

		/// <summary>
		/// Rewrites OperId in every effective permission row using an old-to-new operation map,
		/// where either side may be given by IntId or by Guid. Pairs with an end that does not
		/// resolve to a known operation are skipped silently.
		/// </summary>
		public static IResult ConvertPermissions(IDictionary<IIdentifier, IIdentifier> operationsToReplace) {
			//Sprawdzam czy mapa "Stara operacja" -> "Nowa operacja" zawiera jakieś rekordy
			CResult res = EVRIVIKParamsValidator.Validate(
				"Konwersja - zamiana jednych uprawnień na inne",
				new CParamValidator("operationsToReplace", operationsToReplace)
			);
			// The first result is replaced by the count check below, so only its failure is kept.
			if (!res.Success) return res;

			res = EVRIVIKParamsValidator.Validate(
				"Konwersja - zamiana jednych uprawnień na inne",
				new CParamValidator("operationsToReplace.Count", operationsToReplace.Count, 0)
			);
			if(!res.Success) return res;

			res.Check(Initialize());
			if(!res.Success) return res;

			try {
				using(FLoginService.AcquireLogonLockIf(true))
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
					//Sprawdzam czy zalogowany użytkownik ma prawo do wykonania tego polecenia
					if(Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex) {
						bool userHasConversionPermission = false;

						if(!res.Check(FCommonPermissions.CurrentUserHasConversionPermission(out userHasConversionPermission)).Success) return res;

						if(!userHasConversionPermission) {
							res.Add(new PermissionViolationException(null, "Zalogowany użytkownik nie ma uprawnień do konwersji danych"));

							return res;
						}
					}


					//Odczytuję całą tabelę uprawnień efektywnych
					DSEffPermissions.EffPermDataTable effPermDataTable = new DSEffPermissions.EffPermDataTable();

					#region Sprawdzam czy tabele się odczytały

					// All effective permission rows are read, with no conditions or joins apart
					// from the one _GetEffperm adds.
					if(res.Check(
						_GetEffperm(effPermDataTable, null, null, null, ResultSetModifiers.None)
					).Error) return res;

					#endregion

					//Ładuję wszystkie operacje i tworzę mapę guid->operacja i intid->operacja
					DREnumerable<COperation> allOperations = null;

					Dictionary<Guid, COperation> allOperationsGuidKey = new Dictionary<Guid, COperation>();
					Dictionary<int, COperation> allOperationsIntKey = new Dictionary<int, COperation>();

					if(!res.Check(FEKOperations.GetAllOperations(out allOperations)).Success) return res;
					// Disposes the enumerable once both maps are filled. Two operations with the
					// same Guid or IntId would make Add throw, which is caught and added to the
					// result.
					using(allOperations) {
						foreach(COperation op in allOperations) {
							allOperationsGuidKey.Add(op.Id.GuidId, op);
							allOperationsIntKey.Add(op.Id.IntId, op);
						}
					}

					//Tworzę mapę int->int określającą w meaningu inty dokonaną zamianę
					Dictionary<int, int> intKeyIntValueToFix = new Dictionary<int, int>();
					foreach(var keyValue in operationsToReplace) {
						int fromIntOperation = -1, toIntOperation = -1;

						// A positive IntId is used if it names a known operation; otherwise the
						// Guid is looked up. An unknown IntId is not retried by Guid.
						if(keyValue.Key.IntId > 0) {
							if(allOperationsIntKey.ContainsKey(keyValue.Key.IntId)) {
								fromIntOperation = keyValue.Key.IntId;
							}
						} else if(allOperationsGuidKey.ContainsKey(keyValue.Key.GuidId)) {
							fromIntOperation = allOperationsGuidKey[keyValue.Key.GuidId].Id.IntId;
						}

						if(keyValue.Value.IntId > 0) {
							if(allOperationsIntKey.ContainsKey(keyValue.Value.IntId)) {
								toIntOperation = keyValue.Value.IntId;
							}
						} else if(allOperationsGuidKey.ContainsKey(keyValue.Value.GuidId)) {
							toIntOperation = allOperationsGuidKey[keyValue.Value.GuidId].Id.IntId;
						}

						// -1 marks an end that did not resolve. Two map entries resolving to the
						// same old IntId make Add throw and abort the conversion.
						if(fromIntOperation > 0 && toIntOperation > 0) {
							intKeyIntValueToFix.Add(fromIntOperation, toIntOperation);
						}
					}

					//Na koniec uzupełniam tabelę uprawnień efektywnych
					for(int i = 0 ; i < effPermDataTable.Count ; i++) {
						// Example: with the map {5→9}, every row whose OperId is 5 becomes 9; rows
						// with other or null OperIds are untouched.
						if(!effPermDataTable[i].IsOperIdNull() && intKeyIntValueToFix.ContainsKey(effPermDataTable[i].OperId)) {
							effPermDataTable[i].OperId = intKeyIntValueToFix[effPermDataTable[i].OperId];
						}
					}

					//Na koniec zapisuję, jeżeli nastąpiły zmiany
					DataTable dtEffPermChanges = effPermDataTable.GetChanges();

					// Nothing is saved when no OperId changed; otherwise the whole table is passed
					// to the save command, which works from row states.
					if(dtEffPermChanges != null && dtEffPermChanges.Rows.Count > 0) {
						res.Check(
							DALFExec.ExecuteCmd(
								DALMaker.MakeRequest("EVRIVIKReservedCommandSave", effPermDataTable)
							)
						);
					}
				}
			} catch(Exception e) { res.Add(e); }

			return res;
		}

		/// <summary>
		/// Like the one-to-one overload, but each old operation may map to several new ones. The
		/// row keeps the first target, and a copy of the row is added for each further target.
		/// </summary>
		public static IResult ConvertPermissions(IDictionary<IIdentifier, List<IIdentifier>> operationsToReplace) {
			//Sprawdzam czy mapa "Stara operacja" -> "Nowa operacja" zawiera jakieś rekordy
			CResult res = EVRIVIKParamsValidator.Validate(
				"Konwersja - zamiana jednych uprawnień na inne",
				new CParamValidator("operationsToReplace", operationsToReplace)
			);
			if (!res.Success) return res;

			res = EVRIVIKParamsValidator.Validate(
				"Konwersja - zamiana jednych uprawnień na inne",
				new CParamValidator("operationsToReplace.Count", operationsToReplace.Count, 0)
			);
			if(!res.Success) return res;

			res.Check(Initialize());
			if(!res.Success) return res;

			try {
				using(FLoginService.AcquireLogonLockIf(true))
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
					//Sprawdzam czy zalogowany użytkownik ma prawo do wykonania tego polecenia
					if(Lorvomex.Common.Defs.FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex) {
						bool userHasConversionPermission = false;

						if(!res.Check(FCommonPermissions.CurrentUserHasConversionPermission(out userHasConversionPermission)).Success) return res;

						if(!userHasConversionPermission) {
							res.Add(new PermissionViolationException(null, "Zalogowany użytkownik nie ma uprawnień do konwersji danych"));

							return res;
						}
					}


					//Odczytuję całą tabelę uprawnień efektywnych
					DSEffPermissions.EffPermDataTable effPermDataTable = new DSEffPermissions.EffPermDataTable();

					#region Sprawdzam czy tabele się odczytały

					if(res.Check(
						_GetEffperm(effPermDataTable, null, null, null, ResultSetModifiers.None)
					).Error) return res;

					#endregion


					//Ładuję wszystkie operacje i tworzę mapę guid->operacja i intid->operacja
					DREnumerable<COperation> allOperations = null;

					Dictionary<Guid, COperation> allOperationsGuidKey = new Dictionary<Guid, COperation>();
					Dictionary<int, COperation> allOperationsIntKey = new Dictionary<int, COperation>();

					if(!res.Check(FEKOperations.GetAllOperations(out allOperations)).Success) return res;
					using(allOperations) {
						foreach(COperation op in allOperations) {
							allOperationsGuidKey.Add(op.Id.GuidId, op);
							allOperationsIntKey.Add(op.Id.IntId, op);
						}
					}

					//Tworzę mapę int->list<int> określającą w meaningu inty dokonaną zamianę
					Dictionary<int, List<int>> intKeyIntValueListToFix = new Dictionary<int, List<int>>();
					foreach(var keyValue in operationsToReplace) {
						int fromIntOperation = -1, toIntOperation = -1;

						if(keyValue.Key.IntId > 0) {
							if(allOperationsIntKey.ContainsKey(keyValue.Key.IntId)) {
								fromIntOperation = keyValue.Key.IntId;
							}
						} else if(allOperationsGuidKey.ContainsKey(keyValue.Key.GuidId)) {
							fromIntOperation = allOperationsGuidKey[keyValue.Key.GuidId].Id.IntId;
						}

						// Only resolved sources get an entry; resolved source ids are positive, so
						// -1 marks an unresolved one. A duplicate resolved source makes Add throw.
						if(fromIntOperation >= 0) {
							intKeyIntValueListToFix.Add(fromIntOperation, new List<int>());

							// Unresolved targets are dropped one by one, so the list can end up
							// shorter than given, or empty.
							foreach(IIdentifier o_ValueElement in keyValue.Value) {
								toIntOperation = -1;
								if (o_ValueElement.IntId > 0) {
									if (allOperationsIntKey.ContainsKey(o_ValueElement.IntId)) {
										toIntOperation = o_ValueElement.IntId;
									}
								} else if (allOperationsGuidKey.ContainsKey(o_ValueElement.GuidId)) {
									toIntOperation = allOperationsGuidKey[o_ValueElement.GuidId].Id.IntId;
								}

								if (fromIntOperation > 0 && toIntOperation > 0) {
									intKeyIntValueListToFix[fromIntOperation].Add(toIntOperation);
								}
							}
						}
					}


					List<DSEffPermissions.EffPermRow> listRowsToFix = new List<DSEffPermissions.EffPermRow>();

					//Na koniec uzupełniam tabelę uprawnień efektywnych
					for(int i = 0 ; i < effPermDataTable.Count ; i++) {
						// Sources whose target list ended up empty leave their rows unchanged.
						if(!effPermDataTable[i].IsOperIdNull() && intKeyIntValueListToFix.ContainsKey(effPermDataTable[i].OperId) && intKeyIntValueListToFix[effPermDataTable[i].OperId].Count > 0) {
							int i_DefaultToSet = effPermDataTable[i].OperId;

							// Example: the map {5→[9,11,12]} sets this row to 9, then adds copies
							// with 11 and 12.
							effPermDataTable[i].OperId = intKeyIntValueListToFix[i_DefaultToSet][0];

							// Copies start from the second target, since the first target was
							// written into the existing row.
							for(int j = 1 ; j < intKeyIntValueListToFix[i_DefaultToSet].Count ; j++) { 
								DSEffPermissions.EffPermRow insertedRow = effPermDataTable.NewEffPermRow();
								#region Skopiowanie wiersza

								// Copying ItemArray would overwrite the Id the new row received,
								// so it is saved and put back.
								int existingId = insertedRow.Id;
								insertedRow.ItemArray = effPermDataTable[i].ItemArray;
								insertedRow.Id = existingId;

								// A fresh Guid keeps the copy distinct from the row it was copied
								// from.
								insertedRow.Guid = Guid.NewGuid();

								#endregion

								insertedRow.OperId = intKeyIntValueListToFix[i_DefaultToSet][j];

								// New rows are collected and added after the loop, so the loop's
								// Count and indices cover only the rows that were read.
								listRowsToFix.Add(insertedRow);
							}
						}
					}

					foreach(DSEffPermissions.EffPermRow EffPerm in listRowsToFix) {
						effPermDataTable.AddEffPermRow(EffPerm);
					}

					//Na koniec zapisuję, jeżeli nastąpiły zmiany
					DataTable dtEffPermChanges = effPermDataTable.GetChanges();

					// Added rows and changed rows both show up in GetChanges, so either one
					// triggers the save.
					if(dtEffPermChanges != null && dtEffPermChanges.Rows.Count > 0) {
						res.Check(
							DALFExec.ExecuteCmd(
								DALMaker.MakeRequest("EVRIVIKReservedCommandSave", effPermDataTable)
							)
						);
					}
				}
			} catch(Exception e) { res.Add(e); }

			return res;
		}

		/// <summary>
		/// Returns the distinct set ids for which userId holds effective permissions, optionally
		/// limited to the given operations. On an exception, esetsId is null.
		/// </summary>
		public static IResult GetRSSetsForUser(out List<IIdentifier> esetsId, IIdentifier userId, IEnumerable<IIdentifier> operations) {
			esetsId = null;

			CResult res = new CResult(Resource.GetRSSetsForUser);

			res.Check(Initialize());
			if(!res.Success) return res;

			try {
				using(FLoginService.AcquireLogonLockIf(true))
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
					// This new empty list is also passed below as the set filter argument, before
					// any sets are added to it.
					esetsId = new List<IIdentifier>();

					DSEffPermissions.EffPermDataTable prek;
					int currentUserIntId;
					res.Check(_GetEffectivePermissions(out prek, new IIdentifier[] { userId }, esetsId, operations, out currentUserIntId));
					if(res.Success) {
						foreach(DSEffPermissions.EffPermRow row in prek.Rows) {
							// Rows with a null SetId are skipped; each set is added once, in
							// IntId-only form.
							if(!row.IsSetIdNull()) {
								CIdentifier iid = new CIdentifier(row.SetId, Guid.Empty);

								if(!esetsId.Contains(iid)) {
									esetsId.Add(iid);
								}
							}
						}
					}
				}
			} catch(Exception e) {
				res.Add(e);
				// Callers can tell an exception apart from a successful empty answer, which is an
				// empty list.
				esetsId = null;
			}

			return res;
		}

		/// <summary>
		/// Zwróć identyfikatora zbioru o podanej nazwie
		/// </summary>
		public static IResult GetSetId(string sName, out IIdentifier setId) {
			using(FLoginService.AcquireLogonLockIf(true))
			using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
				// A thin wrapper: the name lookup runs while both locks are held, and its result
				// is returned unchanged.
				return FEssets.GetSetIdByName(sName, out setId);
			}
		}

		/// <summary>
		/// Zwróc identyfikator zbioru dla operacji powaizanej ze zbiorem
		/// </summary>
		public static IResult GetSetIdsForOperation(IIdentifier operid, out List<IIdentifier> setIds) {
			using(FLoginService.AcquireLogonLockIf(true))
			using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
				// Passes false for the root-only flag, so all sets linked to the operation are
				// returned.
				return FEssets.GetSetFromOperation(operid, false, out setIds);
			}
		}

		/// <summary>
		/// Reports an element kind as secured only when the lookup succeeded, raised no
		/// ObjectNotFoundWarning and the row has a set definition id.
		/// </summary>
		private static IResult _IsElementKindAlreadySecured(IIdentifier ekId, out bool secured) {
			secured = false;

			CResult res = new CResult("IsElementKindAlreadySecured");

			try {
				DSEvrivik.ElementKindsRow ekRow;
				res.Add(FElementKind.GetElementKind(ekId, out ekRow));

				// The warning test comes first, so ekRow is not read when the element kind was not
				// found.
				secured = res.Success && !(res.HasWarnings(true, typeof(ObjectNotFoundWarning)) || ekRow.IsSetDefIdNull());
			} catch(Exception e) {
				res.Add(e);
			}

			return res;
		}

		/// <summary>
		/// Binds an element kind to a set definition, creating the tree, its root and the
		/// definition as needed, then saves the element kind and attaches the operations, all
		/// inside one TransScope.
		/// </summary>
		private static IResult _SecureElementKind(Lorvomex.Common.StructTree.Struct.IElementKind elementKind, string esetName,
		                                          string treeName, string treeRootName,
		                                          out IIdentifier setDefId, out IIdentifier treeId, IEnumerable<IOperation> operations) {
			treeId = setDefId = null;

			CResult res = new CResult(Resource.SecureElementKind);

			bool alreadySecured;
			res.Add(IsElementKindAlreadySecured(elementKind.Id, out alreadySecured));
			if(!res.Success) return res;
			// An element kind that is already secured is reported as an error and left unchanged.
			if(alreadySecured) return res.Add(new FPermGeneralException("ElementKind already exist"));

			// Any early return below leaves the scope without Complete being called; only a run
			// that reaches the end completes it.
			using(TransScope scope = new TransScope()) {
				IESetDefinition def;
				res.Check(FEssets.GetESetDefinition(esetName, out def));
				if(!res.Success) return res;

				CElementKind newElementKind;

				// The tree is looked up by name and created only if missing; the root is checked
				// separately because an existing tree may lack one.
				if(def == null) { //Nie ma jeszcze tego zbioru

					//Tworzymy nowe drzewo albo korzystamy z istniejącego (nie mamy w tej warstwie dostepu do definicji)
					res.Check(FTree.GetTreeByName(treeName, out treeId));
					if(!res.Success) return res;
					if(treeId == null) {
						res.Check(FTree.CreateTree(treeName, out treeId));
						if(!res.Success) return res;
					}

					//Sprawdzamy czy rootID w ogóle jest w strukturze
					IIdentifier rootId;
					res.Check(FTree.GetRootID(treeId, out rootId));
					if(!res.Success) return res;

					// A null root or one equal to CIdentifier.Empty both count as missing.
					if(rootId == null || CIdentifier.Empty.Equals(rootId)) {
						res.Check(FTree.CreateRoot(treeId, treeRootName, out rootId));
						if(!res.Success) return res;
					}

					//Tworzymy definicje zbioru
					res.Check(FEssets.DefineESet(esetName, treeId, out def));
					if(!res.Success) return res;
				} else { //Istnieje definicja zbioru
					// For an existing definition, its own tree is used and treeName and
					// treeRootName are ignored.
					treeId = def.TreeId;
				}

				setDefId = def.Id;

				// A copy of the element kind is saved with the definition id, so the caller's
				// object is not changed.
				newElementKind = new CElementKind(elementKind);
				newElementKind.SetDefinitionId = def.Id;

				// The save runs under SkipSessionCommonDataScope; a new scope is opened only when
				// none is active already.
				if(!SkipSessionCommonDataScope.Active) {
					using(new SkipSessionCommonDataScope()) {
						res.Check(FElementKind.SaveElementKind(newElementKind));
					}
				} else {
					res.Check(FElementKind.SaveElementKind(newElementKind));
				}

				if(!res.Success) return res;

				// Copying into a list counts the operations; with none, nothing is added.
				if(operations != null && new List<IOperation>(operations).Count > 0) {
					res.Check(FEKOperations.AddOperation(operations, elementKind.Id));
					if(!res.Success) return res;
				}

				scope.Complete();
			}

			return res;
		}
	}
}
