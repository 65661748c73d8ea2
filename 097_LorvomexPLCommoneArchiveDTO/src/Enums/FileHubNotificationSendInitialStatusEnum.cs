namespace Lorvomex.PL.Common.eArchive.DTO.Enums
{
    /// <summary>
    /// Status initial podczas wysyłki, liczony w helper, po przygotowaniu do wysyłki
    /// </summary>
    public enum FileHubNotificationSendInitialStatusEnum
    {
        Ok,
        HasOnlyNotSupportedAttachments,
        HasOnlyPrivateAttachments,
        HasNoAttachments,
        HasOnlyAttachmentsWithErrors,
        HasDontSendAttachmentsSetting
    }
}
