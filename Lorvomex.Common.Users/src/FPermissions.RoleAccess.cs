/*
 * Grants and removes element-level access permissions for roles and users. The role methods
 * validate their arguments, initialize the module and take the application state lock. They then
 * load defined-permission rows for the requested roles, operations and elements and flip
 * PermissionGranted between Granted and NotGranted. Only when that flip changes a row do they hand
 * the table to SetRoleElementsDefinedPermissions. That method copies changed role rows to the
 * role's users, merges the result into the effective permissions loaded by
 * _GetRoleElementsEffectivePermissions, checks locks with CanChangePermissions and saves.
 * DenyAccessToElement instead deletes effective permissions of users directly, and only for a
 * current user holding an admin role, while the obsolete overloads convert elements to identifiers
 * and delegate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Users
{
    public static partial class FPermissions
    {
        /// <summary>
        /// Deletes the effective permissions that the given users hold on the given elements. If
        /// operations is null or empty, permissions for every operation are deleted; otherwise only
        /// the listed operations are affected. The access-denied exception thrown for a non-admin
        /// caller is raised inside the try block, so it is caught below and the caller receives a
        /// failed result rather than an exception.
        /// </summary>
        public static IResult DenyAccessToElement(IEnumerable<IIdentifier> users, IEnumerable<IIdentifier> elements, IEnumerable<IIdentifier> operations)
        {
            // Only users and elements are validated here; operations may be null because it is
            // treated as "no operation filter" further down.
            var result = EVRIVIKParamsValidator.Validate(
                Resource.GrantAccessToOperationsOnElements,
                new CParamValidator("users", new CEnumerableParam(users, users != null, null, CIdentifier.Empty)),
                new CParamValidator("elements", new CEnumerableParam(elements, elements != null, null, CIdentifier.Empty)));

            // Validation failures return before Initialize runs, so no lock is ever taken for
            // invalid arguments.
            if (!result.Success) return result;

            // Initialize must succeed before any lock is acquired or data read; its failure is
            // merged into result and returned.
            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                // The logon lock is taken before the state lock, and both are released in reverse
                // order when the block exits, including through the early returns inside it.
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IIdentifier userId;
                    // The id of the logged-on user is needed only for the admin-role check that
                    // follows.
                    result.Check(FLoginService.GetCurrentUserId(out userId));
                    if (!result.Success) return result;

                    // Wymagane uprawnienia administratora
                    var isAdm = false;
                    result.Check(FRoles.HasAdminRole(userId, out isAdm));
                    if (!result.Success) return result;
                    // A successful lookup that reports no admin role ends the operation with an
                    // exception, which the catch at the end turns into an error entry in result.
                    if (!isAdm)
                        throw new FPermAccessDeniedException(FPermissionsResources.DenyAccessAURoleRequired);

                    // Identifiers are reduced to IntId values for the IN conditions. An empty
                    // users sequence returns the still-successful result without reading or
                    // deleting anything.
                    var usersIds = new List<int>();
                    foreach (var userIdentifier in users)
                        usersIds.Add(userIdentifier.IntId);

                    if (usersIds.Count == 0) return result;

                    var elementsIds = new List<int>();
                    foreach (var elementIdentifier in elements)
                        elementsIds.Add(elementIdentifier.IntId);

                    // The same rule applies to elements: nothing to match means nothing to delete,
                    // and success is returned.
                    if (elementsIds.Count == 0) return result;

                    // A null operations argument leaves operationsIds empty, which later skips the
                    // operation condition entirely.
                    var operationsIds = new List<int>();
                    if (operations != null)
                        foreach (var operationIdentifier in operations)
                            operationsIds.Add(operationIdentifier.IntId);

                    // Pobierz efektywne uprawnienia do tych elementów na te operacje dla podanych użytkowników
                    var usersPermissions = new DSEffPermissions.EffPermDataTable();
                    var elementOperations = new DSEffPermissions.EKOperationsDataTable();
                    // Join do EKOperations ogranicza uprawnienia do uprawnień na elementach
                    var conditions = new List<ICondition>();
                    // The conditions combine with AND. For example, users {3,5}, elements {10} and
                    // no operations give UserId IN (3,5) AND ElementId IN (10).
                    conditions.Add(new CCondition(usersPermissions.UserIdColumn, SSOperationType.In, usersIds));
                    conditions.Add(new CCondition(SSLogic.And, usersPermissions.ElementIdColumn, SSOperationType.In, elementsIds));

                    // The operation filter is added only when at least one operation was given, so
                    // an empty list widens the delete to all operations on those elements.
                    if (operationsIds.Count > 0)
                        conditions.Add(new CCondition(SSLogic.And, usersPermissions.OperIdColumn, SSOperationType.In, operationsIds));

                    // _GetEffperm fills usersPermissions with the matching rows, joined on the
                    // operation id to the element-operations table.
                    result.Check(_GetEffperm(
                        usersPermissions,
                        null,
                        conditions,
                        new List<IJoinCriteria>(new IJoinCriteria[] { new CJoinCriteria(usersPermissions.OperIdColumn, elementOperations.OperationIdColumn) }),
                        ResultSetModifiers.None));
                    // Only an error stops here; the loaded rows are then marked Deleted one by one
                    // so the later save removes them.
                    if (result.Error) return result;

                    // Usunięcia otrzymanych uprawnień na danych elementach...
                    foreach (DataRow row in usersPermissions.Rows) ((DSEffPermissions.EffPermRow)row).Delete();
                    // ... i zapamiętanie zmiany
                    var dtschanges = usersPermissions.Copy() as DSEffPermissions.EffPermDataTable;

                    // Sprawdzenie blokad
                    if (!(bool)result.Check(CanChangePermissions(DataChangeType.Delete, dtschanges))) return result; // Ktoś ma dostęp do tych uprawnień, one nie mogą być usunięte

                    // The table, now holding only rows in Deleted state, is sent to the generic
                    // save command, so the deletions are persisted in one request.
                    result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", usersPermissions)));
                    // The change notification is raised only after a successful save and uses the
                    // copy taken before saving, so it still sees the deleted rows.
                    if (result.Success && dtschanges != null) result.Check(InvokePermissionsChanged(dtschanges, null));
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the access-denied one, is recorded in result instead of
                // propagating.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Metoda odbiera rolom wskazanym w param rolesIds pozwolenie na wskazane operacje dostępu (operationsIds) do wskazanych elementów (elementsIds)
        /// </summary>
        /// <param name="rolesIds"></param>
        /// <param name="operationsIds"></param>
        /// <param name="elementsIds"></param>
        /// <returns></returns>
        public static IResult DenyRolesAccessToElements(IEnumerable<IIdentifier> rolesIds, IEnumerable<IIdentifier> operationsIds, IEnumerable<IIdentifier> elementsIds)
        {
            // All three sequences are validated here, unlike in DenyAccessToElement, where
            // operations is optional.
            var result = EVRIVIKParamsValidator.Validate(
                  "Odebranie rolom dostępu do operacji na elementach"
                , new CParamValidator("elementsIds", new CEnumerableParam(elementsIds, elementsIds != null, null, CIdentifier.Empty))
                , new CParamValidator("roleIds", new CEnumerableParam(rolesIds, rolesIds != null, null, CIdentifier.Empty))
                , new CParamValidator("operationIds", new CEnumerableParam(operationsIds, operationsIds != null, null, CIdentifier.Empty)));

            // Przerwij, gdy wystąpił błąd
            if (result.Error)
                return result;

            // Check returns the checked outcome, cast to bool; a failed Initialize ends the method
            // with that failure in result.
            if (!(bool)result.Check(FPermissions.Initialize()))
                return result;

            var operations = new List<IOperation>();

            try
            {
                // Only the application state lock is taken here; the logon lock is acquired later
                // inside SetRoleElementsDefinedPermissions.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    #region Pobranie operacji na elementach
                    // Operation identifiers are resolved to IOperation objects, because the
                    // defined-permissions query below takes operations rather than ids.
                    if (!(bool)result.Check(FEKOperations.GetOperations(operationsIds, out operations)))
                        return result;
                    #endregion

                    #region Pobranie definicji po operacjach
                    DSDefPermissions.DefElemPermissionsDataTable dpdt = null;
                    // This loads the defined-permission rows for every requested role, operation
                    // and element combination into dpdt.
                    if (!(bool)result.Check(FPermissions.GetRoleElementsDefinedPermissions(out dpdt, rolesIds, null, operations, elementsIds, null)))
                        return result;
                    #endregion

                    #region Odebranie definicji po operacjach
                    // Only rows currently Granted are switched to NotGranted. Rows that are
                    // already NotGranted are left alone, so they produce no change record.
                    foreach (DSDefPermissions.DefElemPermissionsRow row in dpdt)
                    {
                        // Zmiana nie powoduje usunięcia obiektu
                        if (row.PermissionGranted == (int)PermissionInheritedType.Granted)
                            row.PermissionGranted = (int)PermissionInheritedType.NotGranted;
                    }

                    // Skutkuje to mianowicie pobraniem wpisu do dalszej pracy
                    DataTable changes = dpdt.GetChanges();
                    // If no row was granted, GetChanges returns null and the method returns
                    // success without saving anything.
                    if (null == changes || changes.Rows.Count == 0)
                        return result;
                    #endregion

                    #region Zapisanie definicji dla ról
                    // The whole table is passed rather than only the changes, because
                    // SetRoleElementsDefinedPermissions extracts the changes itself and calls
                    // AcceptChanges on this table after a successful save.
                    result.Add(FPermissions.SetRoleElementsDefinedPermissions(dpdt));
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while loading or saving are recorded in result instead of
                // propagating.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Nadaje wybranej roil pozwolenie na podaną operację dostępu do innego specyfikowanego elementu
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="roleId">Id roli</param>
        /// <param name="operationId">Id operacji</param>
        [Obsolete("Proszę używać metody GrantRoleAccessToElement(IIdentifier roleId, IIdentifier operationId, IIdentifier elementId)")]
        [ObsoleteFrom("12.0.50.0")]
        public static IResult AddToRoleAccessToElement(IElement element, IIdentifier roleId, IIdentifier operationId)
        {
            // The element is reduced to its identifier; a null element is passed on as a null id
            // and is dealt with by the validation in the delegated method.
            return GrantRoleAccessToElement(roleId, operationId, element != null ? element.Id : null);
        }

        /// <summary>
        /// Metoda przyznaje roli wskazanej w param rolesIds pozwolenie na wskazane operacje dostępu (param operationsIds) do wskazanych elementów (param elementsIds)
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="roleIds"></param>
        /// <param name="operationIds"></param>
        /// <returns></returns>
        [Obsolete("Proszę używać metody GrantRolesAccessToElements(IEnumerable<IIdentifier> rolesIds, IEnumerable<IIdentifier> operationsIds, IEnumerable<IIdentifier> elementsIds)")]
        [ObsoleteFrom("12.0.50.0")]
        public static IResult AddToRolesAccessesToElements(List<IElement> elements, List<IIdentifier> roleIds, List<IIdentifier> operationIds)
        {
            // Null elements keep their position as null ids, so the list has exactly as many
            // entries as elements.
            var tab = new List<IIdentifier>();
            foreach (var element in elements)
                tab.Add(element != null ? element.Id : null);

            // The conversion is all this wrapper adds; the role and operation lists are passed
            // through unchanged.
            return GrantRolesAccessToElements(roleIds, operationIds, tab);
        }

        /// <summary>
        /// Odbiera wybranej roli pozwolenie na podaną operację dostępu do innego specyfikowanego elementu
        /// </summary>
        /// <param name="element">Element</param>
        /// <param name="roleId">Id roli</param>
        /// <param name="operationId">Id operacji</param>
        [Obsolete("Proszę używać metody DenyRoleAccessToElement(IIdentifier roleId, IIdentifier operationId, IIdentifier elementId)")]
        [ObsoleteFrom("12.0.50.0")]
        public static IResult RemoveFromRoleAccessToElement(IElement element, IIdentifier roleId, IIdentifier operationId)
        {
            // This wrapper only converts the element to its id and delegates to the single-role
            // deny method.
            return DenyRoleAccessToElement(roleId, operationId, element != null ? element.Id : null);
        }

        /// <summary>
        /// Nadaje wybranej roil pozwolenie na podaną operację dostępu do innego specyfikowanego elementu
        /// </summary>
        /// <param name="elementId">Element</param>
        /// <param name="roleId">Id roli</param>
        /// <param name="operationId">Id operacji</param>
        public static IResult GrantRoleAccessToElement(IIdentifier roleId, IIdentifier operationId, IIdentifier elementId)
        {
            // Each identifier is wrapped in a one-element array, so a single grant follows exactly
            // the same path as a bulk grant.
            return GrantRolesAccessToElements(new IIdentifier[] { roleId },
                                              new IIdentifier[] { operationId },
                                              new IIdentifier[] { elementId });
        }

        /// <summary>
        /// Nadaje wybraniej roli wskazanej w param rolesIds pozwolenie na wskazane operacje dostępu (param operationsIds) do wskazanych elementów (param elementsIds)
        /// </summary>
        /// <param name="rolesIds"></param>
        /// <param name="operationsIds"></param>
        /// <param name="elementsIds"></param>
        /// <returns></returns>
        public static IResult GrantRolesAccessToElements(IEnumerable<IIdentifier> rolesIds, IEnumerable<IIdentifier> operationsIds, IEnumerable<IIdentifier> elementsIds)
        {
            // This is the mirror of DenyRolesAccessToElements: the same validation, loading and
            // save steps, but flipping NotGranted to Granted.
            var result = EVRIVIKParamsValidator.Validate(
                  "Nadanie roli dostępu do operacji na elemencie"
                , new CParamValidator("elementsIds", new CEnumerableParam(elementsIds, elementsIds != null, null, CIdentifier.Empty))
                , new CParamValidator("roleIds", new CEnumerableParam(rolesIds, rolesIds != null, null, CIdentifier.Empty))
                , new CParamValidator("operationIds", new CEnumerableParam(operationsIds, operationsIds != null, null, CIdentifier.Empty)));

            // Przerwij, gdy wystąpił błąd
            if (result.Error)
                return result;

            if (!(bool)result.Check(FPermissions.Initialize()))
                return result;

            var operations = new List<IOperation>();

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    #region Pobranie operacji na elementach
                    // Identifiers are resolved to IOperation objects, which the query below
                    // requires.
                    if (!(bool)result.Check(FEKOperations.GetOperations(operationsIds, out operations)))
                        return result;
                    #endregion

                    #region Pobranie definicji po operacjach
                    DSDefPermissions.DefElemPermissionsDataTable dpdt = null;
                    if (!(bool)result.Check(FPermissions.GetRoleElementsDefinedPermissions(out dpdt, rolesIds, null, operations, elementsIds, null)))
                        return result;
                    #endregion

                    #region Nadanie definicji po operacjach
                    // Only NotGranted rows are flipped. If every loaded row is already Granted,
                    // GetChanges returns null and the method returns success without saving.
                    foreach (DSDefPermissions.DefElemPermissionsRow row in dpdt)
                    {
                        // Zmiana nie powoduje dodania obiektu
                        if (row.PermissionGranted == (int)PermissionInheritedType.NotGranted)
                            row.PermissionGranted = (int)PermissionInheritedType.Granted;
                    }

                    // Skutkuje to mianowicie pobraniem wpisu do dalszej pracy
                    DataTable changes = dpdt.GetChanges();
                    if (null == changes || changes.Rows.Count == 0)
                        return result;
                    #endregion

                    #region Zapisanie definicji dla ról
                    // The full table goes to the save method, which derives the changes itself and
                    // accepts them on success.
                    result.Add(FPermissions.SetRoleElementsDefinedPermissions(dpdt));
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        
        /// <summary>
        /// Odbiera wybranej roli pozwolenie na podaną operację dostępu do innego specyfikowanego elementu
        /// </summary>
        /// <param name="elementId">Element</param>
        /// <param name="roleId">Id roli</param>
        /// <param name="operationId">Id operacji</param>
        public static IResult DenyRoleAccessToElement(IIdentifier roleId, IIdentifier operationId, IIdentifier elementId)
        {
            // Each single identifier is rejected if it is null or equal to CIdentifier.Empty.
            CResult result = EVRIVIKParamsValidator.Validate("Odebranie roli dostępu do operacji na elemencie",
                new CParamValidator("element", elementId, new object[] { null, CIdentifier.Empty }),
                new CParamValidator("roleId", roleId, new object[] { null, CIdentifier.Empty }),
                new CParamValidator("operationId", operationId, new object[] { null, CIdentifier.Empty }));

            // Przerwij, gdy wystąpił błąd
            if (result.Error)
                return result;

            if (!(bool)result.Check(FPermissions.Initialize()))
                return result;

            IOperation operation = null;

            try
            {
                #region Pobranie operacji

                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    #region Pobranie operacji na elementach
                    // Unlike the bulk methods, this resolves one operation, and its failure ends
                    // the method.
                    if (!(bool)result.Check(FEKOperations.GetOperation(operationId, out operation)))
                        return result;
                    #endregion

                    #region Pobranie definicji po operacjach
                    DSDefPermissions.DefElemPermissionsDataTable dpdt = null;
                    // Single-element arrays let the shared loader serve one role, one operation
                    // and one element.
                    if (!(bool)result.Check(FPermissions.GetRoleElementsDefinedPermissions(out dpdt, new IIdentifier[] { roleId }, null,
                        new IOperation[] { operation }, new IIdentifier[] { elementId }, null)))
                        return result;
                    #endregion

                    #region Odebranie definicji po operacjach

                    // The rows are narrowed to the requested element; for example, an IntId of 42
                    // produces the filter "ElementId = 42". Other rows in dpdt stay unchanged and
                    // produce no change record.
                    DataRow[] findedRows = dpdt.Select(string.Format("ElementId = {0}", elementId.IntId));

                    if (null != findedRows && findedRows.Length > 0)
                    {
                        foreach (DSDefPermissions.DefElemPermissionsRow row in findedRows)
                        {
                            // Zmiana nie powoduje usunięcia obiektu
                            if (row.PermissionGranted == (int)PermissionInheritedType.Granted)
                                row.PermissionGranted = (int)PermissionInheritedType.NotGranted;
                        }
                    }

                    // Skutkuje to mianowicie pobraniem wpisu do dalszej pracy
                    DataTable changes = dpdt.GetChanges();
                    // If the element had no granted row, nothing changed and success is returned
                    // without a save.
                    if (null == changes || changes.Rows.Count == 0)
                        return result;
                    #endregion

                    #region Zapisanie definicji dla ról
                    // As in the bulk methods, the whole table is handed over, and it is accepted
                    // after a successful save.
                    result.Add(FPermissions.SetRoleElementsDefinedPermissions(dpdt));
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Metoda odpowiedzialna za zarządzaniem uprawnieniami roli do wszystkich elementów określonego typu.
        /// </summary>
        /// <param name="dpdt">Dane do zapisania</param>
        public static IResult SetRoleElementsDefinedPermissions(DSDefPermissions.DefElemPermissionsDataTable dpdt)
        {
            // Only a null table is rejected; an empty table simply yields no changes below.
            CResult result = EVRIVIKParamsValidator.Validate("SetRoleElementsDefinedPermissions",
                new CParamValidator("dpdt", dpdt, null));
            if (!result.Success) return result;

            // Inicjalizacja
            result.Check(Initialize());
            if (!result.Success) return result;

            try
            {
                // The logon lock and then the state lock are held for the whole read-modify-save
                // sequence, so the effective rows cannot change between the load and the save.
                using (FLoginService.AcquireLogonLockIf(true))
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Only added, modified or deleted rows go forward. If the caller changed
                    // nothing, GetChanges returns null and the method ends successfully without
                    // touching effective permissions.
                    DSDefPermissions.DefElemPermissionsDataTable definedPerms = dpdt.GetChanges() as DSDefPermissions.DefElemPermissionsDataTable;
                    if (null == definedPerms)
                        return result; // Brak zmian, zakończ

                    // Nadanie definiowanych uprawnień userom powiązanym z rolami
                    result.CheckAndVerify(CopyRowsFromRolesToUsers(definedPerms));

                    // Pobranie obecnie zalogowanego user'a
                    IIdentifier userId;
                    // The current user's id is stamped as AUId on every effective row created
                    // below.
                    if (!(bool)result.Check(FLoginService.GetCurrentUserId(out userId)))
                        return result;

                    // Pobranie efektywnych uprawnień, które powstaną z definiowanych uprawnień
                    DSEffPermissions.EffPermDataTable effPerms;
                    // This loads the existing effective rows matching the roles, sets, operations
                    // and elements found in definedPerms, including the per-user rows just added
                    // by CopyRowsFromRolesToUsers.
                    if (!(bool)result.Check(_GetRoleElementsEffectivePermissions(out effPerms, definedPerms)))
                        return result;

                    #region Zapisanie do effPerms zmian z Definiowanych Uprawnień

                    // Only Added or Modified rows are applied, and Deleted change rows are
                    // skipped. A PermissionGranted value other than 0 or 1 causes neither an add
                    // nor a delete.
                    foreach (DSDefPermissions.DefElemPermissionsRow dpr in definedPerms)
                    {
                        // rekordy dodane lub modyfikowane
                        if ((dpr.RowState & DataRowState.Modified) == DataRowState.Modified || (dpr.RowState & DataRowState.Added) == DataRowState.Added)
                        {
                            DataRowView[] ruors = null;
                            // A role-level row without a user is matched on role, operation and
                            // element, while a user row is also matched on the user.
                            if (dpr.IsUserIdNull())
                            {
                                // FindRows searches by the current sort key, so the sort is reset
                                // for each row to match the number of key values passed.
                                effPerms.DefaultView.Sort = effPerms.RoleIdColumn.ColumnName + "," + effPerms.OperIdColumn.ColumnName + "," + effPerms.ElementIdColumn.ColumnName;
                                ruors = effPerms.DefaultView.FindRows(new object[] { dpr.RoleId, dpr.OperationId, dpr.ElementId });
                            }
                            else
                            {
                                effPerms.DefaultView.Sort = effPerms.RoleIdColumn.ColumnName + "," + effPerms.OperIdColumn.ColumnName + "," + effPerms.ElementIdColumn.ColumnName + "," + effPerms.UserIdColumn.ColumnName;
                                ruors = effPerms.DefaultView.FindRows(new object[] { dpr.RoleId, dpr.OperationId, dpr.ElementId, dpr.UserId });
                            }

                            // Only the first match is used. With a three-column key, a role-level
                            // row can also match user rows of that role, and any further matches
                            // are left as they are.
                            DSEffPermissions.EffPermRow ruor = ruors.Length != 0 ? ruors[0].Row as DSEffPermissions.EffPermRow : null;

                            // A permission that is granted but missing from the effective rows
                            // gets a new row. A row that is granted and already present, or
                            // revoked and already absent, needs no change.
                            if (ruor == null && dpr.PermissionGranted == 1)
                            {
                                // Nie znaleziono takiego uprawnienia wcześniej, a jest zdefiniowane, trzeba dodać
                                ruor = effPerms.NewEffPermRow();
                                ruor.OperId = dpr.OperationId;
                                // New rows always carry a null SetId, because they come from
                                // element-level definitions.
                                ruor.SetSetIdNull();
                                if (dpr.IsUserIdNull())
                                {
                                    ruor.SetUserIdNull();
                                }
                                else
                                {
                                    ruor.UserId = dpr.UserId;
                                }
                                ruor.RoleId = dpr.RoleId;
                                ruor.AUId = userId.IntId;
                                // Each new effective row receives its own fresh Guid.
                                ruor.Guid = Guid.NewGuid();
                                ruor.ElementId = dpr.ElementId;

                                // The new row is added in Added state, so the later save inserts
                                // it.
                                effPerms.Rows.Add(ruor);
                            }
                            else if (ruor != null && dpr.PermissionGranted == 0)
                            {
                                // Próba odebrania uprawnienia definiowanego dla roli
                                ruor.Delete();
                            }
                        }
                    }
                    #endregion

                    // Sprawdzenie blokad
                    var perms = effPerms.Copy() as DSEffPermissions.EffPermDataTable;
                    // Locks are checked on a copy, so the table that is saved afterwards is
                    // exactly the one built above.
                    if (!(bool)result.Check(CanChangePermissions(DataChangeType.Add, perms)))
                        return result; // Ktoś ma dostęp do tych uprawnień, one nie mogą być usunięte

                    // Zapisanie efektywnych uprawnień, będzie dopięta stosowna notyfikacja
                    result.Check(_SetEffectivePermissions(effPerms));
                    // AcceptChanges runs only when the save succeeds. On failure the caller's
                    // table keeps its pending changes, so the same table can be saved again.
                    if (result)
                        dpdt.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #region Metody pomocnicze

        /// <summary>
        /// This collects the distinct role, set, operation and element ids from every row in dpdt;
        /// null set and element ids are skipped. It then loads the effective rows matching all
        /// non-empty lists together. For example, roles {2}, operations {7,8} and no sets or
        /// elements give RoleId IN (2) AND OperId IN (7,8).
        /// </summary>
        private static IResult _GetRoleElementsEffectivePermissions(out DSEffPermissions.EffPermDataTable dt, DSDefPermissions.DefElemPermissionsDataTable dpdt)
        {
            dt = null;
            var result = new CResult("_GetRoleElementsEffectivePermissions");

            DSEffPermissions.EffPermDataTable tableEffPerms = new DSEffPermissions.EffPermDataTable();
            DSEffPermissions.EKOperationsDataTable tableElementOperations = new DSEffPermissions.EKOperationsDataTable();

            List<int> roleIds = new List<int>();
            List<int> setIds = new List<int>();
            List<int> operIds = new List<int>();
            List<int> elementIds = new List<int>();

            foreach (var dpdtr in dpdt)
            {
                if (!roleIds.Contains(dpdtr.RoleId))
                    roleIds.Add(dpdtr.RoleId);
                if (!dpdtr.IsSetIdNull() && !setIds.Contains(dpdtr.SetId))
                    setIds.Add(dpdtr.SetId);
                if (!operIds.Contains(dpdtr.OperationId))
                    operIds.Add(dpdtr.OperationId);
                if (!dpdtr.IsElementIdNull() && !elementIds.Contains(dpdtr.ElementId))
                    elementIds.Add(dpdtr.ElementId);
            }

            // A single AND group holds every sub-condition, so they are passed as one condition.
            CCondition conditionRES = new CCondition(SSLogic.And);

            if (roleIds.Count > 0)
                conditionRES.Conditions.Add(new CCondition(SSLogic.And, tableEffPerms.RoleIdColumn, SSOperationType.In, roleIds));
            if (setIds.Count > 0)
                conditionRES.Conditions.Add(new CCondition(SSLogic.And, tableEffPerms.SetIdColumn, SSOperationType.In, setIds));
            if (operIds.Count > 0)
                conditionRES.Conditions.Add(new CCondition(SSLogic.And, tableEffPerms.OperIdColumn, SSOperationType.In, operIds));
            if (elementIds.Count > 0)
                conditionRES.Conditions.Add(new CCondition(SSLogic.And, tableEffPerms.ElementIdColumn, SSOperationType.In, elementIds));

            List<ICondition> conditions = new List<ICondition>();

            // The group is added only when it has sub-conditions; for an empty dpdt, no condition
            // is passed at all.
            if (conditionRES.Conditions != null && conditionRES.Conditions.Count > 0)
                conditions.Add(conditionRES);

            if (result.Check(_GetEffperm(tableEffPerms, null, conditions, new List<IJoinCriteria>(new IJoinCriteria[] { new CJoinCriteria(tableEffPerms.OperIdColumn, tableElementOperations.OperationIdColumn) }), ResultSetModifiers.None)).Error)
                return result;

            // On a load error dt stays null; on success the caller receives a copy of the loaded
            // table.
            dt = (DSEffPermissions.EffPermDataTable)tableEffPerms.Copy();

            return result;
        }

        /// <summary>
        /// For each Modified row that has a role, this adds to dt one copy per user of that role,
        /// with a fresh Guid and that user's id. The copies are in Added state, so the caller's
        /// later GetChanges includes them. Added rows are not expanded.
        /// </summary>
        internal static IResult CopyRowsFromRolesToUsers(DSDefPermissions.DefElemPermissionsDataTable dt)
        {
            CResult result = new CResult("CopyRowsFromRolesToUsers");
            try
            {
                if (null == dt || dt.Count == 0)
                    return result;

                // The loop runs over this separate change set, so the copies inserted into dt are
                // never themselves expanded again.
                DSDefPermissions.DefElemPermissionsDataTable changes = (DSDefPermissions.DefElemPermissionsDataTable)dt.GetChanges(DataRowState.Modified);
                if (null == changes)
                    return result;

                Dictionary<int, List<IIdentifier>> usersPerRoles = new Dictionary<int, List<IIdentifier>>();
                foreach (DSDefPermissions.DefElemPermissionsRow row in changes)
                {
                    if (!row.IsRoleIdNull())
                    {
                        // Users of each role are fetched only once and cached. For example, two
                        // changed rows for role 4 with users {11,12} produce four copies from a
                        // single lookup.
                        if (!usersPerRoles.ContainsKey(row.RoleId))
                        {
                            List<IIdentifier> usersIds = null;
                            // A failed lookup is recorded in result, but processing continues with
                            // an empty user list for that role.
                            result.Check(FRoles.GetUsersIdsByRole(new CIdentifier(row.RoleId, Guid.Empty), out usersIds));
                            if (null == usersIds)
                                usersIds = new List<IIdentifier>();

                            usersPerRoles.Add(row.RoleId, usersIds);
                        }

                        foreach (IIdentifier userId in usersPerRoles[row.RoleId])
                        {
                            DSDefPermissions.DefElemPermissionsRow newRow = dt.NewDefElemPermissionsRow();
                            // NewDefElemPermissionsRow gives the new row its own Id. That Id is
                            // saved here and restored after ItemArray overwrites every column, so
                            // the copy does not reuse the source row's Id.
                            int oldId = newRow.Id;
                            newRow.ItemArray = row.ItemArray;
                            newRow.Id = oldId;
                            newRow.Guid = Guid.NewGuid();
                            // The copy differs from the source row only in Id, Guid and UserId.
                            newRow.UserId = userId.IntId;

                            dt.AddDefElemPermissionsRow(newRow);
                        }
                    }
                }

                changes = (DSDefPermissions.DefElemPermissionsDataTable)dt.GetChanges();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #endregion

        [Obsolete("Proszę używać metody GrantAccess(IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations, bool parentOnly)")]
        [ObsoleteFrom("15.1.601.0")]
        public static IResult GrantAccess2(IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations)
        {
            // This passes false as the fourth argument, whereas the three-argument GrantAccess
            // passes true, so the two overloads do not behave the same.
            return GrantAccess(usersId, esetsId, operations, false);
        }

        public static IResult GrantAccess(IEnumerable<IIdentifier> usersId, IEnumerable<IIdentifier> esetsId, IEnumerable<IIdentifier> operations)
        {
            // The shorter overload always passes true as the final flag.
            return GrantAccess(usersId, esetsId, operations, true);
        }
    }
}
