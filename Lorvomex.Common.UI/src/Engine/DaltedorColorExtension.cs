using System.Drawing;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// color manupilation helper methods
  /// </summary>
  public static class DaltedorColorExtension
  {
    /// <summary>
    /// returns DevExpress skin color bi system color value
    /// </summary>
    /// <param name="systemColor"> system color </param>
    /// <returns> skin color </returns>
    public static Color GetDevExpressSkinColorBySystemColor( this Color systemColor )
    {
      // Translates through the skin of the default look and feel, so the result follows the
      // currently selected skin.
      return CommonSkins.GetSkin( UserLookAndFeel.Default ).TranslateColor( systemColor );
    }
  }
}
