/*
 * Reads the local host name and the IPv4 address/mask pairs of active interfaces, and checks
 * whether two such snapshots share an IPv4 subnet. GetIPConfig builds an instance through the
 * private constructor and fills its private list directly. SameSubnet compares every pair of one
 * snapshot with every pair of the other, using _Subnet to compute network addresses. Both methods
 * report failures in a CResult instead of throwing, and ToString supplies the text placed in the
 * subnet-mismatch exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Konfiguracja IP stanowiska: nazwa hosta i adresy IPv4 aktywnych interfejsów z maskami podsieci.
    /// Przesyłana z serwera konfiguracji, stąd serializowalna.
    /// </summary>
    [Serializable]
    public class IPConfig
    {
        private readonly string hostName;
        /// <summary>
        /// Key is the interface address and Value is its subnet mask. The list is filled only
        /// inside GetIPConfig.
        /// </summary>
        private readonly List<KeyValuePair<IPAddress, IPAddress>> addresses = new List<KeyValuePair<IPAddress, IPAddress>>();

        private IPConfig(string hostName)
        {
            this.hostName = hostName;
        }

        /// <summary>
        /// Nazwa hosta
        /// </summary>
        public string HostName
        {
            get { return hostName; }
        }

        /// <summary>
        /// Pary adres IPv4 - maska podsieci
        /// </summary>
        public IList<KeyValuePair<IPAddress, IPAddress>> Addresses
        {
            // Callers get a read-only view of the live list, so they cannot add or remove pairs.
            get { return addresses.AsReadOnly(); }
        }

        /// <summary>
        /// Odczytuje konfigurację IP bieżącego stanowiska
        /// </summary>
        public static IResult GetIPConfig(out IPConfig ipConfig)
        {
            // The out value stays null on failure because it is assigned only after every
            // interface has been enumerated, so a partial configuration is never returned.
            ipConfig = null;
            CResult result = new CResult(Resources.GetIPConfig);
            try
            {
                IPConfig config = new IPConfig(Dns.GetHostName());
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                    {
                        // IPv6 addresses and entries without a mask are skipped, so every stored
                        // mask has the same four-byte length as its address.
                        if (ua.Address.AddressFamily == AddressFamily.InterNetwork && ua.IPv4Mask != null)
                            config.addresses.Add(new KeyValuePair<IPAddress, IPAddress>(ua.Address, ua.IPv4Mask));
                    }
                }
                ipConfig = config;
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Sprawdza, czy obie konfiguracje mają wspólną podsieć IPv4; gdy nie - błąd IPConfigNotInSameSubnetException.
        /// </summary>
        public static IResult SameSubnet(IPConfig first, IPConfig second)
        {
            CResult result = new CResult(Resources.SameSubnet);
            try
            {
                // The exception is caught below and added to the result, like any other error.
                if (first == null || second == null)
                    throw new ArgumentNullException(first == null ? "first" : "second");

                foreach (KeyValuePair<IPAddress, IPAddress> a in first.addresses)
                    foreach (KeyValuePair<IPAddress, IPAddress> b in second.addresses)
                        if (a.Value.Equals(b.Value) && _Subnet(a.Key, a.Value).Equals(_Subnet(b.Key, b.Value)))
                            return result;

                // This is reached whenever no pair matches, including when either address list is
                // empty.
                result.Add(new IPConfigNotInSameSubnetException(first.ToString(), second.ToString()));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        private static IPAddress _Subnet(IPAddress address, IPAddress mask)
        {
            byte[] a = address.GetAddressBytes();
            byte[] m = mask.GetAddressBytes();
            byte[] s = new byte[a.Length];
            for (int i = 0; i < a.Length; i++)
                s[i] = (byte)(a[i] & m[i]);
            return new IPAddress(s);
        }

        /// <summary>
        /// Np. "host: 192.168.1.10/255.255.255.0, 10.0.0.5/255.0.0.0"
        /// </summary>
        public override string ToString()
        {
            // A null host name prints as empty, so the text still begins with a colon.
            StringBuilder sb = new StringBuilder(hostName ?? string.Empty);
            sb.Append(':');
            for (int i = 0; i < addresses.Count; i++)
            {
                sb.Append(i == 0 ? " " : ", ");
                sb.Append(addresses[i].Key).Append('/').Append(addresses[i].Value);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Stanowisko i serwer nie są w tej samej podsieci
    /// </summary>
    [Serializable]
    public class IPConfigNotInSameSubnetException : EVRIVIKException
    {
        /// <summary>
        /// Both configurations' ToString texts become the message arguments.
        /// </summary>
        public IPConfigNotInSameSubnetException(string first, string second) : base(Resources.IPConfigNotInSameSubnetException, first, second) { }

        /// <summary>
        /// Deserialization needs this constructor because the exception is serializable.
        /// </summary>
        protected IPConfigNotInSameSubnetException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
