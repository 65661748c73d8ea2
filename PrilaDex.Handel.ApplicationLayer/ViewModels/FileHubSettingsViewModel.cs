/*
 * Loads the file hub sending options and the link lifetime from IFileHubSettingsService once, in
 * the constructor, into private fields that the bound properties expose for editing. Every setter
 * stores its value and raises PropertyChanged, even when the value is unchanged. SaveCommand runs
 * Save. Save packs the nine option properties into a new FileHubSendingSettingsDTO and hands it to
 * the service, with LinkExpirationDays as a separate argument, before switching IsReadOnly on.
 * After construction nothing here reads the service's settings again, so the fields reflect only
 * what was loaded then and what the user edited.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using Prism.Commands;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Handel.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The file hub (sharing) settings panel: the sending options and the days a shared link stays valid,
    /// saved through IFileHubSettingsService. The panel is editable until a save succeeds; after it the
    /// panel is read-only.
    /// </summary>
    public class FileHubSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// The constructor reads through this instance and Save writes through it later, so both
        /// steps use the same service.
        /// </summary>
        private readonly IFileHubSettingsService fileHubSettingsService;
        private bool includePdf;
        private bool includeXml;
        private bool saveUrlLink;
        private FileHubAttachmentsSendTypeEnum attachmentSendType;
        private string emailMessage;
        private bool useAlsoMainEmailAddress;
        private bool isPinProtection;
        private bool isKSeFAttachmentsOnly;
        private bool isAttachmentsDefaultPrivate;
        /// <summary>
        /// Kept apart from the other options: it is read through GetLinkExpirationDays and saved as
        /// the second argument of SaveSettings, not inside the DTO. A null value is passed through
        /// as is.
        /// </summary>
        private int? linkExpirationDays;
        /// <summary>
        /// Starts as false, so a new panel is editable. Only Save and the public setter change it.
        /// </summary>
        private bool isReadOnly;

        public FileHubSettingsViewModel(IFileHubSettingsService fileHubSettingsService)
        {
            this.fileHubSettingsService = fileHubSettingsService;
            // The returned object's members are read without a null check, so GetSettings must
            // return an object or construction ends in a NullReferenceException.
            var settings = fileHubSettingsService.GetSettings();
            // Fields are assigned rather than properties, so no PropertyChanged notices are raised
            // while the panel is being built.
            includePdf = settings.IncludePdf;
            includeXml = settings.IncludeXml;
            saveUrlLink = settings.SaveUrlLink;
            attachmentSendType = settings.AttachmentSendType;
            emailMessage = settings.EmailMessage;
            useAlsoMainEmailAddress = settings.UseAlsoMainEmailAddress;
            isPinProtection = settings.IsPinProtection;
            isKSeFAttachmentsOnly = settings.IsKSeFAttachmentsOnly;
            isAttachmentsDefaultPrivate = settings.IsAttachmentsDefaultPrivate;
            linkExpirationDays = fileHubSettingsService.GetLinkExpirationDays();
            // No can-execute delegate is given, so turning the panel read-only does not disable
            // this command by itself.
            SaveCommand = new DelegateCommand(Save);
        }

        /// <summary>
        /// Like every setter in this class, it raises PropertyChanged on each assignment, including
        /// one that repeats the current value.
        /// </summary>
        public bool IncludePdf
        {
            get { return includePdf; }
            set
            {
                includePdf = value;
                OnPropertyChanged(nameof(IncludePdf));
            }
        }

        public bool IncludeXml
        {
            get { return includeXml; }
            set
            {
                includeXml = value;
                OnPropertyChanged(nameof(IncludeXml));
            }
        }

        public bool SaveUrlLink
        {
            get { return saveUrlLink; }
            set
            {
                saveUrlLink = value;
                OnPropertyChanged(nameof(SaveUrlLink));
            }
        }

        public FileHubAttachmentsSendTypeEnum AttachmentSendType
        {
            get { return attachmentSendType; }
            set
            {
                attachmentSendType = value;
                OnPropertyChanged(nameof(AttachmentSendType));
            }
        }

        public string EmailMessage
        {
            get { return emailMessage; }
            set
            {
                emailMessage = value;
                OnPropertyChanged(nameof(EmailMessage));
            }
        }

        public bool UseAlsoMainEmailAddress
        {
            get { return useAlsoMainEmailAddress; }
            set
            {
                useAlsoMainEmailAddress = value;
                OnPropertyChanged(nameof(UseAlsoMainEmailAddress));
            }
        }

        public bool IsPinProtection
        {
            get { return isPinProtection; }
            set
            {
                isPinProtection = value;
                OnPropertyChanged(nameof(IsPinProtection));
            }
        }

        public bool IsKSeFAttachmentsOnly
        {
            get { return isKSeFAttachmentsOnly; }
            set
            {
                isKSeFAttachmentsOnly = value;
                OnPropertyChanged(nameof(IsKSeFAttachmentsOnly));
            }
        }

        public bool IsAttachmentsDefaultPrivate
        {
            get { return isAttachmentsDefaultPrivate; }
            set
            {
                isAttachmentsDefaultPrivate = value;
                OnPropertyChanged(nameof(IsAttachmentsDefaultPrivate));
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

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        public DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Writes every option, changed or not, from the current property values. If SaveSettings
        /// throws, the line that sets IsReadOnly is never reached and the panel stays editable.
        /// </summary>
        private void Save()
        {
            fileHubSettingsService.SaveSettings(new FileHubSendingSettingsDTO
            {
                IncludePdf = IncludePdf,
                IncludeXml = IncludeXml,
                SaveUrlLink = SaveUrlLink,
                AttachmentSendType = AttachmentSendType,
                EmailMessage = EmailMessage,
                UseAlsoMainEmailAddress = UseAlsoMainEmailAddress,
                IsPinProtection = IsPinProtection,
                IsKSeFAttachmentsOnly = IsKSeFAttachmentsOnly,
                IsAttachmentsDefaultPrivate = IsAttachmentsDefaultPrivate,
            }, LinkExpirationDays);
            // Set only after SaveSettings returns. Nothing in this class sets it back to false, so
            // editing again depends on the setter being called from outside.
            IsReadOnly = true;
        }
    }
}
