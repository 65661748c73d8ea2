using Lorvomex.Common.Users;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    using Lorvomex.Common.Defs;
    using System.Collections;
    
    /// <summary>
    /// Dual COM interface. Most operations come in pairs, where the "2" variant takes a login
    /// string in place of a user identifier and the "ByShortcut" variant takes an operation
    /// shortcut in place of an identifier.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPermissions : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);
        
        /// <summary>
        /// Udziela dostępu dla tablicy użytkowników do podanych operacji na wybranych
        /// zestawach elementów. Operacja i zestaw elementu określa element grupy uprawnienia
        /// GrupaUprawnienia. 
        /// </summary>
        /// <param name="userIds">Tablica identyfikatorów użytkowników.</param>
        /// <param name="esetIds">Tablica identyfikatorów operacji.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantAccess(ref IIdentifier[] userIds, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds);
        /// <summary>
        /// Odbiera dostęp dla tablicy użytkowników do podanych operacji na wybranych
        /// zestawach elementów. Operacja i zestaw elementu określa element grupy uprawnienia
        /// GrupaUprawnienia. 
        /// </summary>
        /// <param name="userIds">Tablica identyfikatorów użytkowników.</param>
        /// <param name="esetIds">Tablica identyfikatorów operacji.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyAccess(ref IIdentifier[] userIds, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds);
        /// <summary>
        /// Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranych
        /// operacji na zestawach elementów. Operacja i zestaw elementu określa element
        /// grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetIds">Tablica identyfikatorów operacji.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <param name="granted">flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true)</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyAccess(IIdentifier userId, ref IIdentifier[] esetIds, ref IIdentifier[] operationIds, out bool granted);
        /// <summary>
        /// Sprawdza czy "przynajmniej jeden" z użytkowników posiada dostęp do wybranej
        /// operacji na zestawie elementu. Operacja i zestaw elementu określa element
        /// grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <param name="granted">flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true)</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId, out bool granted);
        /// <summary>
        /// Sprawdza czy "przynajmniej jeden" z użytkowników posiada dostęp do wybranej
        /// operacji na zestawie elementu. Operacja i zestaw elementu określa element
        /// grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <param name="granted">flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true)</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId, out bool granted);

        /// <summary>
        /// Sprawdza czy "przynajmniej jeden" użytkownik posiada dostęp do wybranej operacji na zestawie elementu.
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót operacji.</param>
        /// <param name="granted">flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true)</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut, out bool granted);
        /// <summary>
        /// Sprawdza czy "przynajmniej jeden" użytkownik posiada dostęp do wybranej operacji na zestawie elementu.
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia.
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót operacji.</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut, out bool granted);
        
        /// <summary>
        /// Udziela dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId);
        /// <summary>
        /// Udziela dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId);
        /// <summary>
        /// Udziela dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów.
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut);
        /// <summary>
        /// Udziela dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów.
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia.
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut);
        
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyAccessSingle(IIdentifier userId, IIdentifier esetId, IIdentifier operationId);
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów
        /// Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyAccessSingle2(string login, IIdentifier esetId, IIdentifier operationId);
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów.
        ///  Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyAccessSingleByShortcut(IIdentifier userId, IIdentifier esetId, string shortcut);
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji na wybranym zestawie elementów.
        ///  Operacja i zestaw elementu określa element grupy uprawnienia GrupaUprawnienia. 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="esetId">Identyfikator operacji.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyAccessSingleByShortcut2(string login, IIdentifier esetId, string shortcut);

        /// <summary>
        /// Udziela dostępu dla tablicy użytkowników do podanych operacji dla całego systemu.
        /// </summary>
        /// <param name="userIds">Tablica identyfikatorów użytkowników.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantGlobalAccess(ref IIdentifier[] userIds, ref IIdentifier[] operationIds);
        /// <summary>
        /// Odbiera dostępu dla tablicy użytkowników do podanych operacji dla całego systemu.
        /// </summary>
        /// <param name="userIds">Tablica identyfikatorów użytkowników.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyGlobalAccess(ref IIdentifier[] userIds, ref IIdentifier[] operationIds);
        /// <summary>
        /// Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranych
        /// operacji dla wszystkich "zestawów elementów". 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="operationIds">Tablica identyfikatorów zestawów elementów.</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyGlobalAccess(IIdentifier userId, ref IIdentifier[] operationIds, out bool granted);
        /// <summary>
        ///Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranej
        /// operacji dla wszystkich "zestawów elementów". 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyGlobalAccessSingle(IIdentifier userId, IIdentifier operationId, out bool granted);
        /// <summary>
        ///Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranej
        /// operacji dla wszystkich "zestawów elementów". 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyGlobalAccessSingle2(string login, IIdentifier operationId, out bool granted);

        /// <summary>
        /// Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranej operacji
        /// dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut, out bool granted);
        /// <summary>Sprawdza czy przynajmniej jeden z użytkowników posiada dostęp do wybranej operacji
        /// dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <param name="granted">Flaga mówiąca o dostępie użytkownika (jeżeli ma dostęp wartość true).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult VerifyGlobalAccessSingleByShortcut2(string login, string shortcut, out bool granted);

        /// <summary>
        /// Udziela dostępu użytkownikowi do podanej operacji dla wszystkich "zestawów
        /// elementów". 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantGlobalAccessSingle(IIdentifier userId, IIdentifier operationId);
        /// <summary>
        /// Udziela dostępu użytkownikowi do podanej operacji dla wszystkich "zestawów
        /// elementów". 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantGlobalAccessSingle2(string login, IIdentifier operationId);

        /// <summary>
        /// Udziela dostępu użytkownikowi do podanej operacji dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut);
        /// <summary>
        /// Udziela dostępu użytkownikowi do podanej operacji dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GrantGlobalAccessSingleByShortcut2(string login, string shortcut);

        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji dla wszystkich "zestawów
        /// elementów". 
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyGlobalAccessSingle(IIdentifier userId, IIdentifier operationId);
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji dla wszystkich "zestawów
        /// elementów". 
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="operationId">Identyfikator zestawu elementu.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyGlobalAccessSingle2(string login, IIdentifier operationId);

        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="userId">Identyfikator użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyGlobalAccessSingleByShortcut(IIdentifier userId, string shortcut);
        /// <summary>
        /// Odbiera dostęp użytkownikowi do podanej operacji dla wszystkich zestawów elementów.
        /// </summary>
        /// <param name="login">Nazwa użytkownika.</param>
        /// <param name="shortcut">Skrót oparacji (shortcut).</param>
        /// <returns>Kod wyjątku.</returns>
        HResult DenyGlobalAccessSingleByShortcut2(string login, string shortcut);

        /// <summary>
        /// setDefId and treeId are returned so the caller can refer to the set and tree created
        /// when securing the kind; operations is passed by ref and may come back changed.
        /// </summary>
        HResult SecureElementKind(IIdentifier elementKindId, string setName, string treeName,
                                    out IIdentifier setDefId, out IIdentifier treeId, ref COperation[] operations);
        /// <summary>
        /// Unlike the other members, this takes a concrete CIdentifier rather than IIdentifier, so
        /// COM callers must supply that exact class.
        /// </summary>
        HResult SecureElementKindGlobal(CIdentifier elementKindid, ref COperation[] operations);
        /// <summary>
        /// Checks this flag before calling SecureElementKind, so a kind is not secured a second
        /// time.
        /// </summary>
        HResult IsElementKindAlreadySecured(IIdentifier elementKindId, out bool secured);

        /// <summary>
        /// NewRole and NewOperation only hand out empty instances for the caller to fill in.
        /// </summary>
        HResult NewRole( out IRole role);
        HResult NewOperation(out IOperation oper);
        /// <summary>
        /// Returns a late-bound enumerable, so scripting clients can iterate the roles with For
        /// Each.
        /// </summary>
        HResult GetRolesByCollection(out IEnumerable roles);

        /// <summary>
        /// The ById and ByShort forms return the same operations; the kind is named either by
        /// identifier or by shortcut.
        /// </summary>
        HResult GetAllOperationsForElementKindById(IIdentifier ekid, out IEnumerable operations);
        HResult GetAllOperationsForElementKindByShort(string ekshortcut, out IEnumerable operations);
        
        /// <summary>
        /// Returns only identifiers, which avoids marshalling full operation objects.
        /// </summary>
        HResult GetAllOperationIdsForElementKindById(IIdentifier ekid, out IEnumerable operationIds);
        HResult GetAllOperationIdsForElementKindByShort(string ekshortcut, out IEnumerable operationIds);

        /// <summary>
        /// Looks up an operation by its own identifier, with no element kind involved.
        /// </summary>
        HResult GetOperationById(IIdentifier opid, out IOperation operation);
        HResult GetOperationByShortcut(string shortcut, out IOperation operation);
        /// <summary>
        /// Resolves a shortcut to the identifier that the ById grant, deny and verify methods
        /// expect.
        /// </summary>
        HResult GetOperationIdByShortcut(string shortcut, out IIdentifier operid);
        /// <summary>
        /// Returns every operation, across all element kinds.
        /// </summary>
        HResult GetAllOperationsCollection(out IEnumerable operations);

        /// <summary>
        /// An operation is created under the element kind given by ekid.
        /// </summary>
        HResult AddOperation(string shortcut, string name, IIdentifier ekid, out IOperation operation);
        /// <summary>
        /// Same as AddOperation, but returns only the new operation's identifier.
        /// </summary>
        HResult AddOperation2(string shortcut, string name, IIdentifier ekid, out IIdentifier operationId);

        /// <summary>
        /// Deleting needs both the operation and its element kind. The four overloads cover each
        /// combination of identifier and shortcut.
        /// </summary>
        HResult DeleteOperationById(IIdentifier operId, IIdentifier ekId);
        HResult DeleteOperationById2(IIdentifier operationId, string ekshortcut);
        HResult DeleteOperationByShortcut(string opershortcut, IIdentifier ekId);
        HResult DeleteOperationByShortcut2(string opershortcut, string ekshortcut);

        /// <summary>
        /// Checks whether the operation is defined for this particular element kind.
        /// </summary>
        HResult IsOperationDefinedById(IIdentifier operid, IIdentifier elementkindId, out bool defined);
        HResult IsOperationDefinedByShortcut(string shortcut, IIdentifier elementkindId, out bool defined);

        /// <summary>
        /// Looks up the identifier of a set by its name.
        /// </summary>
        HResult GetSetIdByName(string name, out IIdentifier id);

        /// <summary>
        /// Shows interactive UI, so it needs a desktop session and does not suit unattended server
        /// calls.
        /// </summary>
        HResult ShowRolesControl();
        HResult ShowPasswordPolicyControl();
    }
}
