namespace Lorvomex.Common.DAL { 
    using System.Collections.Generic;

    using Lorvomex.Common.Defs;

    /// <summary>
    /// Plugin module that also manages the register of configured company databases.
    /// </summary>
    public interface IMainDALPluginModule: IDALPluginModule {

        /// <summary>
        /// Zwraca informację o skonfigurowanych bazach danych - konfiguracje bazy.
        /// </summary>
        /// <param name="configsList">Lista konfigurowanych baz danych</param>
        /// <returns>Rezultat wykonania</returns>
        IResult GetConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> configsList);

        /// <summary>
        /// Dodaje konfigurację do rejestru.
        /// </summary>
        /// <param name="icdp">Hold dla parametrów konfiguracji bazy danych</param>
        /// <returns>Rezultat wykonania</returns>
       IResult AddConfiguredDatabaseParameters(IConfiguredDatabaseParameters icdp);

        /// <summary>
        /// Usuwa wskazana konfigurację bazy danych
        /// </summary>
        /// <param name="confDBInfo">Obiekt konfiguracji bazy</param>
        /// <returns>Rezultat wykonania</returns>
        /// <remarks>
        /// Usuwa wszystkie elementy z rejestru konfiguracji
        /// </remarks>
        IResult RemoveDatabaseConfiguration(IConfiguredDatabaseInfo confDBInfo);

        /// <summary>
        /// Reejstruje konfigurację w mechanizmie
        /// </summary>
        /// <param name="oldConfDBInfo">Stara konfiguracji</param>
        /// <param name="icdp">Nowa konfiguracja</param>
        IResult ReplaceDatabaseConfiguration(IConfiguredDatabaseInfo oldConfDBInfo, IConfiguredDatabaseParameters icdp);

    }
}
