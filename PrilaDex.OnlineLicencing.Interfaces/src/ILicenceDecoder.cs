using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Dekoduje dane licencyjne z XML po sprawdzeniu podpisu cyfrowego.
    /// </summary>
    public interface ILicenceDecoder
    {
        /// <summary>
        /// Zwraca dane licencyjne; przy błędnym podpisie zgłasza wyjątek.
        /// </summary>
        LicenceData Decode(string licenceXml);
    }
}
