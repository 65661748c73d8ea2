/*
 * Exchanges RemoteCallData objects over a NetworkStream. Each frame is a 4-byte length prefix
 * followed by the formatter's serialized bytes, and frames over 10 MB are refused in both
 * directions. All three constructors end in _InitFromNetworkStream, which sets the stream
 * timeouts. SecuredNetworkServerClient changes only receiving: it polls for data byte by byte with
 * one-second sleeps and requires every chunk to arrive in full.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Linq;
using PrilaDex.Tools;


namespace Lorvomex.Common.Defs.Server;

internal class SecuredNetworkClient : IDisposable
{
    /// <summary>
    /// Shared with the subclass, which reads it directly; Dispose sets it to null.
    /// </summary>
    protected NetworkStream transport;
    private bool disposed;
    /// <summary>
    /// kB sizes the send buffer, and MB sets the 10 MB frame limit of 10,485,760 bytes.
    /// </summary>
    private const int kB = 1024;
    private const int MB = 1048576;
    /// <summary>
    /// Largest chunk read per receive call while collecting a payload.
    /// </summary>
    protected const int BUF_LEN = 8192;

    public SecuredNetworkClient(TcpClient remoteClient)
    {
        if (remoteClient == null || !remoteClient.Connected)
        {
            throw new ArgumentException(
                "Parametr 'remoteClient' nie może mieć wartości null i musi być połączony ze zdalnym hostem");
        }

        _InitFromNetworkStream(remoteClient.GetStream());
    }

    public SecuredNetworkClient(string hostName, int port)
    {
        if (string.IsNullOrEmpty(hostName))
            throw new ArgumentException("Parametr 'hostName' nie może mieć wartości null lub pustego ciągu znaków");

        if (port <= 0 || port > 65535)
            throw new ArgumentException("Parametr 'port' powinien zawierać się w zakresie 0-65535");

        IPEndPoint ipEndPoint;
        TcpClient cln;

        // A dotted IPv4 string is connected directly using its own address family; any other name
        // goes to TcpClient(host, port), which resolves it through DNS.
        Match match = Regex.Match(hostName,
            @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");

        if (match.Success)
        {
            ipEndPoint = new IPEndPoint(IPAddress.Parse(hostName), port);
            cln = new TcpClient(ipEndPoint.AddressFamily);
            cln.Connect(ipEndPoint);
        }
        else
        {
            cln = new TcpClient(hostName, port);
        }

        // _InitFromNetworkStream then sets the stream's own read and write timeouts on this same
        // connection.
        cln.ReceiveTimeout = 5000;
        cln.SendTimeout = 5000;
        _InitFromNetworkStream(cln.GetStream());
    }

    public SecuredNetworkClient(NetworkStream transport)
    {
        _InitFromNetworkStream(transport);
    }

    private void _InitFromNetworkStream(NetworkStream transport)
    {
        // Inside an open session, the timeout follows TimeoutScope.CurrentTimeout; otherwise it is
        // 5000 ms.
        int transportTimeout = FCommonServer.CurrentSessionOpened
            ? (int)TimeoutScope.CurrentTimeout.TotalMilliseconds
            : 5000;
        this.transport = transport;
        this.transport.ReadTimeout = this.transport.WriteTimeout = transportTimeout;
        _DoHandshake();
    }

    private void _DoHandshake()
    {
    }

    private void _Send(byte[] buffer, int offset, int size)
    {
        using (var pm = new PerformanceMeterScope("Send data"))
        {
            transport.Write(buffer, offset, size);
        }
    }

    /// <summary>
    /// A single Read may return fewer bytes than requested, and returns 0 once the peer has closed
    /// the connection.
    /// </summary>
    protected virtual int _Receive(byte[] buffer, int offset, int size)
    {
        using (var pm = new PerformanceMeterScope("Receive data"))
        {
            if (!transport.CanRead)
                throw new RemoteServerException("Nie można czytać ze strumienia sieciowego.");
            return transport.Read(buffer, offset, size);
        }
    }

    public void Dispose()
    {
        if (!disposed)
        {
            if (transport != null)
            {
                // Close(500) lets pending data be sent for up to 500 ms; a second Dispose call
                // does nothing.
                transport.Close(500);
                transport.Dispose();
                transport = null;
            }

            disposed = true;
        }
    }

    public void SerializeAndSend(IFormatter formatter, RemoteCallData callData)
    {
        using (new PerformanceMeterScope("Serializacja i wysyłka paczki danych"))
        {
            using (MemoryStream ms = new MemoryStream(512 * kB))
            {
                formatter.Serialize(ms, callData);
                int transmissionSize = (int)ms.Length;
                // The size is checked before anything is sent, so an oversized call writes nothing
                // to the connection.
                if (transmissionSize > 10 * MB)
                    throw new TransmissionTooLongException();

                // The frame is the length from BitConverter, in host byte order, followed by the
                // payload; a 300-byte payload goes out as 304 bytes in one write.
                var send = BitConverter.GetBytes(transmissionSize).Concat(ms.ToArray());
                _Send(send.ToArray(), 0, send.Count());
            }
        }
    }

    public virtual RemoteCallData ReceiveAndDeserialize(IFormatter formatter)
    {
        using (new PerformanceMeterScope("Pobieranie danych od zdalnego hosta"))
        {
            byte[] tmp = new byte[4];
            int bytesRead;
            // The whole length prefix must arrive in one receive call; fewer bytes throw.
            if ((bytesRead = _Receive(tmp, 0, 4)) != 4)
                throw new RemoteServerException("Nie powiodło się pobranie rozmiaru danych od zdalnego hosta");

            int transmissionLength = BitConverter.ToInt32(tmp, 0);
            // An oversized prefix throws before the buffer stream is created; a negative prefix
            // passes this check but makes the MemoryStream constructor throw.
            if (transmissionLength > 10 * MB)
                throw new TransmissionTooLongException();

            byte[] buffer = new byte[BUF_LEN];
            using (MemoryStream msData = new MemoryStream(transmissionLength))
            {
                WriteDataToMemoryStream(msData, buffer, transmissionLength);

                // Catches a payload cut short by the peer closing early.
                if (msData.Length != transmissionLength)
                {
                    throw new RemoteServerException(
                        string.Format(
                            "Transmisja danych z serwera niekompletna odebrano danych = {0} oczekiwano = {1}",
                            msData.Length, transmissionLength));
                }

                msData.Seek(0, SeekOrigin.Begin);
                // A zero-length frame returns null, and so does a payload that is not a
                // RemoteCallData.
                return (msData.Length > 0 ? formatter.Deserialize(msData) : null) as RemoteCallData;
            }
        }
    }

    /// <summary>
    /// Reads at most BUF_LEN bytes per call. A 20000-byte frame takes reads of 8192, 8192 and 3616
    /// bytes when each read is full, and the loop stops early if a read returns 0.
    /// </summary>
    protected virtual void WriteDataToMemoryStream(MemoryStream ms, byte[] buffer, int transmissionLength)
    {
        int readRead;
        int remaining = transmissionLength;
        do
        {
            readRead = _Receive(buffer, 0, (remaining > BUF_LEN ? BUF_LEN : remaining));
            if (readRead != 0)
                ms.Write(buffer, 0, readRead);
            else
                break;

            remaining -= readRead;
        } while (ms.Length < transmissionLength);
    }
}

//Klasa specjalizowana dla serwera zabezpieczonego kontekstem zdalnego wywołania procedur
internal class SecuredNetworkServerClient : SecuredNetworkClient
{
    public SecuredNetworkServerClient(TcpClient tcpClient)
        : base(tcpClient)
    {
    }

    public SecuredNetworkServerClient(string hostName, int port)
        : base(hostName, port)
    {
    }

    public SecuredNetworkServerClient(NetworkStream transport)
        : base(transport)
    {
    }

    /// <summary>
    /// Reads one byte at a time while data is available and sleeps one second whenever none is. The
    /// idle sleeps are counted across the whole call and are not reset by arriving data, so a call
    /// gives up after four sleeps in total. It returns the final position, which equals the byte
    /// count when offset is 0, as in the calls here.
    /// </summary>
    protected override int _Receive(byte[] buffer, int offset, int size)
    {
        using (var pm = new PerformanceMeterScope("Receive data"))
        {
            if (!transport.CanRead)
                throw new RemoteServerException("Nie można czytać ze strumienia sieciowego.");

            //Special workaround for asynchronous receive data on WAN and other unstable networks
            //Response size must have been sent :|

            int pos = offset;
            int tries = 0;
            do
            {
                if (transport.DataAvailable)
                {
                    transport.Read(buffer, pos, 1);
                    ++pos;
                }
                else
                {
                    Thread.Sleep(1000);
                    ++tries;
                }
            } while (tries < 4 && pos < size);

            //No data received after 4 seconds - or return size is great enough

            return pos;
        }
    }

    /// <summary>
    /// Each chunk must be received in full; a short chunk rejects the whole transfer as incomplete.
    /// </summary>
    protected override void WriteDataToMemoryStream(MemoryStream ms, byte[] buffer, int transmissionLength)
    {
        int remaining = transmissionLength;
        do
        {
            int toRead = remaining > BUF_LEN ? BUF_LEN : remaining;
            if (_Receive(buffer, 0, toRead) == toRead)
                ms.Write(buffer, 0, toRead);
            else
                throw new RemoteServerException("Transmisja niekompletna");

            remaining -= toRead;
        } while (ms.Length < transmissionLength);
    }
}
