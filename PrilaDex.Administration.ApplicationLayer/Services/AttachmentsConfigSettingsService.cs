using PrilaDex.Administration.Interfaces.Services;

namespace PrilaDex.Administration.ApplicationLayer.Services
{
    /// <summary>
    /// Address of the attachments server and the symmetric key of its tokens, kept like the backup
    /// settings in the ConfigData table of the company database. A missing value reads as null (no
    /// attachments server: the repository proxy then works without it).
    /// </summary>
    public class AttachmentsConfigSettingsService : IAttachmentsConfigSettingsService
    {
        private const string AttachmentsUriKey = "AttachmentsUri";
        private const string AttachmentsSymmetricKeyKey = "AttachmentsSymmetricKey";

        public string GetAttachmentsUri()
        {
            return BackupSettingsService.Load(AttachmentsUriKey) as string;
        }

        public byte[] GetAttachmentsSymmetricKey()
        {
            return BackupSettingsService.Load(AttachmentsSymmetricKeyKey) as byte[];
        }

        public void SetAttachmentsUri(string value)
        {
            BackupSettingsService.Save(AttachmentsUriKey, value);
        }

        public void SetAttachmentsSymmetricKey(byte[] value)
        {
            BackupSettingsService.Save(AttachmentsSymmetricKeyKey, value);
        }
    }
}
