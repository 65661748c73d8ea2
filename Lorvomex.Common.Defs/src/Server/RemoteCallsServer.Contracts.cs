using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using Lorvomex.Common.Defs.VBAAware;


namespace Lorvomex.Common.Defs.Server
{
    public interface IRemoteInvoker
    {
        /// <summary>
        /// isVoidMethod lets the caller tell a void method apart from one that returned null, since
        /// both come back as a null object.
        /// </summary>
        Object Invoke(string methodName, out bool isVoidMethod, params Object[] parameters);
    }

    #region Typy wyliczeniowe

    /// <summary>
    /// Typ wyliczeniowy przedstawiający możliwe przyczyny zatrzymania serwera
    /// </summary>
    public enum ServerStopReason
    {
        /// <summary>
        /// W standardowym trybie EVRIVIK serwer będzie zatrzymany gdy uplynie czas od uruchomienia tz oczekiwania od ostatniego połączenia  wartość powyżej NonLinear
        /// </summary>
        FinishedWork,
        /// <summary>
        /// W standardowym trybie EVRIVIK serwer będzie zatrzymany przez inicjatora aplikacji serwera  word1, word2 lub inna jawna prośba o zatrzymanie 
        /// </summary>
        OnDemand,
        /// <summary>
        /// W standardowym trybie EVRIVIK serwer będzie zatrzymany przez moduł serwera gdy będzie awaria w innym module pracy serwera s_serwer.dll
        /// </summary>
        Unexpected
    }

    /// <summary>
    /// Typ wyliczeniowy przedstawiający możliwe kierunki wymiany danych  dla zdaleneg wywołania procedur
    /// </summary>
    public enum RemoteParameterDirection
    {
        /// <summary>
        /// Parametr wejściowy do metody Zdalnego Odwołania
        /// </summary>
        Input,
        /// <summary>
        /// Parametr wynikowy (wyjściowy) do metody Zadalnego Odwołania
        /// </summary>
        Output,
        /// <summary>
        /// Parametr wejściowy jak i wyjściowy do metody Zdalnego Odwołania
        /// </summary>
        InputOutput,
        /// <summary>
        /// Zwracana wartość z metody Zdalnego Odwołania
        /// </summary>
        ReturnValue
    }


    /// <summary>
    /// Typ wyliczeniowy definiujący stan zdalnego obiektu wywołującego zdalnie procedury
    /// </summary>
    public enum RemoteCallState
    {
        /// <summary>
        /// Rezultat wywołania zdalnej procedury jest poprawny
        /// </summary>
        OK = 0,
        /// <summary>
        /// Rezultat wywołania zdalnej procedury jest błędny
        /// </summary>
        Error = -1
    }

    #endregion //Typy wyliczeniowe
}
