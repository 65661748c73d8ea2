using System;
using System.Collections.Generic;
using System.Threading;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Reprezentuje abstrakcyjną bazę kontekstu
	/// </summary>
	/// <remarks>
	/// Zadaniem kontekstu jest składowanie i przenoszenie informacji na wszystkich poziomach
	/// definicji procedur.
	/// </remarks>
	abstract class ContextBase : IContext
	{
		#region Construction

		/// <summary>
		/// Inicjuje wszystkie zmienne
		/// </summary>
		/// <param name="name">Nazwa kontekstu</param>
		/// <param name="immediatePoolThreadsCount">Liczba wątków powiadamiających</param>
		/// <param name="delayedPoolThreadsCount">Liczba wątków oczekujących na czas</param>
		protected ContextBase( string name, int immediatePoolThreadsCount, int delayedPoolThreadsCount )
		{
			// Every context created from this base gets a new runtime id, an owner tag and a
			// creation time. OpenTag reads and writes that same owner tag.
			runtimeId = Guid.NewGuid();
			this.name = name;
			ownerTag = EVRIVIKUtility.UniqueStringId;
			created = CtxTimeProvider.GetDate();

			threadsPool = DispatchThreadsPool.CreateThreadPool( Name, immediatePoolThreadsCount, delayedPoolThreadsCount );
			synchroController = new ContextSynchroController();
		}

		#endregion

		#region IDictionary

		/// <summary>
		/// Opakowana metoda dodania pojedynczego elementu
		/// </summary>
		/// <param name="key">Klucz.</param>
		/// <param name="value">Dane.</param>
		public abstract void Add( string key, IContextElement value );

		/// <summary>
		/// Opakowana metoda usunięcia pojedynczego elementu
		/// </summary>
		/// <param name="key">Klucz.</param>
		public abstract void Remove( string key );

		/// <summary>
		/// Opakowana metoda określania czy właściwość istnieje
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="includeDeleted">Czy uwzględniać elementy usunięte</param>
		/// <returns>Czy istnieje</returns>
		public abstract bool ContainsKey( string key, bool includeDeleted );

		/// <summary>
		/// Opakowana metoda określania czy właściwość istnieje oraz nie jest usunięta
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <returns>Czy istnieje</returns>
		public bool ContainsKey( string key )
		{
			return ContainsKey( key, false );
		}

		/// <summary>
		/// Liczba elementów do zwrócenia
		/// </summary>
		public abstract int Count
		{
			get;
		}

		/// <summary>
		/// Opakowana metoda usunięcia wszystkich informacji z obrazu kontekstu
		/// </summary>
		/// <remarks>
		/// Nie wykonuje zapisu zmian w magazynie z którego kontekst korzysta
		/// </remarks>
		public abstract void Clear();

		/// <summary>
		/// Wykonuje usunięcie z kontekstu wszystkich oznaczonych jako usunięte (niezalecane)
		/// </summary>
		public abstract void ClearDeleted();

		/// <summary>
		/// Ustawia flagę usunięcia na danym kluczu
		/// </summary>
		/// <param name="key">Właściwość</param>
		public abstract void Delete( string key );

		/// <summary>
		/// Metoda masowego usunięcia wszystkich elementów kontekstu (niezalecane)
		/// </summary>
		public abstract void DeleteAll();

		/// <summary>
		/// Spójność zawartości kontekstu
		/// </summary>
		public abstract bool IntegrityCheck
		{
			get;
		}

		/// <summary>
		/// Określa czy kontekst jest przechowywany w pamięci
		/// </summary>
		public abstract bool InMemoryContext
		{
			get;
		}

		/// <summary>
		/// Indeksator kontekstu
		/// </summary>
		public abstract IContextElement this[string key, bool includeDeleted]
		{
			get;
			set;
		}

		/// <summary>
		/// Zwraca kolekcję kluczy
		/// </summary>
		public abstract ICollection<string> Keys
		{
			get;
		}

		/// <summary>
		/// Zwraca kolekcję wszystkich wartości kontekstu
		/// </summary>
		public abstract ICollection<IContextElement> Values
		{
			get;
		}

		/// <summary>
		/// Zwraca enumerator zawartości kontekstu
		/// </summary>
		public abstract System.Collections.IEnumerator GetEnumerator();

		#endregion

		#region IContext

		/// <summary>
		/// Wstawia element do dispatch pool
		/// </summary>
		/// <param name="element">Informacja do wstawienia</param>
		public void Dispatch( DispatchElement element )
		{
			// No disposed check is made here, so calling this after Dispose throws
			// NullReferenceException because the pool has been set to null.
			threadsPool.Dispatch( element );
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

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		public string Name { get { return name; } set { name = value; } }

		/// <summary>
		/// Indeksator uproszczony
		/// </summary>
		public IContextElement this[string key] { get { return this[key, false]; } set { this[key, false] = value; } }

		/// <summary>
		/// Zwraca stempel czasu kontekstu
		/// </summary>
		public DateTime TimeStamp { get { return created; } }

		/// <summary>
		/// Znacznik otwarcia kontekstu
		/// </summary>
		public string OpenTag { get { return ownerTag; } set { ownerTag = value; } }

		/// <summary>
		/// Zwraca obiekt synchronizacji dla danego elementu kontekstu
		/// </summary>
		/// <param name="element">Element</param>
		/// <returns>Obiekt synchronizacji</returns>
		public ContextElementSynchroObject GiveSyncObject( IContextElement element )
		{
			// Unlike ContextEx, the owner is not checked here, and a null element throws
			// NullReferenceException.
			return synchroController.GetOrCreateSynchroObjectForKey( element.Key );
		}

		/// <summary>
		/// Pobiera wartość z kontekstu
		/// </summary>
		/// <param name="key">Klucz wartości</param>
		/// <param name="element">Miejsce przechowania wyniku</param>
		/// <returns>Prawda jeżeli sukces pobrania wartości</returns>
		public bool TryGetValue( string key, out IContextElement element )
		{
			// Relies on the derived indexer. If that indexer throws on a deleted key, the
			// exception passes through instead of the method returning false.
			element = this[key, false];
			return element != null;
		}

		/// <summary>
		/// Zwraca listę uchwytów synchronizacyjnych dla danego elementu
		/// </summary>
		/// <param name="key">Klucz elementu</param>
		/// <returns>Lista uchwytów</returns>
		public virtual List<WaitHandle> ReturnWaitHandles( string key )
		{
			// Builds a temporary element only to carry the key and context into the pool lookup.
			return threadsPool.ReturnWaitHandles( new ContextElementEx( key, this ) );
		}

		/// <summary>
		/// Zwraca listę uchwytów synchronizacyjnych dla obecnego kontekstu
		/// </summary>
		/// <returns>Lista uchwytów</returns>
		public virtual List<WaitHandle> ReturnWaitHandles()
		{
			return threadsPool.ReturnWaitHandles( this );
		}

		#endregion

		#region IEnumerable<KeyValues<string, IContextValue>>

		IEnumerator<KeyValuePair<string, IContextElement>> IEnumerable<KeyValuePair<string, IContextElement>>.GetEnumerator()
		{
			// Generic enumeration is not supported on this base, so only the non-generic
			// GetEnumerator, implemented by the derived class, can be used.
			throw new InvalidOperationException();
		}

		#endregion

		#region Private implementation

		/// <summary>
		/// Identyfikator Runtime'a
		/// </summary>
		/// <remarks>
		/// Identyfikator służy do indentyfikacji kontekstu w przypadku udostępnianego między procesami
		/// </remarks>
		System.Guid runtimeId;

		/// <summary>
		/// Pula wątków przekazująca informacje do klientów
		/// </summary>
		DispatchThreadsPool threadsPool = null;

		/// <summary>
		/// Nazwa kontekstu
		/// </summary>
		string name;

		/// <summary>
		/// String właściciela tagów
		/// </summary>
		string ownerTag;

		/// <summary>
		/// Data stworzenia
		/// </summary>
		DateTime created;

		/// <summary>
		/// Kontroler synchronizacji
		/// </summary>
		ContextSynchroController synchroController;

		/// <summary>
		/// Czy obiekt jest zniszczony
		/// </summary>
		private bool disposed = false;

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

		/// <summary>
		/// Zwalnia zasoby obiektu
		/// </summary>
		public virtual void Dispose()
		{
			if( !disposed )
			{
				// The pool is disposed directly here, whereas ContextEx uses
				// DispatchThreadsPool.DismissThreadPool. The synchronisation controller is not
				// cleared.
				threadsPool.Dispose();
				threadsPool = null;

				disposed = true;
			}
		}

		#endregion
	}
}
