using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Konteksty kalkulacji.
	/// </summary>
	/// <remarks>
	/// Kontekst jest zbiorem elementów dostępnych wewnątrz klientów,
	/// skojarzonych z procedurami kalkulacji lub mechanizmami zewnętrznymi.
	/// </remarks>
	[Serializable]
	internal class ContextEx : IContext, IEnumerable<KeyValuePair<string, IContextElement>>
	{
		#region Construction

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="id">Identyfikator kontekstu.</param>
		/// <param name="dCreated">Data utworzenia kontekstu.</param>
		/// <param name="dispatchPoolFactor">Współczynnik wielkości puli wątków wysyłających wyniki</param>
		public ContextEx( string id, DateTime dCreated, int dispatchPoolFactor )
		{
			// The element dictionary must exist before anything else, because Dispose and every
			// accessor read it.
			elements = new SortedDictionary<string, IContextElement>();
			openTag = Guid.NewGuid().ToString();
			this.id = id;
			created = dCreated;
			this.dispatchPoolFactor = dispatchPoolFactor;
			// The pool is sized from the factor: a factor of 2 gives 2 and 4. After
			// deserialization the pool is rebuilt with factor and factor, 2 and 2, so the two pool
			// sizes differ between a new context and a deserialized one.
			dispatchPool = DispatchThreadsPool.CreateThreadPool(
				Name,
				dispatchPoolFactor,
				2 * dispatchPoolFactor );
			// The synchronisation controller is NonSerialized, so it is created here and again in
			// AfterDeserialization.
			stackController = new ContextSynchroController();
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="id">Identyfikator kontekstu.</param>
		/// <param name="dispatchPoolFactor">Współczynnik wielkości puli wątków wysyłających wyniki</param>
		public ContextEx( string id, int dispatchPoolFactor )
			: this( id, CtxTimeProvider.GetDate(), dispatchPoolFactor )
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="id">Identyfikator kontekstu.</param>
		/// <param name="dCreated">Data utworzenia kontekstu.</param>
		public ContextEx( string id, DateTime dCreated )
			: this( id, dCreated, 2 )
		{
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="id">Identyfikator kontekstu.</param>
		public ContextEx( string id )
			: this( id, CtxTimeProvider.GetDate() )
		{
		}

		#endregion

		#region IContext Members

		/// <summary>
		/// Identyfikator Runtime'a
		/// </summary>
		/// <remarks>
		/// Identyfikator służy do indentyfikacji kontekstu w przypadku udostępnianego między procesami
		/// </remarks>
		[NonSerialized]
		private Guid runtimeId = Guid.NewGuid();

		/// <summary>
		/// Określa czy kontekst jest przechowywany w pamięci.
		/// </summary>
		public bool InMemoryContext
		{
			get { return true; }
		}

		/// <summary>
		/// Weryfikuje spójność zawartości kontekstu.
		/// </summary>
		public bool IntegrityCheck
		{
			get
			{
				_CheckNotDisposed();

				bool bIntegrityOK = true;
				// Each value is cast to ContextElementEx, so any other IContextElement stored
				// through the indexer makes this loop throw InvalidCastException.
				foreach( ContextElementEx elem in elements.Values )
				{
					if( !elem.IntegrityCheck )
					{
						bIntegrityOK = false;
						break;
					}
				}

				// The check also fails when the pool or the controller is missing, for example
				// when a migrated context has no pool.
				return stackController != null && dispatchPool != null && bIntegrityOK;
			}
		}

		/// <summary>
		/// Znacznik czasowy
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				_CheckNotDisposed();
				return created;
			}
		}

		/// <summary>
		/// Czyści zawartość kontekstu - nie wykonuje zapisu itp.
		/// </summary>
		public void Clear()
		{
			_CheckNotDisposed();
			elements.Clear();
		}

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		public string Name
		{
			get
			{
				_CheckNotDisposed();
				return id;
			}
			set
			{
				_CheckNotDisposed();
				id = value;
			}
		}

		/// <summary>
		/// Tag aktualizacji
		/// </summary>
		public string OpenTag
		{
			get
			{
				_CheckNotDisposed();
				return openTag;
			}
			set
			{
				_CheckNotDisposed();
				openTag = value;
			}
		}

		/// <summary>
		/// Zwraca obiekt synchronizacji dla danego elementu kontekstu
		/// </summary>
		/// <param name="elementForSyncObject">Element</param>
		/// <returns>Obiekt synchronizacji</returns>
		public ContextElementSynchroObject GiveSyncObject( IContextElement elementForSyncObject )
		{
			_CheckNotDisposed();
			// Only elements owned by this context get a synchronisation object, and a null element
			// throws the same ownership exception. Objects are keyed by element key, so two owned
			// elements with the same key share one object.
			if( elementForSyncObject == null || elementForSyncObject.Owner != this )
			{
				throw new ContextElementWrongOwnerException( elementForSyncObject );
			}

			return stackController.GetOrCreateSynchroObjectForKey( elementForSyncObject.Key );
		}

		/// <summary>
		/// Wstawia element do dispatch pool
		/// </summary>
		/// <param name="element">Informacja do wstawienia</param>
		public void Dispatch( DispatchElement element )
		{
			_CheckNotDisposed();

			dispatchPool.Dispatch( element );
		}

		/// <summary>
		/// Wstawia element do dispatch pool
		/// </summary>
		/// <param name="args">Informacja do wstawienia</param>
		/// <param name="client">Klient</param>
		public void Dispatch( ContextEventArgs args, Subscriber client )
		{
			Dispatch( new DispatchElement( args, client ) );
		}

		#endregion

		/// <summary>
		/// Zapytanie o wszystkie elementy kontekstu
		/// </summary>
		/// <returns>Lista nazw elementów kontekstu</returns>
		/// <remarks>
		/// Metoda powinna być używana tylko w celach inspekcji
		/// </remarks>
		internal List<string> GetAllContextElements()
		{
			_CheckNotDisposed();

			return new List<string>( elements.Keys );
		}

		/// <summary>
		/// Zapytanie o to czy odnośnik do obiektu wywołania zwrotnego znajduje się na liście wywołań
		/// </summary>
		/// <param name="contextChangedEvHandler">Zapytanie dla danego wywołania</param>
		/// <returns>Prawda jeżeli znajduje się na liście wywołań nieprzetworzonych jeszcze</returns>
		internal bool HasClientPending( ContextChangedEvHandler contextChangedEvHandler )
		{
			_CheckNotDisposed();

			return dispatchPool.PendingClient(contextChangedEvHandler);
		}

		/// <summary>
		/// Pobiera znacznik otwarcia z dostarczonego kontekstu
		/// </summary>
		/// <param name="other">Inny, wypełniony już kontekst</param>
		internal void TakeOpenTag( ContextEx other )
		{
			_CheckNotDisposed();
			OpenTag = other.OpenTag;
		}

		/// <summary>
		/// Inicjalizuje zawartość kontektu na podstawie innego - przestarzałego typu Context
		/// </summary>
		/// <param name="context">Kontekst przestarzały</param>
		internal void InitFromObsoleteContext( Context context )
		{
			// A null source is ignored and this context is left unchanged.
			if( context == null )
				return;

			// The lock is on the source context, so the source cannot change while its entries are
			// copied. This context itself is not locked.
			lock( context )
			{
				// Clears the disposed flag so that the Name setter below does not throw on a
				// context being refilled. A missing pool or element dictionary is recreated here.
				disposed = false;
				created = context.TimeStamp;
				if( stackController == null )
				{
					stackController = new ContextSynchroController();
				}
				openTag = context.OpenTag;
				Name = context.Name;
				dispatchPoolFactor = context.DispatchPoolFactor;
				if( dispatchPool == null )
				{
					dispatchPool = DispatchThreadsPool.CreateThreadPool(
						Name,
						dispatchPoolFactor,
						2 * dispatchPoolFactor );
				}
				if( elements == null )
				{
					elements = new SortedDictionary<string, IContextElement>();
				}
				// The existing elements are dropped without Dispose before the entries are copied
				// from the source.
				elements.Clear();
				foreach( var el in context )
				{
					elements.Add( el.Key, new ContextElementEx( this, el.Value ) );
				}
			}
		}

		#region IDictionary Members

		/// <summary>
		/// Wstawia element do słownika
		/// </summary>
		/// <remarks>
		/// Klucze są unikalne i nie mogą się powtarzać, wstawienie istniejącego klucza
		/// zastępuje jedynie element oznaczony jako usunięty
		/// </remarks>
		/// <param name="key">Klucz elementu</param>
		/// <param name="value">Wartość elementu</param>
		public void Add( string key, IContextElement value )
		{
			_CheckNotDisposed();

			if( value != null )
			{
				// A soft-deleted element cannot be added. Only ISerializable types or types marked
				// Serializable (checked on the type and its bases) are accepted, so the whole
				// context stays serializable.
				if( value.Deleted )
				{
					throw new InvalidOperationException();
				}
				else if( value is ISerializable || value.GetType().IsDefined( typeof( SerializableAttribute ), true ) )
				{

				}
				else
				{
					throw new ContextElementNotSerializableException( value );
				}
			}
			else
			{
				throw new ArgumentException();
			}

			// Adding under a live key does nothing and raises no error. Only a soft-deleted entry
			// under that key is replaced, and that entry is disposed first.
			if( elements.ContainsKey( key ) )
			{
				IContextElement found = elements[key];
				if( found.Deleted )
				{
					elements.Remove( key );
					found.Dispose();
					elements.Add( key, value );
				}
			}
			else
			{
				elements.Add( key, value );
			}
		}

		/// <summary>
		/// Usuwa element z kontekstu - bezwarunkowo.
		/// </summary>
		/// <param name="key">Klucz.</param>
		public void Remove( string key )
		{
			_CheckNotDisposed();
			elements.Remove( key );
		}

		/// <summary>
		/// Zwraca uchwyty do synchronizacji dla danego elementu
		/// </summary>
		/// <param name="key">Klucz elementu</param>
		/// <returns>Lista uchwytów</returns>
		public List<WaitHandle> ReturnWaitHandles( string key )
		{
			_CheckNotDisposed();
			// Throws KeyNotFoundException for an unknown key. Deleted elements are still passed to
			// the pool.
			return dispatchPool.ReturnWaitHandles( elements[key] );
		}

		/// <summary>
		/// Zwraca uchwyty do synchronizacji dla bieżącego kontekstu
		/// </summary>
		/// <returns>Lista uchwytów</returns>
		public List<WaitHandle> ReturnWaitHandles()
		{
			_CheckNotDisposed();
			return dispatchPool.ReturnWaitHandles( this );
		}

		/// <summary>
		/// Oznacza element jako usunięty wstawiając go z flagą Deleted lub usuwając ze słownika
		/// </summary>
		/// <param name="key">Klucz</param>
		public void Delete( string key )
		{
			_CheckNotDisposed();
			IContextElement found;
			// Delete only sets the element's deleted flag and keeps it in the dictionary. When the
			// key is missing, the Remove call in the else branch has nothing to remove.
			if( elements.TryGetValue( key, out found ) )
			{
				if( found != null && !found.Deleted )
					found.Delete();
			}
			else
				elements.Remove( key );
		}

		/// <summary>
		/// Sprawdza czy element klucza kontekstu istnieje
		/// </summary>
		/// <param name="key">Element kontekstu</param>
		/// <param name="includeDeleted">Czy należy brać pod uwagę obiekty usunięte</param>
		/// <returns>Prawda jeżeli jest obecny</returns>
		public bool ContainsKey( string key, bool includeDeleted )
		{
			_CheckNotDisposed();

			IContextElement found;

			if( elements.TryGetValue( key, out found ) )
			{
				// A deleted element counts as present only when includeDeleted is true, and a null
				// value is never present.
				return found != null && ( found.Deleted ? includeDeleted : true );
			}
			else
				return false;
		}

		/// <summary>
		/// Sprawdza czy element klucza kontekstu istnieje oraz nie jest oznaczony jako usunięty
		/// </summary>
		/// <param name="key">Element kontekstu</param>
		/// <returns>Prawda jeżeli jest obecny</returns>
		public bool ContainsKey( string key )
		{
			return ContainsKey( key, false );
		}

		/// <summary>
		/// Usuwa i niszczy całą zawartość elementów definicji kontekstu
		/// </summary>
		public void DeleteAll()
		{
			lock( this )
			{
				_CheckNotDisposed();

				{
					// Deleted elements stay in the dictionary until ClearDeleted runs. Clearing
					// the controller drops all synchronisation objects, including those of
					// elements deleted earlier.
					foreach( var key in elements.Keys )
					{
						IContextElement el = elements[key];
						if( el != null && !el.Deleted )
							el.Delete();
					}
					stackController.Clear();
				}
			}
		}

		/// <summary>
		/// Sprawdza liczbę obiektów w słowniku
		/// </summary>
		/// <remarks>
		/// Licznik nie uwzględnia elementów oznaczonych jako usunięte
		/// </remarks>
		public int Count
		{
			get
			{
				_CheckNotDisposed();

				{
					int result = 0;
					// Uses the same cast to ContextElementEx as IntegrityCheck, so a value of any
					// other type throws. Soft-deleted elements are not counted.
					foreach( ContextElementEx item in elements.Values )
					{
						if( !item.Deleted )
							result++;
					}
					return result;
				}
			}
		}

		/// <summary>
		/// Indeksator wyprowadzający pojedynczo klucze i dane do nich przechowywane.
		/// </summary>
		public IContextElement this[string key]
		{
			get { return this[key, false]; }
			set { this[key, false] = value; }
		}

		/// <summary>
		/// Indeksator wyprowadzający pojedynczo klucze i dane do nich przechowywane.
		/// </summary>
		/// <param name="key">Klucz do pobrania danych.</param>
		/// <param name="includeDeleted">Czy należy wziąć pod uwagę elementy usunięte</param>
		/// <returns>Dane klucza.</returns>
		public IContextElement this[string key, bool includeDeleted]
		{
			get
			{
				_CheckNotDisposed();
				IContextElement toRet, val;
				toRet = elements.TryGetValue( key, out val ) ? val : null;

				// A missing key returns null. A deleted key throws KeyNotFoundException unless
				// includeDeleted is true, so the two cases report differently.
				if( toRet != null && toRet.Deleted && !includeDeleted )
					throw new KeyNotFoundException();

				return toRet;
			}
			set
			{
				_CheckNotDisposed();
				IContextElement val = value;
				if( val != null )
				{
					// The setter takes ownership of the element and replaces any entry under the
					// key without the checks that Add makes or disposing the old value, so a live
					// element can be overwritten.
					val.Owner = this;
					elements[key] = val;
				}
				else
				{
					throw new ArgumentException();
				}
			}
		}

		/// <summary>
		/// Usunięcie usuniętych elementów kontekstu
		/// </summary>
		public void ClearDeleted()
		{
			_CheckNotDisposed();

			lock( this )
			{
				// Works on a snapshot of the keys so that entries can be removed while iterating.
				List<string> keys = new List<string>( elements.Keys );
				while( keys.Count > 0 )
				{
					IContextElement val = elements[keys[0]];
					if( val.Deleted )
					{
						elements.Remove( keys[0] );
						val.Dispose();
						val = null;
					}
					keys.RemoveAt( 0 );
				}
			}
		}

		private void _CheckNotDisposed()
		{
			if( disposed )
				throw new ObjectDisposedException( "ContextEx" );
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			if( !disposed )
			{
				// The pool is dismissed before the elements are disposed. Dispose runs only once,
				// and afterwards every member except Dispose throws ObjectDisposedException.
				DispatchThreadsPool.DismissThreadPool( dispatchPool );
				dispatchPool = null;

				foreach( var elem in elements.Values )
				{
					elem.Dispose();
				}
				elements.Clear();
				elements = null;

				disposed = true;
			}
		}

		#region IEnumerable<KeyValuePair<string,IContextElement>> Members

		IEnumerator<KeyValuePair<string, IContextElement>> IEnumerable<KeyValuePair<string, IContextElement>>.GetEnumerator()
		{
			return _PrepareEnumerator();
		}

		private IEnumerator<KeyValuePair<string, IContextElement>> _PrepareEnumerator()
		{
			_CheckNotDisposed();
			// The null branch is reachable only if _CheckNotDisposed passed while elements was
			// null.
			return elements == null ? null : elements.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _PrepareEnumerator();
		}

		#endregion

		#endregion

		/// <summary>
		/// Opakowana kolekcja kluczy
		/// </summary>
		public ICollection<string> Keys
		{
			get
			{
				_CheckNotDisposed();

				return elements.Keys;
			}
		}

		/// <summary>
		/// Opakowana kolekcja wartości
		/// </summary>
		public ICollection<IContextElement> Values
		{
			get
			{
				_CheckNotDisposed();

				return elements.Values;
			}
		}

		/// <summary>
		/// Opakowana metoda określania czy właściwość może zostać ekstrahowana
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="element">Wyjściowe pole wartości</param>
		/// <returns>Prawda jeżeli udało się wartość ekstrahować</returns>
		public bool TryGetValue( string key, out IContextElement element )
		{
			_CheckNotDisposed();

			if( elements == null )
			{
				element = null;
				return false;
			}
			return elements.TryGetValue( key, out element );
		}

		#region Private implementatio

		/// <summary>
		/// Współczynnik wielkości puli wątków
		/// </summary>
		int dispatchPoolFactor = 0;

		/// <summary>
		/// Obiekt kolejki odbiorców
		/// </summary>
		[NonSerialized]
		private DispatchThreadsPool dispatchPool;

		/// <summary>
		/// Informacji czasowa o stworzeniu kontekstu
		/// </summary>
		private DateTime created;

		/// <summary>
		/// Słownik elementów kontekstu
		/// </summary>
		SortedDictionary<string, IContextElement> elements;

		/// <summary>
		/// Identyfikator kontekstu
		/// </summary>
		private string id;

		/// <summary>
		/// Tag otwarcia
		/// </summary>
		private string openTag;

		/// <summary>
		/// Kontroler synchronizacji
		/// </summary>
		[NonSerialized]
		ContextSynchroController stackController;

		/// <summary>
		/// Czy kontekst jest usunięty
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// Wywoływane po deserializacji
		/// </summary>
		/// <param name="context">Kontekst serializacji</param>
		[OnDeserialized]
		void AfterDeserialization( StreamingContext context )
		{
			disposed = false;
			// The pool and controller are NonSerialized and must be recreated here. Both pool
			// counts equal the stored factor.
			dispatchPool = DispatchThreadsPool.CreateThreadPool( Name, dispatchPoolFactor, dispatchPoolFactor );
			stackController = new ContextSynchroController();

			// A missing open tag gets a fresh GUID, so every deserialized context has a non-empty
			// tag.
			if( string.IsNullOrEmpty( openTag ) )
				openTag = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Informowanie o zmianie stanu elementu kontekstu
		/// </summary>
		/// <param name="callee">Element który zmienił stan</param>
		/// <remarks>
		/// Powiadomienie może odbywać się w innym wątku oraz przy włączonej blokadzie. Proszę zawrzeć
		/// procedurę docelową w blokach try catch aby móc uchwycić błędy aplikacji.
		/// </remarks>
		public virtual void SubscriptionStateChanged( IContextElement callee )
		{

		}


		#endregion
	}
}
