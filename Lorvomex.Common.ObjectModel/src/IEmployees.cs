namespace Lorvomex.Common.ObjectModel
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Subjects.Employees;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual COM interface; member order fixes the vtable slots that early-bound clients rely on.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IEmployees : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);
        /// <summary>
        /// Metoda zwraca identyfikator słownika.
        /// </summary>
        /// <param name="id">Identyfikator słownika.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GetDictionaryId(out CIdentifier id);
        /// <summary>
        /// Metoda zwraca nowego pracownika.
        /// </summary>
        /// <param name="employee">Zwracany pracownik.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult NewEmployee(out CEmployee employee);
        /// <summary>
        /// Metoda dodaje pracownika do słownika. Parametry przekazywane metodzie za pomocą identyfikatorów lub upoweżnione struktury danych.
        /// </summary>
        /// <param name="active">Aktywny pracownik.</param>
        /// <param name="employeeNote">Notatka pracownika.</param>
        /// <param name="birthDate">Data urodzenia pracownika.</param>
        /// <param name="evidenceNo">Numer ewidencyjny pracownika.</param>
        /// <param name="employeeStringIdent">Tekstowy identyfikator pracownika.</param>
        /// <param name="personFirstname">Imię pracownika.</param>
        /// <param name="personSecondName">Drugie imię pracownika (opcjonalne).</param>
        /// <param name="personSurname">Nazwisko pracownika.</param>
        /// <param name="personUniqueCode">Unikalny kod pracownika.</param>
        /// <param name="personPesel">PESEL pracownika.</param>
        /// <param name="personNip">NIP pracownika.</param>
        /// <param name="note">Uwagi ogólne na temat pracownika.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult AddEmployeeById(bool active, string employeeNote, System.DateTime birthDate, string evidenceNo, string employeeStringIdent,
                          string personFirstname, string personSecondName, string personSurname, string personUniqueCode,
                          string personPesel, string personNip, string note, out CIdentifier employeeId);
        /// <summary>
        /// Same parameters as AddEmployeeById, returning the created instance instead of its
        /// identifier; the two signatures should be kept in step.
        /// </summary>
        HResult AddEmployeeByInstance(bool active, string employeeNote, System.DateTime birthDate, string evidenceNo, string employeeStringIdent,
                          string personFirstname, string personSecondName, string personSurname, string personUniqueCode,
                          string personPesel, string personNip, string note, out CEmployee employee);
        /// <summary>
        /// Metoda zwraca pracownika o zadanym identyfikatorze.
        /// </summary>
        /// <param name="employeeId">Identyfikator pracownika.</param>
        /// <param name="employee">Zwracany pracownik.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GetEmployee(CIdentifier employeeId, out CEmployee employee);
        /// <summary>
        /// Metoda zwraca wszystkie identyfikator pracowników w słowniku.
        /// </summary>
        /// <param name="employeesIds">Identyfikatory pracowników.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GetAllEmployeesIds(out CIdentifier[] employeesIds);
        /// <summary>
        /// Metoda zwraca wszystkich pracowników w słowniku jako tablicę instancji.
        /// </summary>
        /// <param name="employees">Pracownicy.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GetAllEmployeesInstances(out CEmployee[] employees);
        /// <summary>
        /// Metoda zwraca wszystkich pracowników słównika jako kolekcję instancji.
        /// </summary>
        /// <param name="employees">Zwracana kolekcja.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult GetAllEmployeesCollection(out System.Collections.IEnumerable employees);
        /// <summary>
        /// Metoda modyfikuje parametry pracownika. W przypadku kiedy jakiś parametr nie musi byc modyfikowany powinien miec wartość null.
        /// </summary>
        /// <param name="employeeId">Identyfikator pracownika.</param>
        /// <param name="active">Aktywny pracownik.</param>
        /// <param name="employeeNote">Notatka pracownika.</param>
        /// <param name="birthDate">Data urodzenia pracownika.</param>
        /// <param name="evidenceNo">Numer ewidencyjny pracownika.</param>
        /// <param name="personFirstname">Imię pracownika.</param>
        /// <param name="personSecondName">Drugie imię pracownika (opcjonalne).</param>
        /// <param name="personSurname">Nazwisko pracownika.</param>
        /// <param name="personUniqueCode">Unikalny kod pracownika.</param>
        /// <param name="personPesel">PESEL pracownika.</param>
        /// <param name="personNip">NIP pracownika.</param>
        /// <param name="note">Uwagi ogólne na temat pracownika.</param>
        HResult ModifyEmployee(CIdentifier employeeId, bool active, string employeeNote, DateTime birthDate, string evidenceNo,
                               string personFirstname, string personSecondName, string personSurname, string personUniqueCode,
                               string personPesel, string personNip, string note);
        /// <summary>
        /// Metoda usuwa pracownika ze słownika.
        /// </summary>
        /// <param name="employeeId">Identyfikator pracownika.</param>
        /// <returns>Kod wyjątku.</returns>
        HResult RemoveEmployee(CIdentifier employeeId);
    }
}
