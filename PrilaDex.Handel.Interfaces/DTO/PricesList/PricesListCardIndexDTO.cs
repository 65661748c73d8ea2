/*
 * Declares PricesListCardIndexDTO as a class with no members.
 */
namespace PrilaDex.Handel.Interfaces.DTO.PricesList
{
    public class PricesListCardIndexDTO
    {
    }
}
