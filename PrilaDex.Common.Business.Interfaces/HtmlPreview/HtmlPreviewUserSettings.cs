namespace PrilaDex.Common.Business.Interfaces.HtmlPreview
{
    /// <summary>
    /// The user's preview settings, kept as XML among the common user settings (nothing reads a setting of it yet).
    /// </summary>
    public class HtmlPreviewUserSettings
    {
    }
}
