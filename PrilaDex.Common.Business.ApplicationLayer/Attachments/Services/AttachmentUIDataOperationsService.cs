namespace PrilaDex.Common.Business.ApplicationLayer.Attachments.Services
{
    public class AttachmentUIDataOperationsService
    {
    }
}
