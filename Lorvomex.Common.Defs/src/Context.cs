using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
	#region Obsolete Context

	/// <summary>
	/// Konteksty kalkulacji.
	/// </summary>
	/// <remarks>
	/// Kontekst jest zbiorem elementów dostępnych wewnątrz klientów,
	/// skojarzonych z procedurami kalkulacji lub mechanizmami zewnętrznymi.
	/// </remarks>
	[Serializable]
	[ObsoleteFrom( "10.1.7.0" )]
	internal class Context : SortedDictionary<string, ContextElement>, IDisposable
	{
		/// <summary>
		/// W wersji 1.0 kontekst nie posiadał "znacznika otwarcia"
		/// </summary>
		[OptionalField( VersionAdded = 2 )]
		string openTag;
		
		/// <summary>
		/// Współczynnik wielkości puli wątków
		/// </summary>
		int dispatchPoolFactor = 0;

		/// <summary>
		/// Obiekt kolejki odbiorców
		/// </summary>
		[NonSerialized]
		private DispatchThreadsPool m_dispatchPool = null;

		/// <summary>
		/// Informacji czasowa o stworzeniu kontekstu
		/// </summary>
		private DateTime m_dCreated;

		/// <summary>
		/// Identyfikator kontekstu
		/// </summary>
		private string m_id;

		/// <summary>
		/// Kontroler synchronizacji
		/// </summary>
		ContextStackControler m_stackController;

		/// <summary>
		/// Wywoływane po deserializacji
		/// </summary>
		/// <param name="context">Kontekst serializacji</param>
		[OnDeserialized]
		void AfterDeserialization( StreamingContext context )
		{
			// Version 1 streams lack openTag, so a GUID is generated to keep OpenTag non-empty for
			// InitFromObsoleteContext.
			if( string.IsNullOrEmpty( openTag ) )
				openTag = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Stempel czasu - czas stworzenia kontekstu
		/// </summary>
		public DateTime TimeStamp
		{
			get { return m_dCreated; }
		}

		/// <summary>
		/// Pobiera współczynnik wielkości puli wątków dla danego kontekstu
		/// </summary>
		internal int DispatchPoolFactor
		{
			// Read by InitFromObsoleteContext to carry the pool size factor over into ContextEx.
			get { return dispatchPoolFactor; }
		}

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		public string Name
		{
			get
			{
				return m_id;
			}
			internal set
			{
				m_id = value;
			}
		}

		/// <summary>
		/// Tag otwarcia
		/// </summary>
		internal string OpenTag
		{
			get { return openTag; }
			private set { openTag = value; }
		}

		/// <summary>
		/// Zwalnia kontekst - nie wykonuje żadnych operacji
		/// </summary>
		public void Dispose()
		{
		}
	}
	#endregion
}
