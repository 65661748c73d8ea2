using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Persons;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Dual COM interface; keep member order stable for early-bound clients.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPersons : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        /// <summary>
        /// Zwraca nową osobę
        /// </summary>
        /// <param name="person">Zwracana osoba</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult NewPerson(out CPerson person);
        /// <summary>
        /// Zwraca identyfikatory wszystkich osób we wszystkich słownikach typu Person
        /// </summary>
        /// <param name="personsIds">Zwracana tablica identyfikatorów osób</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetAllPersonsIds(out CIdentifier[] personsIds);
        /// <summary>
        /// Zwraca instancje wszystkich osób we wszystkich słownikach typu Person
        /// </summary>
        /// <param name="persons">Zwracana tablica instancji osób.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetAllPersonsInstances(out CPerson[] persons);
        /// <summary>
        /// Metoda zwraca identyfikator słownika.
        /// </summary>
        /// <param name="id">Identyfikator słownika.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetDictionaryId(out CIdentifier id);
        /// <summary>
        /// Metoda zwraca wszystkie instancje w postaci kolekcji.
        /// </summary>
        /// <param name="persons">Zwracana kolecja.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetAllPersonsCollection(out System.Collections.IEnumerable persons);
        /// <summary>
        /// Metoda zwraca osobę o zadanym identyfikatorze.
        /// </summary>
        /// <param name="personId">Identyfikator osoby.</param>
        /// <param name="person">Zwracana osoba.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetPerson(CIdentifier personId, out CPerson person);
        /// <summary>
        /// Metoda modyfikuje parametry zadanej osoby.
        /// </summary>
        /// <param name="personId">Identyfikator osoby.</param>
        /// <param name="firstname">Imię osoby.</param>
        /// <param name="secondname">Drugie imię osoby (opcjonalne).</param>
        /// <param name="surname">Nazwisko osoby.</param>
        /// <param name="uniqueCode">Unikalny kod (opcjonalne).</param>
        /// <param name="pesel">PESEL.</param>
        /// <param name="nip">NIP.</param>
        /// <param name="note">Notatka.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult ModifyPerson(CIdentifier personId, string firstname, string secondname, string surname, string uniqueCode, string pesel, string nip, string note);
        
        /// <summary>
        /// Tworzy nową osobę.
        /// </summary>
        /// <param name="firstname">Imię osoby.</param>
        /// <param name="secondname">Drugie imię osoby.</param>
        /// <param name="surname">Nazwisko osoby.</param>
        /// <param name="uniqueCode">Unikalny kod (opcjonalne).</param>
        /// <param name="pesel">PESEL.</param>
        /// <param name="nip">NIP.</param>
        /// <param name="note">Notatka.</param>
        /// <param name="personId">Zwracany identyfikator.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult AddPersonById(string firstname, string secondname, string surname, string uniqueCode, string pesel, string nip, string note, out CIdentifier personId);
        /// <summary>
        /// Tworzy nową osobę.
        /// </summary>
        /// <param name="firstname">Imię osoby.</param>
        /// <param name="secondname">Drugie imię osoby.</param>
        /// <param name="surname">Nazwisko osoby.</param>
        /// <param name="uniqueCode">Unikalny kod (opcjonalne).</param>
        /// <param name="pesel">PESEL.</param>
        /// <param name="nip">NIP.</param>
        /// <param name="note">Notatka.</param>
        /// <param name="person">Zwracania instancja osoby.</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult AddPersonByInstance(string firstname, string secondname, string surname, string uniqueCode, string pesel, string nip, string note, out CPerson person);
        /// <summary>
        /// Takes a concrete CIdentifier, like the other person methods, rather than IIdentifier.
        /// </summary>
        HResult RemovePersonById(CIdentifier personId);
    }
}
