/*
 * Declares ContractorsCardIndexDTO, a class with no members, so its instances carry no data.
 */
namespace PrilaDex.Handel.Core.Interfaces.DTO.Contractors
{
    public class ContractorsCardIndexDTO
    {
    }
}
