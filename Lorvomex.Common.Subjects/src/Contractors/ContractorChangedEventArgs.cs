/*
 * Carries a contractor change event. The base DataChangedEventArgs holds the identifier, change
 * type and optional remote notification, and this class may also hold the contractor before and
 * after the change. When no after-change contractor was given, Contractor loads it on first read
 * through FContractors.GetContractor.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
    /// <summary>
    /// Argumenty zdarzenia zmiany kontrahenta (FContractors.ContractorChanged).
    /// </summary>
    [Serializable]
    public class ContractorChangedEventArgs : DataChangedEventArgs
    {
        private IContractor originalContractor;
        private IContractor contractor;

        /// <summary>
        /// Copies only base data, so OriginalContractor stays null and Contractor is loaded by
        /// identifier when read.
        /// </summary>
        public ContractorChangedEventArgs(DataChangedEventArgs args)
            : base(args)
        {
        }

        public ContractorChangedEventArgs(IIdentifier contractorId, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(contractorId, dcht, remoteNotification)
        {
        }

        /// <summary>
        /// Same as the constructor above, with the remote notification set to null.
        /// </summary>
        public ContractorChangedEventArgs(IIdentifier contractorId, DataChangeType dcht)
            : this(contractorId, dcht, null)
        {
        }

        public ContractorChangedEventArgs(IContractor originalContractor, IContractor contractor, DataChangeType dcht)
            : this(originalContractor, contractor, dcht, null)
        {
        }

        /// <summary>
        /// The base Id comes from contractor, or from originalContractor when contractor is null.
        /// For example, (old, null, Delete) takes old.Id. If both arguments are null, this throws a
        /// NullReferenceException.
        /// </summary>
        public ContractorChangedEventArgs(IContractor originalContractor, IContractor contractor, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(contractor != null ? contractor.Id : originalContractor.Id, dcht, remoteNotification)
        {
            this.originalContractor = originalContractor;
            this.contractor = contractor;
        }

        public IIdentifier ContractorId
        {
            get { return Id; }
        }

        /// <summary>
        /// Kontrahent po zmianie; gdy nie został podany, jest czytany po identyfikatorze (poza usunięciem).
        /// </summary>
        public IContractor Contractor
        {
            get
            {
                // The lookup runs only when nothing is cached, the change is not a Delete and the
                // identifier is neither null nor empty. The out argument writes straight into the
                // field, so a found contractor is reused on later reads. A lookup that leaves it
                // null is retried on the next read.
                if (contractor == null && ChangeType != DataChangeType.Delete && !CIdentifier.IsNullOrEmpty(ContractorId))
                    EVRIVIKUtility.Verify(FContractors.GetContractor(ContractorId, out contractor));
                return contractor;
            }
        }

        public IContractor OriginalContractor
        {
            get { return originalContractor; }
        }
    }
}
