using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
    #region Interfejsy
    /// <summary>
    /// Rezultat operacji. Rozszerza interfejs COM <see cref="Lorvomex.Common.Defs.VBAAware.IResult"/>
    /// o składowe ze ściśle typowanymi rezultatami .NET; CResult implementuje oba.
    /// </summary>
    public interface IResult : Lorvomex.Common.Defs.VBAAware.IResult
    {
        /// <summary>
        /// Rezultat nadrzędny; można go tylko ustawić, co dołącza podrezultat do rodzica.
        /// </summary>
        new IResult Parent { set; }

        /// <summary>
        /// Podrezultaty
        /// </summary>
        new List<IResult> Subresults { get; }

        /// <summary>
        /// Wyjątki typu T (także ostrzeżenia, gdy T na to pozwala) z rezultatu i podrezultatów
        /// </summary>
        T[] GetErrors<T>(bool withSubclasses) where T : class;
    }
    #endregion // Interfejsy
}
