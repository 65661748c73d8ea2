namespace PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories
{
    /// <summary>
    /// The current user's preview settings.
    /// </summary>
    public interface IHtmlPreviewUserSettingsRepository
    {
        HtmlPreviewUserSettings Read();

        void Save(HtmlPreviewUserSettings ob);
    }
}
