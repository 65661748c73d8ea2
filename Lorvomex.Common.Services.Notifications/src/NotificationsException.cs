/*
 * Exception type for the notifications service that carries a NotificationsExceptionType category
 * next to the base message. The category survives serialization: GetObjectData writes it as an
 * integer under "ExType" and the deserialization constructor reads it back.
 */
using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Services.Notifications
{
  /// <summary>
  /// Notifications service specific exception.
  /// </summary>
  [Serializable]
  internal class NotificationsException : EVRIVIKException
  {
    private NotificationsExceptionType m_ExType;

    #region Constructors
    private NotificationsException()
    {
    }

    /// <summary>
    /// Contructor.
    /// </summary>
    public NotificationsException( String s, params object[] p )
      : base( s, p )
    {
      // Without an explicit category the exception is classed as Common.
      m_ExType = NotificationsExceptionType.Common;
    }

    /// <summary>
    /// Contructor.
    /// </summary>
    public NotificationsException( NotificationsExceptionType exType, String s, params object[] p )
      : base( s, p )
    {
      m_ExType = exType;
    }

    /// <summary>
    /// Contructor for deserialization.
    /// </summary>
    protected NotificationsException( SerializationInfo info, StreamingContext context ) :
      base( info, context )
    {
      // Must use the same key and int type that GetObjectData writes.
      m_ExType = (NotificationsExceptionType)info.GetInt32( "ExType" );
    }

    public override void GetObjectData( SerializationInfo information, StreamingContext context )
    {
      base.GetObjectData( information, context );
      information.AddValue( "ExType", (int)m_ExType );
    }
    #endregion

    #region Properties

    public NotificationsExceptionType ExType
    {
      get
      {
        return m_ExType;
      }
    }
    #endregion
  }
}
