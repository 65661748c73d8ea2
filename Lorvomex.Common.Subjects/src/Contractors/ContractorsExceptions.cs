/*
 * Defines the contractor subsystem's serializable errors and warnings. Errors derive from
 * ContractorsException, and warnings derive from EVRIVIKWarning or RemovingObjectNotFoundWarning.
 * Most take their message from FContractorsResource. ContractorHasNoMainPersonException and
 * ContractorsOperationNotAddedException use fixed Polish literals, while
 * ContractorActionCancelledWarning and ContractorChangeCancelledException take their text from the
 * caller. ContractorChangeCancelledException and ContractorsOperationNotAddedException carry extra
 * values, which GetObjectData writes and the serialization constructor reads back under matching
 * keys.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorActionCancelledWarning).
    /// </summary>
    [Serializable]
    public class ContractorActionCancelledWarning : EVRIVIKWarning
    {
        protected ContractorActionCancelledWarning() { }

        /// <summary>
        /// The caller's text is the whole message.
        /// </summary>
        public ContractorActionCancelledWarning(string message)
            : base(message)
        {
        }

        protected ContractorActionCancelledWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorChangeCancelledException).
    /// </summary>
    [Serializable]
    public class ContractorChangeCancelledException : ContractorsException
    {
        /// <summary>
        /// The reason text, which is also the text handed to the base constructor as the message.
        /// </summary>
        private string cancelReason;
        /// <summary>
        /// The kind of change that was cancelled. It is stored as a DataChangeType value and read
        /// back with a cast.
        /// </summary>
        private DataChangeType changeType;

        protected ContractorChangeCancelledException() { }

        public ContractorChangeCancelledException(string cancelReason, DataChangeType changeType)
            : base(cancelReason)
        {
            this.cancelReason = cancelReason;
            this.changeType = changeType;
        }

        /// <summary>
        /// Reads "CancelReason" and "ChangeType" under the same names GetObjectData writes. A
        /// missing key makes GetValue throw a SerializationException.
        /// </summary>
        protected ContractorChangeCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            cancelReason = (string)info.GetValue("CancelReason", typeof(string));
            changeType = (DataChangeType)info.GetValue("ChangeType", typeof(DataChangeType));
        }

        /// <summary>
        /// Base data goes first, then the two extra values under their fixed keys.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("CancelReason", cancelReason);
            info.AddValue("ChangeType", changeType);
        }

        public string CancelReason
        {
            get { return cancelReason; }
        }

        public DataChangeType ChangeType
        {
            get { return changeType; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorHandlerAlreadyRegisteredException).
    /// </summary>
    [Serializable]
    public class ContractorHandlerAlreadyRegisteredException : ContractorsException
    {
        /// <summary>
        /// The message is the HandlerAlreadyRegistered resource, and no handler details are kept.
        /// </summary>
        public ContractorHandlerAlreadyRegisteredException()
            : base(FContractorsResource.HandlerAlreadyRegistered)
        {
        }

        protected ContractorHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class ContractorHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Counterpart to the already-registered error, using the HandlerNotRegistered resource; it
        /// is a warning, not an exception.
        /// </summary>
        public ContractorHandlerNotRegisteredWarning()
            : base(FContractorsResource.HandlerNotRegistered)
        {
        }

        protected ContractorHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorHasNoMainPersonException).
    /// </summary>
    [Serializable]
    public class ContractorHasNoMainPersonException : ContractorsException
    {
        /// <summary>
        /// The message is a fixed literal, not resource text.
        /// </summary>
        public ContractorHasNoMainPersonException()
            : base("Kontrahent nie ma osoby głównej")
        {
        }

        protected ContractorHasNoMainPersonException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorsDictNotFoundException).
    /// </summary>
    [Serializable]
    public class ContractorsDictNotFoundException : ContractorsException
    {
        public ContractorsDictNotFoundException()
            : base(FContractorsResource.Ex_ContractorsDictNotFound)
        {
        }

        protected ContractorsDictNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (ContractorsOperationNotAddedException).
    /// </summary>
    [Serializable]
    public class ContractorsOperationNotAddedException : ContractorsException
    {
        /// <summary>
        /// Name of the operation that was not added, serialized under "OperationName".
        /// </summary>
        private string operationName;

        protected ContractorsOperationNotAddedException() { }

        /// <summary>
        /// Passes the "{0}" format and the name as its single argument to the params constructor of
        /// ContractorsException. The raw name is also kept for OperationName.
        /// </summary>
        public ContractorsOperationNotAddedException(string operationName)
            : base("Nie dodano operacji: {0}", operationName)
        {
            this.operationName = operationName;
        }

        protected ContractorsOperationNotAddedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData below.
            operationName = (string)info.GetValue("OperationName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("OperationName", operationName);
        }

        public string OperationName
        {
            get { return operationName; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (PersonInContractorNotFoundException).
    /// </summary>
    [Serializable]
    public class PersonInContractorNotFoundException : ContractorsException
    {
        /// <summary>
        /// The message comes from the resource named PersonInContractorNotFoundException.
        /// </summary>
        public PersonInContractorNotFoundException()
            : base(FContractorsResource.PersonInContractorNotFoundException)
        {
        }

        protected PersonInContractorNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontrahentów (RemovingPersonInContractorNotFoundWarning).
    /// </summary>
    [Serializable]
    public class RemovingPersonInContractorNotFoundWarning : RemovingObjectNotFoundWarning
    {
        /// <summary>
        /// Uses the same resource text as PersonInContractorNotFoundException, but as a removal
        /// warning with no identifier attached.
        /// </summary>
        public RemovingPersonInContractorNotFoundWarning()
            : base(FContractorsResource.PersonInContractorNotFoundException)
        {
        }

        protected RemovingPersonInContractorNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
