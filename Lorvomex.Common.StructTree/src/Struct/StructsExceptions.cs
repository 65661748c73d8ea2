/*
 * Defines the exception and warning types that the structure code raises for element kinds,
 * elements, relations, relation types and structures. StructsException, derived from
 * EVRIVIKException, is the root of the exception types; ElementException adds the element's
 * identifier. Most constructors hand the base a Polish message template plus its arguments, and
 * the {0}, {1}… placeholders refer to those arguments in the order they are passed. The two
 * cancellation exceptions put the change type and the cancelling handler's name into the message,
 * and StructsActionCancelledException also keeps the change type. The warnings derive from
 * EVRIVIKWarning instead, and each type also has a (SerializationInfo, StreamingContext)
 * constructor.
 */
using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Błąd struktur (rodzaje elementów, elementy, relacje, struktury). Komunikat może zawierać argumenty {0}.
    /// </summary>
    [Serializable]
    public class StructsException : EVRIVIKException
    {
        /// <summary>
        /// Reachable only from derived classes. It passes no message to the base.
        /// </summary>
        protected StructsException() { }
        public StructsException(string msg) : base(msg) { }
        /// <summary>
        /// The template and its arguments go to the base separately. For example, ("Nie znaleziono
        /// relacji {0}", id) puts id in the {0} slot.
        /// </summary>
        public StructsException(string msg, params object[] p) : base(msg, p) { }
        /// <summary>
        /// Restores the base exception state from serialized data.
        /// </summary>
        public StructsException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Błąd dotyczący elementu.
    /// </summary>
    [Serializable]
    public class ElementException : StructsException
    {
        /// <summary>
        /// Set only by the (elementId, msg) constructor; the other constructors leave it null.
        /// </summary>
        private IIdentifier m_ElementId;

        protected ElementException() { }
        /// <summary>
        /// Accepts a finished message with no placeholder arguments, so subclasses must format
        /// their text before calling it.
        /// </summary>
        public ElementException(IIdentifier elementId, string msg) : base(msg) { m_ElementId = elementId; }
        public ElementException(SerializationInfo information, StreamingContext context) : base(information, context) { }

        /// <summary>
        /// Identyfikator elementu, którego dotyczy błąd.
        /// </summary>
        public IIdentifier ElementId
        {
            get { return m_ElementId; }
        }
    }

    [Serializable]
    public class ElementNotFoundException : ElementException
    {
        /// <summary>
        /// The id is formatted into the text with EVRIVIKUtility.FormatString first, because
        /// ElementException has no constructor that takes template arguments.
        /// </summary>
        public ElementNotFoundException(IIdentifier elementId) : base(elementId, EVRIVIKUtility.FormatString("Nie znaleziono elementu {0}", elementId)) { }
        public ElementNotFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementHasValidPositionException : ElementException
    {
        /// <summary>
        /// Follows the same pattern as ElementNotFoundException: the message is built up front and
        /// the id is also kept in ElementId.
        /// </summary>
        public ElementHasValidPositionException(IIdentifier elementId) : base(elementId, EVRIVIKUtility.FormatString("Element {0} ma już prawidłową pozycję", elementId)) { }
        public ElementHasValidPositionException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Błąd dotyczący rodzaju elementu.
    /// </summary>
    [Serializable]
    public class ElementKindException : StructsException
    {
        protected ElementKindException() { }
        public ElementKindException(string msg) : base(msg) { }
        public ElementKindException(string msg, params object[] p) : base(msg, p) { }
        public ElementKindException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindNotFoundException : ElementKindException
    {
        /// <summary>
        /// Passes the template and the id separately through ElementKindException(msg, params). The
        /// string overload below takes a ready message instead.
        /// </summary>
        public ElementKindNotFoundException(IIdentifier elementKindId) : base("Nie znaleziono rodzaju elementu {0}", elementKindId) { }
        public ElementKindNotFoundException(string message) : base(message) { }
        public ElementKindNotFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindBaseTableFormatInvalidException : ElementKindException
    {
        public ElementKindBaseTableFormatInvalidException() : base("Nieprawidłowy format tabeli bazowej rodzaju elementu") { }
        public ElementKindBaseTableFormatInvalidException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindContextKeyAlreadyUsedException : ElementKindException
    {
        /// <summary>
        /// Argument order decides the placeholders: elementKindId fills {0} and contextKey fills
        /// {1}, even though the key appears first in the sentence.
        /// </summary>
        public ElementKindContextKeyAlreadyUsedException(IIdentifier elementKindId, IContextKey contextKey)
            : base("Klucz kontekstu {1} jest już używany do powiadamiania o zmianach rodzaju elementu {0}", elementKindId, contextKey) { }
        public ElementKindContextKeyAlreadyUsedException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationNotFoundException : StructsException
    {
        /// <summary>
        /// Uses the same template-plus-id form as the other "not found" exceptions. Only the
        /// identifier travels with it; there is no property for it.
        /// </summary>
        public RelationNotFoundException(IIdentifier relationId) : base("Nie znaleziono relacji {0}", relationId) { }
        public RelationNotFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationTypeNotFoundException : StructsException
    {
        public RelationTypeNotFoundException(IIdentifier relationTypeId) : base("Nie znaleziono typu relacji {0}", relationTypeId) { }
        public RelationTypeNotFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Brak typu relacji struktury drzewiastej.
    /// </summary>
    [Serializable]
    public class RelationTypeNotFoundByTreeException : StructsException
    {
        public RelationTypeNotFoundByTreeException(IIdentifier treeStructureId) : base("Nie znaleziono typu relacji dla struktury drzewiastej {0}", treeStructureId) { }
        public RelationTypeNotFoundByTreeException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class CreateRelationException : StructsException
    {
        /// <summary>
        /// Fixed text with no arguments, so nothing identifies which relation failed.
        /// </summary>
        public CreateRelationException() : base("Nie udało się utworzyć relacji") { }
        public CreateRelationException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class StructureNotFoundException : StructsException
    {
        public StructureNotFoundException(IIdentifier structureId) : base("Nie znaleziono struktury {0}", structureId) { }
        public StructureNotFoundException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Zapis elementu odrzucony, bo element został w międzyczasie zmieniony (wersja obiektu za niska).
    /// </summary>
    [Serializable]
    public class ConcurencySaveException : StructsException
    {
        /// <summary>
        /// Fixed text; the element and its version are not carried.
        /// </summary>
        public ConcurencySaveException() : base("Element został zmieniony przez innego użytkownika. Odczytaj go ponownie i powtórz zmiany.") { }
        public ConcurencySaveException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Błąd budowy struktury drzewiastej; podaje strukturę i elementy, których dotyczy.
    /// </summary>
    [Serializable]
    public class TreeStructException : StructsException
    {
        /// <summary>
        /// The caller's msg is passed as the argument for {0}, not used as the template, and the
        /// tree id fills {1}.
        /// </summary>
        public TreeStructException(IIdentifier treeStructureId, string msg)
            : base("{0} (struktura {1})", msg, treeStructureId) { }
        /// <summary>
        /// Order is msg {0}, structure {1}, element {2}.
        /// </summary>
        public TreeStructException(IIdentifier treeStructureId, IIdentifier elementId, string msg)
            : base("{0} (struktura {1}, element {2})", msg, treeStructureId, elementId) { }
        /// <summary>
        /// Order is msg {0}, structure {1}, parent element {2}, child element {3}, so swapping the
        /// two element arguments swaps them in the text.
        /// </summary>
        public TreeStructException(IIdentifier treeStructureId, IIdentifier parentElementId, IIdentifier childElementId, string msg)
            : base("{0} (struktura {1}, elementy {2} i {3})", msg, treeStructureId, parentElementId, childElementId) { }
        public TreeStructException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Zmiana anulowana przez obsługę zdarzenia zmiany (rodzaju elementu, elementu, atrybutów).
    /// </summary>
    [Serializable]
    public class StructsActionCancelledException : StructsException
    {
        /// <summary>
        /// Set by each of the four message-building constructors from their changeType argument.
        /// </summary>
        private DataChangeType m_ChangeType;

        public StructsActionCancelledException(string reason, DataChangeType changeType)
            : base(reason) { m_ChangeType = changeType; }
        /// <summary>
        /// id fills {0}, changeType {1}, and the handler's name from HandlerName fills {2}.
        /// </summary>
        public StructsActionCancelledException(IIdentifier id, DataChangeType changeType, Delegate handler)
            : base("Zmiana ({1}) obiektu {0} została anulowana przez {2}", id, changeType, HandlerName(handler)) { m_ChangeType = changeType; }
        /// <summary>
        /// reason is concatenated into the template itself. A reason R becomes "R ({1} obiektu {0},
        /// {2})", with id, changeType and the handler name filling the slots.
        /// </summary>
        public StructsActionCancelledException(string reason, IIdentifier id, DataChangeType changeType, Delegate handler)
            : base(reason + " ({1} obiektu {0}, {2})", id, changeType, HandlerName(handler)) { m_ChangeType = changeType; }
        /// <summary>
        /// The same scheme with one more slot: id {0}, operationId {1}, changeType {2}, handler
        /// name {3}.
        /// </summary>
        public StructsActionCancelledException(string reason, IIdentifier id, IIdentifier operationId, DataChangeType changeType, Delegate handler)
            : base(reason + " ({2} obiektu {0}, operacja {1}, {3})", id, operationId, changeType, HandlerName(handler)) { m_ChangeType = changeType; }
        public StructsActionCancelledException(SerializationInfo information, StreamingContext context) : base(information, context) { }

        /// <summary>
        /// Rodzaj anulowanej zmiany.
        /// </summary>
        public DataChangeType ChangeType
        {
            get { return m_ChangeType; }
        }

        /// <summary>
        /// Returns null for a null handler. Otherwise it joins the declaring type and the method
        /// name with a dot, so a method OnSave declared in type Foo gives "Foo.OnSave".
        /// </summary>
        private static string HandlerName(Delegate handler)
        {
            return handler == null ? null : handler.Method.DeclaringType + "." + handler.Method.Name;
        }
    }

    /// <summary>
    /// Zmiana relacji lub typu relacji anulowana przez obsługę zdarzenia zmiany.
    /// </summary>
    [Serializable]
    public class RelationsActionCancelledException : StructsException
    {
        /// <summary>
        /// relationTypeId fills {1}, changeType {2} and the handler name {3}. Unlike
        /// StructsActionCancelledException, the change type is only written into the text and has
        /// no property.
        /// </summary>
        public RelationsActionCancelledException(IIdentifier id, IIdentifier relationTypeId, DataChangeType changeType, Delegate handler)
            : base("Zmiana ({2}) relacji {0} typu {1} została anulowana przez {3}", id, relationTypeId, changeType, HandlerName(handler)) { }
        /// <summary>
        /// reason is prefixed to the template in the same way as in
        /// StructsActionCancelledException.
        /// </summary>
        public RelationsActionCancelledException(string reason, IIdentifier id, IIdentifier relationTypeId, DataChangeType changeType, Delegate handler)
            : base(reason + " ({2} relacji {0} typu {1}, {3})", id, relationTypeId, changeType, HandlerName(handler)) { }
        public RelationsActionCancelledException(SerializationInfo information, StreamingContext context) : base(information, context) { }

        /// <summary>
        /// Same rule as StructsActionCancelledException.HandlerName: null in, null out; otherwise
        /// "DeclaringType.MethodName".
        /// </summary>
        private static string HandlerName(Delegate handler)
        {
            return handler == null ? null : handler.Method.DeclaringType + "." + handler.Method.Name;
        }
    }

    [Serializable]
    public class ElementHandlerAlreadyRegisteredException : StructsException
    {
        /// <summary>
        /// The five "already registered" exceptions carry fixed texts with no arguments. The type
        /// alone tells which kind of handler was involved.
        /// </summary>
        public ElementHandlerAlreadyRegisteredException() : base("Obsługa zdarzenia zmiany elementu jest już zarejestrowana") { }
        public ElementHandlerAlreadyRegisteredException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindHandlerAlreadyRegisteredException : StructsException
    {
        public ElementKindHandlerAlreadyRegisteredException() : base("Obsługa zdarzenia zmiany rodzaju elementu jest już zarejestrowana") { }
        public ElementKindHandlerAlreadyRegisteredException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationHandlerAlreadyRegisteredException : StructsException
    {
        public RelationHandlerAlreadyRegisteredException() : base("Obsługa zdarzenia zmiany relacji jest już zarejestrowana") { }
        public RelationHandlerAlreadyRegisteredException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationTypeHandlerAlreadyRegisteredException : StructsException
    {
        public RelationTypeHandlerAlreadyRegisteredException() : base("Obsługa zdarzenia zmiany typu relacji jest już zarejestrowana") { }
        public RelationTypeHandlerAlreadyRegisteredException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class StructureHandlerAlreadyRegisteredException : StructsException
    {
        public StructureHandlerAlreadyRegisteredException() : base("Obsługa zdarzenia zmiany struktury jest już zarejestrowana") { }
        public StructureHandlerAlreadyRegisteredException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// These warnings derive from EVRIVIKWarning rather than from StructsException. Their
        /// serialization constructors are protected, while the exceptions' are public.
        /// </summary>
        public ElementHandlerNotRegisteredWarning() : base("Obsługa zdarzenia zmiany elementu nie jest zarejestrowana") { }
        protected ElementHandlerNotRegisteredWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        public ElementKindHandlerNotRegisteredWarning() : base("Obsługa zdarzenia zmiany rodzaju elementu nie jest zarejestrowana") { }
        protected ElementKindHandlerNotRegisteredWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        public RelationHandlerNotRegisteredWarning() : base("Obsługa zdarzenia zmiany relacji nie jest zarejestrowana") { }
        protected RelationHandlerNotRegisteredWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationTypeHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        public RelationTypeHandlerNotRegisteredWarning() : base("Obsługa zdarzenia zmiany typu relacji nie jest zarejestrowana") { }
        protected RelationTypeHandlerNotRegisteredWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class StructureHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        public StructureHandlerNotRegisteredWarning() : base("Obsługa zdarzenia zmiany struktury nie jest zarejestrowana") { }
        protected StructureHandlerNotRegisteredWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementNotFoundWarning : EVRIVIKWarning
    {
        /// <summary>
        /// The caller supplies the whole text; no id is stored.
        /// </summary>
        public ElementNotFoundWarning(string msg) : base(msg) { }
        protected ElementNotFoundWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementRemovingNotFoundWarning : EVRIVIKWarning
    {
        public ElementRemovingNotFoundWarning(string msg) : base(msg) { }
        protected ElementRemovingNotFoundWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindNotFoundWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Either fills {0} with the kind's id or takes a ready message.
        /// </summary>
        public ElementKindNotFoundWarning(IIdentifier elementKindId) : base("Nie znaleziono rodzaju elementu {0}", elementKindId) { }
        public ElementKindNotFoundWarning(string msg) : base(msg) { }
        protected ElementKindNotFoundWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class ElementKindRemovingNotFoundWarning : EVRIVIKWarning
    {
        /// <summary>
        /// msg becomes the template with " ({0})" appended, and elementKindId fills {0}.
        /// </summary>
        public ElementKindRemovingNotFoundWarning(string msg, IIdentifier elementKindId) : base(msg + " ({0})", elementKindId) { }
        protected ElementKindRemovingNotFoundWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    [Serializable]
    public class RelationTypeNotFoundWarning : EVRIVIKWarning
    {
        public RelationTypeNotFoundWarning(IIdentifier relationTypeId) : base("Nie znaleziono typu relacji {0}", relationTypeId) { }
        protected RelationTypeNotFoundWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Zapis atrybutu rozszerzającego pominięty (atrybut tylko do odczytu lub dziedziczony).
    /// </summary>
    [Serializable]
    public class ProhibitedAttributeWritingWarning : EVRIVIKWarning
    {
        /// <summary>
        /// The attribute's name string fills {0}.
        /// </summary>
        public ProhibitedAttributeWritingWarning(string attribute) : base("Zapis atrybutu {0} jest niedozwolony", attribute) { }
        protected ProhibitedAttributeWritingWarning(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }
}
