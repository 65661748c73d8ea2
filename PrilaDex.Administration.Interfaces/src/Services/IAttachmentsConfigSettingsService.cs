/*
 * Reads and writes the attachment server settings: the URI and a symmetric key held as a raw byte
 * array.
 */
namespace PrilaDex.Administration.Interfaces.Services
{
    public interface IAttachmentsConfigSettingsService
    {
        ///Server settings
        string GetAttachmentsUri();
        byte[] GetAttachmentsSymmetricKey();
        // Setters
        void SetAttachmentsUri(string value);
        void SetAttachmentsSymmetricKey(byte[] value);
    }
}
