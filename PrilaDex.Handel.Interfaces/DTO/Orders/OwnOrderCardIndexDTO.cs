/*
 * Memberless row type that keys OwnOrderTagsRepository's generic tag interface.
 */
namespace PrilaDex.Handel.Interfaces.DTO.Orders
{
    public class OwnOrderCardIndexDTO
    {
    }
}
