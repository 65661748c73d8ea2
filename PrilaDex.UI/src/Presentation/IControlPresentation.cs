using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Presentation
{
    /// <summary>
    ///  Rodzaj elementu aplikacji, dla którego prezentacja podaje wygląd
    /// </summary>
    public enum SpecificAppElementKind
    {
        Background,
        BorderPanel,
        CheckboxParameterEditorGroupHeaderIndentions,
        CheckboxParameterEditorMarginIndentions,
        CheckboxParameterEditorRowIndentions,
        CommonPanel,
        CommonPanelForm,
        DialogWindow,
        DialogWindowBorder,
        ListedDetailedElementTypeTreeBackground,
        NavigationArea,
        NavigationBar,
        PopupWindow,
        SplitterPanelSideBorder,
        Subject,
        TaskWindowBackground,
        UserFilter,
        WizardLogo,
        WizardTitle
    }

    /// <summary>
    ///  Sposób wypełnienia tła elementu
    /// </summary>
    public enum SpecificAppElementBackgroundStyle
    {
        Solid,
        Full
    }

    /// <summary>
    ///  Wygląd jednego rodzaju elementu
    /// </summary>
    public interface IControlPresentationDefinition
    {
        SpecificAppElementBackgroundStyle BackgroundStyle { get; }
        Image BackgroundImage { get; }
        Color BackgroundColor { get; }
        Color BackgroundSecondaryColor { get; }
        Color ForegroundColor { get; }
        Font ForegroundFont { get; }
        ImageLayout BackgroundImageLayout { get; }
    }

    /// <summary>
    ///  Prezentacja aplikacji: wygląd każdego rodzaju elementu
    /// </summary>
    public interface IControlPresentation
    {
        IControlPresentationDefinition GetDefinition(SpecificAppElementKind kind);
    }

    /// <summary>
    ///  Kontrolka, która sama nakłada prezentację
    /// </summary>
    public interface IPresentationEnabled
    {
        void PerformPresentation();
    }
}
