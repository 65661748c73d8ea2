/*
 * Defines the serializable errors and warnings of the employees subsystem. Three types derive from
 * EmployeesGeneralException. The not-found pair derive from ObjectNotFoundException and
 * ObjectNotFoundWarning, the unregistered-handler warning from EVRIVIKWarning, and
 * CannotCreateException directly from EVRIVIKException. Types carrying extra data keep it in
 * private fields, write it in GetObjectData under fixed string keys and read it back in a
 * protected serialization constructor, so the key names in both places must stay identical.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeesGeneralException).
    /// </summary>
    [Serializable]
    public class EmployeesGeneralException : EVRIVIKException
    {
        /// <summary>
        /// Protected, so only subclasses can build an instance without a message;
        /// EmployeeChangeCancelledException's parameterless constructor chains here implicitly.
        /// </summary>
        protected EmployeesGeneralException() { }

        public EmployeesGeneralException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Used when deserializing; subclasses chain to it so base state is restored before they
        /// read their own keys.
        /// </summary>
        protected EmployeesGeneralException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeeChangeCancelledException).
    /// </summary>
    [Serializable]
    public class EmployeeChangeCancelledException : EmployeesGeneralException
    {
        /// <summary>
        /// Stays null when the two-argument constructor is used, since that one passes a fixed
        /// message to the base and never assigns this field.
        /// </summary>
        private string cancelReason;
        private IIdentifier employeeId;
        private DataChangeType changeType;

        protected EmployeeChangeCancelledException() { }

        /// <summary>
        /// The reason is used twice, as the exception message and as CancelReason.
        /// </summary>
        public EmployeeChangeCancelledException(string cancelReason, IIdentifier employeeId, DataChangeType changeType)
            : base(cancelReason)
        {
            this.cancelReason = cancelReason;
            this.employeeId = employeeId;
            this.changeType = changeType;
        }

        /// <summary>
        /// Fixed message; CancelReason will read back as null for instances built here.
        /// </summary>
        public EmployeeChangeCancelledException(IIdentifier employeeId, DataChangeType changeType)
            : base("Zmiana pracownika została anulowana")
        {
            this.employeeId = employeeId;
            this.changeType = changeType;
        }

        protected EmployeeChangeCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Each key must match the one written in GetObjectData below; GetValue throws if a key
            // is absent from the stream.
            cancelReason = (string)info.GetValue("CancelReason", typeof(string));
            employeeId = (IIdentifier)info.GetValue("EmployeeId", typeof(IIdentifier));
            changeType = (DataChangeType)info.GetValue("ChangeType", typeof(DataChangeType));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Base data goes in first so the inherited state round-trips together with the three
            // fields added after it.
            base.GetObjectData(info, ctxt);
            // A null reason from the two-argument constructor is stored as null and read back as
            // null by the cast above.
            info.AddValue("CancelReason", cancelReason);
            info.AddValue("EmployeeId", employeeId);
            info.AddValue("ChangeType", changeType);
        }

        public string CancelReason
        {
            get { return cancelReason; }
        }

        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }

        public DataChangeType ChangeType
        {
            get { return changeType; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeeHandlerAlreadyRegisteredException).
    /// </summary>
    [Serializable]
    public class EmployeeHandlerAlreadyRegisteredException : EmployeesGeneralException
    {
        /// <summary>
        /// Carries no data, so its serialization constructor only chains to the base.
        /// </summary>
        public EmployeeHandlerAlreadyRegisteredException()
            : base("Procedura obsługi zdarzenia jest już zarejestrowana")
        {
        }

        protected EmployeeHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeeHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class EmployeeHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Derives from EVRIVIKWarning rather than EmployeesGeneralException, so it is a separate
        /// branch from the other handler error.
        /// </summary>
        public EmployeeHandlerNotRegisteredWarning()
            : base("Procedura obsługi zdarzenia nie jest zarejestrowana")
        {
        }

        protected EmployeeHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeeNotFoundException).
    /// </summary>
    [Serializable]
    public class EmployeeNotFoundException : ObjectNotFoundException
    {
        private IIdentifier employeeId;

        protected EmployeeNotFoundException() { }

        /// <summary>
        /// The message comes from the EmployeeNotFound resource and does not include the
        /// identifier; the id is reachable only through EmployeeId.
        /// </summary>
        public EmployeeNotFoundException(IIdentifier employeeId)
            : base(FEmployeesResource.EmployeeNotFound)
        {
            this.employeeId = employeeId;
        }

        protected EmployeeNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the same "EmployeeId" key that GetObjectData writes below.
            employeeId = (IIdentifier)info.GetValue("EmployeeId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("EmployeeId", employeeId);
        }

        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeeNotFoundWarning).
    /// </summary>
    [Serializable]
    public class EmployeeNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Warning counterpart of EmployeeNotFoundException, using the same resource message and
        /// the same "EmployeeId" serialization key.
        /// </summary>
        private IIdentifier employeeId;

        protected EmployeeNotFoundWarning() { }

        public EmployeeNotFoundWarning(IIdentifier employeeId)
            : base(FEmployeesResource.EmployeeNotFound)
        {
            this.employeeId = employeeId;
        }

        protected EmployeeNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Mirrors the write in GetObjectData; renaming either key breaks deserialization of
            // stored warnings.
            employeeId = (IIdentifier)info.GetValue("EmployeeId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("EmployeeId", employeeId);
        }

        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (EmployeesInvalidCopyFromSourceException).
    /// </summary>
    [Serializable]
    public class EmployeesInvalidCopyFromSourceException : EmployeesGeneralException
    {
        /// <summary>
        /// Carries no data; only the fixed message distinguishes it, together with its type.
        /// </summary>
        public EmployeesInvalidCopyFromSourceException()
            : base("Nieprawidłowy obiekt źródłowy kopiowania")
        {
        }

        protected EmployeesInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu pracowników (CannotCreateException).
    /// </summary>
    [Serializable]
    public class CannotCreateException : EVRIVIKException
    {
        /// <summary>
        /// Derives straight from EVRIVIKException, so a handler for EmployeesGeneralException does
        /// not receive it.
        /// </summary>
        public CannotCreateException()
            : base("Nie można utworzyć obiektu")
        {
        }

        protected CannotCreateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
