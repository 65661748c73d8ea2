/*
 * Exception for a host name that cannot be resolved to an IP address, or an address that cannot be
 * resolved to a host. Each constructor sets only its matching field and leaves the other null.
 * Both fields are written into the serialization data, the address as text, and the protected
 * constructor restores them from it.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Net;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  [Serializable]
  public class DTCResolvingException : DTCException
  {
    private String hostName;
    private IPAddress ipAddress;

    private DTCResolvingException()
      : base()
    {
    }

    /// <summary>
    /// The message is built from the resource text with the host name, and the host name also goes
    /// to the DTCException constructor.
    /// </summary>
    internal DTCResolvingException(String hostName)
      : base(EVRIVIKUtility.FormatString(Resources.CannotResolveHostToIP, hostName), hostName)
    {
      this.hostName = hostName;
    }

    internal DTCResolvingException(IPAddress ipAddress)
      : base(EVRIVIKUtility.FormatString(Resources.CannotResolveIPToHost, ipAddress), ipAddress)
    {
      this.ipAddress = ipAddress;
    }

    protected DTCResolvingException(SerializationInfo info, StreamingContext context) :
      base(info, context)
    {
      this.hostName = info.GetString("HostName");
      string ipText = info.GetString("IPAddress");
      // A null address was stored as null text and comes back as null. Otherwise the text is
      // parsed back into an IPAddress.
      this.ipAddress = ipText != null ? IPAddress.Parse(ipText) : null;
    }

    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      base.GetObjectData(information, context);
      information.AddValue("HostName", this.hostName);
      information.AddValue("IPAddress", this.ipAddress != null ? this.ipAddress.ToString() : null);
    }

    public String HostName
    {
      get { return hostName; }
    }

    public IPAddress IPAddress
    {
      get { return ipAddress; }
    }
  }
}
