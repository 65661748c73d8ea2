/*
 * Applies the GUI look once: FCMN.Load keeps the first non-null ICMNGUI after calling its Load,
 * and CMNWinFormsGUI.Load registers and selects a DevExpress skin by configured product line.
 */
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Lorvomex common gui configuration access class.
  /// </summary>
  public static class FCMN
  {
    private static readonly CStaticData StaticData = new CStaticData();
    private class CStaticData
    {
      public ICMNGUI cmnGUI = null;
    }
    /// <summary>
    /// load gui configuration
    /// </summary>
    /// <param name="cmnGUI"></param>
    public static void Load( ICMNGUI cmnGUI )
    {
      if( cmnGUI == null )
        return;
      // Lock plus recheck lets only one concurrent first call load; the field is set after Load,
      // so if Load throws, a later call retries.
      lock( StaticData )
      {
        if( StaticData.cmnGUI != null )
          return;
        cmnGUI.Load();
        StaticData.cmnGUI = cmnGUI;
      }
    }
  }
  //////////////////////////////////////////////////////////////////////////

  /// <summary>
  /// implementation of ICMNGUI
  /// </summary>
  public class CMNWinFormsGUI : ICMNGUI
  {
    /// <summary>
    /// load GUI configuration
    /// </summary>
    public void Load()
    {
      // An open session that disallows UI leaves the skin unchanged.
      if( FCommonServer.CurrentSessionOpened && !FCommonServer.CurrentSession.UiAllowed )
        return;
      if( FConfig.ConfigurationProductLine == EConfigurationProductLine.Cyvetro )
      {
        DevExpress.UserSkins.BonusSkins.Register();
        DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Office 2013";
      }
      else
      {
        DevExpress.Skins.SkinManager.Default.RegisterAssembly( typeof( DevExpress.UserSkins.PrilaDex.PrilaDexSkin ).Assembly );

        // Zmiana skórki na PrilaDex
        var skinName = FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart
                        ? "Start"
                        : FConfig.ConfigurationProductLine.ToString();
        // Other product lines use a skin named after the enum value, with LorvomexStart mapped to
        // Start.
        DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = skinName;
      }
    }
  }
}
