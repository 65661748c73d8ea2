namespace Lorvomex.Common.ObjectModel
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.StructTree.Struct;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual COM interface, so scripting clients bind late through IDispatch and compiled clients
    /// bind early through the vtable; reordering or inserting members shifts vtable slots and
    /// breaks early-bound callers.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDicts : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        // Dicts methods
        // by instance
        HResult GetAllDictsByInstance(out CDict[] allDicts);
        // as a collection
        HResult GetAllDictsCollection(out System.Collections.IEnumerable allDicts);
        // by identifier
        HResult GetAllDictsById(out IIdentifier[] allDictsIds);

        /// <summary>
        /// GetElementById and GetElement take the same arguments and return the same type; both
        /// stay in the contract because removing either changes the COM layout.
        /// </summary>
        HResult GetElementById(IIdentifier elemId, out CElement element);

        // Elements methods
        HResult GetElement(IIdentifier elemId, out CElement element);

        // tests whether a certain dict or element kind exists in the database
        HResult DictExistById(IIdentifier dictId, out bool exist);
        /// <summary>
        /// The shortcut overloads mirror the identifier ones, so a dict can be checked before its
        /// identifier is known.
        /// </summary>
        HResult DictExistByShortcut(string shortcut, out bool exist);

        HResult ElementKindExistById(IIdentifier ekId, out bool exist);
        /// <summary>
        /// A kind's existence is reported through the out flag, so a missing kind is a normal
        /// outcome here rather than an error code.
        /// </summary>
        HResult ElementKindExistByShortcut(string shortcut, out bool exist);

        // retrieves an instance of a certain dict or element kind
        HResult GetElementKind(IIdentifier elemKindId, out CElementKind elementKind);
        HResult GetDictById(IIdentifier dictId, out CDict dict);
        /// <summary>
        /// When this fails, the returned HResult carries the outcome; the text is read afterwards
        /// through GetLastErrorMessage.
        /// </summary>
        HResult GetDictByShort(string shortcut, out CDict dict);

        // retrieves an ident of a certain dict or element kind
        HResult GetDictIdByShort(string shortcut, out IIdentifier dictid);
        /// <summary>
        /// This returns the instance, while GetElementKindIdByShort below returns only the
        /// identifier for the same shortcut.
        /// </summary>
        HResult GetElementKindByShort(string shortcut, out CElementKind elementkind);
        HResult GetElementKindIdByShort(string shortcut, out IIdentifier ekid);

        // Dict methods
        // by id method
        HResult GetAllElementsById(IIdentifier dictId, out IIdentifier[] elementsIds);

        // by instance method
        HResult GetAllElementsByInstance(CDict dict, out CElement[] elements);

        // returns HCollection
        HResult GetAllElementsCollection(CDict dict, out System.Collections.IEnumerable elements);

        // method returns all kinds of elements
        HResult GetAllElementKindCollection(out System.Collections.IEnumerable elementKinds);

        // add a new dict to the database
        HResult AddDictByInstance(string shortcut, string name, string owner, bool hasAccount, bool changesLogged, out CDict dict);
        /// <summary>
        /// Same inputs as AddDictByInstance; only the shape of the result differs, so callers that
        /// need just the key avoid marshalling a full CDict.
        /// </summary>
        HResult AddDictById(string shortcut, string name, string owner, bool hasAccount, bool changesLogged, out IIdentifier dictId);

        // add a new element to the database
        HResult AddElemByInstance(IIdentifier dictId, string shortcut, string title, bool active, string accountNo, string description, out CElement elem);
        /// <summary>
        /// Mirrors AddElemByInstance; dictId chooses the dict that owns the new element.
        /// </summary>
        HResult AddElemById(IIdentifier dictId, string shortcut, string title, bool active, string accountNo, string description, out IIdentifier elemId);

        /// <summary>
        /// Attributes are addressed by name on the given element instance; Remove and Modify below
        /// use that same name as the key.
        /// </summary>
        HResult AddAttributeToElement(CElement elem, string name, string title, string value, bool accessflag);
        HResult RemoveAttributeFromElement(CElement elem, string name);
        HResult ModifyAttributeOfElement(CElement elem, string name, string title, string value, bool accessflag);

        // remove a dict from the database
        HResult RemoveDictById(IIdentifier dictId);
        /// <summary>
        /// Removal by instance and by identifier are parallel entry points for the same operation.
        /// </summary>
        HResult RemoveDictByInstance(CDict dict);

        // remove an element from the database
        HResult RemoveElemById(IIdentifier elemId);
        HResult RemoveElemByInstance(CElement elem);

        // modify one element at a time
        HResult ModifyDict(IIdentifier dictId, string name, string owner, bool hasAccount, bool changesLogged);
        /// <summary>
        /// Every field is passed on each call, so the caller supplies the current values for fields
        /// it does not mean to change.
        /// </summary>
        HResult ModifyElem(IIdentifier elemId, string shortcut, string title, bool active, string accountNo, string description);

        // CElement methods

        /// <summary>
        /// Zwraca nowy element
        /// </summary>
        /// <param name="elem">Zwracany element</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult NewElement(out CElement elem);

        /// <summary>
        /// Zwraca nowy the CElementKind 
        /// </summary>
        /// <param name="elemKind">Zwracany CElementKind</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult NewElementKind(out CElementKind elemKind);

        /// <summary>
        /// Zwraca nowy słownik
        /// </summary>
        /// <param name="dict">Zwracany słownik</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult NewDict(out CDict dict);
    }
}
