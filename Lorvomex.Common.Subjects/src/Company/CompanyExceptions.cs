/*
 * Defines the exceptions and the one warning that the company subsystem raises, each marked
 * [Serializable]. All of them derive from CompanyException except two:
 * CompanyHandlerNotRegisteredWarning, which derives from EVRIVIKWarning, and
 * CompanyActionInstallOrUpgradeCancelException, which derives from
 * CompanyActionInstallOrUpgradeException. Every public parameterless constructor takes its message
 * from FCompanyResource, while the string constructors pass the caller's text through unchanged.
 * Each type also has a protected constructor taking SerializationInfo and StreamingContext, so a
 * serialized instance can be rebuilt. The two types with extra state,
 * CompanyActionCancelledException and CompanyDataNotFoundException, write that state in
 * GetObjectData and read it back in that constructor under the same keys.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CantChangeDatesOfCompanyDataException).
    /// </summary>
    [Serializable]
    public class CantChangeDatesOfCompanyDataException : CompanyException
    {
        /// <summary>
        /// Lets the caller supply the message text, whereas the parameterless constructor below
        /// uses the FCompanyResource text.
        /// </summary>
        public CantChangeDatesOfCompanyDataException(string message)
            : base(message)
        {
        }

        public CantChangeDatesOfCompanyDataException()
            : base(FCompanyResource.CantChangeDatesOfCompanyDataException)
        {
        }

        /// <summary>
        /// Rebuilds the instance from serialized data; the class has no fields of its own, so only
        /// the base state is restored.
        /// </summary>
        protected CantChangeDatesOfCompanyDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CantUnlinkException).
    /// </summary>
    [Serializable]
    public class CantUnlinkException : CompanyException
    {
        public CantUnlinkException()
            : base(FCompanyResource.CantUnlinkException)
        {
        }

        protected CantUnlinkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyActionCancelledException).
    /// </summary>
    [Serializable]
    public class CompanyActionCancelledException : CompanyException
    {
        /// <summary>
        /// Kept beside the message so a handler can read the reason and the kind of change through
        /// CancelReason and ChangeType. Both are written out in GetObjectData and restored in the
        /// serialization constructor.
        /// </summary>
        private string cancelReason;
        private DataChangeType changeType;

        /// <summary>
        /// Leaves cancelReason null and changeType at the default value of DataChangeType. Because
        /// it is protected, only derived types can reach it.
        /// </summary>
        protected CompanyActionCancelledException() { }

        /// <summary>
        /// The reason also becomes the exception message, so Message and CancelReason hold the same
        /// text for an instance built here.
        /// </summary>
        public CompanyActionCancelledException(string cancelReason, DataChangeType changeType, Delegate handler)
            : base(cancelReason)
        {
            this.cancelReason = cancelReason;
            this.changeType = changeType;
        }

        protected CompanyActionCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys "CancelReason" and "ChangeType" must match those added in GetObjectData.
            // GetValue throws a SerializationException when a key is absent, so renaming one side
            // alone breaks deserialization.
            cancelReason = (string)info.GetValue("CancelReason", typeof(string));
            changeType = (DataChangeType)info.GetValue("ChangeType", typeof(DataChangeType));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Base state is stored first, so the message and the rest of the exception travel
            // together with the two extra values.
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
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyActionInstallOrUpgradeException).
    /// </summary>
    [Serializable]
    public class CompanyActionInstallOrUpgradeException : CompanyException
    {
        /// <summary>
        /// Protected, so only derived types such as the cancel variant can create an instance
        /// without a message; the base's parameterless constructor is used.
        /// </summary>
        protected CompanyActionInstallOrUpgradeException() { }

        public CompanyActionInstallOrUpgradeException(string message)
            : base(message)
        {
        }

        protected CompanyActionInstallOrUpgradeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyActionInstallOrUpgradeCancelException).
    /// </summary>
    [Serializable]
    public class CompanyActionInstallOrUpgradeCancelException : CompanyActionInstallOrUpgradeException
    {
        protected CompanyActionInstallOrUpgradeCancelException() { }

        /// <summary>
        /// Deriving from CompanyActionInstallOrUpgradeException lets a catch for the
        /// install-or-upgrade exception also take this cancel variant.
        /// </summary>
        public CompanyActionInstallOrUpgradeCancelException(string message)
            : base(message)
        {
        }

        protected CompanyActionInstallOrUpgradeCancelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyBadDatasExpetionException).
    /// </summary>
    [Serializable]
    public class CompanyBadDatasExpetionException : CompanyException
    {
        public CompanyBadDatasExpetionException()
            : base(FCompanyResource.CompanyBadDatasExpetionException)
        {
        }

        protected CompanyBadDatasExpetionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyCannotRemoveException).
    /// </summary>
    [Serializable]
    public class CompanyCannotRemoveException : CompanyException
    {
        public CompanyCannotRemoveException()
            : base(FCompanyResource.CompanyCannotRemoveException)
        {
        }

        protected CompanyCannotRemoveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyDataNoRightsException).
    /// </summary>
    [Serializable]
    public class CompanyDataNoRightsException : CompanyException
    {
        public CompanyDataNoRightsException()
            : base(FCompanyResource.CompanyDataNoRightsException)
        {
        }

        protected CompanyDataNoRightsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyDataNotFoundException).
    /// </summary>
    [Serializable]
    public class CompanyDataNotFoundException : CompanyException
    {
        /// <summary>
        /// Identifier of the company whose data was not found; it is carried through serialization
        /// under the key "CompanyId".
        /// </summary>
        private IIdentifier companyId;

        protected CompanyDataNotFoundException() { }

        /// <summary>
        /// companyId is stored as given, with no null check, while the message always comes from
        /// FCompanyResource.
        /// </summary>
        public CompanyDataNotFoundException(IIdentifier companyId)
            : base(FCompanyResource.CompanyDataNotFoundException)
        {
            this.companyId = companyId;
        }

        protected CompanyDataNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            companyId = (IIdentifier)info.GetValue("CompanyId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // The identifier is stored as an object, so serialization succeeds only if its runtime
            // type can itself be serialized by the formatter in use.
            info.AddValue("CompanyId", companyId);
        }

        public IIdentifier CompanyId
        {
            get { return companyId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyHandlerAlreadyRegisteredException).
    /// </summary>
    [Serializable]
    public class CompanyHandlerAlreadyRegisteredException : CompanyException
    {
        public CompanyHandlerAlreadyRegisteredException()
            : base(FCompanyResource.EX_HANDLER_ALREADY_REGISTERED)
        {
        }

        protected CompanyHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class CompanyHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// The only type here built on EVRIVIKWarning instead of CompanyException; its message
        /// comes from FCompanyResource.
        /// </summary>
        public CompanyHandlerNotRegisteredWarning()
            : base(FCompanyResource.EX_HANDLER_NOT_REGISTERED)
        {
        }

        protected CompanyHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyNeedsInstallOrUpgradeException).
    /// </summary>
    [Serializable]
    public class CompanyNeedsInstallOrUpgradeException : CompanyException
    {
        public CompanyNeedsInstallOrUpgradeException()
            : base(FCompanyResource.CompanyNeedsDataInstallOrUpgradeToNewVersion)
        {
        }

        protected CompanyNeedsInstallOrUpgradeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu firm (CompanyRigthNotExistsException).
    /// </summary>
    [Serializable]
    public class CompanyRigthNotExistsException : CompanyException
    {
        protected CompanyRigthNotExistsException() { }

        /// <summary>
        /// The only public constructor, so callers must supply the message text.
        /// </summary>
        public CompanyRigthNotExistsException(string message)
            : base(message)
        {
        }

        protected CompanyRigthNotExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
