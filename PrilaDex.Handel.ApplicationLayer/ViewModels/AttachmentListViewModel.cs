using System.Collections.Generic;
using System.Collections.ObjectModel;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.BusinessLayer.DTO;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The attachment selection dialog: which attachments are sent (IsSend), the PIN lock of the
    /// link and the number of days the link stays valid (null: not set).
    /// </summary>
    public class AttachmentListViewModel : ViewModelBase
    {
        private bool pinLock;
        private int? linkExpirationDays;

        public AttachmentListViewModel(List<AttachmentsListDTO> attachments, bool pinLock, int? linkExpirationDays)
        {
            Attachments = new ObservableCollection<AttachmentsListDTO>(attachments ?? new List<AttachmentsListDTO>());
            this.pinLock = pinLock;
            this.linkExpirationDays = linkExpirationDays;
        }

        public ObservableCollection<AttachmentsListDTO> Attachments { get; }

        public bool PinLock
        {
            get { return pinLock; }
            set
            {
                pinLock = value;
                OnPropertyChanged(nameof(PinLock));
            }
        }

        public int? LinkExpirationDays
        {
            get { return linkExpirationDays; }
            set
            {
                linkExpirationDays = value;
                OnPropertyChanged(nameof(LinkExpirationDays));
            }
        }

        /// <summary>
        /// With more than one attachment the selection column lets the user check them all at once.
        /// </summary>
        public bool GroupSelection => Attachments.Count > 1;
    }
}
