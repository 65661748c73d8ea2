/*
 * Exception for a component with an invalid version. The component type is written to the
 * serialization data as an int under "ComponentType" and cast back to the enum when deserialized.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCVersionException : DTCException
  {
    private DTCVersionExceptionComponentType componentType;

    private DTCVersionException()
      : base()
    {
    }

    /// <summary>
    /// Formats the resource message with the component type and also passes the component type to
    /// the DTCException constructor.
    /// </summary>
    internal DTCVersionException(DTCVersionExceptionComponentType componentType)
      : base(EVRIVIKUtility.FormatString(Resources.InvalidVersion, componentType), componentType)
    {
      this.componentType = componentType;
    }

    protected DTCVersionException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      this.componentType = (DTCVersionExceptionComponentType)info.GetInt32("ComponentType");
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("ComponentType", (int)this.componentType);
    }

    public DTCVersionExceptionComponentType ComponentType
    {
      get { return componentType; }
    }
  }
}
