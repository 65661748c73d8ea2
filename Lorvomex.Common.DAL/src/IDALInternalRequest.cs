namespace Lorvomex.Common.DAL {
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Interfejs rozszerzony dla wszelkich metod obsługi DAL wewnątrz DAL'a.
    /// </summary>
    public interface IDALInternalRequest : IDALRequest, IDALUpdateRequest, IDALInsertRequest {
        /// <summary>
        /// Zwraca unikalny identyfikator dla żądania.
        /// </summary>
        Guid Guid {
            // Unique per request, so it can tell apart requests sent for the same command.
            get;
        }
        /// <summary>
        /// Zwraca namespace w ktorym zagniedzone zadanie zostalo utworzone.
        /// </summary>   
        string NestedRequestNameSpace {
            get;
        }
        /// <summary>
        /// Zwraca Nazwę klasy we wskazanym namepspace.
        /// </summary>
        string NestedRequestName {
            get;
        }
        /// <summary>
        /// Inner request wrapped by this one; NestedRequestNameSpace and NestedRequestName say
        /// where it was created.
        /// </summary>
        IDALRequest NestedRequest {
            get;
        }
        /// <summary>
        /// Names of the plugins taking part in serving this request.
        /// </summary>
        ICollection<string> PluginsNames {
            get;
        }
        /// <summary>
        /// Zwraca aliasname dla danej tabeli.
        /// </summary>
        /// <param name="dataTbl">Tabela dla której szukamy aliasnamy</param>
        /// <returns></returns>
        string GetTableAliasName(DataTable dataTbl);
    }
}
