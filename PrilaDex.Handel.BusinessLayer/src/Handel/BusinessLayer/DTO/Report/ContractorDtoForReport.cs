/*
 * Declares the ContractorDtoForReport class, which has no members yet.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO.Report
{
    public class ContractorDtoForReport
    {
    }
}
