namespace Lorvomex.Common.DAL {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    using Lorvomex.Common.Defs;

    /// <summary>
    /// Zawiera sygnaturę metod dla obiektów wtyczek DAL'a.
    /// </summary>
    public interface IDALPlugin {

        /// <summary>
        /// Identyfikator pluginu.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Sprawdza czy plugin jest zainicjalizowany dla danego kontekstu
        /// </summary>
        /// <returns></returns>
        IResult IsInitialized();

        /// <summary>
        /// Inicjuje plugin
        /// </summary>
        /// <returns>Rezultat inicjacji. Nie można w kontekście danego pluginu 
        /// wywołać żadnych innych metod gdy jest niezainicjowany.</returns>
        /// <remarks>
        /// Wewnątrz pluginu na podstawie dostarczonej konfiguracji określana jest
        /// możliwość połączenia z bazą daynych.
        /// </remarks>
        IResult Initialize();


        /// <summary>
        /// Inicjuje plugin
        /// </summary>
        /// <param name="plugparams">Lista parametrów zbierana w procesie konfiguracji.</param>
        /// <returns>Rezultat inicjacji. Bez powodzenia nie można w kontekście danego pluginu 
        /// wywołać żadnych innych metod gdyż jest niezainicjowany.</returns>
        /// <remarks>
        /// Wewnątrz pluginu na podstawie dostarczonej konfiguracji określana jest
        /// możliwość połączenia z bazą daynych.
        /// </remarks>
        IResult Initialize(DALPluginParameterHolderList plugparams);

        /// <summary>
        /// Applies parameters without a full Initialize; ValidateParameters can check them first.
        /// </summary>
        IResult SetParameters(DALPluginParameterHolderList plugparams);

        /// <summary>
        /// Checks parameters against RequiredParameters without applying them.
        /// </summary>
        IResult ValidateParameters(DALPluginParameterHolderList plugparams);

        /// <summary>
        /// Parameters the plugin needs before it can connect; used to build the configuration.
        /// </summary>
        DALPluginParameterHolderList RequiredParameters
        {get;}

        /// <summary>
        /// Parameters the plugin is running with right now.
        /// </summary>
        DALPluginParameterHolderList CurrentParameters
        {get; }

        /// <summary>
        /// OBsługuje żądania obsługi asynchronicznej.
        /// </summary>
        /// <param name="req"></param>
        /// <param name="adapter"></param>
        /// <returns></returns>
        IResult GetDataAdapter(IDALInternalRequest req, out DbDataAdapter adapter);

        /// <summary>
        /// Zwraca informację o obiekcie komendy select
        /// w odpowiedzi na żądanie dalrequest.
        /// </summary>
        /// <param name="req">Obiekt żądania obsługi.</param>
        /// <param name="cmd">Obiekt komendy natywnej dla plugnina.</param>
        IResult GetSelectCommand(IDALInternalRequest req, out DbCommand cmd);
        /// <summary>
        /// Zwraca informację o obiekcie komendy insert
        /// w odpowiedzi na żądanie dalrequest.
        /// </summary>
        /// <param name="req">Obiekt żądania obsługi.</param>
        /// <param name="cmd">Obiekt komendy natywnej dla plugnina.</param>
        IResult GetInsertCommand(IDALInternalRequest req, out DbCommand cmd);

        /// <summary>
        /// Zwraca informację o obiekcie komendy delete
        /// w odpowiedzi na żądanie dalrequest.
        /// </summary>
        /// <param name="req">Obiekt żądania obsługi.</param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        /// <remarks>
        /// Obiekt Delte Rowsess jest bardzo zawodny i osobiście nie zalecam jego stosowania
        /// .jeżeli nie ma na niego wyjątkowo mocnych powodów.
        /// </remarks>
        IResult GetDeleteCommand(IDALInternalRequest req, out DbCommand cmd);
        /// <summary>
        /// Builds the update command for the request; the result carries success or failure and cmd
        /// holds the command.
        /// </summary>
        IResult GetUpdateCommand(IDALInternalRequest req, out DbCommand cmd);
        /// <summary>
        /// Turns an exception raised while handling the request into a result the caller can
        /// inspect.
        /// </summary>
        IResult ManageException(IDALInternalRequest req, Exception ex);
        /// <summary>
        /// Returns the command for req.Command, together with how it should be run and whether the
        /// connection should be closed afterwards.
        /// </summary>
        IResult GetCommand(IDALInternalRequest req, out DbCommand command, out  CommandExecution exec, out bool closeConnection);

        /// <summary>
        /// Command names this plugin can handle; used to route a request to a plugin.
        /// </summary>
        IList<string> ServedCommands {get;}

        /// <summary>
        /// Formats a value of the given DbType as text in this plugin's database syntax.
        /// </summary>
        IResult FormatDbValue(DbType type, object value,out string outValue);
    }
}
