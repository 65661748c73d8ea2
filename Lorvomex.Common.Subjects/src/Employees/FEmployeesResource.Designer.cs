namespace Lorvomex.Common.Subjects.Employees {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FEmployeesResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FEmployeesResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Subjects.Employees.FEmployeesResource", typeof(FEmployeesResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dostęp do pracowników.
        /// </summary>
        internal static string AccessOperation {
            get {
                return ResourceManager.GetString("AccessOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Umożliwia edycję, dodawanie i usuwanie pracowników.
        /// </summary>
        internal static string AccessOperationDsc {
            get {
                return ResourceManager.GetString("AccessOperationDsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aktywność zamówień pracownika.
        /// </summary>
        internal static string ActivityOperation {
            get {
                return ResourceManager.GetString("ActivityOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Umożliwia edycję z zakładki Aktywność zamówień.
        /// </summary>
        internal static string ActivityOperationDsc {
            get {
                return ResourceManager.GetString("ActivityOperationDsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dodawanie pracownika.
        /// </summary>
        internal static string AddEmployee {
            get {
                return ResourceManager.GetString("AddEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można dokonać {0} wymiaru w klasyfikacji pracowników.
        /// </summary>
        internal static string CanChangeDimension {
            get {
                return ResourceManager.GetString("CanChangeDimension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można usunąć osoby, która jest pracownikiem.
        /// </summary>
        internal static string CannotRemoveEmployeePerson {
            get {
                return ResourceManager.GetString("CannotRemoveEmployeePerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie udało się utworzyć warunku DAL.
        /// </summary>
        internal static string DALConditionCreationFailed {
            get {
                return ResourceManager.GetString("DALConditionCreationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie udało się utworzyć warunku DAL dla pola {0}.
        /// </summary>
        internal static string DALConditionForFieldCreationFailed {
            get {
                return ResourceManager.GetString("DALConditionForFieldCreationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dim_KatalogPr.
        /// </summary>
        internal static string Dict_KatalogPr_Shortcut {
            get {
                return ResourceManager.GetString("Dict_KatalogPr_Shortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dim_RodzajPr.
        /// </summary>
        internal static string Dict_RodzajPr_Shortcut {
            get {
                return ResourceManager.GetString("Dict_RodzajPr_Shortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dim_ZnacznikPr.
        /// </summary>
        internal static string Dict_ZnacznikPr_Shortcut {
            get {
                return ResourceManager.GetString("Dict_ZnacznikPr_Shortcut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Słownika pracowników nie można modyfikować.
        /// </summary>
        internal static string DictModifyForbidden {
            get {
                return ResourceManager.GetString("DictModifyForbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Słownika pracowników nie można modyfikować.
        /// </summary>
        internal static string dictModyfingForbidden {
            get {
                return ResourceManager.GetString("dictModyfingForbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Słownika pracowników nie można usunąć.
        /// </summary>
        internal static string dictRemovingForbidden {
            get {
                return ResourceManager.GetString("dictRemovingForbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można zmienić pracownika bez identyfikatora.
        /// </summary>
        internal static string EmployeeChangeEmptyIdException {
            get {
                return ResourceManager.GetString("EmployeeChangeEmptyIdException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownicy.
        /// </summary>
        internal static string EmployeeClassificationDefDescription {
            get {
                return ResourceManager.GetString("EmployeeClassificationDefDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECF75480-7903-4C37-94DC-A125B2472DA4.
        /// </summary>
        internal static string EmployeeClassificationDefGuid {
            get {
                return ResourceManager.GetString("EmployeeClassificationDefGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownicy.
        /// </summary>
        internal static string EmployeeClassificationDefName {
            get {
                return ResourceManager.GetString("EmployeeClassificationDefName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownicy.
        /// </summary>
        internal static string EmployeeClassificationDescription {
            get {
                return ResourceManager.GetString("EmployeeClassificationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ECF75480-7903-4C37-94DC-A125B2472DA4.
        /// </summary>
        internal static string EmployeeClassificationGuid {
            get {
                return ResourceManager.GetString("EmployeeClassificationGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownicy.
        /// </summary>
        internal static string EmployeeClassificationName {
            get {
                return ResourceManager.GetString("EmployeeClassificationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownik o numerze konta {0} już istnieje.
        /// </summary>
        internal static string EmployeeElementAccountNoExists {
            get {
                return ResourceManager.GetString("EmployeeElementAccountNoExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownik o identyfikatorze {0} już istnieje.
        /// </summary>
        internal static string EmployeeGuidExists {
            get {
                return ResourceManager.GetString("EmployeeGuidExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie znaleziono pracownika {0}.
        /// </summary>
        internal static string EmployeeNotFound {
            get {
                return ResourceManager.GetString("EmployeeNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownik.
        /// </summary>
        internal static string EmployeeObjectName {
            get {
                return ResourceManager.GetString("EmployeeObjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EmployeesClasification.
        /// </summary>
        internal static string EmployeesClasificationEntityName {
            get {
                return ResourceManager.GetString("EmployeesClasificationEntityName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PR.
        /// </summary>
        internal static string EmployeesClasificationType {
            get {
                return ResourceManager.GetString("EmployeesClasificationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 00000001-48A7-4EF1-A007-E3955287466B.
        /// </summary>
        internal static string EmployeesDict_Guid {
            get {
                return ResourceManager.GetString("EmployeesDict_Guid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FEmployees.
        /// </summary>
        internal static string EmployeesDictName {
            get {
                return ResourceManager.GetString("EmployeesDictName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie znaleziono słownika pracowników.
        /// </summary>
        internal static string EmployeesDictNotFound {
            get {
                return ResourceManager.GetString("EmployeesDictNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie znaleziono rodzaju elementu pracowników.
        /// </summary>
        internal static string EmployeesEKNotFound {
            get {
                return ResourceManager.GetString("EmployeesEKNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filtrowanie pracowników.
        /// </summary>
        internal static string EmployeesFilter {
            get {
                return ResourceManager.GetString("EmployeesFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liczenie pracowników.
        /// </summary>
        internal static string EmployeesFilterCount {
            get {
                return ResourceManager.GetString("EmployeesFilterCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownik o identyfikatorze {0} już istnieje.
        /// </summary>
        internal static string EmployeeStringIdentExists {
            get {
                return ResourceManager.GetString("EmployeeStringIdentExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie znaleziono pracownika o identyfikatorze {0} ({1}).
        /// </summary>
        internal static string EmployeeWithIdNotFound {
            get {
                return ResourceManager.GetString("EmployeeWithIdNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tworzenie pracownika z wiersza danych.
        /// </summary>
        internal static string FEmployee_MakeFromRow {
            get {
                return ResourceManager.GetString("FEmployee_MakeFromRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dodawanie odwołania do pracownika.
        /// </summary>
        internal static string FEmployees_AddEmployeeReference {
            get {
                return ResourceManager.GetString("FEmployees_AddEmployeeReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sprawdzanie operacji pracowników.
        /// </summary>
        internal static string FEmployees_CheckEmployeesOperations {
            get {
                return ResourceManager.GetString("FEmployees_CheckEmployeesOperations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Porównywanie pracowników.
        /// </summary>
        internal static string FEmployees_CompareEmployees {
            get {
                return ResourceManager.GetString("FEmployees_CompareEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Porównywanie pracowników w replikacji.
        /// </summary>
        internal static string FEmployees_CompareForReplication {
            get {
                return ResourceManager.GetString("FEmployees_CompareForReplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie pól warunków kryteriów pracowników.
        /// </summary>
        internal static string FEmployees_GetCriterionConditionFields {
            get {
                return ResourceManager.GetString("FEmployees_GetCriterionConditionFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wyszukiwanie podobnych pracowników.
        /// </summary>
        internal static string FEmployees_GetSimilarObjects {
            get {
                return ResourceManager.GetString("FEmployees_GetSimilarObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuwanie odwołania do pracownika.
        /// </summary>
        internal static string FEmployees_RemoveEmployeeReference {
            get {
                return ResourceManager.GetString("FEmployees_RemoveEmployeeReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuwanie odwołań do pracowników.
        /// </summary>
        internal static string FEmployees_RemoveEmployeesReferences {
            get {
                return ResourceManager.GetString("FEmployees_RemoveEmployeesReferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pracownicy mają ten sam identyfikator.
        /// </summary>
        internal static string FEmployees_TheSameGuids {
            get {
                return ResourceManager.GetString("FEmployees_TheSameGuids", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tłumaczenie warunków pracowników.
        /// </summary>
        internal static string FEmployees_TranslateConditions {
            get {
                return ResourceManager.GetString("FEmployees_TranslateConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deinicjalizacja podsystemu pracowników.
        /// </summary>
        internal static string FEmployeesDeinit {
            get {
                return ResourceManager.GetString("FEmployeesDeinit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inicjalizacja podsystemu pracowników.
        /// </summary>
        internal static string FEmployeesInit {
            get {
                return ResourceManager.GetString("FEmployeesInit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie pracownika.
        /// </summary>
        internal static string GetEmployee {
            get {
                return ResourceManager.GetString("GetEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie pracowników.
        /// </summary>
        internal static string GetEmployees {
            get {
                return ResourceManager.GetString("GetEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie słownika pracowników.
        /// </summary>
        internal static string GetEmployeesDictionary {
            get {
                return ResourceManager.GetString("GetEmployeesDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie czytnika pracowników.
        /// </summary>
        internal static string GetEmployeesReader {
            get {
                return ResourceManager.GetString("GetEmployeesReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie listy pracowników osoby.
        /// </summary>
        internal static string GetPersonEmployeesList {
            get {
                return ResourceManager.GetString("GetPersonEmployeesList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nazwa skrócona pracownika.
        /// </summary>
        internal static string KartName {
            get {
                return ResourceManager.GetString("KartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tworzenie pracownika.
        /// </summary>
        internal static string NewEmployee {
            get {
                return ResourceManager.GetString("NewEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obiekt do porównania ma nieprawidłowy typ.
        /// </summary>
        internal static string ObjectToCompareInvalidType {
            get {
                return ResourceManager.GetString("ObjectToCompareInvalidType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3DD5940F-00FB-4f60-B9B2-7D9AEA7BCAC9.
        /// </summary>
        internal static string OperationGuid_AddEmployee {
            get {
                return ResourceManager.GetString("OperationGuid_AddEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4E04DA54-4EBC-4650-8B74-3E01BE3E7521.
        /// </summary>
        internal static string OperationGuid_ModifyEmployee {
            get {
                return ResourceManager.GetString("OperationGuid_ModifyEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 04814DBA-63AC-42ab-83BE-F36279964DFD.
        /// </summary>
        internal static string OperationGuid_ReadEmployee {
            get {
                return ResourceManager.GetString("OperationGuid_ReadEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EBA17C9D-7DB3-4d44-A9CB-0F2D3101E926.
        /// </summary>
        internal static string OperationGuid_RemoveEmployee {
            get {
                return ResourceManager.GetString("OperationGuid_RemoveEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SymSecOp:FEmployees.AddEmployee.
        /// </summary>
        internal static string OperationName_AddEmployee {
            get {
                return ResourceManager.GetString("OperationName_AddEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SymSecOp:FEmployees.ModifyEmployee.
        /// </summary>
        internal static string OperationName_ModifyEmployee {
            get {
                return ResourceManager.GetString("OperationName_ModifyEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SymSecOp:FEmployees.ReadEmployee.
        /// </summary>
        internal static string OperationName_ReadEmployee {
            get {
                return ResourceManager.GetString("OperationName_ReadEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SymSecOp:FEmployees.RemoveEmployee.
        /// </summary>
        internal static string OperationName_RemoveEmployee {
            get {
                return ResourceManager.GetString("OperationName_RemoveEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie znaleziono operacji {0}.
        /// </summary>
        internal static string OperationWithShortcutNotFound {
            get {
                return ResourceManager.GetString("OperationWithShortcutNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuwanie pracownika.
        /// </summary>
        internal static string RemoveEmployee {
            get {
                return ResourceManager.GetString("RemoveEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wiersz nie jest wierszem tabeli pracowników.
        /// </summary>
        internal static string RowIsNotEmployeesRow {
            get {
                return ResourceManager.GetString("RowIsNotEmployeesRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zapisywanie pracownika.
        /// </summary>
        internal static string SaveEmployee {
            get {
                return ResourceManager.GetString("SaveEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd zapisu pracownika.
        /// </summary>
        internal static string SaveEmployeeError {
            get {
                return ResourceManager.GetString("SaveEmployeeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dane osobowe pracowników.
        /// </summary>
        internal static string SecurePDOperation {
            get {
                return ResourceManager.GetString("SecurePDOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Umożliwia wgląd w dane osobowe pracownika.
        /// </summary>
        internal static string SecurePDOperationDsc {
            get {
                return ResourceManager.GetString("SecurePDOperationDsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ustawianie atrybutów dodatkowych wielu pracowników.
        /// </summary>
        internal static string SetExAttribsValuesForManyEmployees {
            get {
                return ResourceManager.GetString("SetExAttribsValuesForManyEmployees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modyfikacja pracownika.
        /// </summary>
        internal static string UpdateEmployee {
            get {
                return ResourceManager.GetString("UpdateEmployee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sprawdzanie poprawności pracownika.
        /// </summary>
        internal static string ValidateEmployee {
            get {
                return ResourceManager.GetString("ValidateEmployee", resourceCulture);
            }
        }
    }
}
