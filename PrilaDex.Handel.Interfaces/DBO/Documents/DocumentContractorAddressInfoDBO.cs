/*
 * Declares DocumentContractorAddressInfoDBO as a class with no members.
 */
namespace PrilaDex.Handel.Interfaces.DBO.Documents
{
    public class DocumentContractorAddressInfoDBO
    {
    }
}
