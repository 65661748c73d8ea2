using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public delegate void DataBaseCreatedEventHandler(string serverName, string dataBaseName);
    /// <summary>
    /// Zdarzenie wywołania okna konfiguracyjnego bazy danych (Wersja 2)
    /// </summary>
    /// <param name="cfg">Obiekt konfiguracyjny, do którego należy przypisać nową konfigurację</param>
    /// <returns>Jeżeli konfiguracja została wprowadzona, należy zwrócić sukces. Wynik 
    /// Cancel w przypadku klientów niestandardowych ma taki sam skutek, jak błąd. 
    /// W przypadku wykrycia rzeczywistego błędu należy zwrócić wynik porażki.
    /// </returns>
    public delegate IResult ConfigurationInProgressEventHandler(object sender, ref DALUIConfigurationEventArgs cfg);
    /// <summary>
    /// Unlike ConfigurationInProgressEventHandler, cfg is not passed by ref, and the result is a
    /// plain bool rather than an IResult.
    /// </summary>
    public delegate bool ConfigurationRequiredEventHandler(DALUIConfiguration cfg);
}
