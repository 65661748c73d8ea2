/*
 * Serializable warning and exception types for the subjects subsystem, with messages taken from
 * FSubjectsResource. SubjectNotFoundException, SubjectNotFoundWarning and
 * RemovingSubjectNotFoundWarning share the EX_SUBJECT_NOT_FOUND message and differ only in base
 * class, which decides how a caller sees the failure. Each of these three carries the subject
 * identifier, writing it in GetObjectData and reading it back in its protected serialization
 * constructor under the key SubjectId.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Subjects
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu podmiotów (SubjectHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class SubjectHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Carries no data; the message comes from FSubjectsResource.EX_HANDLER_NOT_REGISTERED, and
        /// the EVRIVIKWarning base makes it a warning.
        /// </summary>
        public SubjectHandlerNotRegisteredWarning()
            : base(FSubjectsResource.EX_HANDLER_NOT_REGISTERED)
        {
        }

        protected SubjectHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu podmiotów (SubjectNotFoundException).
    /// </summary>
    [Serializable]
    public class SubjectNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Identifier of the subject that was not found; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private IIdentifier subjectId;

        protected SubjectNotFoundException() { }

        public SubjectNotFoundException(IIdentifier subjectId)
            : base(FSubjectsResource.EX_SUBJECT_NOT_FOUND)
        {
            this.subjectId = subjectId;
        }

        /// <summary>
        /// Reads SubjectId, the same key that GetObjectData writes; a change to one key must be
        /// made to the other too.
        /// </summary>
        protected SubjectNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            subjectId = (IIdentifier)info.GetValue("SubjectId", typeof(IIdentifier));
        }

        /// <summary>
        /// Base data is written before the identifier, so the inherited state is kept as well.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("SubjectId", subjectId);
        }

        public IIdentifier SubjectId
        {
            get { return subjectId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu podmiotów (SubjectNotFoundWarning).
    /// </summary>
    [Serializable]
    public class SubjectNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Same field and key as in SubjectNotFoundException, but this type is a warning through
        /// ObjectNotFoundWarning.
        /// </summary>
        private IIdentifier subjectId;

        protected SubjectNotFoundWarning() { }

        public SubjectNotFoundWarning(IIdentifier subjectId)
            : base(FSubjectsResource.EX_SUBJECT_NOT_FOUND)
        {
            this.subjectId = subjectId;
        }

        protected SubjectNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            subjectId = (IIdentifier)info.GetValue("SubjectId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("SubjectId", subjectId);
        }

        public IIdentifier SubjectId
        {
            get { return subjectId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu podmiotów (RemovingSubjectNotFoundWarning).
    /// </summary>
    [Serializable]
    public class RemovingSubjectNotFoundWarning : RemovingObjectNotFoundWarning
    {
        /// <summary>
        /// Same identifier handling as the two types above, with RemovingObjectNotFoundWarning as
        /// its base.
        /// </summary>
        private IIdentifier subjectId;

        protected RemovingSubjectNotFoundWarning() { }

        public RemovingSubjectNotFoundWarning(IIdentifier subjectId)
            : base(FSubjectsResource.EX_SUBJECT_NOT_FOUND)
        {
            this.subjectId = subjectId;
        }

        protected RemovingSubjectNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            subjectId = (IIdentifier)info.GetValue("SubjectId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("SubjectId", subjectId);
        }

        public IIdentifier SubjectId
        {
            get { return subjectId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu podmiotów (SubjectsInvalidCopyFromSourceException).
    /// </summary>
    [Serializable]
    public class SubjectsInvalidCopyFromSourceException : EVRIVIKException
    {
        /// <summary>
        /// Carries no data; the message is fixed by FSubjectsResource.InvalidCopyFromSourceObject.
        /// </summary>
        public SubjectsInvalidCopyFromSourceException()
            : base(FSubjectsResource.InvalidCopyFromSourceObject)
        {
        }

        protected SubjectsInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
