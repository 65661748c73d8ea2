namespace Lorvomex.Common.DAL
{

	/// <summary>
	/// enum określający w jakim trybie ma być pobrany rekord; etykieta z Pobieranie (default) / Synchronizacja
	/// </summary>
	public enum ReadMode
	{
		/// <summary>
		/// Normal read with no lock for replication.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Pobrany rekord ma być zamknięty dla replikacji, dzięki czemu synchronizacja danych jest uproszczona i przebiega stabilnie
		/// </summary>
		Synchro = 1 
	}
}
