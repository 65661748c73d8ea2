using System;
using System.Net.Sockets;
using Lorvomex.Common.Defs.VBAAware;

namespace Lorvomex.Common.Defs.Server
{
    /// <summary>
    /// There are three overloads. The first gives only the IResult, the second also hands back the
    /// return value as a RemoteParameter, and the generic one gives back a typed value with no
    /// IResult.
    /// </summary>
    public interface IRemoteCallsClient
    {
        /// <summary>
        /// Transmituje wywołanie zdalnej procedury wywołującej metodę methodName z parametrami parameters
        /// </summary>
        /// <returns>Rezultat wywołania z przekazanymi parametrami wyjściowymi</returns>
        IResult TransmitCall(string methodName, params Object[] parameters);
        /// <summary>
        /// Transmituje wywołanie zdalnej procedury wywołującej metodę methodName z parametrami parameters
        /// </summary>
        /// <param name="returnValue">Zwracana wartość będąca wynikiem wywołania zdalnej metody</param>
        /// <returns>Rezultat wywołania z przekazanymi parametrami wyjściowymi</returns>
        IResult TransmitCall(string methodName, out RemoteParameter returnValue, params Object[] parameters);
        /// <summary>
        /// Transmituje wywołanie zdalnej procedury wywołującej metodę methodName z parametrami parameters
        /// </summary>
        /// <typeparam name="T">Typ zwracany</typeparam>
        /// <param name="methodName">Nazwa metody</param>
        /// <param name="parameters">parametry</param>
        T TransmitCall<T>(string methodName, params object[] parameters);
	}
}
