/*
 * Keeps a string out of the object itself: the constructor hands it to SecureStore.Instance and
 * keeps only the returned key, which ToString, the string cast and BoxedString use to read it
 * back. Serialization writes the recovered string under "Value", and deserialization stores it
 * again.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using Lorvomex.Common.SecureStringExtensions;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Simple secure string wrapper for any message
  /// </summary>
  [Serializable]
  public class SecureBox : ISerializable
  {
    string secureKey = string.Empty;

    public SecureBox() { }

    public SecureBox( string s )
    {
      SecureIt( s ?? string.Empty );
    }

    public override string ToString()
    {
      return UnsecureIt();
    }

    protected SecureBox( SerializationInfo info, StreamingContext context )
    {
      SecureIt( info.GetValue( "Value", typeof( string ) ).ToString() );
    }

    public void GetObjectData( SerializationInfo info, StreamingContext ctxt )
    {
      info.AddValue( "Value", UnsecureIt() );
    }

    public static explicit operator string( SecureBox sb )
    {
      return sb.ToString();
    }

    public static implicit operator SecureBox( string s )
    {
      return new SecureBox( s );
    }

    public SecureString BoxedString()
    {
      return UnsecureIt().ToSecureString();
    }

    private void SecureIt( string s )
    {
      secureKey = SecureStore.Instance.StoreString( s );
    }

    private string UnsecureIt()
    {
      // A box from the parameterless constructor has stored nothing, so its key is empty and it
      // reads as an empty string without a store lookup.
      if ( string.IsNullOrEmpty( secureKey ) )
        return string.Empty;

      SecureString ss = SecureStore.Instance.GetStoredString( secureKey );

      return ss.SecureStringToString();
    }

  }
}
