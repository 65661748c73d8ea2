/*
 * Event data for a subject change: the base DataChangedEventArgs gets the subject's Id and the
 * change type, and the whole subject object is kept for handlers.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Subjects
{
    /// <summary>
    /// Argumenty zdarzenia zmiany podmiotu (FSubjects.SubjectChanged).
    /// </summary>
    public class SubjectChangedEventArgs : DataChangedEventArgs
    {
        private ISubject subject;

        /// <summary>
        /// subject must not be null, because its Id is read in the base constructor call.
        /// </summary>
        public SubjectChangedEventArgs(ISubject subject, DataChangeType changeType)
            : base(subject.Id, changeType)
        {
            this.subject = subject;
        }

        public ISubject Subject
        {
            get { return subject; }
        }
    }
}
