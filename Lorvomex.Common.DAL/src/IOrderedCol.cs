using System.Data;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Stuktura definiujaca uloÂ¿enie danych w bazie.
    /// </summary>
    public interface IOrderedCol
    {
        /// <summary>
        /// Tabela skladowa.
        /// </summary>
        DataTable Table { get; }

        /// <summary>
        /// Kolumna skladowa.
        /// </summary>
        DataColumn Column { get; }

        /// <summary>
        /// Uporzadkowanie w bazie danych.
        /// </summary>
        SSOrder Order { get; }
    }
}
