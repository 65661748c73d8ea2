/*
 * Declares the exception and warning types of Lorvomex.Common.Defs, each a thin subclass that only
 * hands a message, format arguments, an inner exception or serialization data to a base class
 * (EVRIVIKException, EVRIVIKWarning, EVRIVIKCriticalException, SessionScopeGeneralException or
 * ContextException). Message texts come from resource properties or from strings written inline.
 * Every exception and warning class is [Serializable] and has a (SerializationInfo,
 * StreamingContext) constructor, so it can be rebuilt when deserialized. The file also holds an
 * empty sealed class, SmartBinderNotResolvedType, with no members.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    // Wyjątki i ostrzeżenia używane w Lorvomex.Common.Defs, odtworzone z miejsc użycia.

    /// <summary>
    /// Błąd wewnętrzny biblioteki Lorvomex.Common.Defs
    /// </summary>
    [Serializable]
    public class EVRIVIKInternalCommonDefsException : EVRIVIKException
    {
        /// <summary>
        /// The message and its arguments go to the base unchanged; when a caller passes no extra
        /// arguments, p is an empty array, not null.
        /// </summary>
        public EVRIVIKInternalCommonDefsException(string msg, params object[] p) : base(msg, p) { }

        /// <summary>
        /// Deserialization constructor: the serialization runtime calls it to rebuild the
        /// exception, and its protected access does not prevent that call.
        /// </summary>
        protected EVRIVIKInternalCommonDefsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Operacja nie jest zaimplementowana
    /// </summary>
    [Serializable]
    public class EVRIVIKNotImplementedException : EVRIVIKException
    {
        /// <summary>
        /// Takes no arguments, so every instance carries the same
        /// FConfigResources.EX_NOT_IMPLEMENTED text.
        /// </summary>
        public EVRIVIKNotImplementedException() : base(FConfigResources.EX_NOT_IMPLEMENTED) { }

        protected EVRIVIKNotImplementedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Przekroczono czas oczekiwania
    /// </summary>
    [Serializable]
    public class EVRIVIKTimeoutException : EVRIVIKException
    {
        public EVRIVIKTimeoutException(string msg) : base(msg) { }

        protected EVRIVIKTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Błąd metod pomocniczych (EVRIVIKUtility)
    /// </summary>
    [Serializable]
    public class EVRIVIKUtilityException : EVRIVIKException
    {
        public EVRIVIKUtilityException(string msg) : base(msg) { }

        protected EVRIVIKUtilityException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Opakowanie wyjątku spoza hierarchii EVRIVIKException (służy do nadania identyfikatora zdarzenia przy śledzeniu)
    /// </summary>
    [Serializable]
    public class EVRIVIKWrapException : EVRIVIKException
    {
        /// <summary>
        /// The whole foreign exception object goes to the base constructor; no message of its own
        /// is added here.
        /// </summary>
        public EVRIVIKWrapException(Exception exception) : base(exception) { }

        protected EVRIVIKWrapException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Błąd krytyczny jądra (np. ponowna rejestracja)
    /// </summary>
    [Serializable]
    public class EVRIVIKCriticalCoreException : EVRIVIKCriticalException
    {
        /// <summary>
        /// Unlike the other errors in this file, this one derives from EVRIVIKCriticalException.
        /// </summary>
        public EVRIVIKCriticalCoreException(string msg) : base(msg) { }

        protected EVRIVIKCriticalCoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nie udało się wstępnie załadować podstawowych bibliotek
    /// </summary>
    [Serializable]
    public class CorePreloadFailedException : EVRIVIKException
    {
        public CorePreloadFailedException(string msg) : base(msg) { }

        protected CorePreloadFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nie odnaleziono obiektu
    /// </summary>
    [Serializable]
    public class ObjectNotFoundException : EVRIVIKException
    {
        /// <summary>
        /// Only subclasses can call this constructor, and it passes no message to the base.
        /// </summary>
        protected ObjectNotFoundException() { }

        public ObjectNotFoundException(string msg) : base(msg) { }

        /// <summary>
        /// A call with only a string, such as new ObjectNotFoundException("x"), binds to the
        /// (string msg) overload above, because C# prefers the non-params form; this overload is
        /// chosen only when extra arguments follow.
        /// </summary>
        public ObjectNotFoundException(string msg, params object[] p) : base(msg, p) { }

        protected ObjectNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nie odnaleziono obiektu (ostrzeżenie)
    /// </summary>
    [Serializable]
    public class ObjectNotFoundWarning : EVRIVIKWarning
    {
        public ObjectNotFoundWarning(string msg) : base(msg) { }

        /// <summary>
        /// Same overload rule as for ObjectNotFoundException: the params form is used only when
        /// arguments follow the message.
        /// </summary>
        public ObjectNotFoundWarning(string msg, params object[] p) : base(msg, p) { }

        protected ObjectNotFoundWarning() { }

        protected ObjectNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    #region Rezultat

    /// <summary>
    /// Rezultat ma już przypisany rezultat nadrzędny
    /// </summary>
    [Serializable]
    public class EVRIVIKResultAlreadyRootedException : EVRIVIKException
    {
        /// <summary>
        /// The text is fixed by FConfigResources.EX_RESULT_ALREADY_ROOTED; callers cannot supply
        /// details.
        /// </summary>
        public EVRIVIKResultAlreadyRootedException() : base(FConfigResources.EX_RESULT_ALREADY_ROOTED) { }

        protected EVRIVIKResultAlreadyRootedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Zmiana stanu rezultatu jest zablokowana (rezultat tylko do odczytu)
    /// </summary>
    [Serializable]
    public class EVRIVIKResultStateChangeLockedException : EVRIVIKException
    {
        public EVRIVIKResultStateChangeLockedException() : base(FConfigResources.EX_RESULT_STATE_CHANGE_LOCKED) { }

        protected EVRIVIKResultStateChangeLockedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Błąd wywołania listy handlerów zwracających rezultat
    /// </summary>
    [Serializable]
    public class InvokeAttachedResultHandlersException : EVRIVIKException
    {
        /// <summary>
        /// The inner exception comes first and the message second, the reverse of the usual .NET
        /// order.
        /// </summary>
        public InvokeAttachedResultHandlersException(Exception innerException, string msg) : base(innerException, msg) { }

        protected InvokeAttachedResultHandlersException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    #endregion

    #region Sesje

    /// <summary>
    /// Sesja została zamknięta
    /// </summary>
    [Serializable]
    public class EVRIVIKSessionClosedException : EVRIVIKException
    {
        public EVRIVIKSessionClosedException() : base(Resources.EX_SESSION_CLOSED) { }

        protected EVRIVIKSessionClosedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Sesja została zamknięta (ostrzeżenie)
    /// </summary>
    [Serializable]
    public class EVRIVIKSessionClosedWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Uses the same Resources.EX_SESSION_CLOSED text as the exception above, so only the type
        /// tells the warning and the error apart.
        /// </summary>
        public EVRIVIKSessionClosedWarning() : base(Resources.EX_SESSION_CLOSED) { }

        protected EVRIVIKSessionClosedWarning(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Brak otwartej bieżącej sesji
    /// </summary>
    [Serializable]
    public class SessionScopeNoOpenedSessionException : SessionScopeGeneralException
    {
        /// <summary>
        /// Both creating constructors are internal, so code outside this assembly can catch or
        /// deserialize this exception but cannot construct it.
        /// </summary>
        internal SessionScopeNoOpenedSessionException() : base(Resources.EX_SESS_SCOPE_NO_OPENED) { }

        internal SessionScopeNoOpenedSessionException(string message) : base(message) { }

        /// <summary>
        /// Unlike most deserialization constructors in this file, this one is public.
        /// </summary>
        public SessionScopeNoOpenedSessionException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Nie udało się przełączyć sesji
    /// </summary>
    [Serializable]
    public class SessionScopeSwitchException : SessionScopeGeneralException
    {
        internal SessionScopeSwitchException() : base(Resources.EX_SESS_SWITCH) { }

        internal SessionScopeSwitchException(string message) : base(message) { }

        public SessionScopeSwitchException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Sesja CommonData nie istnieje
    /// </summary>
    [Serializable]
    public class CommonDataSessionScopeCommonDataNotExistException : SessionScopeGeneralException
    {
        /// <summary>
        /// Passes the message resource plus CommonDataResources.CommonDataPrefix as an extra
        /// argument to SessionScopeGeneralException.
        /// </summary>
        internal CommonDataSessionScopeCommonDataNotExistException() : base(CommonDataResources.EX_COMMONDATA_SESS_NOTEXIST, CommonDataResources.CommonDataPrefix) { }

        public CommonDataSessionScopeCommonDataNotExistException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    /// <summary>
    /// Sesja CommonData nie jest zainicjalizowana
    /// </summary>
    [Serializable]
    public class CommonDataSessionScopeNotInitializedException : SessionScopeGeneralException
    {
        internal CommonDataSessionScopeNotInitializedException() : base(CommonDataResources.EX_COMMONDATA_SESS_NOTINITIALIZED, CommonDataResources.CommonDataPrefix) { }

        public CommonDataSessionScopeNotInitializedException(SerializationInfo information, StreamingContext context) : base(information, context) { }
    }

    #endregion

    #region Kontekst, serwer, śledzenie

    /// <summary>
    /// Wartości elementu kontekstu nie można serializować
    /// </summary>
    [Serializable]
    public class ContextElementNotSerializableException : ContextException
    {
        /// <summary>
        /// A null value is reported as the text "null", because calling GetType on it would throw;
        /// otherwise the full type name is passed, for example "System.IO.Stream" for a Stream.
        /// </summary>
        public ContextElementNotSerializableException(object value)
            : base(Resources.UnserializableObject, value != null ? value.GetType().FullName : "null") { }

        protected ContextElementNotSerializableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Metoda serwera nie jest zaimplementowana
    /// </summary>
    [Serializable]
    public class EVRIVIKServerMetodNotImplementException : EVRIVIKException
    {
        /// <summary>
        /// The method name goes to the base as an argument next to the
        /// Resources.ServerMethodNotImplement message.
        /// </summary>
        public EVRIVIKServerMetodNotImplementException(string methodName) : base(Resources.ServerMethodNotImplement, methodName) { }

        protected EVRIVIKServerMetodNotImplementException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nie zarejestrowano typu obiektu śledzenia o podanej nazwie
    /// </summary>
    [Serializable]
    public class EVRIVIKTraceTypeNameNotFoundException : EVRIVIKException
    {
        /// <summary>
        /// The tracer type name is the argument for the {0} placeholder in the inline message.
        /// </summary>
        public EVRIVIKTraceTypeNameNotFoundException(string tracerTypeName) : base("Nie zarejestrowano typu obiektu śledzenia zdarzeń '{0}'.", tracerTypeName) { }

        protected EVRIVIKTraceTypeNameNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Typ obiektu śledzenia o podanej nazwie jest już zarejestrowany
    /// </summary>
    [Serializable]
    public class EVRIVIKTraceTypeNameAlreadyRegisteredException : EVRIVIKException
    {
        /// <summary>
        /// Counterpart of the not-found exception above, with the same message-plus-name argument
        /// pattern.
        /// </summary>
        public EVRIVIKTraceTypeNameAlreadyRegisteredException(string tracerTypeName) : base("Typ obiektu śledzenia zdarzeń '{0}' jest już zarejestrowany.", tracerTypeName) { }

        protected EVRIVIKTraceTypeNameAlreadyRegisteredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nieprawidłowy typ obiektu śledzenia
    /// </summary>
    [Serializable]
    public class EVRIVIKTraceWrongTypeOfTracerException : EVRIVIKException
    {
        /// <summary>
        /// Takes no arguments, so the message does not say which type was wrong.
        /// </summary>
        public EVRIVIKTraceWrongTypeOfTracerException() : base("Nieprawidłowy typ obiektu śledzenia zdarzeń.") { }

        protected EVRIVIKTraceWrongTypeOfTracerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    #endregion

    /// <summary>
    /// Zastępuje obiekt typu, którego nie udało się odnaleźć przy deserializacji w trybie łagodnym
    /// </summary>
    [Serializable]
    public sealed class SmartBinderNotResolvedType
    {
    }
}
