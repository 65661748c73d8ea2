using DevExpress.Mvvm;
using System.Collections.ObjectModel;

namespace PrilaDex.Users.ApplicationLayer.DTO
{
    /// <summary>
    /// State shared by the pages of the SID wizard: the status lines gathered so far, the message of
    /// the running operation and the flags the pages read to allow their commands. Changes are
    /// raised so the pages' views follow them.
    /// </summary>
    public class SidSynchronizationStateSummary : BindableBase
    {
        private bool isPending;
        private bool done;
        private bool canSynchronizeSid;
        private string operationInProgressMessage;

        public SidSynchronizationStateSummary()
        {
            ProcessItemsStatus = new ObservableCollection<ProcessItemStatus>();
        }

        public ObservableCollection<ProcessItemStatus> ProcessItemsStatus { get; }

        public bool IsPending
        {
            get { return isPending; }
            set
            {
                if (isPending == value) return;
                isPending = value;
                RaisePropertyChanged(nameof(IsPending));
            }
        }

        public bool Done
        {
            get { return done; }
            set
            {
                if (done == value) return;
                done = value;
                RaisePropertyChanged(nameof(Done));
            }
        }

        public bool CanSynchronizeSid
        {
            get { return canSynchronizeSid; }
            set
            {
                if (canSynchronizeSid == value) return;
                canSynchronizeSid = value;
                RaisePropertyChanged(nameof(CanSynchronizeSid));
            }
        }

        public string OperationInProgressMessage
        {
            get { return operationInProgressMessage; }
            set
            {
                if (operationInProgressMessage == value) return;
                operationInProgressMessage = value;
                RaisePropertyChanged(nameof(OperationInProgressMessage));
            }
        }
    }
}
