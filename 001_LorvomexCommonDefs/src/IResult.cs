using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
    #region Interfejsy
    /// <summary>
    /// Rezultat operacji (.NET). Odpowiednik COM: <see cref="Lorvomex.Common.Defs.VBAAware.IResult"/>;
    /// CResult implementuje oba interfejsy.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Opis zakończonej operacji
        /// </summary>
        string FinishedOperationDescription { get; }

        /// <summary>
        /// Operacja zakończona sukcesem
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// Operacja zakończona błędem
        /// </summary>
        bool Error { get; }

        /// <summary>
        /// Pełny stan rezultatu
        /// </summary>
        EResultStatus State { get; }

        /// <summary>
        /// Źródło rezultatu
        /// </summary>
        object Source { get; }

        /// <summary>
        /// Rezultat nadrzędny (podrezultat dołączany jest do rodzica)
        /// </summary>
        IResult Parent { set; }

        /// <summary>
        /// Ostrzeżenia
        /// </summary>
        EVRIVIKWarning[] Warnings { get; }

        /// <summary>
        /// Błędy
        /// </summary>
        Exception[] Exceptions { get; }

        /// <summary>
        /// Dane rezultatu
        /// </summary>
        Dictionary<string, object> ResultData { get; }

        /// <summary>
        /// Podrezultaty
        /// </summary>
        List<IResult> Subresults { get; }

        /// <summary>
        /// Informacje dla użytkownika
        /// </summary>
        List<ISCTUserInfo> EVRIVIKUserInfos { get; }

        /// <summary>
        /// Teksty informacji dla użytkownika
        /// </summary>
        string[] UsersInfos { get; }

        bool HasErrors(bool withSubclasses, params Type[] exceptionTypes);
        bool HasWarnings(bool withSubclasses, params Type[] warningTypes);

        Exception[] GetErrors(bool withSubclasses, params Type[] exceptionTypes);
        EVRIVIKWarning[] GetWarnings(bool withSubclasses, params Type[] warningTypes);

        void ClearUsersInfos();
        string[] GetUsersInfos();
        string[] GetUsersInfos(string separator);

        bool RemoveError(params Exception[] exceptions);
        bool RemoveWarning(params EVRIVIKWarning[] warnings);

        string ToString();
        string ToStringShort();
        string ToString(bool appendStateInfo, bool appendDescription);
        string ToString(bool appendStateInfo, bool appendDescription, bool appendCallStack);
    }
    #endregion // Interfejsy
}
