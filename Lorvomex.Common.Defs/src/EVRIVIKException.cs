/*
 * Defines an exception hierarchy rooted at EVRIVIKException, which adds a Traceable flag and an
 * EventId label to Exception and carries both through serialization under the keys traceable and
 * eventId. Subclasses add payloads such as a property name, a failed delegate's cause, an IResult
 * or a handler target. Each one writes its extra keys in GetObjectData after calling the base, and
 * reads them back in its serialization constructor. Several subclasses override EventId with their
 * own field and default label. Messages come straight from the caller, from resource strings, or
 * from EVRIVIKUtility.FormatString applied to a format and arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs {
    [Serializable]
    [ComVisible(true)]
    [ProgId("LorvomexCOM.EVRIVIKException.20.0")]
    public class EVRIVIKException : Exception {
        /// <summary>
        /// Defaults to true, and only subclasses can change it, through the protected setter of
        /// Traceable.
        /// </summary>
        private bool m_Traceable = true;
        private string m_EventId = "Exception";

        /// <summary>
        /// Restores what GetObjectData below writes. The traceable key must be present, because
        /// GetBoolean throws when a key is missing. The eventId key is optional: if reading it
        /// fails, the field keeps its default label.
        /// </summary>
        public EVRIVIKException(SerializationInfo information, StreamingContext context) : base(information, context) {
            m_Traceable = information.GetBoolean("traceable");
            try {
                m_EventId = information.GetString("eventId");
            } catch {
            }
        }

        /// <summary>
        /// Writes the Traceable and EventId properties rather than the fields, so a subclass that
        /// overrides EventId stores its own value under eventId.
        /// </summary>
        public override void GetObjectData(SerializationInfo information, StreamingContext context) {
            base.GetObjectData(information, context);
            information.AddValue("traceable", Traceable);
            information.AddValue("eventId", EventId);
        }

        protected EVRIVIKException(string comm) : base(comm) {}
        /// <summary>
        /// The message is built from comm and p by EVRIVIKUtility.FormatString before it reaches
        /// Exception.
        /// </summary>
        protected EVRIVIKException(string comm, params Object[] p) : base(EVRIVIKUtility.FormatString(comm, p)) {}
        /// <summary>
        /// The inner exception comes first here but second in Exception's own constructor.
        /// </summary>
        protected EVRIVIKException(Exception o, string msg) : base(msg, o) {}
        /// <summary>
        /// Reuses the inner exception's message as this one's. A null o throws before the base
        /// constructor runs.
        /// </summary>
        protected EVRIVIKException(Exception o) : base(o.Message, o) {}
        protected EVRIVIKException() {}

        /// <summary>
        /// Outside code can only read this. EvrivikAmBasicException clears it in its constructor.
        /// </summary>
        public virtual bool Traceable {
            get { return m_Traceable; }
            protected set { m_Traceable = value; }
        }

        /// <summary>
        /// Virtual and settable. Subclasses below keep their own backing field, so m_EventId is
        /// read only when no override is in place.
        /// </summary>
        public virtual string EventId {
            get { return m_EventId; }
            set { m_EventId = value; }
        }

    }

    [Serializable]
    public class EVRIVIKCriticalException : EVRIVIKException {
        /// <summary>
        /// Backs the overridden EventId, so the base field m_EventId is not read for this type.
        /// </summary>
        private string eventId = "Critical";
        protected EVRIVIKCriticalException() {
        }
        public EVRIVIKCriticalException(string message, params Object[] p) : base(message, p){
        }
        /// <summary>
        /// o goes to the formatting base constructor as the only format argument for msg. It is not
        /// set as InnerException.
        /// </summary>
        protected EVRIVIKCriticalException(Exception o, string msg) : base(msg, new object[]{o}){
        }
        protected EVRIVIKCriticalException(SerializationInfo info, StreamingContext context) : base(info, context){
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }

        public override string EventId {
            get { return eventId; }
            set { eventId = value; }
        }
    }
    [Serializable]
    public class ObjectValidationException : EVRIVIKException {
        private string propertyName = String.Empty;
        private string eventId = "ObjectValidation.Exception";

        protected ObjectValidationException() {
        }

        /// <summary>
        /// Uses the single-string base constructor, so the message is taken unformatted.
        /// propertyName records which property failed validation.
        /// </summary>
        public ObjectValidationException(string message, string propertyName) : base(message) {
            this.propertyName = propertyName;
        }

        protected ObjectValidationException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // GetValue throws when PropertyName is missing, so restoring works only on data that
            // carries that key, as GetObjectData below writes it.
            this.propertyName =(string) info.GetValue("PropertyName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("PropertyName", PropertyName);
        }
        public string PropertyName {
            get {
                return propertyName;
            }
        }

        public override string EventId {
            get { return eventId; }
            set { eventId = value; }
        }
    }
    [Serializable]
    public class ObjectValidationWarning : EVRIVIKWarning {
        private string propertyName = String.Empty;

        protected ObjectValidationWarning() {
        }

        public ObjectValidationWarning(string message, string propertyName) : base(message) {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Mirrors ObjectValidationException but derives from EVRIVIKWarning, so catch blocks can tell
        /// warnings from errors by type.
        /// </summary>
        protected ObjectValidationWarning(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.propertyName =(string) info.GetValue("PropertyName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("PropertyName", PropertyName);
        }
        public string PropertyName {
            get {
                return propertyName;
            }
        }
    }

    [Serializable]
    public class ProviderValidationException : EVRIVIKException {
        private string eventId = "ProviderValidation.Exception";
        /// <summary>
        /// Every instance gets the same fixed message, and no caller text is accepted.
        /// </summary>
        public ProviderValidationException() : base("Dane są niepoprawne.") {}

        protected ProviderValidationException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Reads the capitalised EventId key that this class writes itself, separate from the
            // base's eventId key. The value goes through the overridden setter into this class's
            // field.
            EventId = (string)info.GetValue("EventId", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("EventId", EventId);
        }

        public override string EventId {
            get { return eventId; }
            set { eventId = value; }
        }
    }
    [Serializable]
    public class DREnumerableException : EVRIVIKException {
        protected DREnumerableException() {}
        protected DREnumerableException(SerializationInfo info, StreamingContext context) : base(info, context) {}
        public DREnumerableException(string message) : base(message) {}
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
        
    }


    /// <summary>
    /// Used both directly and as a base, for example by ObjectValidationWarning, so catch blocks
    /// can select warnings by type.
    /// </summary>
    [Serializable]
    public class EVRIVIKWarning : EVRIVIKException {
        public EVRIVIKWarning(string msg) : base(msg) {}
        public EVRIVIKWarning(string msg, params Object[] p) : base(msg, p) {}
        /// <summary>
        /// As in the critical exception, o becomes the single format argument for msg rather than
        /// InnerException. The next overload uses o's own message as the format.
        /// </summary>
        public EVRIVIKWarning(Exception o, string msg) : base(msg, new object[]{o}) {}
        public EVRIVIKWarning(Exception o) : base(o.Message, new object[]{o}) {}
        protected EVRIVIKWarning() {}
        protected EVRIVIKWarning(SerializationInfo info, StreamingContext context) : base(info, context) {}
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }


    [Serializable]
    public class EVRIVIKValidationException : EVRIVIKException {
        protected EVRIVIKValidationException() {}
        public EVRIVIKValidationException(string comm) : base(comm) {}
        /// <summary>
        /// Formats the message here and then calls the protected single-string base constructor, so
        /// the text is formatted only once.
        /// </summary>
        public EVRIVIKValidationException(string comm, params Object[] p) : base(EVRIVIKUtility.FormatString(comm, p)) {}
        public EVRIVIKValidationException(Exception o, string msg) : base(msg, new object[]{o}) {}
        public EVRIVIKValidationException(Exception o) : base(o.Message, new object[]{o}) {}
        protected EVRIVIKValidationException(SerializationInfo info, StreamingContext context) : base(info, context) {}
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }
    [Serializable]
    public class DelegateRunFailedException : EVRIVIKException {

        /// <summary>
        /// Holds the unwrapped cause that the constructor below computes.
        /// </summary>
        private Exception reason;
        private Delegate methodRun;

        protected DelegateRunFailedException() {}

        public override string Message {
            get {
                // Appends the cause by string concatenation, which uses the exception's ToString,
                // including its type and stack trace. A null Reason adds nothing after the colon.
                return base.Message + ": " + Reason;
            }
        }
        public DelegateRunFailedException(Delegate methodRun, Exception reason) : base(FConfigResources.EX_DELEGATE_RUN_FAILED) {
            // Reflection-based invocation wraps the callee's exception in
            // TargetInvocationException. Unwrapping keeps the real cause, so a wrapped
            // ArgumentException is stored as that ArgumentException. A wrapper with no inner
            // exception is kept as it is.
            System.Reflection.TargetInvocationException o  = reason as System.Reflection.TargetInvocationException;
            if(o != null && o.InnerException != null) {
                this.reason = o.InnerException;
            } else {
                this.reason = reason;
            }
            this.methodRun = methodRun;
        }

        /// <summary>
        /// Only Reason is restored. GetObjectData never writes the delegate, so MethodRun is null
        /// after a round trip.
        /// </summary>
        protected DelegateRunFailedException(SerializationInfo info, StreamingContext context) : base(info, context) {
            reason = (Exception)info.GetValue("Reason", typeof(Exception));
            methodRun = null;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("Reason", Reason);
        }

        public Delegate MethodRun { get { return methodRun; } }
        public Exception Reason { get { return reason; } }
    }

    [Serializable]
    public class DelegateDeclarationNotValidException : EVRIVIKException {
        private Delegate method;
        protected DelegateDeclarationNotValidException() {}
        /// <summary>
        /// Calls the parameterless base, so Message is Exception's default text for this type.
        /// </summary>
        public DelegateDeclarationNotValidException(Delegate method) {
            this.method = method;
        }

        /// <summary>
        /// Method is not serialized, so it is null on a deserialized instance.
        /// </summary>
        protected DelegateDeclarationNotValidException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        public Delegate Method { get { return method; } }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }

    [Serializable]
    public class BadResultException : EVRIVIKException {
        private IResult result;
        protected BadResultException() {}

        public BadResultException(IResult result, string message) : base(message) {
            this.result = result;
        }

        public BadResultException(IResult result, string message, params Object[] p) : base(message, p) {
            this.result = result;
        }

        /// <summary>
        /// Builds the message from the result's own ToString with all three flags set. A null
        /// result throws while the argument is evaluated, before any base constructor runs.
        /// </summary>
        public BadResultException(IResult result) : this(result, result.ToString(true, true, true)) {}

        protected BadResultException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // The object behind Result must itself be serializable for this entry to be written by
            // GetObjectData and read back here.
            result = (IResult)info.GetValue("Result", typeof(IResult));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("Result", Result);    
        }

        public IResult Result {
            get {
                return result;
            }
        }

    }

    [Serializable]
    public class EventHandlerFailureException : EVRIVIKException {

        private Exception failure;
        private string target;
        protected EventHandlerFailureException() {}
        /// <summary>
        /// The failure's message is the format argument for the resource text. A null failure
        /// throws while the arguments are built.
        /// </summary>
        public EventHandlerFailureException(string target, Exception failureOccouredWhileInvoking) : base(FConfigResources.EX_HANDLER_INVOKE_ERROR, new object[]{failureOccouredWhileInvoking.Message}) {
            failure = failureOccouredWhileInvoking;
            this.target = target;
        }

        protected EventHandlerFailureException(SerializationInfo info, StreamingContext context) : base(info, context) {
            failure = (Exception )info.GetValue("Failure", typeof(Exception));
            target = (string )info.GetValue("Target", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
            info.AddValue("Failure", Failure);
            info.AddValue("Target", Target);
        }

        public string Target { get { return target; } }
        public Exception Failure { get { return failure; } }
    }

    [Serializable]
    public abstract class CommonDataException : EVRIVIKException {

        protected CommonDataException(string message, params Object[] p) : base(message, p) {
        }

        protected CommonDataException(SerializationInfo information, StreamingContext context) : base(information, context) {}


        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }



    [Serializable]
    public class CommonDataInvalidSessionStateException : CommonDataException {

        /// <summary>
        /// Passes the resource text as a format with no arguments.
        /// </summary>
        internal CommonDataInvalidSessionStateException() : base(CommonDataResources.EX_COMMONDATA_INVALID_STATE) {
        }

        public CommonDataInvalidSessionStateException(SerializationInfo information, StreamingContext context) : base(information, context) {}


        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }


    [Serializable]
    public class CommonDataAccessDeniedException : CommonDataException {

        internal CommonDataAccessDeniedException() : base(CommonDataResources.EX_COMMONDATA_ACCESS_DENIED) {
        }

        public CommonDataAccessDeniedException(SerializationInfo information, StreamingContext context) : base(information, context) {}


        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            base.GetObjectData(info, ctxt);
        }
    }
}
