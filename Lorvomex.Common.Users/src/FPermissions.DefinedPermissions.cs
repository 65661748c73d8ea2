/*
 * Reads and saves defined permissions as a DefPermissions table. The table is built from every
 * user crossed with every element kind, joined to sets, operations and effective-permission rows.
 * GetDefinedPermissions runs a join read with an AUId count and filters it by the optional id
 * lists. It then turns each result row into a NotGranted, Granted or Inherited row, keeping a
 * single Inherited row per user and operation. SetDefinedPermissions checks that the current user
 * may save and maps each Granted or NotGranted change of a modified row to an added or deleted
 * effective-permission row, with _OperationsOnlyThisUser as its last permission test. Both public
 * methods validate, call Initialize, then work under the logon and application-state locks,
 * turning exceptions into errors in the returned result.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// Statyczna klasa zawierające kod do odczytu i zapisu effective permissions.
	/// </summary>
	public static partial class FPermissions
	{
		/// <summary>
		/// Pobranie zdefiniowanych praw
		/// </summary>
		public static IResult GetDefinedPermissions(out DSDefPermissions.DefPermissionsDataTable dpdt, IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId,
			IEnumerable<IIdentifier> elemKindId, IEnumerable<IIdentifier> elemKindIdToSkip, IEnumerable<IOperation> operations)
		{
			// Zadeklarowanie dl funkcji wyniku, jeszcze nie poprawnego, dpdt zawierające zdefiniowane prawa
			dpdt = null;
			// Zweryfikowanie poprawności parametrów wejściowych
			var result = EVRIVIKParamsValidator.Validate(Resource.GetDefinedPermissions);

			// Sprawdzenie poprawności parametrów
			if (!result.Success) return result;

			// Inicjalizacja łańcucha wartości efektywnych
			result.Check(Initialize());
			// Sprawdzenie inicjalizacji
			if (!result.Success) return result;

			// Any exception below, including a failed cast on an unexpected null, is caught at the
			// end, added to the result, and leaves dpdt null, so a caller never receives a partly
			// built table.
			try {
				using (FLoginService.AcquireLogonLockIf(true))
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					// Deklarowanie pomocnicze danych zestawu definiowanych praw
					var dsdp = new DSDefPermissions();
					// Deklaracja zestawu kolumn wynikowych
					var cra = new[]
						{
							new CResultColumn(dsdp.Users.IdColumn, dsdp.DefPermissions.UserIdColumn.ColumnName),
							new CResultColumn(dsdp.Users.LoginNameColumn, dsdp.DefPermissions.UserNameColumn.ColumnName),
							new CResultColumn(dsdp.ElementKinds.ElementKindIdColumn, dsdp.DefPermissions.ElementKindIdColumn.ColumnName),
							new CResultColumn(dsdp.ElementKinds.NameColumn, dsdp.DefPermissions.ElementKindNameColumn.ColumnName),
							new CResultColumn(dsdp.ElementKinds.OwnerColumn, dsdp.DefPermissions.ElementKindOwnerColumn.ColumnName),
							new CResultColumn(dsdp.ElementKinds.ShortcutColumn, "_EKShortcut"),
							new CResultColumn(dsdp.ElementKinds.GuidColumn, dsdp.DefPermissions.ElementKindGuidColumn.ColumnName),
							new CResultColumn(dsdp.EKOperations.OperationIdColumn, dsdp.DefPermissions.OperationIdColumn.ColumnName),
							new CResultColumn(dsdp.EKOperations.NameColumn, dsdp.DefPermissions.OperationNameColumn.ColumnName),
							new CResultColumn(dsdp.EKOperations.DescriptionColumn, dsdp.DefPermissions.OperationDescColumn.ColumnName),
							new CResultColumn(dsdp.EKOperations.ShortcutColumn, "_EKOPShortcut"),
							new CResultColumn(dsdp.Sets.IdColumn, dsdp.DefPermissions.SetIdColumn.ColumnName),
							new CResultColumn(dsdp.Sets.NameColumn, dsdp.DefPermissions.SetNameColumn.ColumnName),
							new CResultColumn(dsdp.EffPerm.AUIdColumn),
							new CResultColumn(dsdp.EffPerm.RoleIdColumn, dsdp.DefPermissions.RoleIdColumn.ColumnName),
							new CResultColumn(dsdp.EffPerm.GroupIdColumn, dsdp.DefPermissions.GroupIdColumn.ColumnName),
					};

					// A non-zero count is copied into the AUId column in the row loop, and a non-null
					// AUId there is read as a direct grant.
					var ag = new[]
						{
							new CAggregate(dsdp.EffPerm.AUIdColumn, AggregateType.count)
						};

					// Deklaracja zestawu kryteriów łączenia danych
					var jc = new IJoinCriteria[]
						{
							// Połączenie użytkowników i rodzajów obiektów
							new CJoinCriteria(dsdp.Users, dsdp.ElementKinds, new ICondition[] {}),
							new CJoinCriteria(new DataColumn[] { dsdp.ElementKinds.SetDefIdColumn }, new DataColumn[] { dsdp.Sets.DefIdColumn },
								SSJoinType.LeftInner, new ICondition[] {}),
							new CJoinCriteria(new DataColumn[] { dsdp.ElementKinds.ElementKindIdColumn }, new DataColumn[] { dsdp.EKOperations.ElementKindIdColumn },
								SSJoinType.LeftInner, new ICondition[] {}),
							new CJoinCriteria(dsdp.Users, dsdp.EffPerm, new DataColumn[]{dsdp.Users.IdColumn, dsdp.Sets.IdColumn, dsdp.EKOperations.OperationIdColumn},
								new DataColumn[]{dsdp.EffPerm.UserIdColumn, dsdp.EffPerm.SetIdColumn, dsdp.EffPerm.OperIdColumn}, 
								SSJoinType.LeftOuter, new ICondition[] {}),
				};

					// Each optional filter below is ANDed onto the join; a null or empty id list
					// adds no condition, so null for every list reads all users, sets and element
					// kinds.
					var conditions = new List<ICondition>();

					if (usersId != null) {
						var usersIntId = new List<int>();
						foreach (var id in usersId) {
							usersIntId.Add(id.IntId);
						}
						if (usersIntId.Count > 0) {
							conditions.Add(new CCondition(SSLogic.And, dsdp.Users.IdColumn, SSOperationType.In, usersIntId));
						}
					}
					if (esetsId != null) {
						var esetsIntId = new List<int>();
						foreach (var id in esetsId) {
							esetsIntId.Add(id.IntId);
						}
						if (esetsIntId.Count > 0) {
							conditions.Add(new CCondition(SSLogic.And, dsdp.Sets.IdColumn, SSOperationType.In, esetsIntId));
						}
					}
					if (elemKindId != null) {
						var elementKindsIntId = new List<int>();
						foreach (var id in elemKindId) {
							elementKindsIntId.Add(id.IntId);
						}
						if (elementKindsIntId.Count > 0) {
							conditions.Add(new CCondition(SSLogic.And, dsdp.ElementKinds.ElementKindIdColumn, SSOperationType.In, elementKindsIntId));
						}
					}
					// Skip identifiers are split by the key they carry: a positive IntId goes to
					// the NotIn list on ElementKindId, otherwise a non-empty GuidId goes to the
					// NotIn list on the Guid column, and one with neither is ignored; e.g. (12,
					// any guid) and (0, G) exclude kind 12 and the kind whose Guid is G.
					if (elemKindIdToSkip != null) {
						var elementKindsIntId = new List<int>();
						var elementKindsGuidId = new List<Guid>();
						foreach (var id in elemKindIdToSkip) {
							if (id.IntId > 0) {
								elementKindsIntId.Add(id.IntId);
							}
							else if (id.GuidId != Guid.Empty) {
								elementKindsGuidId.Add(id.GuidId);
							}
						}
						if (elementKindsIntId.Count > 0) {
							conditions.Add(new CCondition(SSLogic.And, dsdp.ElementKinds.ElementKindIdColumn, SSOperationType.NotIn, elementKindsIntId));
						}
						if (elementKindsGuidId.Count > 0) {
							conditions.Add(new CCondition(SSLogic.And, dsdp.ElementKinds.GuidColumn, SSOperationType.NotIn, elementKindsGuidId));
						}
					}
					// GetConditionForOperations builds one condition over the operation id, guid
					// and shortcut columns; when it yields null no operation filter is applied.
					if (operations != null) {
						ICondition operCond;
						GetConditionForOperations(dsdp.EKOperations.OperationIdColumn, dsdp.EKOperations.GuidColumn, dsdp.EKOperations.ShortcutColumn,
							operations, out operCond);
						if (operCond != null) {
							conditions.Add(operCond);
						}
					}

					// Ogarnianie operacji online
					DataTable dt = null;
					// In online mode with unavailable operations shown, the join runs directly and
					// its rows come from the LastJoinRead table; otherwise the read goes through
					// FEKOperations._DoPermissionsDALReadRequest with the operation id column
					// names of both the operations and result tables.
					if (FTemporaryOnlineLicencing.Settings.Online && !FTemporaryOnlineLicencing.Settings.HideUnavailableOperations) {
						var dalResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dsdp.DefPermissions, cra, jc, conditions.ToArray(), null, ag));
						result.Check(dalResult);
						dt = dalResult.ResultDataSet.Tables["LastJoinRead"];
					}
					else {
						result.Check(FEKOperations._DoPermissionsDALReadRequest(dsdp.EKOperations, dsdp.EKOperations.OperationIdColumn.ColumnName,
							dsdp.DefPermissions, dsdp.DefPermissions.OperationIdColumn.ColumnName, cra, conditions, jc, ag, ResultSetModifiers.None,
							out dt));
					}
					// A failed read returns here with dpdt still null.
					if (!result.Success) return result;
					dpdt = new DSDefPermissions.DefPermissionsDataTable();
					// dv, keyed by user and operation, finds every row already added for a pair so
					// an Inherited row can replace them; dvTmp adds PermissionGranted to the key
					// to ask whether an Inherited row for the pair is already present.
					var dv = dpdt.DefaultView;
					dv.Sort = $"{dpdt.UserIdColumn.ColumnName},{dpdt.OperationIdColumn.ColumnName}";

					var dvTmp = new DataView(dpdt);
					dvTmp.Sort = $"{dpdt.UserIdColumn.ColumnName},{dpdt.OperationIdColumn.ColumnName},{dpdt.PermissionGrantedColumn.ColumnName}";

					// The order of the read rows decides which rows survive: rows of a pair added
					// before its first Inherited row are removed when it arrives, and rows coming
					// after it are skipped.
					foreach (DataRow dr in dt.Rows) {
						var drNew = dpdt.NewDefPermissionsRow();
						var auCount = dr[DALFExec.GetAggregateColumnName(ag[0])];
						// The AUId column receives the count of matched effective-permission rows,
						// not a user id, and a zero or null count becomes DBNull; e.g. a count of
						// 2 stores 2 and later yields Granted, while 0 from the outer join stores
						// DBNull and yields NotGranted unless a role or group id is set.
						drNew[dpdt.AUIdColumn] = (auCount == DBNull.Value || Convert.ToInt64(auCount) == 0) ? DBNull.Value : auCount;
						// These casts expect non-null values; a DBNull would throw
						// InvalidCastException and end in the catch with dpdt null.
						drNew.OperationId = (int)dr[dpdt.OperationIdColumn.ColumnName];
						drNew.OperationName = (string)dr[dpdt.OperationNameColumn.ColumnName];
						drNew.ElementKindId = (int)dr[dpdt.ElementKindIdColumn.ColumnName];
						drNew.ElementKindName = (string)dr[dpdt.ElementKindNameColumn.ColumnName];
						drNew.ElementKindOwner = (string)dr[dpdt.ElementKindOwnerColumn.ColumnName];
						drNew.SetId = (int)dr[dpdt.SetIdColumn.ColumnName];
						drNew.SetName = (string)dr[dpdt.SetNameColumn.ColumnName];
						drNew.UserId = (int)dr[dpdt.UserIdColumn.ColumnName];
						drNew.UserName = (string)dr[dpdt.UserNameColumn.ColumnName];
						drNew.ElementKindGuid = (Guid)dr[dpdt.ElementKindGuidColumn.ColumnName];
						// Role and group ids come from the outer-joined effective-permission row
						// and may be null; either one being set makes the row Inherited below.
						if (!dr.IsNull(dpdt.RoleIdColumn.ColumnName)) {
							drNew.RoleId = (int)dr[dpdt.RoleIdColumn.ColumnName];
						}
						else {
							drNew.SetRoleIdNull();
						}
						if (!dr.IsNull(dpdt.GroupIdColumn.ColumnName)) {
							drNew.GroupId = (int)dr[dpdt.GroupIdColumn.ColumnName];
						}
						else {
							drNew.SetGroupIdNull();
						}
						// If an Inherited row for this user and operation is already in the table,
						// the current row is not added at all.
						var noDeny = dvTmp.FindRows(new object[] { drNew.UserId, drNew.OperationId, (int)PermissionInheritedType.Inherited });
						if (noDeny.Length == 0) {
							// Ustawienie prawa wynikającego
							if (!drNew.IsRoleIdNull() || !drNew.IsGroupIdNull()) {
								drNew.PermissionGranted = (byte)PermissionInheritedType.Inherited;
							}
							else {
								// Without role or group, a non-null AUId, meaning a count above
								// zero, gives Granted and a null one gives NotGranted.
								drNew.PermissionGranted = Convert.ToByte(!drNew.IsAUIdNull() ? (byte)PermissionInheritedType.Granted : (byte)PermissionInheritedType.NotGranted);
							}
							drNew.OperationDesc = (string)dr[dpdt.OperationDescColumn.ColumnName];
							// Each built row gets a fresh Guid, so the same permission has a
							// different Guid on every read.
							drNew.Guid = System.Guid.NewGuid();
							// Korekta PermissionGranted
							switch (drNew.PermissionGranted) {
								case (byte)PermissionInheritedType.NotGranted:
									// (byte)(PermissionInheritedType.NotGranted) - nic nie zmieniamy wartość odziedziczona i tak jest właściwa
									break;
								case (byte)PermissionInheritedType.Granted:
									// (byte)(PermissionInheritedType.Granted) - nic nie zmieniamy wartość odziedziczona i tak jest właściwa
									break;
								case (byte)PermissionInheritedType.Redelegation:
									// (byte)(PermissionInheritedType.Redelegation) - nic nie zmieniamy wartość odziedziczona i tak jest właściwa
									break;
								// An Inherited row replaces every row already added for the same
								// user and operation, whatever its set or state; e.g. earlier
								// Granted rows for sets 3 and 4 are removed before this row is
								// added.
								case (byte)PermissionInheritedType.Inherited:
									DataRowView[] findRes = dv.FindRows(new object[] { drNew.UserId, drNew.OperationId });
									if (findRes.Length != 0) {
										// Usuwanie innych wierszy tego użytkownika dla tej operacji
										foreach (var row in findRes) {
											// findRes is an array taken from the view, so removing
											// its rows here does not disturb this loop.
											dpdt.Rows.Remove(row.Row);
										}
									}
									break;
							}
							// Wstawienie obiektu do zestawu obiektów
							dpdt.AddDefPermissionsRow(drNew);
						}
					}

					// Zaakceptowanie zmian w zestawie wynikowym
					dpdt.AcceptChanges();
				}
			}
			catch (Exception ex) {
				// Dodanie wyjątku
				result.Add(ex);
				// Niepoprawny wynik
				dpdt = null;
			}

			// Zwrócenie wyniku
			return result;
		}

		/// <summary>
		/// Sets thisUserOperations to true only when every changed row is a Granted, role-less row
		/// of the current user and all their operation ids are among those from
		/// FEKOperations.LastAddedOperations; an empty table leaves it false.
		/// </summary>
		private static IResult _OperationsOnlyThisUser(IIdentifier AUId, DSDefPermissions.DefPermissionsDataTable dpdt2, out bool thisUserOperations)
		{
			thisUserOperations = false;
			CResult result = new CResult(nameof(_OperationsOnlyThisUser));
			List<IIdentifier> operations = new List<IIdentifier>();
			// The first row with a role id, another user's id or a state other than Granted ends
			// the check with the flag false and a successful result.
			foreach (DSDefPermissions.DefPermissionsRow row in dpdt2) {
				if (!row.IsRoleIdNull()) {
					return result; // role only can be defined by group
				}
				if (row.UserId != AUId.IntId) {
					return result; // permissions for user different than current user cannot be definied
				}
				if (row.PermissionGranted != (byte)PermissionInheritedType.Granted) {
					return result; // Deny rights
				}
				// Only the integer operation id is kept; an identifier already in the list, by the
				// identifiers' own equality, is not added again.
				IIdentifier operation = new CIdentifier(row.OperationId, Guid.Empty);
				if (!operations.Contains((operation))) {
					operations.Add(operation);
				}
			}
			if (operations.Count > 0) {
				List<IIdentifier> addedOperations = null;
				// An error from LastAddedOperations is recorded in result and, like a null list,
				// leaves the flag false.
				if (result.Check(FEKOperations.LastAddedOperations(out addedOperations)).Error || addedOperations == null)
					return result;

				// More collected operations than added ones gives false without joining; otherwise
				// each collected id must match an added IntId, e.g. {5, 7} against {5, 7, 9} join
				// to two rows and give true, while {5, 8} join to one and give false.
				if (operations.Count <= addedOperations.Count) {
					var joined = operations.Join(addedOperations, op => op.IntId, last => last.IntId, (op, last) => op);
					thisUserOperations = joined.Count() == operations.Count;
				}
			}

			return result;
		}

		/// <summary>
		/// Zapisanie zmian w zdefiniowanych prawach
		/// </summary>
		public static IResult SetDefinedPermissions(DSDefPermissions.DefPermissionsDataTable dpdt)
		{
			// Zweryfikowanie poprawności parametrów wejściowych
			var result = EVRIVIKParamsValidator.Validate(Resource.SetDefinedPermissions,
				new CParamValidator(nameof(dpdt), dpdt));

			// Sprawdzenie poprawności parametrów
			if (!result.Success) return result;

			// Inicjalizacja łańcucha wartości efektywnych
			result.Check(Initialize());
			// Sprawdzenie inicjalizacji
			if (!result.Success) return result;

			// As in the read, exceptions are caught below and added to the result, including the
			// access-denied exception thrown for a user without the needed rights.
			try {

				using (FLoginService.AcquireLogonLockIf(true))
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					// Uzyskanie zmian w tabeli definiowanych praw
					DSDefPermissions.DefPermissionsDataTable dt = dpdt.GetChanges() as DSDefPermissions.DefPermissionsDataTable;
					// Sprawdzenie obecności zestawu zmian
					if (dt == null) return result;

					// Deklaracja zmiennej przechowującej identyfikator bieżącego użytkownika
					IIdentifier AUId;
					// Uzyskanie identyfikatora bieżącego użytkownika
					result.Check(FLoginService.GetCurrentUserId(out AUId));
					// Sprawdzenie wyniku
					if (!result.Success) return result;

					// Saving is allowed to an admin, while FDatabase.Processing is true, to a user
					// CanRedelegatePermissions accepts, or when _OperationsOnlyThisUser accepts
					// every changed row; any other case throws FPermAccessDeniedException.
					bool role = false;
					// Sprawdzenie, czy zadany użytkownik - bieżący jest w roli administratora
					result.Check(FRoles.HasAdminRole(AUId, out role));
					// Sprawdzenie czy nie ma błędu
					if (!result.Success) return result;

					if (!role) {
						role = FDatabase.Processing || FPermissionsPropagator.CanRedelegatePermissions(AUId);
						if (!role) {
                            bool thisUserOperations = false;
							// A failed result from this check is recorded without returning early;
							// with the flag false it leads to the exception below.
							result.Check(_OperationsOnlyThisUser(AUId, dt, out thisUserOperations));
							// Sprawdzenie czy zmiany dotyczą wyłącznie operacji bieżącego użytkownika
							if (!thisUserOperations) {
                                throw new FPermAccessDeniedException("Do zapisywania praw wymagane jest aby użytkownik był w roli administratora praw.");
							}
						}
					}

					// Zabezpieczenie przed zablokowaniem obsługi operacji/obiektów będących online - odczyt wszystkich ef-perm - skip online conditions
					DSEffPermissions.EffPermDataTable degpdt;
					// The effective permissions for the changed rows are read with online
					// conditions skipped; the scope ends right after this read, before any change
					// is computed.
					using (new SkipOnlineConditionsScope()) {
						result.Check(_GetEffectivePermissions(out degpdt, dt));
					}
					if (!result.Success) return result;

					DSEffPermissions.EffPermDataTable delepdt = new DSEffPermissions.EffPermDataTable();
					DSEffPermissions.EffPermDataTable undelepdt = new DSEffPermissions.EffPermDataTable();

					foreach (DSDefPermissions.DefPermissionsRow r in dt) {
						// Only Modified rows are mapped; Added and Deleted rows of the change
						// table are ignored, and testing RowState first keeps fields of Deleted
						// rows, which throw when read, from being touched.
						if ((r.RowState & DataRowState.Modified) == DataRowState.Modified) {
							// The key is user, operation and set, matching the lookup below; rows
							// added to degpdt in earlier passes are visible to later lookups, so a
							// repeated key finds the row just created.
							degpdt.DefaultView.Sort = $"{degpdt.UserIdColumn.ColumnName},{degpdt.OperIdColumn.ColumnName},{degpdt.SetIdColumn.ColumnName}";
							DataRowView[] findRes = degpdt.DefaultView.FindRows(new object[] { r.UserId, r.OperationId, r.SetId });
							DSEffPermissions.EffPermRow efpr = findRes.Length != 0 ? (DSEffPermissions.EffPermRow)findRes[0].Row : null;
							// A Granted row with no effective permission gets a new one owned by
							// the current user, with AUId set to its IntId; the same values go
							// into delepdt, which is checked with DataChangeType.Add before
							// saving.
							if (efpr == null && r.PermissionGranted == (byte)PermissionInheritedType.Granted) {
								DSEffPermissions.EffPermRow delRow = delepdt.NewEffPermRow();
								// delete
								efpr = degpdt.NewEffPermRow();
								delRow.OperId = efpr.OperId = r.OperationId;
								delRow.SetId = efpr.SetId = r.SetId;
								delRow.UserId = efpr.UserId = r.UserId;
								delRow.AUId = efpr.AUId = AUId.IntId;
								delRow.Guid = efpr.Guid = Guid.NewGuid();
								degpdt.Rows.Add(efpr);
								delepdt.Rows.Add(delRow);
							}
							else if (efpr != null && r.PermissionGranted == (byte)PermissionInheritedType.NotGranted) {
								// undelete
								DSEffPermissions.EffPermRow undelRow = undelepdt.NewEffPermRow();
								// A NotGranted row with an existing effective permission is
								// copied, keeping its AUId and Guid, into undelepdt for the Delete
								// check; other combinations, such as Inherited rows or a state
								// already matching, leave degpdt as read.
								undelRow.OperId = efpr.OperId;
								undelRow.SetId = efpr.SetId;
								undelRow.UserId = efpr.UserId;
								undelRow.AUId = efpr.AUId;
								undelRow.Guid = efpr.Guid;
								undelepdt.Rows.Add(undelRow);
								// Delete marks a read row as Deleted for the later write, while a
								// row added earlier in this loop is removed outright.
								efpr.Delete();
							}
						}
					}
					// Sprawdzenie/ustalenie możliwości wykonania zmian przez użytkownika
					if (!(bool)result.Check(_CanChangePermissions(DataChangeType.Delete, undelepdt, true))) return result;
					// The Delete check on undelepdt has already passed; the Add check on delepdt
					// must also give true, otherwise the method returns before anything is
					// written.
					if (!(bool)result.Check(_CanChangePermissions(DataChangeType.Add, delepdt, true))) return result;

					// Wykonanie zmian
					result.Check(_SetEffectivePermissions(degpdt));
					// When the write fails, dpdt keeps its pending changes so it can be saved
					// again; AcceptChanges and storing the change table dt under
					// CTX_PermissionsChanged follow only on success.
					if (!result.Success) return result;
					// Zaakceptowanie zmian definicji
					dpdt.AcceptChanges();
					// Ustawienie zapamiętania interfejsu kontekstu
					result.Check(FContext.SetValue(CTX_PermissionsChanged, dt));
				}
			}
			catch (Exception ex) {
				// Zgłoszenie wyjątku
				result.Add(ex);
			}

			// Zwrócenie wyniku
			return result;
		}

	}
}
