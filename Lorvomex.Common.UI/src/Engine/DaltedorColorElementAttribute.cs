using System;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;
namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Represents an attribute that may be applied to a color property to specify what kind of reference it will have.
  /// </summary>
  [Obsolete( "Proszę nie używać tej klasy. Kontrolka jest kolorowana skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  [AttributeUsage( AttributeTargets.Property, AllowMultiple = false, Inherited = true )]
  public class DaltedorColorElementAttribute : Attribute
  {
    private DaltedorMainAppColors defValueEnum;
    private string defValueName;
    private DaltedorColorValueType valueType;

    /// <summary>
    /// Initializes a new instance of the DaltedorColorElementAttribute class.
    /// </summary>
    /// <param name="defValueName">The default value name.</param>
    public DaltedorColorElementAttribute( string defValueName )
    {
      this.defValueName = defValueName;
      // A string argument makes the property take its colour from the named property of the same
      // control.
      valueType = DaltedorColorValueType.Name;
    }
    /// <summary>
    /// Initializes a new instance of the DaltedorColorElementAttribute class. 
    /// </summary>
    /// <param name="defValueEnum"></param>
    public DaltedorColorElementAttribute( DaltedorMainAppColors defValueEnum )
    {
      this.defValueEnum = defValueEnum;
      // An enum argument makes the property take one of the main application colours.
      valueType = DaltedorColorValueType.Enum;
    }
    /// <summary>
    /// Gets the value type.
    /// </summary>
    public DaltedorColorValueType ValueType
    {
      get
      {
        return valueType;
      }
    }
    public DaltedorMainAppColors DefaultValueEnum
    {
      get
      {
        return defValueEnum;
      }
    }
    /// <summary>
    /// Gets the default value name.
    /// </summary>
    public string DefaultValueName
    {
      get
      {
        return defValueName;
      }
    }
  }
}
