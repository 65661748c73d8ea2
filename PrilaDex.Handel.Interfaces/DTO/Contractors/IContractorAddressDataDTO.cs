namespace PrilaDex.Handel.Interfaces.DTO.Contractors
{
    /// <summary>
    /// The name and address data of an incidental contractor or receiver, as the dialog edits it.
    /// </summary>
    public interface IContractorAddressDataDTO
    {
    }
}
