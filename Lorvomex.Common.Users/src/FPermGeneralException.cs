using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Security;

namespace Lorvomex.Common.Users
{
	#region Permissions GENERIC exceptions

	/// <summary>
	/// FPermGeneralException
	/// </summary>
	[Serializable]
	public class FPermGeneralException : EVRIVIKException
	{
		#region Protected metody

		/// <summary>
		/// Konstruktor.
		/// </summary>
		protected FPermGeneralException()
			: base()
		{
		}
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="msg">Wiadomość wyjątku.</param>
		public FPermGeneralException( string msg )
			: base( msg )
		{
		}
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="fmtMsg">Wiadomość wyjątku w postaci Format.</param>
		/// <param name="p">Parametry dla formatowania.</param>
		public FPermGeneralException( string fmtMsg, params object[] p )
			: base( fmtMsg, p )
		{
		}
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="info">Dane o wyjątku.</param>
		/// <param name="context">Kontekst.</param>
		protected FPermGeneralException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		/// <summary>
		/// Implementacja interfejsu <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Informacje o wyjątku.</param>
		/// <param name="ctxt">Kontekst serializacji.</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			// Only base data is serialized; a value assigned through EventId is not written, so a
			// deserialized instance reports the class's initial event id.
			base.GetObjectData( info, ctxt );
		}

		#endregion Protected metody

		#region Właściwości protected

		/// <summary>
		/// Each derived exception declares its own eventId and overrides EventId, so this field is
		/// used only by FPermGeneralException itself. Setting EventId on a subclass changes the
		/// subclass field.
		/// </summary>
		private string eventId = "Permissions.General";
		/// <summary>
		/// Identyfikator zdarzenia.
		/// </summary>
		public override string EventId
		{
			get
			{
				return this.eventId;
			}
			set
			{
				this.eventId = value;
			}
		}

		#endregion Właściwości protected
	}
	#endregion Common exceptions

	#region Specific exceptions

	#region Brak uprawnień
	/// <summary>
	/// FPermAccessDeniedException
	/// </summary>
	[Serializable]
	public class FPermAccessDeniedException : FPermGeneralException
	{
		#region Stałe wyjątku

		/// <summary>
		/// Event id reported for denied access; the setter can replace it per instance.
		/// </summary>
		private string eventId = "Permissions.AccessDenied";

		#endregion Stałe wyjątku

		/// <summary>
		/// Private, so callers must supply the denied target that is formatted into the message.
		/// </summary>
		private FPermAccessDeniedException()
			: base()
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="deniedTarget">Cel, którego zabrakło.</param>
		public FPermAccessDeniedException( string deniedTarget )
			: base( FPermissionsResources.EXC_ACCESS_DENIED, deniedTarget )
		{
		}
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="info">Dane o wyjątku.</param>
		/// <param name="context">Kontekst.</param>
		protected FPermAccessDeniedException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		/// <summary>
		/// Implementacja interfejsu <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Informacje o wyjątku.</param>
		/// <param name="ctxt">Kontekst serializacji.</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}

		/// <summary>
		/// Identyfikator zdarzenia.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
	}
	#endregion Brak uprawnień

	#region Operacja nie znaleziona
	/// <summary>
	/// FPermOperationNotFoundException
	/// </summary>
	[Serializable]
	public class FPermOperationNotFoundException : FPermGeneralException
	{

		#region Stałe wyjątku

		private string eventId = "Permissions.OperationNotFound";

		#endregion Stałe wyjątku

		/// <summary>
		/// Internal, so only this assembly raises it; the message comes from the resource with no
		/// arguments.
		/// </summary>
		internal FPermOperationNotFoundException()
			: base( FPermissionsResources.EXC_OPERATION_NOT_FOUND )
		{
		}
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="info">Dane o wyjątku.</param>
		/// <param name="context">Kontekst.</param>
		protected FPermOperationNotFoundException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		/// <summary>
		/// Implementacja interfejsu <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Informacje o wyjątku.</param>
		/// <param name="ctxt">Kontekst serializacji.</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}

		/// <summary>
		/// Identyfikator zdarzenia.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
	}
	#endregion Operacja nie znaleziona

	#region Użytkownik nie należy do roli administratorskiej
	/// <summary>
	/// UsersNotInAURoleException
	/// </summary>
	[Serializable]
	public class UsersNotInAURoleException : FPermGeneralException
    {
		#region Stałe wyjątku

		private string eventId = "Permissions.NotAdministrationRole";

		#endregion Stałe wyjątku

		/// <summary>
		/// Private, so the exception is always created from a user id or a login, which becomes the
		/// only format argument of USER_NOT_IN_AU_ROLE.
		/// </summary>
		private UsersNotInAURoleException()
			: base()
		{
		}

		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="userId">ID użytkownika</param>
		internal UsersNotInAURoleException( IIdentifier userId )
            : base( EVRIVIKUtility.FormatString( FUsersResource.USER_NOT_IN_AU_ROLE, userId ) )
        { 
        }

		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="login">login użytkownika</param>
		internal UsersNotInAURoleException( string login )
			: base( EVRIVIKUtility.FormatString( FUsersResource.USER_NOT_IN_AU_ROLE, login ) )
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="info">Dane o wyjątku.</param>
		/// <param name="context">Kontekst.</param>
		protected UsersNotInAURoleException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		/// <summary>
		/// Implementacja interfejsu <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Informacje o wyjątku.</param>
		/// <param name="ctxt">Kontekst serializacji.</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}

		/// <summary>
		/// Identyfikator zdarzenia.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
	}
	#endregion Użytkownik nie należy do roli administratorskiej
	/// <summary>
	/// RemoveAURoleFromItselfException
	/// </summary>
	[Serializable]
	public class RemoveAURoleFromItselfException : FPermGeneralException
	{
		#region Stałe wyjątku

		/// <summary>
		/// Raised with a fixed resource message and no arguments; the internal constructor keeps
		/// creation within this assembly.
		/// </summary>
		private string eventId = "Permissions.RemoveAdministrationRoles";

		#endregion Stałe wyjątku

		/// <summary>
		/// konstruktor
		/// </summary>
		internal RemoveAURoleFromItselfException()
			: base( Resource.CANNOT_REMOVE_AU_ROLE_FROM_ITSELF )
		{ 
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="info">Dane o wyjątku.</param>
		/// <param name="context">Kontekst.</param>
		protected RemoveAURoleFromItselfException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		/// <summary>
		/// Implementacja interfejsu <see cref="ISerializable"/>.
		/// </summary>
		/// <param name="info">Informacje o wyjątku.</param>
		/// <param name="ctxt">Kontekst serializacji.</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}

		/// <summary>
		/// Identyfikator zdarzenia.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
	}
	#endregion Specific exceptions

}
