using System;

namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Main application colors held by a color scheme (DaltedorColorScheme) and set through
  /// FSchemesManager.SetMainAppColor.
  /// </summary>
  public enum DaltedorMainAppColors
  {
    Form,
    FormText,
    Window,
    WindowText,
    WindowHighlight,
    WindowTextHighlight,
    Frame,
    ButtonFrame,
    ButtonNormA,
    ButtonNormB,
    ButtonSelA,
    ButtonSelB,
    ButtonText,
    EditFrame,
    EditBackgroundFocused,
    EditBackgroundReadOnly
  }

  /// <summary>
  /// How a color element attribute gives its default value: by a color name or by a main application color.
  /// </summary>
  public enum DaltedorColorValueType
  {
    Name,
    Enum
  }

  /// <summary>
  /// How the toolbar background of a scheme is painted.
  /// </summary>
  public enum EToolbarBackgroundMode
  {
    DoubleGradient
  }

  /// <summary>
  /// Raised after the current color scheme has been changed.
  /// </summary>
  public delegate void ColorSchemeChangedEventHandler( DaltedorColorScheme newScheme );

  /// <summary>
  /// Element that wants to be told when the color scheme changes.
  /// </summary>
  public interface IDaltedorColoredElement
  {
    /// <summary>
    /// Whether the element is told about color scheme changes.
    /// </summary>
    bool InformAboutColorSchemeChange { get; }

    /// <summary>
    /// Called with the current scheme after it has changed.
    /// </summary>
    void ColorSchemeChanged( DaltedorColorScheme newScheme );
  }

  /// <summary>
  /// Common GUI configuration (skins) loaded once by FCMN.Load.
  /// </summary>
  public interface ICMNGUI
  {
    void Load();
  }
}
