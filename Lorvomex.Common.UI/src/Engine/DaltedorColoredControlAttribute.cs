using System;
using Lorvomex.Common.Defs;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Represents an attribute that may be applied to a class that will be colored by the schemes manager.
  /// </summary>
  [Obsolete( "Proszę nie używać tej klasy. Kontrolka jest kolorowana skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
  public class DaltedorColoredControlAttribute : Attribute
  {
    private string[] m_arrColoredProperties;
    private bool m_bColored = true;

    /// <summary>
    /// Initializes a new instance of the DaltedorColoredControlAttribute class.
    /// </summary>
    /// <param name="coloredPropertyNames">Colored property names.</param>
    public DaltedorColoredControlAttribute( params string[] coloredPropertyNames )
    {
      // An empty list means all DaltedorColorElement properties of the control are coloured; a
      // non-empty list restricts colouring to those names.
      m_arrColoredProperties = coloredPropertyNames;
    }
    /// <summary>
    /// Represents information about whether a control should be colored by the manager.
    /// </summary>
    public bool Colored
    {
      get
      {
        return m_bColored;
      }
      set
      {
        m_bColored = value;
      }
    }
    /// <summary>
    /// Represents an array of colored property names.
    /// </summary>
    public string[] ColoredProperties
    {
      get
      {
        return m_arrColoredProperties;
      }
      set
      {
        m_arrColoredProperties = value;
      }
    }
  }
}
