using System;
using System.Drawing;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Holds a serializable color value.
  /// </summary>
  [Serializable]
  [Obsolete( "Proszę nie używać tej klasy. Kontrolka jest kolorowana skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  public class DaltedorColorHolder : ISerializable
  {
    private Color color;

    /// <summary>
    /// Initializes a new instance of the DaltedorColorHolder class with white color.
    /// </summary>
    public DaltedorColorHolder()
    {
      color = Color.White;
    }
    /// <summary>
    /// Initializes a new instance of the DaltedorColorHolder class.
    /// </summary>
    /// <param name="color">Color.</param>
    public DaltedorColorHolder( Color color )
    {
      this.color = color;
    }
    /// <summary>
    /// Initializes a new instance of the DaltedorColorHolder class from an ARGB value.
    /// </summary>
    /// <param name="color">ARGB color value.</param>
    public DaltedorColorHolder( int color )
    {
      // The int is read as ARGB; the uint cast shifts the alpha without sign extension, e.g.
      // -16777216 (0xFF000000) gives opaque black.
      this.color = Color.FromArgb( (int)( (uint)color >> 24 ),
                    ( color & 0x00FF0000 ) >> 16,
                    ( color & 0x0000FF00 ) >> 8,
                    color & 0x000000FF );
    }
    /// <summary>
    /// Initializes a new instance of the DaltedorColorHolder class from serialized data.
    /// </summary>
    public DaltedorColorHolder( SerializationInfo info, StreamingContext context )
    {
      // Field names must match GetObjectData; alpha is stored last but passed first to FromArgb.
      var r = info.GetByte( "R" );
      var g = info.GetByte( "G" );
      var b = info.GetByte( "B" );
      var a = info.GetByte( "A" );
      color = Color.FromArgb( a, r, g, b );
    }
    /// <summary>
    /// Stores the color components in serialized data.
    /// </summary>
    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      info.AddValue( "R", color.R );
      info.AddValue( "G", color.G );
      info.AddValue( "B", color.B );
      info.AddValue( "A", color.A );
    }
    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    public Color Value
    {
      get
      {
        return color;
      }
      set
      {
        color = value;
      }
    }
  }
}
