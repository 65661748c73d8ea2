/*
 * Where an HTML preview is shown: right panel, bottom panel, window, or disabled.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum HtmlPreviewMode
    {
        ShowOnRightPanel, 
        ShowOnBottomPanel,
        ShowInWindow,
        Disabled
    }
}
