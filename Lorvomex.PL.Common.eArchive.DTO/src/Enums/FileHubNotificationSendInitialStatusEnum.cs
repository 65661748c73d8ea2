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
        // Gap: the names the DrasaBex pieces (100) use for the states above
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
