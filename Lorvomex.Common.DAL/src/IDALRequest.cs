namespace Lorvomex.Common.DAL {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Collections;
    using Defs;

    /// <summary>
    /// Zawiera definicje wymaganych parametrów dla 
    /// zleceń operacji bazodanowych na poziomie DAL.
    /// </summary>
    public interface IDALRequest {
        /// <summary>
        /// Looks up the real table name for an alias in TableNameForAlias.
        /// </summary>
        string GetTableNameForAlias(string strAliasName);

        /// <summary>
        /// Maps each alias to a table name; being sorted, it enumerates in key order.
        /// </summary>
        SortedDictionary<String, String> TableNameForAlias { get; }




        /// <summary>
        /// Maps each table to its clone; GetOriginalTable looks back from a clone to its source.
        /// </summary>
        Dictionary<DataTable, DataTable> CloneTables { get; }



        /// <summary>
        /// Alias of each table in the request; the inverse of TableNameForAlias.
        /// </summary>
        Dictionary<DataTable, String> TableAliasName { get; }



        /// <summary>
        /// Tabl powiazana z warunkiem dostepu.
        /// </summary>
        DataTable ActReference { get; }


        //Command implementator entity
        DataTable ExecutingEntity { get; }


        /// <summary>
        /// Returns the table a clone came from.
        /// </summary>
        DataTable GetOriginalTable(DataTable table);


        /// <summary>
        /// Data set that holds the tables used by the request.
        /// </summary>
        DataSet DataSet { get; }


        /// <summary>
        /// Command name
        /// </summary>
        string Command { get; }


        /// <summary>
        /// Ilość wierszy do pobrania.
        /// </summary>
        int RowsToRetrieve { get; }


        /// <summary>
        /// Dodatkowe kryteria
        /// </summary>
        IList<ICondition> AddsCond { get; }


        /// <summary>
        /// Lista parametrów
        /// </summary>
        DALParameterCollection Parameters { get; }


        /// <summary>
        /// Ulozenie danych
        /// </summary>
        List<IOrderedCol> Order { get; }

        /// <summary>
        /// Metoda asynchroniczna (uproszczona)
        /// </summary>
        DALResultHandler AsyncOpFinishedEvent { get; }

        /// <summary>
        /// Group by
        /// Primary key = table name string
        /// </summary>
        IDictionary<String, SortedDictionary<String, IAggregate>> Aggregate { get; }

        /// <summary>
        /// We wstepnie ignorujemy - obsluga w DAL.
        /// </summary>
        IDictionary<string, List<IGrouppingColumn>> Grouping { get; }

        /// <summary>
        /// Lista używanych kolumn z wszystkich tabel
        /// wykorzystywana do tworzenia definicji tworzonej
        /// procedury.
        /// </summary>
        IDictionary<string, List<IResultColumn>> SelectItem { get; }



        /// <summary>
        /// Zwraca kolekcje joinow
        /// .Tutaj okreslamy relacje jako najglowniejsza rzecz.
        /// </summary>
        IList<IJoinCriteria> Fk { get; }


        /// <summary>
        /// Modifier flags for the result, for example Distinct or DataReader; they can be combined.
        /// </summary>
        ResultSetModifiers ResultModifier { get; set; }


        /// <summary>
        /// When true, parameters are built for the columns of the command.
        /// </summary>
        Boolean CreateParametersForColumns { get; set; }

        /// <summary>
        /// Lista modu³ów potrzebnych do wykonania polecenia <see cref="P:Lorvomex.Common.DAL.IDALRequest.Command"/>.
        /// </summary>
        ICollection<string> ModulesCodes { get; }
    }
}
