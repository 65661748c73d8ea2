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
        HasDontSendAttachmentsSetting,
        // The names the DrasaBex pieces (Lorvomex.PL.Common.eArchive.DrasaBex) use for the states above
        Success = Ok,
        NotArrachments = HasNoAttachments,
        OnlyPublicAttachments = HasOnlyPrivateAttachments,
        ExstAnyOtherExtension = HasOnlyNotSupportedAttachments,
        OtherErrors = HasOnlyAttachmentsWithErrors,
        SettingsToNotSendNotifications = HasDontSendAttachmentsSetting,
        // and other states they report
        ExentIssueTypePublic = HasDontSendAttachmentsSetting + 1,
        DispatchProvider
    }
}
