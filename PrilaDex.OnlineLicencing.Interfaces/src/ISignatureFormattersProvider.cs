namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Sprawdza podpis cyfrowy danych licencyjnych.
    /// </summary>
    public interface ISignatureFormattersProvider
    {
        /// <summary>
        /// Czy signatureString jest prawidłowym podpisem tekstu signedString.
        /// </summary>
        bool ValidateSignature(string signedString, string signatureString);
    }
}
