using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PrilaDex.Common.Business.Interfaces.TerytAPI_ServiceReference
{
    /// <summary>
    /// The contract of the TERYT web service of the Polish statistics office (GUS), with the
    /// operations the administrative division update calls.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "TerytAPI_ServiceReference.ITerytWs1")]
    public interface ITerytWs1
    {
        [OperationContract]
        bool CzyZalogowany();

        [OperationContract]
        JednostkaTerytorialna[] PobierzListeWojewodztw(DateTime DataStanu);

        [OperationContract]
        JednostkaTerytorialna[] PobierzGminyiPowDlaWoj(string Woj, DateTime DataStanu);
    }

    /// <summary>
    /// A territorial unit of TERYT: province, district and commune codes, the commune kind, its name
    /// and the name of its kind.
    /// </summary>
    [DataContract]
    public class JednostkaTerytorialna
    {
        [DataMember]
        public string WOJ { get; set; }

        [DataMember]
        public string POW { get; set; }

        [DataMember]
        public string GMI { get; set; }

        [DataMember]
        public string RODZ { get; set; }

        [DataMember]
        public string NAZWA { get; set; }

        [DataMember]
        public string NAZWA_DOD { get; set; }
    }
}
