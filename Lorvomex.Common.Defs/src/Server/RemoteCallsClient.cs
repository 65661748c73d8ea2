/*
 * Makes a remote method call over TCP and reports the outcome as an IResult. Arguments are wrapped
 * as RemoteParameter values and checked for direction. The client connects to the host and port
 * within OpenConnectionTimeout, sends RemoteCallData through SecuredNetworkClient with a binary
 * formatter, and reads back a reply holding the call state, the return value and updated
 * parameters. Output values are copied back into the caller's arguments. IO, socket and other
 * exceptions are caught and recorded in the returned result; the generic overload checks that
 * result with CResult.Verify before returning a typed value.
 */
using Lorvomex.Security.Cryptography.Symmetric;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Lorvomex.Common.Defs.Server
{
    public class RemoteCallsClient : IRemoteCallsClient
    {
        /// <summary>
        /// Timeout (timeout) obowiązujący przy przesyłaniu danych do i z serwera zdalnego [ms]
        /// </summary>
        public int DataTransferTimeout { get; set; } = 1000;

        /// <summary>
        /// Timeout (timeout) obowiązujący przy podłączeniu do serwera zdalnego [ms]
        /// </summary>
        public int OpenConnectionTimeout { get; set; } = 1000;

        /// <summary>
        /// Fixed for the lifetime of the client; every call opens a new connection to this
        /// endpoint.
        /// </summary>
        readonly Int32 port;
        readonly String hostname;
        /// <summary>
        /// Komunikat o niepowodzeniu połączenia z serwerem konfiguracji
        /// </summary>
        private const string _connectionFailedErrorMessage = "Nie możemy połączyć się z serwerem konfiguracji pod adresem {0}. " +
              "Jeśli podany adres jest prawidłowy to upewnij się, czy serwer jest osiągalny oraz czy serwis Lorvomex_SRV działa. " +
              "W przypadku dalszych problemów proszę zapoznać się z instrukcją " +
              "'Zdalny host zgłosił Błąd 'Brak połączenia z serwerem' – Konfiguracja wielostanowiskowa', " +
              "w serwise pomoc-techniczna.example";

        public RemoteCallsClient(String hostname, Int32 port)
        {
            this.hostname = hostname;
            this.port = port;
        }

        #region IRemoteCallsClient Members

        /// <summary>
        /// Convenience overload for calls whose return value is not needed.
        /// </summary>
        public IResult TransmitCall(String methodName, params Object[] parameters)
        {
            RemoteParameter returnValue;
            return TransmitCall(methodName, out returnValue, parameters);
        }

        public IResult TransmitCall(String methodName, out RemoteParameter returnValue, params Object[] parameters)
        {
            using (new PrilaDex.Tools.PerformanceMeterScope("Server_RemoteCallsClient_TransmitCall"))
            {
                returnValue = null;

                // The validation outcome starts the result object; later failures are added to it.
                CResult result = EVRIVIKParamsValidator.Validate("EVRIVIKRemoteCallsClient.TransmitCall",
                    new CParamValidator("methodName", methodName, (!String.IsNullOrEmpty(methodName))));

                try
                {
                    List<Int32> outputParams = new List<Int32>();
                    List<RemoteParameter> rparams = new List<RemoteParameter>(parameters.Length);

                    // Plain arguments are wrapped as Input. RemoteParameter arguments keep their
                    // direction, and Output and InputOutput indices are remembered for copy-back.
                    // For (5, Output parameter x) the remembered list is [1]. A ReturnValue
                    // direction is rejected because only the server supplies it.
                    for (Int32 i = 0; i < parameters.Length; i++)
                    {
                        RemoteParameter param;

                        if (!(parameters[i] is RemoteParameter))
                            param = new RemoteParameter(parameters[i], RemoteParameterDirection.Input);
                        else
                            param = (RemoteParameter)parameters[i];

                        rparams.Add(param);
                        switch (param.Direction)
                        {
                            case RemoteParameterDirection.Input:
                                break;
                            case RemoteParameterDirection.ReturnValue:
                                throw new ArgumentException("W parametrach wejściowych dla zdalnej metody wyspecyfikowano parametr zwrotu wartości wywołania zdalnej funkcji");
                            case RemoteParameterDirection.Output:
                            case RemoteParameterDirection.InputOutput:
                                outputParams.Add(i);
                                break;
                            default:
                                throw new EVRIVIKInternalCommonDefsException("Nieobsłużona wartość '{0}'", param.Direction);
                        }
                    }

                    TcpClient client = new TcpClient();
                    client.ReceiveTimeout = DataTransferTimeout;
                    client.SendTimeout = DataTransferTimeout;
                    // A dotted IPv4 string is parsed straight to an IPAddress; any other hostname
                    // goes to the name-based ConnectAsync overload, which resolves it.
                    Match ipAddresMatch = Regex.Match(hostname, @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b", RegexOptions.None);
                    bool converionIsOk = false;
                    //Na zadanie czekamy funkcją Wait, dzięki temu obsługujemy timeout
                    try
                    {
                        Task task;
                        if (ipAddresMatch.Success)
                        {
                            task = client.ConnectAsync(IPAddress.Parse(hostname), port);
                        }
                        else
                        {
                            task = client.ConnectAsync(hostname, port);
                        }
                        // Wait returns false if the connection has not completed within
                        // OpenConnectionTimeout. A failed connection surfaces from Wait as an
                        // exception, which the catch below records.
                        converionIsOk = task.Wait(OpenConnectionTimeout);
                    }
                    catch (Exception ex)
                    {
                        result.AddAndVerify(new RemoteServerException("Brak połączenia z serwerem. " + ex.Message));
                    }
                    // Covers both a connection that did not complete in time and a socket that is
                    // not connected.
                    if ((converionIsOk == false) || client.Connected == false)
                    {
                        result.AddAndVerify(new RemoteServerException(string.Format(_connectionFailedErrorMessage, hostname)));
                    }
                    try
                    {
                        // A zero-linger, disabled LingerOption makes Close return without waiting;
                        // NoDelay sends the small request at once instead of buffering it.
                        client.LingerState = new LingerOption(false, 0);
                        client.NoDelay = true;
                        client.ReceiveTimeout = client.SendTimeout = DataTransferTimeout;
                        IFormatter formatter;
                        result.CheckAndVerify(FFormatter.GetBinaryFormatter(out formatter, true, false));
                        using (SecuredNetworkClient snw = new SecuredNetworkClient(client.GetStream()))
                        {
                            
                            RemoteCallData cdsend = new RemoteCallData(methodName, rparams.ToArray());
                            snw.SerializeAndSend(formatter, cdsend);
                            // The same variable now holds the server's reply, whose Parameters
                            // line up by index with the request's.
                            cdsend = snw.ReceiveAndDeserialize(formatter);
                            if (cdsend == null)
                                result.AddAndVerify(new RemoteServerException("Odpowiedź serwera niezrozumiała"));
                            // The server's error text is preferred; the state name is used when
                            // that text is empty.
                            if (cdsend.State != RemoteCallState.OK)
                                result.AddAndVerify(new RemoteServerException(String.IsNullOrEmpty(cdsend.ErrorMessage) ? cdsend.State.ToString() : cdsend.ErrorMessage));

                            // A return value is accepted only when it is marked with the
                            // ReturnValue direction.
                            bool hasReturnValue = (cdsend.ReturnValue != null) && (cdsend.ReturnValue.Direction == RemoteParameterDirection.ReturnValue);
                            returnValue = hasReturnValue ? cdsend.ReturnValue : null;

                            // A RemoteParameter passed by the caller has its Value updated in
                            // place. A plain argument is replaced in the params array, which the
                            // caller sees only when it passed an explicit array.
                            foreach (Int32 i in outputParams)
                            {
                                if (parameters[i] is RemoteParameter)
                                    (parameters[i] as RemoteParameter).Value = cdsend.Parameters[i].Value;
                                else
                                    parameters[i] = cdsend.Parameters[i].Value;
                            }

                        }
                    }
                    finally
                    {
                        // The connection is closed whether the exchange succeeded or threw.
                        client.Close();
                    }
                }
                catch (IOException ioex)
                {
                    // An IOException wrapping a SocketException is turned into a socket-specific
                    // message; any other IOException gets a generic network error.
                    if (ioex.InnerException is SocketException)
                    {
                        result.AddInfo(EVRIVIKUtility.Messages.GetSocketErrorMessage(((SocketException)ioex.InnerException).SocketErrorCode));
                        result.Add(ioex.InnerException);
                    }
                    else
                    {
                        result.AddInfo(FConfigResources.NTWRK_ERROR_WRITING_NETWORK);
                        result.Add(ioex);
                    }
                }
                catch (SocketException ex)
                {
                    result.Add(new EVRIVIKUserInfo(EVRIVIKUtility.FormatString(FConfigResources.CfgErrorCommunicatingCfgServer, hostname, port, EVRIVIKUtility.Messages.GetSocketErrorMessage(ex.SocketErrorCode)),
                        new Exception[] { ex }));
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }
        }

        /// <summary>
        /// The result is checked with CResult.Verify before the return value is cast, so T must
        /// match the remote method's return type.
        /// </summary>
        public T TransmitCall<T>(string methodName, params object[] parameters)
        {
            RemoteParameter returnValue;
            CResult.Verify(TransmitCall(methodName, out returnValue, parameters));
            return (T)returnValue.Value;
        }

        #endregion
    }
}
