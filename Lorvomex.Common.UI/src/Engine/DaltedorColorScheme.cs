using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Represents a color scheme.
  /// </summary>
  [Serializable]
  [Obsolete( "Proszę nie używać tego schematu kolorów. Kontrolka jest kolorowana skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  public abstract class DaltedorColorScheme
  {
    /// <summary>
    /// Indicates whether colors should be absolutely compatible with the MFC theme.
    /// </summary>
    public bool MfcCompatibilityMode;

    /// <summary>
    /// Field declared here; the scheme only stores it.
    /// </summary>
    public EToolbarBackgroundMode ToolbarBackgroundMode;
    /// <summary>
    /// Initializes a new instance of the DaltedorColorScheme class.
    /// </summary>
    public DaltedorColorScheme()
      : this( "nokey", ControlsResources.NoName )
    { }
    /// <summary>
    /// Initializes a new instance of the DaltedorColorScheme class.
    /// </summary>
    /// <param name="schemeKey">The scheme key.</param>
    /// <param name="schemeName">The scheme name.</param>
    public DaltedorColorScheme( string schemeKey, string schemeName )
      : this( schemeKey, schemeName, Color.LightGray )
    { }
    private SortedList<DaltedorMainAppColors, Color> mainAppColors = new SortedList<DaltedorMainAppColors, Color>();
    /// <summary>
    /// Initializes a new instance of the DaltedorColorScheme class with the specified scheme name and missing color.
    /// </summary>
    /// <param name="name">Scheme name.</param>
    /// <param name="missingColor">Missing color.</param>
    public DaltedorColorScheme( string key, string name, Color missingColor )
    {
      elements = new SortedDictionary<string, Color>();
      this.key = key;
      this.name = name;
      this.missingColor = missingColor;
      // Each scheme loads its own 16-pixel standard icon list.
      imageList = FResources.GetImageList( typeof( DaltedorStandardIcons ), 16 );
      additionalImages = new SortedList<string, Image>();
    }
    /// <summary>
    /// Returns a value that indicates whether the color scheme defines a color for a specified type, name pair.
    /// </summary>
    /// <param name="obj">Specifies the object which the color scheme is checked for.</param>
    /// <param name="key">Name of a control property.</param>
    /// <returns>true if the pair is set; else, false.</returns>
    public virtual bool IsKeyDefined( object obj, string key )
    {
      // Entries are keyed by "FullTypeName->PropertyName", so the exact runtime type must match; a
      // derived control does not find its base type's entry.
      return elements.ContainsKey( "{0}->{1}".FormatString( obj.GetType(), key ) );
    }
    /// <summary>
    /// Returns a value that indicates whether the color scheme defines a color for a specified type, name pair.
    /// </summary>
    /// <param name="type">Specifies the type which the color scheme is checked for.</param>
    /// <param name="key">Name of a control property.</param>
    /// <returns>true if the pair is set; else, false.</returns>
    public virtual bool IsKeyDefined( Type type, string key )
    {
      return elements.ContainsKey( "{0}->{1}".FormatString( type, key ) );
    }
    internal void RenameKey( string newName )
    {
      // Key reads this field, so the scheme then reports the new key.
      key = newName;
    }
    /// <summary>
    /// Gets a color from the scheme, basing on the passed type and name. If a color for specified control does not exist, it sets the color to MissingColor and returns false.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="name">Name.</param>
    /// <param name="clr">Color.</param>
    /// <returns>true if the color was found; else, false.</returns>
    public virtual bool GetColor( Type type, string name, out Color clr )
    {
      var key = "{0}->{1}".FormatString( type, name );
      if( elements.TryGetValue( key, out clr ) )
      {
        return true;
      }
      else
      {
        // The out value is always a usable colour: MissingColor when no entry exists.
        clr = missingColor;
        return false;
      }
    }
    /// <summary>
    /// Gets a color from the scheme, basing on the passed type and name.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="key">Key.</param>
    /// <returns></returns>
    public virtual Color this[Type type, string key]
    {
      get
      {
        Color clr;
        GetColor( type, key, out clr );
        return clr;
      }
      // Setter is private, so entries can only be added by the scheme class itself; an existing
      // entry is overwritten.
      private set
      {
        var str = "{0}->{1}".FormatString( type, key );
        var clr = value;
        if( elements.ContainsKey( str ) )
        {
          elements[str] = clr;
        }
        else
        {
          elements.Add( str, clr );
        }
      }
    }

    /// <summary>
    /// Gets a color from the scheme, basing on the type of the passed object and name.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="key">Key.</param>
    /// <returns></returns>
    public virtual Color this[object obj, string key]
    {
      get
      {
        return this[obj.GetType(), key];
      }
      private set
      {
        this[obj.GetType(), key] = value;
      }
    }

    /// <summary>
    /// Gets a list of colors which were configured in FSchemesManager as main application colors.
    /// </summary>
    public SortedList<DaltedorMainAppColors, Color> MainAppColors
    {
      get
      {
        // The same list instance is returned, so callers such as FSchemesManager edit the scheme's
        // colours directly.
        return mainAppColors;
      }
    }
    private SortedDictionary<string, Color> elements;
    private string name;
    private string key;
    /// <summary>
    /// Represents a color that is returned from the scheme when it is unable to find a suitable color.
    /// </summary>
    public virtual Color MissingColor
    {
      get
      {
        return missingColor;
      }
      set
      {
        missingColor = value;
      }
    }

    /// <summary>
    /// The color scheme name.
    /// </summary>
    public virtual string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// A unique string key which identifies this color scheme.
    /// </summary>
    public virtual string Key
    {
      get
      {
        // The key identifying the scheme in FSchemesManager is the stored key, not the name, so
        // schemes sharing a name are kept apart and RenameKey changes it.
        return key;
      }
    }

    private Color missingColor;
    private ImageList imageList;
    /// <summary>
    /// Gets or sets image list which contains color scheme related icons.
    /// </summary>
    public ImageList IconList
    {
      get
      {
        return imageList;
      }
      set
      {
        imageList = value;
      }
    }
    private SortedList<string, Image> additionalImages;
    public SortedList<string, Image> AdditionalImages
    {
      get
      {
        return additionalImages;
      }
      set
      {
        additionalImages = value;
      }
    }

    [Obsolete( "Kontrolki są kolorowane skórką DevExpress" )]
    [ObsoleteFrom( "15.0.0.0" )]
    public virtual void RenderMenuStripBackground( ToolStripRenderEventArgs e ) { }
  }
}
