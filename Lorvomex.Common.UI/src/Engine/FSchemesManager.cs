using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Engine.ColorSchemes;
using Lorvomex.Common.Resources;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Represents function manager for sd controls color schemes system
  /// </summary>
  [Serializable]
  [Obsolete( "Proszę nie używać tego serwisu. Kontrolki są kolorowane skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  public static class FSchemesManager
  {
    /// <summary>
    /// Scheme state is kept per session under the class name, so each session has its own scheme
    /// list, current scheme and handler list; it is created on first access.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        var key = typeof( FSchemesManager ).Name;
        var sessionData = FCommonServer.CurrentSession.GetData<CSessionData>( key );
        if( sessionData == null )
        {
          sessionData = new CSessionData();
          FCommonServer.CurrentSession[key] = sessionData;
        }
        return sessionData;
      }
    }
    static FSchemesManager()
    {
      // Runs once per AppDomain, so only the session current at type initialisation gets this
      // empty dictionary; other sessions start with SdSchemes null, which AddScheme and
      // SchemeExists tolerate.
      SessionData.SdSchemes = new SortedDictionary<string, DaltedorColorScheme>();
    }

    /// <summary>
    /// color scheme changed event
    /// </summary>
    public static event ColorSchemeChangedEventHandler ColorSchemeChanged
    {
      // Handlers are stored in the session's list rather than a delegate field, and a handler
      // already present is not added twice.
      add
      {
        if( !SessionData.ColorSchemeChangedHandlersList.Contains( value ) )
        {
          SessionData.ColorSchemeChangedHandlersList.Add( value );
        }
      }
      remove
      {
        if( SessionData.ColorSchemeChangedHandlersList.Contains( value ) )
        {
          SessionData.ColorSchemeChangedHandlersList.Remove( value );
        }
      }
    }
    /// <summary>
    /// Handlers run in list order; a handler that adds or removes a handler during the loop changes
    /// the list being enumerated and makes the loop throw.
    /// </summary>
    private static void OnColorSchemeChanged( DaltedorColorScheme newScheme )
    {
      foreach( ColorSchemeChangedEventHandler item in SessionData.ColorSchemeChangedHandlersList )
      {
        item.Invoke( newScheme );
      }
    }
    public static bool MfcCompatibilityMode
    {
      get
      {
        return SessionData.CurrentColorScheme.MfcCompatibilityMode;
      }
      set
      {
        var oldValue = SessionData.CurrentColorScheme.MfcCompatibilityMode;
        SessionData.CurrentColorScheme.MfcCompatibilityMode = value;
        // Listeners are told only when the flag actually changes, so setting the same value twice
        // raises nothing.
        if( oldValue != SessionData.CurrentColorScheme.MfcCompatibilityMode )
        {
          OnColorSchemeChanged( CurrentColorScheme );
        }
      }
    }

    /// <summary>
    /// changes colors in control-related elements and invokes color-scheme-changed methods in controls that implement IDaltedorColoredElement interface
    /// </summary>
    /// <param name="obj">sender object</param>
    /// <param name="scheme">new color scheme</param>
    public static void InvokeColorSchemeChanged( object obj, DaltedorColorScheme scheme )
    {
      var informedControl = obj as IDaltedorColoredElement;
      // Controls that do not implement IDaltedorColoredElement, or opt out, are ignored; the scheme
      // passed in is not used, the session's current scheme is sent instead.
      if( informedControl != null && informedControl.InformAboutColorSchemeChange )
      {
        informedControl.ColorSchemeChanged( SessionData.CurrentColorScheme );
      }
    }

    /// <summary>
    /// changes color that is used to color all controls
    /// </summary>
    /// <param name="key">key of main application color</param>
    /// <param name="clr">color value</param>
    /// <returns></returns>
    public static bool SetMainAppColor( DaltedorMainAppColors key, uint clr )
    {
      // The uint is reinterpreted as signed ARGB with the alpha in the top byte, e.g. 0xFF336699
      // gives opaque (51, 102, 153).
      return SetMainAppColor( key, Color.FromArgb( (int)clr ) );
    }

    /// <summary>
    /// changes color that is used to color all controls
    /// </summary>
    /// <param name="key">key of main application color</param>
    /// <param name="clr">color value</param>
    /// <returns></returns>
    public static bool SetMainAppColor( DaltedorMainAppColors key, Color clr )
    {
      // Writes into the current scheme only; other stored schemes keep their own main colours and
      // no change event is raised.
      if( !SessionData.CurrentColorScheme.MainAppColors.ContainsKey( key ) )
      {
        SessionData.CurrentColorScheme.MainAppColors.Add( key, clr );
      }
      else
      {
        SessionData.CurrentColorScheme.MainAppColors[key] = clr;
      }

      return true;
    }

    /// <summary>
    /// gets main application color
    /// </summary>
    /// <param name="key">key of main application color</param>
    /// <returns></returns>
    public static bool GetMainAppColor( DaltedorMainAppColors key, out Color clr )
    {
      if( SessionData.CurrentColorScheme.MainAppColors.TryGetValue( key, out clr ) )
      {
        return true;
      }
      // Ensures callers see Color.Empty, not a default struct value, when the key is absent.
      clr = Color.Empty;
      return false;
    }

    /// <summary>
    /// Adds a color scheme to scheme in FSchemesManager. If the scheme exists, it will not be added and method will return false.
    /// </summary>
    /// <param name="scheme"></param>
    /// <returns></returns>
    public static bool AddScheme( DaltedorColorScheme scheme )
    {
      // Schemes are keyed by scheme.Key, so a second scheme with the same key is rejected.
      if( !SchemeExists( scheme ) )
      {
        if( SessionData.SdSchemes == null )
          SessionData.SdSchemes = new SortedDictionary<string, DaltedorColorScheme>();
        SessionData.SdSchemes.Add( scheme.Key, scheme );
        return true;
      }
      return false;
    }

    /// <summary>
    /// Removes a color scheme from the scheme list in FSchemesManager. If the scheme does not exist in the list, it will return false.
    /// </summary>
    /// <param name="scheme"></param>
    /// <returns></returns>
    public static bool RemoveScheme( DaltedorColorScheme scheme )
    {
      return RemoveScheme( scheme.Key );
    }

    /// <summary>
    /// Removes a color scheme from the scheme list in FSchemesManager. If the scheme does not exist in the list, it will return false.
    /// </summary>
    /// <param name="schemeKey"></param>
    /// <returns></returns>
    public static bool RemoveScheme( string schemeKey )
    {
      if( SchemeExists( schemeKey ) )
      {
        SessionData.SdSchemes.Remove( schemeKey );
        return true;
      }
      return false;
    }

    /// <summary>
    /// Renames color shceme.
    /// </summary>
    /// <param name="oldName"></param>
    /// <param name="newName"></param>
    public static void RenameScheme( string oldName, string newName )
    {
      // The dictionary is rebuilt because a SortedDictionary key cannot be changed in place; a
      // missing oldName leaves the keys as they were and the indexer below then throws
      // KeyNotFoundException, and a newName already in use makes Add throw.
      var temp = new SortedDictionary<string, DaltedorColorScheme>();
      foreach( var i in SessionData.SdSchemes )
      {
        temp.Add( ( i.Key == oldName ) ? newName : i.Key, i.Value );
      }
      SessionData.SdSchemes.Clear();
      SessionData.SdSchemes = temp;
      // The scheme's Key then reports the new name too, so it is found again under it.
      SessionData.SdSchemes[newName].RenameKey( newName );
    }

    /// <summary>
    /// Changes color scheme. If the scheme does not exist, it is added first.
    /// </summary>
    /// <param name="scheme"></param>
    /// <returns></returns>
    public static bool ChangeColorScheme( DaltedorColorScheme scheme )
    {
      if( !SchemeExists( scheme ) )
      {
        AddScheme( scheme );
      }

      // Assigning through the property notifies every listener, even when the scheme is already
      // current.
      CurrentColorScheme = scheme;
      return true;
    }

    /// <summary>
    /// Changes color scheme. If the scheme does not exist, it returns false.
    /// </summary>
    /// <param name="scheme"></param>
    /// <returns></returns>
    public static bool ChangeColorScheme( string scheme )
    {
      if( SchemeExists( scheme ) )
      {
        CurrentColorScheme = SessionData.SdSchemes[scheme];
        return true;
      }
      return false;
    }
    private static Color ExtractColor( IDaltedorColoredElement control, PropertyInfo propInfo, DaltedorColorScheme scheme )
    {
      // Properties that cannot be written or are not of type Color yield the scheme's MissingColor
      // instead of a value.
      if( propInfo == null || !propInfo.CanWrite || propInfo.PropertyType != typeof( Color ) )
      {
        return scheme.MissingColor;
      }
      var atts = (DaltedorColorElementAttribute[])propInfo.GetCustomAttributes( typeof( DaltedorColorElementAttribute ), true );
      var controlType = control.GetType();
      Color clr;
      // In MFC compatibility mode the scheme's own type/property table is skipped; only the
      // DaltedorColorElement attribute decides the colour.
      if( MfcCompatibilityMode )
      {
        if( atts.Length != 0 )
        {
          PropertyInfo refProp;
          switch( atts[0].ValueType )
          {
            case DaltedorColorValueType.Enum:
              // Main application colours are read from the session's current scheme, not from the
              // scheme argument.
              if( !GetMainAppColor( atts[0].DefaultValueEnum, out clr ) )
              {
                return scheme.MissingColor;
              }
              else
              {
                return clr;
              }
            case DaltedorColorValueType.Name:
              // A Name reference is resolved to another property of the same control and coloured
              // recursively; two properties naming each other recurse until the stack overflows.
              refProp = controlType.GetProperty( atts[0].DefaultValueName );
              if( refProp != null )
              {
                return ExtractColor( control, refProp, scheme );
              }
              else
              {
                throw new UIException( Resources.ColorPropertyReferenceNotDefinedException.FormatString( atts[0].DefaultValueName, propInfo.Name ) );
              }
            default:
              throw new UIException( Resources.EnumValueNotImplementedException.FormatString( atts[0].ValueType ) );
          }
        }
        return scheme.MissingColor;
      }
      // Outside MFC mode the lookup order is: scheme entry for type->property, then the referenced
      // property, then DefaultValue, then MissingColor.
      if( !scheme.GetColor( controlType, propInfo.Name, out clr ) )
      {
        if( atts.Length != 0 && atts[0].ValueType == DaltedorColorValueType.Name )
        {
          var refProp = controlType.GetProperty( atts[0].DefaultValueName );
          if( refProp != null )
          {
            return ExtractColor( control, refProp, scheme );
          }
          else
          {
            throw new UIException( Resources.ColorPropertyReferenceNotDefinedException.FormatString( atts[0].DefaultValueName, propInfo.Name ) );
          }
        }
        if( propInfo.IsDefined( typeof( DefaultValueAttribute ), true ) )
        {
          var att = ( (DefaultValueAttribute[])propInfo.GetCustomAttributes( typeof( DefaultValueAttribute ), true ) )[0];
          // Integer defaults are split as ARGB bytes, e.g. 0xFF00FF00 gives A=255, R=0, G=255,
          // B=0; an int is reinterpreted bit for bit, so opaque defaults stored as negative ints work.
          if( att.Value is int || att.Value is long )
          {
            var col = att.Value is int ? unchecked( (uint)(int)att.Value ) : Convert.ToUInt32( att.Value );
            return Color.FromArgb( (int)( ( col & 0xFF000000 ) >> 24 ),
                    (int)( ( col & 0x00FF0000 ) >> 16 ),
                    (int)( ( col & 0x0000FF00 ) >> 8 ),
                    (int)( ( col & 0x000000FF ) ) );
          }
          else
          {
            // Any other default value must be convertible to Color, otherwise the cast throws.
            return (Color)Convert.ChangeType( att.Value, typeof( Color ) );
          }
        }
        return scheme.MissingColor;
      }
      else
      {
        return clr;
      }
    }
    private static void ColorControlProperty( IDaltedorColoredElement control, PropertyInfo propInfo, DaltedorColorScheme scheme )
    {
      if( propInfo != null && propInfo.CanWrite && propInfo.PropertyType == typeof( Color ) )
      {
        try
        {
          propInfo.SetValue( control, ExtractColor( control, propInfo, scheme ), null );
        }
        catch( Exception ex )
        {
          throw ex;
        }
      }
    }
    public static void ColorMe( IDaltedorColoredElement control, DaltedorColorScheme scheme )
    {
      ColorMe( control, scheme, true );
    }
    public static void ColorMe( IDaltedorColoredElement control, DaltedorColorScheme scheme, bool useInheritedAttributes )
    {
      var controlType = control.GetType();
      // With DevExpress skins only, no property is touched.
      if( DaltedorControlsConfig.DevExpressSkinOnlyMode )
        return;
      var atts = (DaltedorColoredControlAttribute[])controlType.GetCustomAttributes( typeof( DaltedorColoredControlAttribute ), true );
      // Only a type with exactly one DaltedorColoredControl attribute is coloured; the Colored flag and
      // useInheritedAttributes are not consulted here.
      if( atts != null && atts.Length == 1 )
      {
        if( atts[0].ColoredProperties.Length != 0 )
        {
          foreach( var s in ( atts[0].ColoredProperties ) )
          {
            // A listed name that is not a public instance property gives null, which
            // ColorControlProperty skips.
            var control2Color = controlType.GetProperty( s, BindingFlags.Instance | BindingFlags.Public );
            ColorControlProperty( control, control2Color, scheme );
          }
        }
        else
        {
          // An empty name list means every public property marked with DaltedorColorElement is
          // coloured.
          var properties = controlType.GetProperties( BindingFlags.Instance | BindingFlags.Public );
          foreach( var p in properties )
          {
            if( p.IsDefined( typeof( DaltedorColorElementAttribute ), true ) )
            {
              ColorControlProperty( control, p, scheme );
            }
          }
        }
      }
    }
    public static void ColorMe( IDaltedorColoredElement control )
    {
      ColorMe( control, CurrentColorScheme );
    }
    public static void ColorOnlyMe( IDaltedorColoredElement control )
    {
      ColorMe( control, CurrentColorScheme, false );
    }
    /// <summary>
    /// Indicates whether a scheme of the specified name exists.
    /// </summary>
    /// <param name="schemeName"></param>
    /// <returns></returns>
    public static bool SchemeExists( string schemeName )
    {
      // Tolerates a session whose scheme dictionary has not been created yet.
      return SessionData.SdSchemes != null && SessionData.SdSchemes.ContainsKey( schemeName );
    }

    /// <summary>
    /// Indicates whether the specified scheme exists.
    /// </summary>
    /// <param name="scheme">Scheme.</param>
    /// <returns></returns>
    public static bool SchemeExists( DaltedorColorScheme scheme )
    {
      return SchemeExists( scheme.Key );
    }

    /// <summary>
    /// current control color scheme (read-only)
    /// </summary>
    public static DaltedorColorScheme CurrentColorScheme
    {
      get { return SessionData.CurrentColorScheme; }
      private set
      {
        SessionData.CurrentColorScheme = value;

        // informing about color scheme change
        foreach( var i in SessionData.ColorSchemeChangedHandlersList )
        {
          i.Invoke( SessionData.CurrentColorScheme );
        }
      }
    }
    /// <summary>
    /// Gets the quantity of color schemes stored in the manager.
    /// </summary>
    public static int Count
    {
      get
      {
        // Gives 0 when the session's dictionary was never created.
        return SessionData.SdSchemes == null ? 0 : SessionData.SdSchemes.Count;
      }
    }

    /// <summary>
    /// returns DevExpress skin color bi system color value
    /// </summary>
    /// <param name="systemColor"> system color </param>
    /// <returns> skin color </returns>
    public static Color GetDevExpressSkinColorBySystemColor( Color systemColor )
    {
      return DevExpress.Skins.CommonSkins.GetSkin( DevExpress.LookAndFeel.UserLookAndFeel.Default ).TranslateColor( systemColor );
    }
    private class CSessionData
    {
      public SortedDictionary<string, DaltedorColorScheme> SdSchemes;
      /// <summary>
      /// Every new session starts on the ZENTEDEX2010 scheme, which is not added to the scheme list.
      /// </summary>
      public DaltedorColorScheme CurrentColorScheme = new DaltedorZENTEDEX2010Scheme();
      public List<ColorSchemeChangedEventHandler> ColorSchemeChangedHandlersList = new List<ColorSchemeChangedEventHandler>();
    }
  }
}
