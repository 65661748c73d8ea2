using System;
using System.Runtime.Serialization;
using System.Text;


namespace Lorvomex.Common.Defs
{
	#region ContextException

	/// <summary>
	/// Wyjątek wewnątrz kontekstu
	/// </summary>
	[Serializable]
	public class ContextException : EVRIVIKException
	{
		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		protected ContextException() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="msg">Wiadomość błędu</param>
		public ContextException( string msg )
			: base( msg )
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="msg">Wiadomość błędu</param>
		/// <param name="fmtparams">Parametry formatowania</param>
		public ContextException( string msg, params object[] fmtparams )
			: base( msg, fmtparams )
		{
		}

		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="ctxt">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}
	}

	#endregion

	#region ContextWarning

	/// <summary>
	/// Ostrzeżenie wewnątrz kontekstu
	/// </summary>
	[Serializable]
	public class ContextWarning : EVRIVIKWarning
	{
		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		protected ContextWarning() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="msg">Wiadomość ostrzeżenia</param>
		/// <param name="fmtparams">Parametry formatowania</param>
		public ContextWarning( string msg, params object[] fmtparams )
			: base( msg, fmtparams )
		{
		}

		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextWarning( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="ctxt">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}

	}

	#endregion

	#region ContextClientExceptionAbstract

	/// <summary>
	/// Abstrakcyjny wyjątek kontekstu w wersji z klientem
	/// </summary>
	/// <typeparam name="T">Typ obsługi danego warunku</typeparam>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ContextClientException<T> : EVRIVIKException
	{
		/// <summary>
		/// Obiekt klienta
		/// </summary>
		private T client;

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		private string ctxName;

		/// <summary>
		/// Nazwa klucza
		/// </summary>
		private string keyName;

		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		protected ContextClientException() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="client">Klient</param>
		/// <param name="ctxName">Nazwa kontekstu</param>
		/// <param name="keyName">Nazwa klucza</param>
		/// <param name="msg">Wiadomość wyjątku</param>
		/// <param name="p">Parametry wiadomości</param>
		internal ContextClientException( T client, string ctxName, string keyName, string msg, params object[] p )
			: base( msg, p )
		{
			this.client = client;
			this.ctxName = ctxName;
			this.keyName = keyName;
		}

		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextClientException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
				// The key names must match the names written in GetObjectData, otherwise
				// deserialization throws SerializationException.
				ctxName = info.GetString( "ContextName" );
				keyName = info.GetString( "KeyName" );
				// The client is serialized as a value of type T, so T must itself be serializable,
				// or serialization fails at runtime.
				client = (T)info.GetValue( "Client", typeof( T ) );
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="information">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData( information, context );

			// Appended after the base data. The names ContextName, KeyName and Client must not
			// collide with names used by the base exception.
			information.AddValue( "ContextName", ctxName );
			information.AddValue( "KeyName", keyName );
			information.AddValue( "Client", client );
		}

		/// <summary>
		/// Właściwość klienta
		/// </summary>
		public T Client
		{
			get { return client; }
		}

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		public string ContextName
		{
			get { return ctxName; }
		}

		/// <summary>
		/// Nazwa klucza
		/// </summary>
		public string KeyName
		{
			get { return keyName; }
		}
	}

	#endregion

	#region ContextClientWarningAbstract

	/// <summary>
	/// Abstrakcyjne ostrzeżenie kontekstu w wersji z klientem
	/// </summary>
	/// <typeparam name="T">Typ obsługi danego warunku</typeparam>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ContextClientWarning<T> : ContextWarning
	{
		/// <summary>
		/// Obiekt klienta
		/// </summary>
		private T client;

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		private string ctxName;

		/// <summary>
		/// Nazwa klucza
		/// </summary>
		private string keyName;

		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		protected ContextClientWarning() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="client">Klient</param>
		/// <param name="ctxName">Nazwa kontekstu</param>
		/// <param name="keyName">Nazwa klucza</param>
		/// <param name="msg">Wiadomość wyjątku</param>
		/// <param name="p">Parametry wiadomości</param>
		internal ContextClientWarning( T client, string ctxName, string keyName, string msg, params object[] p )
			: base( msg, p )
		{
			this.client = client;
			this.ctxName = ctxName;
			this.keyName = keyName;
		}

		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextClientWarning( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
				// Mirrors ContextClientException. The same three names must match GetObjectData.
				ctxName = info.GetString( "ContextName" );
				keyName = info.GetString( "KeyName" );
				client = (T)info.GetValue( "Client", typeof( T ) );
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="information">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData( information, context );

			// The same key names as in the exception variant, so both types read and write their
			// data the same way.
			information.AddValue( "ContextName", ctxName );
			information.AddValue( "KeyName", keyName );
			information.AddValue( "Client", client );
		}

		/// <summary>
		/// Właściwość klienta
		/// </summary>
		public T Client
		{
			get { return client; }
		}

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		public string ContextName
		{
			get { return ctxName; }
		}

		/// <summary>
		/// Nazwa klucza
		/// </summary>
		public string KeyName
		{
			get { return keyName; }
		}
	}

	#endregion


	#region ContextMergeResolverAlreadyRegisteredException

	/// <summary>
	/// Wyjątek: Klient procedury łączenia elementów kontekstu jest już zarejestrowany
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ContextMergeResolverAlreadyRegisteredException :
		ContextClientException<MergeConflictResolverHandler>
	{
		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		private ContextMergeResolverAlreadyRegisteredException() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="resolver">Pointer unikalnej metody scalania</param>
		/// <param name="keyName">Nazwa klucza</param>
		internal ContextMergeResolverAlreadyRegisteredException( MergeConflictResolverHandler resolver, string keyName )
			: base( resolver, string.Empty, keyName, 
			"Procedura obsługi łączenia encji kontekstu dla klucza '{0}' jest już zarejestrowana", keyName )
		{
		}

	#region Serializacja
		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextMergeResolverAlreadyRegisteredException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="ctxt">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}
	#endregion
	}

	#endregion

	#region ContextMergeResolverNotRegisteredWarning

	/// <summary>
	/// Ostrzeżenie: Klient procedury łączenia elementów kontekstu nie jest zarejestrowany
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ContextMergeResolverNotRegisteredWarning :
		ContextClientWarning<MergeConflictResolverHandler>
	{
		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		private ContextMergeResolverNotRegisteredWarning() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="resolver">Pointer unikalnej metody scalania</param>
		/// <param name="keyName">Nazwa klucza</param>
		internal ContextMergeResolverNotRegisteredWarning( MergeConflictResolverHandler resolver, string keyName )
			: base( resolver, string.Empty, keyName,
			"Procedura obsługi łączenia encji kontekstu dla klucza '{0}' NIE jest zarejestrowana", keyName )
		{
		}

		#region Serializacja
		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextMergeResolverNotRegisteredWarning( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="ctxt">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}
		#endregion
	}
	#endregion

	#region ContextClientAlreadySubscribedException

	/// <summary>
	/// Klient jest już obecny w obszarze ewaluacji
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ContextClientAlreadySubscribedException
		: ContextClientException<ContextChangedEvHandler>
	{
	#region Konstruktor i warianty

		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		private ContextClientAlreadySubscribedException() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="client">Pointer klienta</param>
		/// <param name="ceName">Nazwa elementu kontekstu</param>
		internal ContextClientAlreadySubscribedException( ContextChangedEvHandler client, string ceName )
			: base( client, ceName, string.Empty, "Klient \"{0}\" jest już zasubskrybowany do elementu kontekstu \"{1}\"",
			client, ceName )
		{
		}
	#endregion

	#region Serializacja
		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextClientAlreadySubscribedException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="ctxt">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
		{
			base.GetObjectData( info, ctxt );
		}
	#endregion
	}
	#endregion

	#region ContextIntegrityDamageException
	/// <summary>
	/// Wyjątek: Kontekst jest uszkodzony
	/// </summary>
	[Serializable]
	public class ContextIntegrityDamagedException : ContextException
	{
		/// <summary>
		/// Stored separately from the formatted message so that callers can read the context name.
		/// It is serialized under the key "contextName".
		/// </summary>
		private string contextName;

	#region Konstruktor i warianty
		/// <summary>
		/// Pusty konstruktor
		/// </summary>
		private ContextIntegrityDamagedException() { }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu</param>
		public ContextIntegrityDamagedException( string contextName )
			: base( EVRIVIKUtility.FormatString( "Kontekst o nazwie \"{0}\" jest uszkodzony", contextName ) )
		{
			this.contextName = contextName;
		}

	#endregion

	#region Serializacja

		/// <summary>
		/// Konstruktor dla deserializacji
		/// </summary>
		/// <param name="info">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		protected ContextIntegrityDamagedException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			contextName = info.GetString( "contextName" );
		}

		/// <summary>
		/// Pobiera informację o obiekcie
		/// </summary>
		/// <param name="information">Informacja wnieść</param>
		/// <param name="context">Kontekst źródłowy</param>
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData( information, context );
			// The key name must match the one read in the deserialization constructor.
			information.AddValue( "contextName", contextName );
		}

		#endregion
	}
	#endregion
}
